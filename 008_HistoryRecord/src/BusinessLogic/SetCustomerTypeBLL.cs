/*
 * Connects the customer-type editor in the embedded Chromium page to local data and a remote check
 * service. The constructor registers two script-callable functions on the host form's global
 * object, so page script triggers both handlers. GetCustomerTypeBindData builds a JSON list of the
 * configured customer types, marks the one whose name matches the argument, and passes it to a
 * page callback. UpdataCustomerType posts the change to the server along with a list of per-month
 * visit ticks from GetVisitorVtimeStr. It updates local chat records only when the server answers
 * st "1", then reports the outcome to the page from its finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HistoryRecord.Model.Jsons.SetChatType;
using HistoryRecord.Common;
using Chromium.Remote.Event;
using System.Threading;
using System.Threading.Tasks;
using HistoryRecord.Model.SqliteModel.Chart;
using System.IO;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Services.ServicesInterfaces;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Common.Http;

namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// Does its work through the handlers wired in the constructor, keeping the form and data layer
    /// for later calls.
    /// </summary>
    class SetCustomerTypeBLL : JSObject
    {
        /// <summary>
        /// Held as object and cast to HtmlUIForm or HistoryFrm at each use; both casts rely on the
        /// constructor having stored a HistoryFrm.
        /// </summary>
        object pForm;
        /// <summary>
        /// Cast to IDal at each query.
        /// </summary>
        readonly object _iDal;        //数据层接口

        /// <summary>
        /// Attaches each Execute handler to the function object that AddFunction returns, under the
        /// names in JsName.
        /// </summary>
        internal SetCustomerTypeBLL(HistoryFrm parentForm, IDal iDal)
        {
            pForm = parentForm;

            _iDal = iDal;

            ((JSFunction)((HtmlUIForm)pForm).GlobalObject.AddFunction(JsName.GetCustomerTypeBindData))
                      .Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetCustomerTypeBindData);

            ((JSFunction)((HtmlUIForm)pForm).GlobalObject.AddFunction(JsName.UpdataCustomerType))
                      .Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(UpdataCustomerType);
        }

        /// <summary>
        /// 编辑客户类型时获取绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetCustomerTypeBindData(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Declared outside the loop, but each iteration assigns a new JObject, so items
            // already added to json_list are not changed.
            JObject json_item = null;

            try
            {
                string cid = "";

                // With no argument or an empty first argument, nothing is sent back to the page.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string strArgu = e.Arguments[0].ToString();
                    SetChatType_json_input myjson = JsonConvert.DeserializeObject<SetChatType_json_input>(strArgu);

                    // The input's colors field is matched against colorName; a null
                    // deserialization result leaves cid empty.
                    cid = (myjson != null ? myjson.colors : "");

                    // If no customer types are configured, no callback runs, so the page gets no
                    // list rather than an empty array.
                    if (PublicData.Instance.HistoryInitData.customerTypeList.Count() > 0)
                    {
                        JArray json_list = new JArray();

                        List<global::HistoryRecord.Model.Jsons.CustomerColorType> modelList = PublicData.Instance.HistoryInitData.customerTypeList;

                        if (modelList.Count > 0)
                        {
                            foreach (global::HistoryRecord.Model.Jsons.CustomerColorType item in modelList)
                            {
                                json_item = new JObject();

                                // "index" carries the raw colorIndex, while the "colorIndex" key
                                // carries the value GetVisitorTypeColorByIndex returns for it.
                                json_item.Add("index", item.colorIndex);
                                json_item.Add("colorName", item.colorName);
                                json_item.Add("colorIndex", PublicClass.GetVisitorTypeColorByIndex(item.colorIndex));

                                // Exact, case-sensitive comparison: with cid "A" and types "A" and
                                // "B", checked is 1 then 0; if two types share a name, both are
                                // checked.
                                bool flag = (cid == item.colorName);

                                if (flag)
                                {
                                    json_item.Add("checked", 1);
                                }
                                else
                                {
                                    json_item.Add("checked", 0);
                                }

                                json_list.Add(json_item);
                            }
                        }

                        // The script text joins the callback object name and method name, and
                        // passes the compact JSON array as the single argument.
                        PublicClass.ExecuteJS(JsName.SetCustomerTypeColor_Callback + JsMethodName.SetCustomerTypeColor_Callback + "(" + (json_list.ToString(Formatting.None)) + ")", (HistoryFrm)pForm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as bad JSON are only logged, and the page then gets no callback.
                Logger.debug(JsName.GetCustomerTypeBindData, ex);
            }
        }

        /// <summary>
        /// 获取客户每月最近一次访问时间
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="currentTicks"></param>
        /// <returns></returns>
        public async Task<string> GetVisitorVtimeStr(string cid, string currentTicks)
        {
            // Becomes a comma-terminated list of ticks, for example "t1,t2,"; it stays empty when
            // there are no rows.
            string vtime = "";

            List<Model.SqliteModel.Chart.Visitors> modelList = new List<Model.SqliteModel.Chart.Visitors>();

            try
            {
                ArrayList arr = new ArrayList();

                // Seeding the key for currentTicks' month excludes visits in that month: for a
                // current time in March 2024 the key is "2024_3", so a visit on 10 March is
                // skipped and the first February row adds "2024_2".
                DateTime time = new DateTime(CheckData.Check_Long(currentTicks));

                arr.Add(time.Year.ToString() + "_" + time.Month.ToString());

                // Single quotes in cid are doubled before cid is placed between the two SQL
                // fragments; a null cid becomes empty.
                string sql = PublicSql.VisitorVtimeByEditChatType + (cid ?? "").Replace("'", "''") + PublicSql.VisitorVtimeByEditChatType_order;

                modelList = await ((IDal)_iDal).GetList<Model.SqliteModel.Chart.Visitors>(CommonEnum.SWTDBType.历史记录, sql, new Dapper.DynamicParameters());

                DateTime vtime_latest = DateTime.MinValue;

                // Only the first row seen for each year-month is kept, so which visit represents a
                // month depends on the ordering set in VisitorVtimeByEditChatType_order.
                foreach (Model.SqliteModel.Chart.Visitors item in modelList)
                {
                    // A row with a null vtime throws here; the catch then logs it, and the ticks
                    // gathered so far are still returned.
                    vtime_latest = item.vtime.Value;

                    if (!arr.Contains(vtime_latest.Year.ToString() + "_" + vtime_latest.Month.ToString()))
                    {
                        vtime = vtime + vtime_latest.Ticks.ToString() + ",";

                        // Year and month are joined with an underscore, so keys such as "2024_1"
                        // and "2024_11" stay distinct.
                        arr.Add(vtime_latest.Year.ToString() + "_" + vtime_latest.Month.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug("GetVisitorVtimeStr", ex);
            }
            finally
            {
                modelList = null;
            }

            return vtime;
        }

        /// <summary>
        /// 编辑客户类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void UpdataCustomerType(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // msg stays empty on success, and state stays 1.
            string msg = string.Empty;
            bool flag = false;
            StreamReader sr = null;

            string strArgu = string.Empty;

            // These parsing steps run before the try, so the finally-block callback to the page
            // only covers failures that happen after them.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString())) strArgu = e.Arguments[0].ToString();
            SetCustomerColor_json_input myjson = JsonConvert.DeserializeObject<SetCustomerColor_json_input>(strArgu);
            // vtime arrives as a date string and is sent to the server as ticks.
            string vtime = Convert.ToDateTime(myjson.vtime).Ticks.ToString();
            string cid = myjson.cid;

            try
            {
                // Builds a form post for the server check page, using the site id, login name and
                // sn from the shared init data.
                wwHttp http = new wwHttp();
                http.PostMode = 1;
                http.KeepAlive = true;
                http.AddPostKey("serviceid", PublicClass.GetShortSiteid);
                http.AddPostKey("sysnum", PublicData.Instance.HistoryInitData.loginname);
                http.AddPostKey("color_kind", myjson.color_kind);
                http.AddPostKey("color_name", myjson.color_name);
                http.AddPostKey("cid", cid);
                http.AddPostKey("vtime", vtime);
                http.AddPostKey("sn", PublicData.Instance.HistoryInitData.sn);

                // Uses the current time, so the current month is left out of vtime_arr.
                string currentTicks = await GetVisitorVtimeStr(cid, DateTime.Now.Ticks.ToString());

                http.AddPostKey("vtime_arr", currentTicks);

                // The response stream is assigned but not read; the outcome comes from the st
                // response header.
                sr = http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "/chathistory/server/admin_chathistory_check.aspx" + PublicClass.CdnQurey());

                // HTTP errors are logged, not thrown, and execution goes on to check the header.
                if (http.Error) Logger.debug("UpdataCustomerType http error:" + http.ErrorMsg);

                string st = (string)http.Headers["st"];

                // Only "1" counts as approval; any other value, including a missing header, is
                // logged and reported to the page as a failure.
                if (st == "1")
                {
                    // color_kind must parse as an int; otherwise the FormatException goes to the
                    // outer catch and the page is told the edit failed.
                    int count = await ((IDal)_iDal).UpdateVisitorChat_ForCustomerType(cid, int.Parse(myjson.color_kind), myjson.color_name);

                    // Zero updated rows counts as a failure even when the server approved.
                    if (count > 0)
                    {
                        flag = true;

                        string logContent = "编辑客户类型,cid:" + cid + ",类型:" + myjson.color_name;
                        // The operation log is written only after the local update has succeeded.
                        OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisEditVtype, logContent, logContent);

                        // Third-party notifications are best effort: exceptions here are swallowed
                        // so they cannot clear flag, and the sends run on the thread pool, off
                        // this path.
                        try
                        {
                            // Checked in order, XST first and then the Sogou source; any other
                            // visitor gets no notification.
                            if (XstManager.IsXSTVisitor(myjson.xst_id))
                            {
                                JObject xstJson = new JObject();
                                xstJson.Add("serviceid", PublicData.Instance.HistoryInitData.websiteid);
                                xstJson.Add("visitorCid", myjson.cid);
                                xstJson.Add("sid", myjson.sid);
                                xstJson.Add("loginName", PublicData.Instance.HistoryInitData.loginname);
                                xstJson.Add("colorKind", myjson.color_kind);
                                xstJson.Add("colorName", myjson.color_name);
                                xstJson.Add("type", 1);
                                xstJson.Add("remark", string.Empty);
                                xstJson.Add("chat_kind", myjson.chat_kind);

                                ThreadPool.QueueUserWorkItem(new WaitCallback(XstManager.SendMarkMessage), xstJson);

                                xstJson = null;
                            }
                            else if (SoGouTGManage.IsSoGouTGVisitor(myjson.visitorsource))
                            {
                                // The ZNZX variant also carries sguid and sgsid.
                                if (SoGouTGManage.IsSoGouTGVisitorZNZX(myjson.cid, myjson.sid))
                                {
                                    JObject znzxJson = new JObject();
                                    znzxJson["serviceid"] = PublicData.Instance.HistoryInitData.websiteid;
                                    znzxJson["visitorCid"] = myjson.cid;
                                    znzxJson["sid"] = myjson.sid;
                                    znzxJson["sguid"] = myjson.sguid;
                                    znzxJson["sgsid"] = myjson.sgsid;
                                    znzxJson["type"] = 1;
                                    znzxJson["colorKind"] = myjson.color_kind;
                                    znzxJson["colorName"] = myjson.color_name;
                                    znzxJson["remark"] = string.Empty;
                                    znzxJson["chat_kind"] = myjson.chat_kind;
                                    znzxJson["loginName"] = PublicData.Instance.HistoryInitData.loginname;

                                    ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.SendMarkMessageForSoGouZNZX), znzxJson);

                                    znzxJson = null;
                                }
                                else
                                {
                                    JObject sogouJson = new JObject();
                                    sogouJson.Add("serviceid", PublicData.Instance.HistoryInitData.websiteid);
                                    sogouJson.Add("visitorCid", myjson.cid);
                                    sogouJson.Add("sid", myjson.sid);
                                    sogouJson.Add("loginName", PublicData.Instance.HistoryInitData.loginname);
                                    sogouJson.Add("colorKind", myjson.color_kind);
                                    sogouJson.Add("colorName", myjson.color_name);
                                    sogouJson.Add("type", 1);
                                    sogouJson.Add("remark", string.Empty);
                                    sogouJson.Add("chat_kind", myjson.chat_kind);

                                    ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.SendMarkMessage), sogouJson);

                                    sogouJson = null;
                                }
                            }
                        }
                        catch
                        {
                        }

                        logContent = null;
                    }
                    else
                    {
                        Logger.debug("UpdataCustomerType: no local record updated");
                    }
                }
                else
                {
                    Logger.debug("UpdataCustomerType server check failed, st:" + st);
                }

                http = null;
                currentTicks = null;
                st = null;
            }
            catch (Exception ex)
            {
                Logger.debug(JsName.UpdataCustomerType, ex);
            }
            finally
            {
                // State 1 means success with an empty message; state 2 means failure with a
                // message.
                int state = 1;

                if (!flag)
                {
                    msg = "编辑客户类型失败";
                    state = 2;
                }

                // Calls AjaxRequestValidate on the result of the named method, passing msg and
                // state as double-quoted string arguments.
                PublicClass.ExecuteJS(JsName.AjaxRequestValidate + "("
                    + JsMethodName.AjaxRequestValidate + "(" + "\"" + msg + "\","
                    + "\"" + state.ToString() + "\""
                    + ")"
                    + ")", (HistoryFrm)pForm);
            }
        }
    }
}
