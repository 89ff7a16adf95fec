/*
 * Runs one full data sync when the page calls it. A static busy flag, PublicClass.isSync, stops a
 * second run from starting while one is going. Date and name arguments set which months are
 * synced. For each stage it asks the server for a tick value and passes that value to a worker:
 * GetArchiveData once, then GetChatData and GetMsgData for each month, then GetStatisticsData. The
 * worker results are combined in asycState. The page is driven through pForm.ExecJs, which starts
 * a timer, reports progress and, in the finally block, posts the final result.
 */
using IxreDor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Arguments, when given, are a start date, an end date and a name. The result goes to the
        /// page through script calls rather than a return value.
        /// </summary>
        public async Task AsycData(Net.HtmlUI.ChromiumCore.JSFunctionEventArgs e)
        {
            string msg = null;
            string name = null;
            try
            {
                // If a sync is already flagged, the page is told to abort, then sent the "www"
                // task, then set to loading after 100 ms. The method then returns without touching
                // the caches or the server.
                if (PublicClass.isSync)
                {
                    pForm.ExecJs("asycMsgs.allTask('abort')");
                    pForm.ExecJs("asycMsgs.allTask(" + JsonConvert.SerializeObject("www") + ")");
                    pForm.ExecJs("setTimeout(function() {asycMsgs.allTask('loading'); }, 100)");
                    return;
                }
                // The three caches are cleared before the flag is set, so each run starts from
                // empty lists.
                allMsgList.Clear();
                allChatList.Clear();
                allArchiveList.Clear();
                pForm.ExecJs("setAsycTime()");
                PublicClass.isSync = true;
                msg = string.Empty;
                name = "";
                DateTime DateOne = default(DateTime);
                DateTime DateTwo = default(DateTime);
                // Both dates are parsed only when both are non-empty. Otherwise DateOne and
                // DateTwo keep the default DateTime value. The name is trimmed.
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    if (!string.IsNullOrEmpty(e.Arguments[0].ToString()) && !string.IsNullOrEmpty(e.Arguments[1].ToString()))
                    {
                        DateOne = Convert.ToDateTime(e.Arguments[0].ToString());
                        DateTwo = Convert.ToDateTime(e.Arguments[1].ToString());
                    }
                    if (!string.IsNullOrEmpty(e.Arguments[2].ToString()))
                    {
                        name = e.Arguments[2].ToString().Trim();
                    }
                }
                List<DateTime> dateList = new List<DateTime>();
                // When GetMonth returns n > 0, the loop adds n + 1 entries, DateOne through
                // DateOne plus n months. For example, n = 2 gives three months. For zero or less,
                // only DateOne is added.
                int number = GetMonth(DateOne, DateTwo);
                if (number > 0)
                {
                    for (int i = 0; i <= number; i++)
                    {
                        dateList.Add(DateOne.AddMonths(i));
                    }
                }
                else
                {
                    dateList.Add(DateOne);
                }
                var dbFilePath = Path.Combine(PublicClass.currentSiteId + "\\", PublicClass.clientsDbFileName);
                // The account name from the local LoginUser table goes into the request. An empty
                // name is sent as "www" instead.
                var ownerNumber1 = (string)SQLiteHelper.ExecuteScalar(@"select AccountName from LoginUser", dbFilePath);
                var ownerId1 = new
                {
                    currentOrg = PublicClass.GetConfig().ServerInfo.OrgCode,
                    org = ownerNumber1 == "" ? "www" : ownerNumber1
                };
                string orgljson = JsonConvert.SerializeObject(ownerId1);
                string orgSql = PublicClass.GetConfig().ServerInfo.ServiceUrl + "api/Sync/GetTotalTick";
                // The reply must be a JSON object with Success and Data. If either is missing or
                // cannot be parsed, an exception is thrown, and the catch block reports
                // "noSuccess".
                string orgjson = URLPostHelper.Post(orgSql, orgljson);
                JObject orgjObject = (JObject)JsonConvert.DeserializeObject(orgjson);
                var totalProgress = 0.0f;
                if (bool.Parse(orgjObject["Success"].ToString()))
                {
                    totalProgress = float.Parse(orgjObject["Data"].ToString());
                }
                else
                {
                    // a / b is 1, so ah is always 10000. The call reports stage 1 as complete,
                    // with the name attached, when the server refuses the total.
                    float a = 200;
                    float b = 200;
                    float c = (float)a / (float)b;
                    int ah = Convert.ToInt32(c * 10000);
                    pForm.ExecJs("asycMsgs.schedulePlan(" + JsonConvert.SerializeObject(ah.ToString() + "," + 1 + "," + 0 + "," + name) + ");");
                }
                // If the total was refused, totalProgress stays 0 and the archive stage still runs
                // with it.
                bool ArchiveisOk = await this.GetArchiveData(totalProgress);
                // asycState is first set from the archive result. Each later stage ANDs into it,
                // so any failed stage leaves it false.
                this.asycState = ArchiveisOk;

                foreach (DateTime chat in dateList)
                {
                    // Months later than the current time are skipped. Because AddMonths keeps
                    // DateOne's day, the last month can be skipped even when part of it has
                    // passed.
                    if (chat <= DateTime.Now)
                    {
                        var chatDbFilePath = Path.Combine(PublicClass.currentSiteId + "\\", "chat.db");
                        // Chat and message ticks for a month are both read from chat.db under the
                        // current site folder. An empty tick is sent as "www", the same as the
                        // account name.
                        var chatMaxTick = await GetMaxTick(chat, "Chat", chatDbFilePath);
                        var chatTickParameters = new
                        {
                            currentOrg = PublicClass.GetConfig().ServerInfo.OrgCode,
                            year = chat.Year.ToString(),
                            month = chat.Month.ToString(),
                            maxTick = chatMaxTick == "" ? "www" : chatMaxTick
                        };
                        string chatTickJson = JsonConvert.SerializeObject(chatTickParameters);
                        string chatTickUrl = PublicClass.GetConfig().ServerInfo.ServiceUrl + "api/Sync/GetChatTick";
                        string chatTickResult = URLPostHelper.Post(chatTickUrl, chatTickJson);
                        JObject chatTickResultObj = (JObject)JsonConvert.DeserializeObject(chatTickResult);
                        float chatTick = 0.0f;
                        if (bool.Parse(chatTickResultObj["Success"].ToString()))
                        {
                            chatTick = float.Parse(chatTickResultObj["Data"].ToString());
                        }
                        else
                        {
                            float a = 200;
                            float b = 200;
                            float c = (float)a / (float)b;
                            int ah = Convert.ToInt32(c * 10000);
                            // Stage 2 is reported as 10000 along with the month count. Unlike
                            // stage 1, the text is put in single quotes by hand and not passed
                            // through SerializeObject.
                            pForm.ExecJs("asycMsgs.schedulePlan('" + ah.ToString() + "," + 2 + "," + dateList.Count + "');");
                        }
                        // GetChatData receives the month count, presumably to split progress
                        // across months. A failed tick leaves chatTick at 0 but does not skip the
                        // call.
                        bool isOkResult = await this.GetChatData(chat, chatTick, dateList.Count);
                        this.asycState = isOkResult && this.asycState;

                        // The message tick is read after GetChatData finishes, so the chat data
                        // for that month is already stored when GetMaxTick runs.
                        var msgMaxTick = await GetMaxTick(chat, "Message", chatDbFilePath);
                        var msgTickParameters = new
                        {
                            currentOrg = PublicClass.GetConfig().ServerInfo.OrgCode,
                            year = chat.Year.ToString(),
                            month = chat.Month.ToString(),
                            maxTick = msgMaxTick == "" ? "www" : msgMaxTick
                        };
                        string msgTickJson = JsonConvert.SerializeObject(msgTickParameters);
                        string msgTickUrl = PublicClass.GetConfig().ServerInfo.ServiceUrl + "api/Sync/GetMsgTick";
                        string msgTickResult = URLPostHelper.Post(msgTickUrl, msgTickJson);
                        JObject msgTickResultObj = (JObject)JsonConvert.DeserializeObject(msgTickResult);
                        float itemTick = 0.0f;
                        if (bool.Parse(msgTickResultObj["Success"].ToString()))
                        {
                            itemTick = float.Parse(msgTickResultObj["Data"].ToString());
                        }
                        else
                        {
                            float a = 200;
                            float b = 200;
                            float c = (float)a / (float)b;
                            int ah = Convert.ToInt32(c * 10000);
                            // Stage 3 reports the same way as stage 2.
                            pForm.ExecJs("asycMsgs.schedulePlan('" + ah.ToString() + "," + 3 + "," + dateList.Count + "');");
                        }
                        // The empty second argument is passed as it stands.
                        bool msgIsOk = await GetMsgData(chat, "", itemTick, dateList.Count);//新消息
                        this.asycState = msgIsOk && this.asycState;

                        // These locals are cleared at the end of each month, before the next one
                        // starts.
                        chatDbFilePath = null;
                        chatMaxTick = null;
                        chatTickParameters = null;
                        chatTickJson = null;
                        chatTickUrl = null;
                        chatTickResult = null;
                        chatTickResultObj = null;
                        msgMaxTick = null;
                        msgTickParameters = null;
                        msgTickJson = null;
                        msgTickUrl = null;
                        msgTickResult = null;
                        msgTickResultObj = null;
                    }
                }

                // The account name is read again here, after the month loop, rather than reusing
                // ownerNumber1. The count endpoint then gets the same currentOrg/org body as the
                // total request.
                var dbFilePath2 = Path.Combine(PublicClass.currentSiteId + "\\", PublicClass.clientsDbFileName);
                var ownerNumber = (string)SQLiteHelper.ExecuteScalar(@"select AccountName from LoginUser", dbFilePath2);
                var ownerId = new
                {
                    currentOrg = PublicClass.GetConfig().ServerInfo.OrgCode,
                    org = ownerNumber == "" ? "www" : ownerNumber
                };
                var getTickIdjson1 = JsonConvert.SerializeObject(ownerId);
                var getTickIdUrl1 = PublicClass.GetConfig().ServerInfo.ServiceUrl + "api/Sync/GetCountTick";
                var getTickIdresult1 = URLPostHelper.Post(getTickIdUrl1, getTickIdjson1);
                var getTickIdResultOBj1 = (JObject)JsonConvert.DeserializeObject(getTickIdresult1);
                float itemTick1 = 0.0f;
                if (bool.Parse(getTickIdResultOBj1["Success"].ToString()))
                {
                    itemTick1 = float.Parse(getTickIdResultOBj1["Data"].ToString());
                }
                else
                {
                    float a = 200;
                    float b = 200;
                    float c = (float)a / (float)b;
                    int ah = Convert.ToInt32(c * 10000);
                    // Stage 4 is reported with only the value and the stage number.
                    pForm.ExecJs("asycMsgs.schedulePlan('" + ah.ToString() + "," + 4 + "');");
                }
                // GetStatisticsData is not awaited, and its result does not feed asycState. So the
                // final message can be sent while statistics are still running.
                GetStatisticsData(itemTick1, "");

                // "noSuccess" means at least one of the archive, chat or message stages returned
                // false.
                if (!this.asycState)
                {
                    msg = "noSuccess";
                }
                else
                {
                    msg = "Success";
                }
                dateList = null;
                dbFilePath = null;
                ownerNumber1 = null;
                ownerId1 = null;
                orgljson = null;
                orgSql = null;
                orgjson = null;
                orgjObject = null;
                dbFilePath2 = null;
                ownerNumber = null;
                ownerId = null;
                getTickIdjson1 = null;
                getTickIdUrl1 = null;
                getTickIdresult1 = null;
                getTickIdResultOBj1 = null;
            }
            catch (Exception ex)
            {
                // Any exception, including a bad server reply, ends the run with "noSuccess". The
                // exception is reported with a context label.
                msg = "noSuccess";
                ExceptionLess.ExceptionHelper.ShowSubmit("AsycData(页面加载)", ex);
            }
            finally
            {
                // The flag is cleared and the timer stopped on every exit from the try.
                PublicClass.isSync = false;
                pForm.ExecJs("clearAsycTime()");
                // The finish message carries the serialized result and is delayed by 1000 ms. The
                // "www" task on the next line is sent at once, so the page receives it before the
                // finish message. The warning follows at 1210 ms, about 210 ms after the finish
                // message.
                pForm.ExecJs("setTimeout(function() {asycMsgs.allTask('finish," + JsonConvert.SerializeObject(msg) + ",',44,'，完成!')}, 1000)");
                pForm.ExecJs("asycMsgs.allTask(" + JsonConvert.SerializeObject("www") + ")");
                pForm.ExecJs("setTimeout(function() {asycMsgs.allTask('prosWarn')}, 1210)");
            }
        }
    }
}
