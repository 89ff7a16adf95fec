/*
 * Copies visitor archives, chat sessions and chat messages from remote HTTP endpoints into local
 * SQLite files under the site's data path, one page at a time. Each sync method reads the largest
 * tick already stored, posts it with the site id and a page size, pauses, parses the reply,
 * bulk-inserts the rows and calls itself again while rows keep being saved, returning true once
 * the server reports nothing left. AutoHistoryData (given a JSON text with two dates) and
 * OnExecute (the browser-callable function) each clear the lists, run SyncArchives once, then run
 * SyncChats followed by SyncMessages for every month in the range, folding each result into the
 * shared syncSucceeded flag. The max-tick queries and the three save methods hold
 * LockHistoryClass's lock around their database work. CheckLRIDIsQickApp is a separate static
 * check that posts the site id, returns a status string and stores an expiry time in
 * SystemPara.CompanyMsxTime.
 */
using App.Hashing;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.Model;
using TalleRel.Model.Jsons.AsycArchiveData;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;


namespace TalleRel.BusinessLogic
{
    public partial class AsycDataBLL : JSObject
    {

        /// <summary>
        /// Cleared at the start of every run, together with chatList and customerList; pages
        /// fetched by the sync methods are passed to the save methods directly rather than kept
        /// here.
        /// </summary>
        private List<MsgModel> msgList = new List<MsgModel>();

        private List<ChatModel> chatList = new List<ChatModel>();

        List<ArchiveModel> customerList = new List<ArchiveModel>();

        /// <summary>
        /// Combined outcome of a run: SyncChats and SyncMessages set it to false when a page with
        /// data saves no rows, and the entry points AND each step's result into it, so a single
        /// failure keeps it false for the remaining months.
        /// </summary>
        private bool syncSucceeded = true;

        /// <summary>
        /// Only OnExecute reads this, to drive the main window's Chromium browser before and after
        /// a run.
        /// </summary>
        private frmMain parentForm;

        /// <summary>
        /// Registers a JavaScript-callable function named by DecryptString(1850), whose Execute
        /// event runs OnExecute.
        /// </summary>
        internal AsycDataBLL(frmMain parentForm)
        {
            InitializeBase(this);

            this.parentForm = parentForm;

            this.AddFunction(CryptoHelper.DecryptString(1850)).Execute += this.OnExecute;
        }

        /// <summary>
        /// Sets up no browser function and leaves parentForm null; since OnExecute is never
        /// subscribed on such an instance, it can only be used through direct calls such as
        /// AutoHistoryData.
        /// </summary>
        internal AsycDataBLL()
        {
            InitializeBase(this);
        }

        /// <summary>
        /// 计算两个日期间差个多少月
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns>月数</returns>
        public int GetMonth(DateTime startTime, DateTime endTime)
        {
            int startYear;
            int endYear;
            int startMonth;
            int endMonth;
            try
            {
                startYear = startTime.Year;
                endYear = endTime.Year;
                startMonth = startTime.Month;
                endMonth = endTime.Month;
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(2384), ex);
                throw;
            }
            // Counts calendar-month steps and ignores the day: starting in month 11 of one year
            // and ending in month 2 of the next gives 12*1 + (2-11) = 3, and two days in the same
            // month give 0; an end before the start gives a negative number.
            return 12 * (endYear - startYear) + (endMonth - startMonth);
        }

        /// <summary>
        /// 查询指定月份数据的最大标记
        /// </summary>
        /// <param name="month">月份</param>
        /// <param name="tableName">表名</param>
        /// <param name="dbPath">数据库路径</param>
        /// <returns></returns>
        private string GetMonthMaxTick(DateTime month, string tableName, string dbPath)
        {
            // The lock is taken before the database is opened and released in finally, so a
            // failing query still frees it for the save methods.
            LockHistoryClass.LockFlagEnter();
            string text;
            try
            {
                SQLiteDataHelper sQLiteDataHelper = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + dbPath);
                // The filter is assembled from fixed fragments around the given date and the same
                // date one month later, both formatted with DecryptString(1938), so the tick is
                // looked up inside a one-month window and each month pages on its own.
                string[] values = new string[]
                {
                    CryptoHelper.DecryptString(1870),
                    month.ToString(CryptoHelper.DecryptString(1938)),
                    CryptoHelper.DecryptString(1962),
                    month.AddMonths(1).ToString(CryptoHelper.DecryptString(1938)),
                    CryptoHelper.DecryptString(2044)
                };
                string text2 = string.Concat(values);
                // If the query or its conversion to text throws, the catch returns an empty
                // string, which the sync methods replace with the default tick from
                // DecryptString(578).
                text = sQLiteDataHelper.GetQuery(tableName, CryptoHelper.DecryptString(2052), text2).ToString();
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(2074), ex);
                text = "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            return text;
        }

        /// <summary>
        /// 查询归档数据的最大标记
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dbPath">数据库路径</param>
        /// <returns></returns>
        private string GetArchiveMaxTick(string tableName, string dbPath)
        {
            // Same lookup as GetMonthMaxTick but with the fixed filter from DecryptString(2102)
            // and no date window, because archives are paged across all time.
            LockHistoryClass.LockFlagEnter();
            string text;
            try
            {
                SQLiteDataHelper sQLiteDataHelper = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + dbPath);
                string where = CryptoHelper.DecryptString(2102);
                string text2 = sQLiteDataHelper.GetQuery(tableName, CryptoHelper.DecryptString(2052), where).ToString();
                text = text2;
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(2074), ex);
                text = "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            return text;
        }

        /// <summary>
        /// 保存消息数据入库
        /// </summary>
        /// <param name="e"></param>
        /// <returns>影响行数</returns>
        private int SaveMessages(List<MsgModel> e)
        {
            int result;
            // A null or empty list returns 0 without touching the database; the sync methods read
            // 0 as "nothing saved", so an empty page that was still judged to hold data ends that
            // month's paging as a failure.
            bool flag = e == null || e.Count == 0;
            if (flag)
            {
                result = 0;
            }
            else
            {
                // Messages and chat sessions share the file named by DecryptString(2112); archives
                // live in the one named by DecryptString(2232).
                string dbpath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2112));
                SQLiteDataHelper sqlserver = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + dbpath);
                LockHistoryClass.LockFlagEnter();
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // Each message becomes one value group: the DecryptString(2152) prefix, eight
                    // fields joined by DecryptString(2170), and the DecryptString(2186) suffix.
                    // Every occurrence of the DecryptString(2180) text is removed from createtime,
                    // source, MessageType and content, while msgid, SenderId, ChatId and Tick go
                    // in unchanged.
                    foreach (MsgModel current in e)
                    {
                        string[] values = new string[]
                        {
                            CryptoHelper.DecryptString(2152),
                            current.msgid,
                            CryptoHelper.DecryptString(2170),
                            current.SenderId,
                            CryptoHelper.DecryptString(2170),
                            current.ChatId,
                            CryptoHelper.DecryptString(2170),
                            current.Tick,
                            CryptoHelper.DecryptString(2170),
                            current.createtime.Replace(CryptoHelper.DecryptString(2180), ""),
                            CryptoHelper.DecryptString(2170),
                            current.source.Replace(CryptoHelper.DecryptString(2180), ""),
                            CryptoHelper.DecryptString(2170),
                            current.MessageType.Replace(CryptoHelper.DecryptString(2180), ""),
                            CryptoHelper.DecryptString(2170),
                            current.content.Replace(CryptoHelper.DecryptString(2180), ""),
                            CryptoHelper.DecryptString(2186)
                        };
                        stringBuilder.Append(string.Concat(values));
                    }
                    // TrimEnd removes trailing commas so the last group is not left with a
                    // dangling separator; the count returned by Insert becomes the method's
                    // result, and any exception yields 0.
                    result = sqlserver.Insert(CryptoHelper.DecryptString(2196), stringBuilder.ToString().TrimEnd(','));
                }
                catch (Exception ex)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(2212), ex);
                    result = 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            return result;
        }

        /// <summary>
        /// 保存访客归档数据入库
        /// </summary>
        /// <param name="e"></param>
        /// <returns>影响行数</returns>
        private int SaveArchives(List<ArchiveModel> e)
        {
            int result;
            bool flag = e == null || e.Count == 0;
            if (flag)
            {
                result = 0;
            }
            else
            {
                string source = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2232));
                SQLiteDataHelper sqlserver = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + source);
                LockHistoryClass.LockFlagEnter();
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    StringBuilder stringBuilder2 = new StringBuilder();
                    // The second builder collects each archive's cid, wrapped in the
                    // DecryptString(2180) text and followed by DecryptString(2276), after the
                    // DecryptString(2270) prefix. It is trimmed, closed with DecryptString(164),
                    // and passed to Insert along with the key name from DecryptString(1212).
                    stringBuilder2.Append(CryptoHelper.DecryptString(2270));
                    string start = CryptoHelper.DecryptString(2152);
                    string sep = CryptoHelper.DecryptString(2170);
                    string quote = CryptoHelper.DecryptString(2180);
                    string end = CryptoHelper.DecryptString(2186);
                    foreach (ArchiveModel current in e)
                    {
                        // Fields are appended in a fixed order that has to line up with the target
                        // table's columns; only nickName has the DecryptString(2180) text removed,
                        // and every other value is inserted as is.
                        stringBuilder.Append(start + current.mobile + sep + current.openid + sep + current.cid + sep + current.avatarurl + sep + current.city + sep + current.country + sep + current.gender + sep + current.language + sep + current.nickName.Replace(quote, "") + sep + current.province + sep + current.age + sep + current.sex + sep + current.wechatcode + sep + current.qq + sep + current.groupid + sep + current.bisval + sep + current.tagval + sep + current.remark + sep + current.createtime + sep + current.tick + sep + current.type + sep + current.source + sep + current.mark1 + sep + current.mark2 + end);
                        stringBuilder2.Append(quote + current.cid + CryptoHelper.DecryptString(2276));
                    }
                    result = sqlserver.Insert(CryptoHelper.DecryptString(2284), stringBuilder.ToString().TrimEnd(','), stringBuilder2.ToString().TrimEnd(',') + CryptoHelper.DecryptString(164), CryptoHelper.DecryptString(1212));
                }
                catch (Exception exception)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(2308), exception);
                    result = 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            return result;
        }

        /// <summary>
        /// 保存访客聊天数据至数据库
        /// </summary>
        /// <param name="e"></param>
        /// <returns>影响行数</returns>
        private int SaveChats(List<ChatModel> e)
        {
            int result;
            bool flag = e == null || e.Count == 0;
            if (flag)
            {
                result = 0;
            }
            else
            {
                string source = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2112));
                SQLiteDataHelper sqlserver = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + source);
                LockHistoryClass.LockFlagEnter();
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // Same two-builder layout as SaveArchives, except that the id list holds each
                    // session's Sid and the key name passed to Insert comes from
                    // DecryptString(2350).
                    StringBuilder stringBuilder2 = new StringBuilder();
                    stringBuilder2.Append(CryptoHelper.DecryptString(2270));
                    string start = CryptoHelper.DecryptString(2152);
                    string sep = CryptoHelper.DecryptString(2170);
                    string quote = CryptoHelper.DecryptString(2180);
                    string end = CryptoHelper.DecryptString(2186);
                    foreach (ChatModel current in e)
                    {
                        // CreateTime, EndTime, IP, IPMark and Trails have the DecryptString(2180)
                        // text removed; the counters, names and ids are inserted unchanged, in
                        // table column order.
                        stringBuilder.Append(start + current.Sid + sep + current.Tick + sep + current.Cid + sep + current.CreateTime.Replace(quote, "") + sep + current.EndTime.Replace(quote, "") + sep + current.IP.Replace(quote, "") + sep + current.IPMark.Replace(quote, "") + sep + current.Trails.Replace(quote, "") + sep + current.LastCustomerName + sep + current.Nowcusname + sep + current.CusMsgCount + sep + current.VisMsgCount + sep + current.Sysmsgcount + sep + current.VisitCount + sep + current.Ots + sep + current.Siteid + sep + current.Source + end);
                        stringBuilder2.Append(quote + current.Sid + CryptoHelper.DecryptString(2276));
                    }
                    result = sqlserver.Insert(CryptoHelper.DecryptString(2332), stringBuilder.ToString().TrimEnd(','), stringBuilder2.ToString().TrimEnd(',') + CryptoHelper.DecryptString(164), CryptoHelper.DecryptString(2350));
                }
                catch (Exception ex)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(2360), ex);
                    result = 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            return result;
        }

        /// <summary>
        /// 访客归档
        /// </summary>
        /// <returns></returns>
        private bool SyncArchives()
        {
            string dbPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2232));
            // The tick is read before the try; GetArchiveMaxTick catches its own errors and
            // returns an empty string instead.
            string text = this.GetArchiveMaxTick(CryptoHelper.DecryptString(2284), dbPath);
            try
            {
                AsycCustomerArchivesRequestModel model = new AsycCustomerArchivesRequestModel();
                model.siteid = SystemPara.Siteid;
                // An empty tick means no archive is stored yet, so the default from
                // DecryptString(578) is sent to request the first page.
                model.maxtick = text == "" ? CryptoHelper.DecryptString(578) : text;
                model.pagesize = CryptoHelper.DecryptString(2412);
                string requestJson = JsonConvert.SerializeObject(model);
                string url = CryptoHelper.DecryptString(2424);
                // This request passes an explicit 50000 ms timeout, while the chat and message
                // requests use HttpUtil's default.
                string response = HttpUtil.SendHttpPost(url, requestJson, 50000);
                // A fixed pause after each page spaces out the recursive requests.
                Thread.Sleep(500);
                ArchiveRequestResult result = JsonConvert.DeserializeObject<ArchiveRequestResult>(response);
                // Paging stops when the server succeeds with an empty list or reports the error
                // text from DecryptString(2550). For example, success with zero items returns
                // true, while a failure carrying any other error goes on to SaveArchives; a null
                // error makes Equals throw, and the catch returns false.
                bool hasData = !(result.success && result.list.Count == 0) && !result.error.Equals(CryptoHelper.DecryptString(2550));
                if (!hasData)
                {
                    return true;
                }
                // Each saved page raises the local maximum tick, so the recursive call asks for
                // the next page. A page that saves nothing returns false, and since the callers
                // assign this result directly to syncSucceeded, that marks the run as failed.
                int saved = this.SaveArchives(result.list);
                if (saved != 0)
                {
                    return this.SyncArchives();
                }
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(2568), ex);
                return false;
            }
        }

        /// <summary>
        /// 历史对话数据
        /// </summary>
        /// <param name="e">日期</param>
        /// <returns></returns>
        private bool SyncChats(DateTime e)
        {
            string dbPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2112));
            // Chat sessions are paged per month: the tick comes from table DecryptString(2332)
            // inside the window of month e.
            string text = this.GetMonthMaxTick(e, CryptoHelper.DecryptString(2332), dbPath);
            try
            {
                AsycDataRequestModel model = new AsycDataRequestModel();
                model.siteid = SystemPara.Siteid;
                model.year = e.Year.ToString();
                model.month = e.Month.ToString();
                model.maxtick = text == "" ? CryptoHelper.DecryptString(578) : text;
                model.pagesize = CryptoHelper.DecryptString(2588);
                string requestJson = JsonConvert.SerializeObject(model);
                string url = CryptoHelper.DecryptString(2598);
                string response = HttpUtil.SendHttpPost(url, requestJson);
                Thread.Sleep(500);
                AsycChatDataResult model2 = JsonConvert.DeserializeObject<AsycChatDataResult>(response);
                bool hasData;
                // With success, paging continues if there is error text or at least one row, and
                // stops only when both are empty; without success it continues unless the error
                // equals DecryptString(2550). For example, success with an empty error and an
                // empty list returns true.
                if (model2.Success)
                {
                    hasData = model2.Error != "" || model2.List.Count != 0;
                }
                else
                {
                    hasData = model2.Error != CryptoHelper.DecryptString(2550);
                }
                if (!hasData)
                {
                    return true;
                }
                // Archive documents that come with the page are applied before the sessions are
                // saved, on every page that holds data, and a failure there does not stop the
                // save.
                this.ApplyArchiveDocuments(model2.listDoc);
                int saved = this.SaveChats(model2.List);
                if (saved != 0)
                {
                    return this.SyncChats(e);
                }
                // A page judged to hold data that saves no rows marks the run as failed and ends
                // this month; the caller still goes on to the other months.
                this.syncSucceeded = false;
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(2732), ex);
                return false;
            }
        }

        /// <summary>
        /// 归档
        /// </summary>
        /// <param name="mdl"></param>
        private void ApplyArchiveDocuments(List<JObject> mdl)
        {
            try
            {
                // A null or empty document list does nothing.
                if (mdl == null || mdl.Count == 0)
                {
                    return;
                }
                string value = "";
                for (int i = 0; i < mdl.Count; i++)
                {
                    // Builds one batch of statements by joining, for each document,
                    // DecryptString(2748), the value under key DecryptString(2812),
                    // DecryptString(2828), the value under key DecryptString(1212) and
                    // DecryptString(2858); a missing key gives a null token, which string.Concat
                    // adds as an empty string.
                    value = string.Concat(new object[]
                    {
                        value,
                        CryptoHelper.DecryptString(2748),
                        mdl[i][CryptoHelper.DecryptString(2812)],
                        CryptoHelper.DecryptString(2828),
                        mdl[i][CryptoHelper.DecryptString(1212)],
                        CryptoHelper.DecryptString(2858)
                    });
                }

                if (value.Length > 0)
                {
                    // The whole batch runs in one QueryExecuteNonQuery call against the archive
                    // file, and this method takes no LockHistoryClass lock of its own.
                    string text = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2232));
                    SQLiteDataHelper sqlServer = SQLiteDataHelper.GetSqlServer(CryptoHelper.DecryptString(612) + text);
                    sqlServer.QueryExecuteNonQuery(value);
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so SyncChats always goes on to SaveChats.
                MyDebug.debug(CryptoHelper.DecryptString(2868), exception);
            }
        }

        /// <summary>
        /// 聊天对话记录
        /// </summary>
        /// <param name="e">日期</param>
        /// <returns></returns>
        private bool SyncMessages(DateTime e)
        {
            string dbPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + CryptoHelper.DecryptString(584), CryptoHelper.DecryptString(2112));
            // Messages are paged per month from table DecryptString(2196), in the same file as the
            // chat sessions.
            string text = this.GetMonthMaxTick(e, CryptoHelper.DecryptString(2196), dbPath);
            try
            {
                AsycDataRequestModel model = new AsycDataRequestModel();
                model.siteid = SystemPara.Siteid;
                model.year = e.Year.ToString();
                model.month = e.Month.ToString();
                model.maxtick = text == "" ? CryptoHelper.DecryptString(578) : text;
                model.pagesize = CryptoHelper.DecryptString(2588);
                MyDebug.debug(CryptoHelper.DecryptString(2888) + e.ToString(CryptoHelper.DecryptString(362)));
                string[] arr = new string[8];
                arr[0] = CryptoHelper.DecryptString(2902);
                arr[1] = SystemPara.Siteid;
                arr[2] = CryptoHelper.DecryptString(2932);
                arr[3] = e.Year.ToString();
                arr[4] = CryptoHelper.DecryptString(2950);
                arr[5] = e.Month.ToString();
                arr[6] = CryptoHelper.DecryptString(2970);
                // The log line records the raw tick, which may be empty, while the request carries
                // the default tick in that case.
                arr[7] = text;
                MyDebug.debug(string.Concat(arr));
                string requestJson = JsonConvert.SerializeObject(model);
                MyDebug.debug(CryptoHelper.DecryptString(2994) + requestJson);
                string url = CryptoHelper.DecryptString(3016);
                string response = HttpUtil.SendHttpPost(url, requestJson);
                // This pause is twice as long as the one after the chat and archive requests.
                Thread.Sleep(1000);
                MyDebug.debug(CryptoHelper.DecryptString(3148) + response);

                // The reply is parsed by hand instead of through a model; an empty or malformed
                // reply makes Parse throw, and the catch returns false.
                JObject jobject = JObject.Parse(response);
                bool success = Convert.ToBoolean(jobject[CryptoHelper.DecryptString(3172)]);
                string error = Convert.ToString(jobject[CryptoHelper.DecryptString(3190)]);
                List<MsgModel> messages = new List<MsgModel>();
                // Every field is read through the indexer followed by ToString, so a missing list
                // key or a missing field on any item throws a null reference and fails the whole
                // page.
                JArray items = JArray.Parse(jobject[CryptoHelper.DecryptString(3204)].ToString());
                for (int i = 0; i < items.Count; i++)
                {
                    MsgModel item = new MsgModel();
                    item.msgid = items[i][CryptoHelper.DecryptString(3216)].ToString();
                    // The sender id is read from the same key name, DecryptString(2350), that
                    // SaveChats passes to Insert, and the chat id from DecryptString(1212), the
                    // key used for archives.
                    item.SenderId = items[i][CryptoHelper.DecryptString(2350)].ToString();
                    item.ChatId = items[i][CryptoHelper.DecryptString(1212)].ToString();
                    item.Tick = items[i][CryptoHelper.DecryptString(1492)].ToString();
                    item.createtime = items[i][CryptoHelper.DecryptString(1468)].ToString();
                    item.source = items[i][CryptoHelper.DecryptString(1504)].ToString();
                    item.MessageType = items[i][CryptoHelper.DecryptString(3230)].ToString();
                    item.content = items[i][CryptoHelper.DecryptString(3248)].ToString();
                    messages.Add(item);
                }
                MyDebug.debug(CryptoHelper.DecryptString(3266) + messages.Count);
                MyDebug.debug(CryptoHelper.DecryptString(3286) + success);
                MyDebug.debug(CryptoHelper.DecryptString(3334) + error);

                bool hasData;
                // Same stop rule as SyncChats: success with no error text and no items, or a
                // failure whose error equals DecryptString(2550), ends paging with true.
                if (success)
                {
                    hasData = error != "" || messages.Count != 0;
                }
                else
                {
                    hasData = error != CryptoHelper.DecryptString(2550);
                }
                if (!hasData)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(3378));
                    return true;
                }
                MyDebug.debug(CryptoHelper.DecryptString(3384));
                int saved = this.SaveMessages(messages);
                // This log shows the number of parsed items, not the row count that Insert
                // returned.
                MyDebug.debug(CryptoHelper.DecryptString(3390) + messages.Count);
                if (saved != 0)
                {
                    // Recursion continues while rows are saved, with each call reading the new
                    // maximum tick; a zero save marks the run as failed.
                    return this.SyncMessages(e);
                }
                this.syncSucceeded = false;
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug(CryptoHelper.DecryptString(3398), ex);
                return false;
            }
        }

        /// <summary>
        /// 自动访客归档
        /// </summary>
        /// <param name="para"></param>
        /// <returns>是否拉取完成</returns>
        public bool AutoHistoryData(string para)
        {
            // para is a JSON text that holds a start date under key DecryptString(386) and an end
            // date under key DecryptString(408).
            bool result2 = false;
            try
            {
                this.msgList.Clear();
                this.chatList.Clear();
                this.customerList.Clear();
                JObject jsonObject = JObject.Parse(para);
                // Archives are synced before any date is parsed, and their result overwrites the
                // flag left by an earlier run instead of being combined with it.
                this.syncSucceeded = this.SyncArchives();

                DateTime dStrt = Convert.ToDateTime(jsonObject[CryptoHelper.DecryptString(386)]);
                // The start date is formatted with DecryptString(362), given the
                // DecryptString(3418) suffix and parsed back, so only its day is kept with a fixed
                // suffix.
                DateTime dStart = Convert.ToDateTime(dStrt.ToString(CryptoHelper.DecryptString(362)) + CryptoHelper.DecryptString(3418));
                dStrt = Convert.ToDateTime(jsonObject[CryptoHelper.DecryptString(408)]);
                // The end date is moved one day later before it is normalized, so the range
                // includes the end day. If the end falls on the last day of month 3 while the
                // start is in month 1, the end moves into month 4, GetMonth gives 3, and months 1
                // to 4 are synced.
                dStrt = dStrt.AddDays(1.0);
                DateTime dEnd = Convert.ToDateTime(dStrt.ToString(CryptoHelper.DecryptString(362)) + CryptoHelper.DecryptString(3418));
                List<DateTime> months = new List<DateTime>();
                // A positive difference of n gives n+1 entries starting from dStart, each keeping
                // dStart's day; zero or a negative difference gives only dStart.
                int n = this.GetMonth(dStart, dEnd);
                if (n > 0)
                {
                    for (int i = 0; i <= n; i++)
                    {
                        months.Add(dStart.AddMonths(i));
                    }
                }
                else
                {
                    months.Add(dStart);
                }

                foreach (DateTime item in months)
                {
                    // Each sync call is the left operand so that it always runs; with the flag on
                    // the left, && would skip every later month after the first failure.
                    this.syncSucceeded = this.SyncChats(item) && this.syncSucceeded;
                    this.syncSucceeded = this.SyncMessages(item) && this.syncSucceeded;
                }

                // A failed sync is only logged; the method still returns true, so its result means
                // the run finished without an exception, not that every page was stored.
                if (!this.syncSucceeded)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(3440) + this.syncSucceeded);
                }
                result2 = true;
            }
            catch (Exception ex)
            {
                // Invalid JSON, a missing key or an unparsable date ends up here and returns
                // false.
                result2 = false;
                MyDebug.debug(CryptoHelper.DecryptString(3506), ex);
            }
            return result2;
        }

        /// <summary>
        /// The method contains no await, so the whole sync runs synchronously inside the Execute
        /// handler before the event call returns.
        /// </summary>
        private async void OnExecute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.msgList.Clear();
            this.chatList.Clear();
            this.customerList.Clear();
            // This script runs before the sync; the finally block runs DecryptString(40366)
            // afterwards, so both run even when the sync fails.
            this.parentForm.Chromium.ExecuteJavascript(CryptoHelper.DecryptString(40176));
            string message = string.Empty;
            try
            {
                try
                {
                    DateTime dStart = default(DateTime);
                    DateTime dEnd = default(DateTime);
                    // If the arguments are missing or either string is empty, both dates stay
                    // default(DateTime), GetMonth returns 0, and only that single default month is
                    // synced.
                    bool noDates = e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()) || string.IsNullOrEmpty(e.Arguments[1].ToString());
                    if (!noDates)
                    {
                        // Unlike AutoHistoryData, the dates are used as given: the end is neither
                        // moved a day later nor normalized.
                        dStart = Convert.ToDateTime(e.Arguments[0].ToString());
                        dEnd = Convert.ToDateTime(e.Arguments[1].ToString());
                    }
                    List<DateTime> months = new List<DateTime>();
                    int n = this.GetMonth(dStart, dEnd);
                    if (n > 0)
                    {
                        for (int i = 0; i <= n; i++)
                        {
                            months.Add(dStart.AddMonths(i));
                        }
                    }
                    else
                    {
                        months.Add(dStart);
                    }
                    // Here archives are synced after the month list is built, and their result
                    // replaces the flag before the per-month steps fold theirs in.
                    this.syncSucceeded = this.SyncArchives();
                    foreach (DateTime item in months)
                    {
                        this.syncSucceeded = this.SyncChats(item) && this.syncSucceeded;
                        this.syncSucceeded = this.SyncMessages(item) && this.syncSucceeded;
                    }
                    // The user-facing text is DecryptString(40212) on failure and
                    // DecryptString(40228) on success; an exception also produces the failure
                    // text.
                    if (!this.syncSucceeded)
                    {
                        message = CryptoHelper.DecryptString(40212);
                    }
                    else
                    {
                        message = CryptoHelper.DecryptString(40228);
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug(CryptoHelper.DecryptString(40244), ex);
                    message = CryptoHelper.DecryptString(40212);
                }
            }
            finally
            {
                this.parentForm.Chromium.ExecuteJavascript(CryptoHelper.DecryptString(40366));
                // SerializeObject turns the message into a quoted, escaped JSON string literal, so
                // it can be placed between the script fragments DecryptString(9478) and
                // DecryptString(164) and run in the frame named by DecryptString(104).
                this.parentForm.Chromium.Browser.GetFrame(CryptoHelper.DecryptString(104)).ExecuteJavaScript(CryptoHelper.DecryptString(9478) + JsonConvert.SerializeObject(message) + CryptoHelper.DecryptString(164));
                // The value passed here, DecryptString(578), is the same default used as the
                // starting tick.
                this.parentForm.Chromium.Browser.GetFrame(CryptoHelper.DecryptString(104)).ExecuteJavaScript(CryptoHelper.DecryptString(40404) + JsonConvert.SerializeObject(CryptoHelper.DecryptString(578)) + CryptoHelper.DecryptString(164));
                this.parentForm.Chromium.Browser.GetFrame(CryptoHelper.DecryptString(104)).ExecuteJavaScript(CryptoHelper.DecryptString(40424));
            }
        }

        /// <summary>
        /// lr 连接
        /// </summary>
        /// <returns></returns>
        public static string CheckLRIDIsQickApp()
        {
            string result;
            // An empty result means the server reported success and neither check below matched.
            string para = "";
            try
            {
                JObject req = new JObject();
                // The request body holds the site id under key DecryptString(238) and the
                // DecryptString(3378) text under key DecryptString(3558).
                req.Add(CryptoHelper.DecryptString(238), (JToken)SystemPara.Siteid);
                req.Add(CryptoHelper.DecryptString(3558), (JToken)CryptoHelper.DecryptString(3378));
                string url = CryptoHelper.DecryptString(3574);
                string strRes = HttpUtil.SendHttpPost(url, req.ToString(), 10000);
                // An empty reply returns the DecryptString(3696) text at once and skips the pause.
                if (strRes.Length == 0)
                {
                    return CryptoHelper.DecryptString(3696);
                }
                JObject jsonRes = JObject.Parse(strRes);
                // When the reply reports failure, its error text becomes the result.
                if (!Convert.ToBoolean(jsonRes[CryptoHelper.DecryptString(3172)].ToString()))
                {
                    para = jsonRes[CryptoHelper.DecryptString(3190)].ToString();
                }
                else
                {
                    // Only the first list element is inspected; an empty list makes the index
                    // throw, which returns the DecryptString(3916) text.
                    JArray jsonAry = JArray.Parse(jsonRes[CryptoHelper.DecryptString(3718)].ToString());
                    if (jsonAry[0][CryptoHelper.DecryptString(3738)].ToString().Equals(CryptoHelper.DecryptString(3378)))
                    {
                        para = CryptoHelper.DecryptString(3752);
                    }
                    // An expiry earlier than now overrides the earlier match, because it is
                    // checked second.
                    if (Convert.ToDateTime(jsonAry[0][CryptoHelper.DecryptString(3786)].ToString()) < DateTime.Now)
                    {
                        para = CryptoHelper.DecryptString(3804);
                    }
                    // The expiry is parsed again and stored in SystemPara.CompanyMsxTime in the
                    // DecryptString(3842) format, on every successful reply, expired or not.
                    DateTime expireTime = DateTime.Parse(jsonAry[0][CryptoHelper.DecryptString(3786)].ToString());
                    SystemPara.CompanyMsxTime = expireTime.ToString(CryptoHelper.DecryptString(3842));
                }
                Thread.Sleep(500);
                result = para;
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed reply or an unparsable date, logs the error
                // and returns the DecryptString(3916) text.
                MyDebug.debug(CryptoHelper.DecryptString(3884), ex);
                para = CryptoHelper.DecryptString(3916);
                result = para;
            }
            return result;
        }
    }
}
