/*
 * Exposes functions to the page's JavaScript through a Chromium JS object and answers each call
 * either at once or through a later callback. The handlers for the account list, Kos list, fans
 * list, operators and visitor types build JSON and hand it back as a string through
 * SetReturnValue. The other registered handlers read an optional first argument and queue a
 * thread-pool worker that calls DaoSetting, then run a named JavaScript function in the
 * "main-iframe" frame with the resulting object. Each worker starts from an empty JObject, so when
 * the data call throws, the error is logged and the callback still receives {}.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VellaRex.Codes.Common;
using VellaRex.Codes.Dal;
using VellaRex.Codes.Pool;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;

namespace VellaRex.Codes.Bal
{
    /// <summary>
    /// JavaScript bridge whose function names are bound in the constructor; results reach the page
    /// either as return values or as calls to global callback functions in the main-iframe frame.
    /// </summary>
    class CefAsynSettings : JSObject
    {
        /// <summary>
        /// Held as Object and cast to frmMain at every use; the workers need it only to reach the
        /// form's Chromium browser.
        /// </summary>
        private Object m_ParentForm;

        public CefAsynSettings(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;

            // Each AddFunction name is the identifier the page script calls; the handler bound
            // here runs on the browser callback thread when that function is invoked.
            this.AddFunction("GetProloGue").Execute += new CfrV8HandlerExecuteEventHandler(GetProloGue);
            this.AddFunction("GetProloGueByKos").Execute += new CfrV8HandlerExecuteEventHandler(GetProloGueByKos);

            this.AddFunction("GetXiaoHSList").Execute += new CfrV8HandlerExecuteEventHandler(GetXiaoHSList);
            this.AddFunction("GetKosList").Execute += new CfrV8HandlerExecuteEventHandler(GetKosList);
            this.AddFunction("GetXiaoHSFenSiList").Execute += new CfrV8HandlerExecuteEventHandler(GetXiaoHSFenSiList);



            this.AddFunction("GetOperatorsList").Execute += new CfrV8HandlerExecuteEventHandler(GetOperatorsList);

            this.AddFunction("GetVisitorTypeList").Execute += new CfrV8HandlerExecuteEventHandler(GetVisitorTypeList);

            this.AddFunction("SaveProloGue").Execute += new CfrV8HandlerExecuteEventHandler(SaveProloGue);
            this.AddFunction("SaveProloGueByKos").Execute += new CfrV8HandlerExecuteEventHandler(SaveProloGueByKos);



            this.AddFunction("GetXiaoHSCard").Execute += new CfrV8HandlerExecuteEventHandler(GetXiaoHSCard);
            this.AddFunction("GetXiaoHSLiuZi").Execute += new CfrV8HandlerExecuteEventHandler(GetXiaoHSLiuZi);
        }


        /// <summary>
        /// Takes no arguments from the page; the queued state is null and the worker ignores it.
        /// </summary>
        private void GetProloGue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string SomeThing = null;
            // Returns to JavaScript with no value; the page receives the data later through
            // AsyncGetProloGueFuncCallBack.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncGetProloGueFunc), SomeThing);
        }


        private void AsyncGetProloGueFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                // A result that is not a JObject raises an InvalidCastException, which the catch
                // below logs, leaving retJson as {}.
                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.GetProloGue();

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetProloGueFunc");
            }
            // Sits after the try/catch so the callback fires on both success and failure; the JSON
            // text is spliced in as a literal argument, e.g.
            // AsyncGetProloGueFuncCallBack({"a":1}).
            string strJson = retJson.ToString();

            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetProloGueFuncCallBack(" + strJson + ")");
        }


        private void GetProloGueByKos(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string kosJsonstr;

            // Without a first argument holding a string value, the handler returns before queuing,
            // so the page gets no callback at all.
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                kosJsonstr = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncGetProloGueByKosFunc), kosJsonstr);
        }


        private void AsyncGetProloGueByKosFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                // The page's string argument is parsed here, on the worker thread, so malformed
                // JSON ends in the catch and the callback receives {}.
                JObject JsonPara = ConvertTo.ToJObject(para.ToString(), true);

                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.GetProloGueByKos(JsonPara);


            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetProloGueByKosFunc");
            }
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetProloGueByKosFuncCallBack(" + strJson + ")");
        }

        /// <summary>
        /// 获取小红号账号
        /// 2018年01月24日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetXiaoHSList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers synchronously: an empty pool or any exception yields the text "[]".
            JArray retArray = new JArray();
            try
            {
                if (AsApplication.poolXiaoHSList.Count > 0)
                {
                    // Each pooled item contributes its own GetJson() form, in the order getList()
                    // returns them.
                    foreach (PoolXiaoHSItem x in ((PoolXiaoHSList)AsApplication.poolXiaoHSList).getList())
                    {
                        retArray.Add(x.GetJson());
                    }
                }
            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "GetOperatorsInfo");
            }

            e.SetReturnValue(CfrV8Value.CreateString(retArray.ToString()));
        }


        /// <summary>
        /// 获取小红号账号的Kos列表
        /// 2018年01月24日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetKosList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string xiaohsidjsonstr;
            // Expects JSON text whose "xiaohsid" field is the key used to look up the account in
            // the pool.
            xiaohsidjsonstr = e.Arguments[0].ToString();

            JArray retArray = new JArray();
            try
            {
                PoolXiaoHSItem xiaoHSItem = (PoolXiaoHSItem)AsApplication.poolXiaoHSList.Get(VellaRex.Codes.Common.ConvertTo.ToJObject(xiaohsidjsonstr, true)["xiaohsid"].ToString());
                // An unknown id is turned into an exception so it is logged, and the page receives
                // "[]".
                if (xiaoHSItem == null)
                {
                    throw new Exception("小红书账号无效");
                }
                // The Kos entries come from the account's own KosList, not from the database.
                List<PoolKosItem> xiaoHSItemKosList = xiaoHSItem.KosList.GetList();

                foreach (PoolKosItem x in xiaoHSItemKosList)
                {
                    retArray.Add(x.GetJson());
                }
            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "GetKosList");
            }

            e.SetReturnValue(CfrV8Value.CreateString(retArray.ToString()));
        }

        /// <summary>
        /// 获取小红号粉丝-快速筛选
        /// 2018年03月16日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetXiaoHSFenSiList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray retArray = new JArray();
            try
            {
                // No filter is built here; the empty string is passed straight to
                // DaoFans.GetByWhere.
                string strWhere = "";
                System.Data.DataTable dt = DaoFans.GetByWhere(strWhere);
                // With zero rows the method returns "[]" and leaves the fans pool as it was,
                // without clearing it.
                if (dt.Rows.Count > 0)
                {
                    ///实例化JArray
                    retArray = ConvertTo.ToJArray(ConvertTo.ToJsonStrWithDeraultWay(dt), false);

                    // Failures while rebuilding the pool are logged separately and do not stop the
                    // already built retArray from being returned.
                    try
                    {
                        ((PoolXiaoHSFansList)AsApplication.poolXiaoHSFansList).Clear();

                        // The pool is cleared first so it mirrors only this query; if an item
                        // fails midway, the pool keeps just the rows added before it.
                        for (int i = 0; i < retArray.Count; i++)
                        {
                            PoolXiaoHSFansItem item = new PoolXiaoHSFansItem();

                            // Six columns are copied by name from each row, e.g. row["Name"]
                            // becomes item.Name, through ConvertTo.ToObjectString.
                            item.XiaoHSId = ConvertTo.ToObjectString(retArray[i]["XiaoHSId"]);
                            item.UserId = ConvertTo.ToObjectString(retArray[i]["UserId"]);
                            item.Name = ConvertTo.ToObjectString(retArray[i]["Name"]);
                            item.Head = ConvertTo.ToObjectString(retArray[i]["Head"]);
                            item.Remark = ConvertTo.ToObjectString(retArray[i]["Remark"]);
                            item.Oname = ConvertTo.ToObjectString(retArray[i]["Oname"]);

                            ((PoolXiaoHSFansList)AsApplication.poolXiaoHSFansList).Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "GetpoolXiaoHSFansList");
                    }
                }
            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "GetOperatorsInfo");
            }

            e.SetReturnValue(CfrV8Value.CreateString(retArray.ToString()));
        }


        /// <summary>
        /// 获取操作用户（css……）
        /// 2017年03月03日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetOperatorsList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray retArray = new JArray();
            try
            {
                // The operators are listed only while the account pool has at least one entry;
                // otherwise "[]" is returned whatever Operators holds.
                if (AsApplication.poolXiaoHSList.Count > 0)
                {
                    foreach (object x in (JArray)AsApplication.Operators)
                    {
                        // Each entry is cast to string; an entry that cannot be cast throws, and
                        // the page then receives only the names added before it.
                        string Name = (string)(Newtonsoft.Json.Linq.JToken)x;

                        retArray.Add(((JToken)Name));
                    }
                }
            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "GetOperatorsList");
            }
            e.SetReturnValue(CfrV8Value.CreateString(retArray.ToString()));
        }

        private void GetVisitorTypeList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns AsApplication.VisitorType as text with no try/catch, so an exception here is
            // not logged by this class.
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.VisitorType.ToString()));
        }

        /// <summary>
        /// Same queuing pattern as SaveProloGue: the first argument's ToString() is passed to the
        /// worker, and an empty argument list ends the call with no callback.
        /// </summary>
        private void SetProloGue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsonstr;

            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                jsonstr = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncSetProloGueFunc), jsonstr);
        }

        private void AsyncSetProloGueFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                JObject JsonPara = ConvertTo.ToJObject(para.ToString(), true);
                // The current site id is added to the parsed parameters before the data call.
                JsonPara.Add("siteid", AsApplication.Siteid);

                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.GetProloGue();

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetProloGueFunc");
            }
            // Reports through AsyncSetProloGueFuncCallBack, the same page function
            // AsyncSaveProloGueFunc uses.
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetProloGueFuncCallBack(" + strJson + ")");
        }

        private void SaveProloGue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsonstr;

            // A missing argument array or an empty one ends the call here, so no save is attempted
            // and no callback fires.
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                jsonstr = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncSaveProloGueFunc), jsonstr);
        }
        private void AsyncSaveProloGueFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                JObject JsonPara = ConvertTo.ToJObject(para.ToString(), true);

                string kosid = (string)(ConvertTo.ToObjectString(JsonPara["id"]));
                // The whole parsed object from the page is handed to DaoSetting.SaveProloGue,
                // whose returned object becomes the callback argument.
                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.SaveProloGue(JsonPara);

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetProloGueFunc");
            }
            // Shares the callback name with AsyncSetProloGueFunc, so that page handler receives
            // the results of both.
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetProloGueFuncCallBack(" + strJson + ")");
        }

        private void SaveProloGueByKos(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string kosJsonstr;

            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                // The argument's ToString() is queued as is; it is parsed as JSON only on the
                // worker.
                kosJsonstr = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncSaveProloGueByKosFunc), kosJsonstr);
        }
        private void AsyncSaveProloGueByKosFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                JObject JsonPara = ConvertTo.ToJObject(para.ToString(), true);

                string kosid = (string)(ConvertTo.ToObjectString(JsonPara["id"]));
                // The parsed page object goes unchanged to DaoSetting.SaveProloGueByKos.
                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.SaveProloGueByKos(JsonPara);

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncSaveProloGueByKosFunc");
            }
            // The page is notified through AsyncSetProloGueByKosFuncCallBack, with {} when the
            // save threw.
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetProloGueByKosFuncCallBack(" + strJson + ")");
        }



        /// <summary>
        /// Takes no page arguments; the result arrives through AsyncGetXiaoHSCardFuncCallBack.
        /// </summary>
        private void GetXiaoHSCard(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string SomeThing = null;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncGetXiaoHSCardFunc), SomeThing);
        }
        private void AsyncGetXiaoHSCardFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                // A non-JObject result or a thrown error is logged and leaves {} for the callback.
                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.GetXiaoHSCard();

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetXiaoHSCardFunc");
            }
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSCardFuncCallBack(" + strJson + ")");
        }

        /// <summary>
        /// Same pattern as GetXiaoHSCard: a null state is queued and the answer comes back through
        /// AsyncGetXiaoHSLiuZiFuncCallBack.
        /// </summary>
        private void GetXiaoHSLiuZi(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string SomeThing = null;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AsyncGetXiaoHSLiuZiFunc), SomeThing);
        }
        private void AsyncGetXiaoHSLiuZiFunc(object para)
        {
            JObject retJson = new JObject();
            try
            {
                // A non-JObject result or a thrown error is logged and the callback receives {}.
                retJson = (JObject)VellaRex.Codes.Dal.DaoSetting.GetXiaoHSLiuZi();

            }
            catch (Exception ex)
            {
                VellaRex.Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsynSettings.AsyncGetXiaoHSLiuZiFunc");
            }
            // The callback runs after the try/catch, so the page is called once per request
            // whether or not the data call succeeded.
            string strJson = retJson.ToString();
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSLiuZiFuncCallBack(" + strJson + ")");
        }
    }
}
