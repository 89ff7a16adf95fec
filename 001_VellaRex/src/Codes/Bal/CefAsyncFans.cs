/*
 * Exposes two browser-callable functions on a JavaScript object that load fan records for the page
 * and report them back without blocking the calling thread. GetFansys first pulls fan records
 * changed since the newest locally stored tick, rewrites them into the local SQLite table in one
 * transaction, and then reads local fans for the passed argument. GetFans only does the local
 * read. Both send a JSON object to the AsyncSyncFansCallBack function in the main-iframe frame of
 * the parent form's browser. A static helper looks up a nickname by user id in the shared pool
 * list.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using VellaRex.Codes.Bal;
using VellaRex.Codes.Common;
using VellaRex.Codes.Dal;
using VellaRex.Codes.Pool;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace VellaRex.Codes.Bal
{
    class CefAsyncFans : JSObject
    {
        /// <summary>
        /// Stored as object and cast to HtmlUIForm each time a callback is sent, so the form passed
        /// in must be one at runtime or the cast throws on the worker thread.
        /// </summary>
        object m_ParentForm;
        public CefAsyncFans(frmMain parentForm)
        {
            m_ParentForm = parentForm;
            // These registered names are the ones page script calls. Each is bound to the handler
            // of the same name.
            JSFunction test2 = this.AddFunction("GetFansys");
            test2.Execute += new CfrV8HandlerExecuteEventHandler(GetFansys);
            JSFunction test = this.AddFunction("GetFans");
            test.Execute += new CfrV8HandlerExecuteEventHandler(GetFans);
        }


        /// <summary>
        /// 获取增量粉丝数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetFansys(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument nothing is scheduled, so the page never receives a callback for
            // this call.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            string para = e.Arguments[0].ToString();
            JObject res = new JObject();
            // The work runs on a task so the V8 handler returns at once. The page only learns the
            // outcome through the script call at the end of the task.
            Task.Factory.StartNew(() =>
            {

                string error = "";
                bool success = false;
                try
                {
                    error = StartStncFansData();
                    if (ConvertTo.IsNotEmpty(error))
                    {
                        // Rethrowing sends a sync failure to the same catch as a read failure. The
                        // result then carries the error text but no data or count keys.
                        throw new Exception(error);
                    }
                    int count;
                    JArray jsonArr = DaoFans.GetLocalfans(para, out count);
                    res.Add("data", jsonArr);
                    res.Add("count", count);
                }
                catch (Exception den)
                {
                    error = den.Message;

                }
                // success and error are added on every path, including after a failure.
                res.Add("success", success);
                res.Add("error", error);
                ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSyncFansCallBack(" + ConvertTo.ToObjectString(res) + ")");

            });
        }


        /// <summary>
        /// 同步增量粉丝数据到本地
        /// </summary>
        /// <returns>错误信息</returns>
        private string StartStncFansData()
        {
            string error = "";
            try
            {
                // A value of -1 is mapped to 0 before changes are requested from the remote
                // source.
                long maxticks = DaoFans.GetMaxTick();
                if (maxticks == -1L)
                {
                    maxticks = 0L;
                }
                JObject obj = DaoFans.GetChangeFansInfo(maxticks);
                //把获取的数据存储到本地sqllite数据库
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                List<string> ids = new List<string>();
                // Each element of the fanlist array yields one INSERT and one parameter array at
                // the same list index.
                foreach (JToken item in ConvertTo.ToJArray(ConvertTo.ToObjectString(obj["fanlist"]), true))
                {
                    // The composite key is XiaoHSId and UserId joined by '&'. For example, "x1"
                    // and "u9" give "x1&u9", the same value written to JobId.
                    ids.Add(ConvertTo.ToObjectString(item["XiaoHSId"]) + "&" + ConvertTo.ToObjectString(item["UserId"]));
                    sqlList.Add("INSERT INTO Tb_Fans(JobId, XiaoHSId, UserId, Name, Sex, City, Head,BigHead,Remark,Oname,Phone,WeChat,QQ,Email,Age,Adress,Label,VisitorTag,FanFlag,Ticks,CreateTime,Mark1,Mark2) VALUES(@JobId, @XiaoHSId, @UserId, @Name, @Sex, @City, @Head,@BigHead,@Remark,@Oname,@Phone,@WeChat,@QQ,@Email,@Age,@Adress,@Label,@VisitorTag,@FanFlag,@Ticks,@CreateTime,@Mark1,@Mark2);");
                    paraList.Add(new SQLiteParameter[]{
                                        new SQLiteParameter("@JobId",ConvertTo.ToObjectString(item["XiaoHSId"]) + "&" + ConvertTo.ToObjectString(item["UserId"])),
                                        new SQLiteParameter("@XiaoHSId",ConvertTo.ToObjectString(item["XiaoHSId"])),
                                        new SQLiteParameter("@UserId",ConvertTo.ToObjectString(item["UserId"])),
                                        new SQLiteParameter("@Name",ConvertTo.ToObjectString(item["Name"])),
                                        new SQLiteParameter("@Sex",ConvertTo.ToObjectString(item["Sex"])),
                                        new SQLiteParameter("@City",ConvertTo.ToObjectString(item["City"])),
                                        new SQLiteParameter("@Head",ConvertTo.ToObjectString(item["Head"])),
                                        new SQLiteParameter("@BigHead",ConvertTo.ToObjectString(item["BigHead"])),
                                        new SQLiteParameter("@Remark",ConvertTo.ToObjectString(item["Remark"])),
                                        new SQLiteParameter("@Oname",ConvertTo.ToObjectString(item["Oname"])),
                                        new SQLiteParameter("@Phone",ConvertTo.ToObjectString(item["Phone"])),
                                        new SQLiteParameter("@WeChat",ConvertTo.ToObjectString(item["WeChat"])),
                                        new SQLiteParameter("@QQ",ConvertTo.ToObjectString(item["QQ"])),
                                        new SQLiteParameter("@Email",ConvertTo.ToObjectString(item["Email"])),
                                        new SQLiteParameter("@Age",ConvertTo.ToObjectString(item["Age"])),
                                        new SQLiteParameter("@Adress",ConvertTo.ToObjectString(item["Adress"])),
                                        new SQLiteParameter("@Label",ConvertTo.ToObjectString(item["Label"])),
                                        new SQLiteParameter("@VisitorTag",ConvertTo.ToObjectString(item["VisitorTag"])),
                                        new SQLiteParameter("@FanFlag",ConvertTo.ToObjectString(item["FanFlag"])),
                                        new SQLiteParameter("@Ticks",ConvertTo.ToObjectString(item["Ticks"])),
                                        new SQLiteParameter("@CreateTime",ConvertTo.ToObjectString(item["CreateTime"])),
                                        new SQLiteParameter("@Mark1",ConvertTo.ToObjectString(item["Mark1"])),
                                        new SQLiteParameter("@Mark2",ConvertTo.ToObjectString(item["Mark2"]))
                                    });
                }
                //先删除历史数据
                if (ids.Count > 0)
                {
                    // The delete goes first so rows already holding any of these JobIds are
                    // removed before the inserts run in the same transaction. A fan that comes
                    // back is therefore replaced, not duplicated. The ids are embedded as quoted
                    // literals with single quotes doubled.
                    sqlList.Insert(0, "delete from Tb_Fans where JobId in ('" + ConvertTo.ToListString(ids.ConvertAll(id => id.Replace("'", "''")), "','") + "')");
                    // A parameter array is inserted at index 0 as well, so paraList stays
                    // index-aligned with sqlList.
                    paraList.Insert(0, new SQLiteParameter[] { new SQLiteParameter("@sessionIds", ConvertTo.ToListString(ids, ",")) });
                    // A failed transaction is only logged. The method still returns an empty
                    // error, so GetFansys goes on to read local data.
                    if (!SQLiteDataHelper.ExecuteSqlTran(SqlLiteUtil.GetDBPath(), sqlList, paraList))
                    {
                        ErrorLog.AddLog("更新本地会话数据失败");
                    }
                }
            }
            catch (Exception den)
            {
                // Any exception from the tick read, the remote fetch or building the statements
                // comes back as its message instead of being thrown.
                error = den.Message;
            }
            return error;
        }


        /// <summary>
        /// 获取粉丝
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetFans(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            string para = e.Arguments[0].ToString();

            // The argument travels to the worker as the thread pool state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetFans), para);
        }


        /// <summary>
        /// 异步获取粉丝
        /// </summary>
        public void AsyncGetFans(object obj)
        {
            JObject res = new JObject();

            try
            {
                // obj is the string queued by GetFans.
                string para = obj.ToString();

                int count;
                JArray jsonArr = DaoFans.GetLocalfans(para, out count);
                res.Add("data", jsonArr);
                res.Add("count", count);
            }
            catch (Exception ex)
            {
                // On failure the error is only logged and res may stay empty, yet the callback
                // below is still sent.
                ErrorLog.AddErrorLog(ex, "GetLocalfans.AsyncGetFans");

            }
            ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSyncFansCallBack(" + JsonConvert.SerializeObject(res) + ")");
        }


        /// <summary>
        ///  通过机器人Id获取返回客户端返回微信昵称
        /// </summary>
        /// <param name="para"></param>
        public static string GetPushliuziNickname(object para)
        {
            string nickname = "";

            // An empty pool skips enumeration and leaves the empty nickname.
            if (AsApplication.poolXiaoHSList.Count > 0)
            {
                foreach (PoolXiaoHSItem item in AsApplication.poolXiaoHSList.getList())
                {
                    // Every item is compared and the loop does not stop early, so the last
                    // matching item's nickname wins. The comparison calls Equals on para, so para
                    // must not be null.
                    if (para.Equals(item.UserId))
                    {
                        nickname = item.NickName;
                    }
                }
            }


            // Returns an empty string when no pool item matches.
            return nickname;
        }


    }
}
