/*
 * Exposes three async calls that each run SQLite work on a thread-pool task through
 * SQLiteDataHelper and return its result, or an empty string or 0 after logging an exception. The
 * database path comes from the current site's data directory plus the data file constant, with an
 * optional suffix. The message insert and the history query bracket their work with the
 * LockHistoryClass enter/exit pair; the data query does not. Two private helpers escape string
 * literals and quote table names for the SQL those calls build.
 */
using IxreDor.Common;
using IxreDor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : Net.HtmlUI.ChromiumCore.JSObject
    {

        /// <summary>
        /// 异步数据
        /// </summary>
        public async Task<string> getDownDataThread(string tableName, string filepath)
        {
            // Runs on a thread-pool task; any exception is logged and turned into an empty string.
            var task = Task.Factory.StartNew(() =>
            {
                string fileds = "";
                try
                {
                    SQLiteDataHelper chatRecord = SQLiteDataHelper.GetSqlServer(PublicClass.GetTordeLioDataPath(IxreDor.Common.PublicClass.currentSiteId, Constant.TordeLioDataFile) + filepath);
                    // Default column list for contact tables; the `data_group` table swaps in its
                    // own group columns.
                    fileds = "userid,username,name,sex,username,msgstate,status,signature,name,sugname,mobilephone,telephone,email,qq,weixin,remark,sharpness,groupid,groupname,sid,myname,sugname";
                    if (tableName == "data_group")
                    {
                        fileds = "id,sid,guid,g_type,g_name,g_lrjd,g_remark,g_signature,g_headimg,g_addr,hxid,myname";
                    }
                    // Empty third and fourth arguments, results ordered by `stick` descending.
                    return chatRecord.Query(QuoteIdentifier(tableName), fileds, "", "", "stick desc");
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("异步数据线程", ex);
                    return "";
                }
            });

            return await task;
        }

        /// <summary>
        /// 异步消息
        /// </summary>
        public async Task<int> getDownMessageThread(List<MsgModel> msgDataList)
        {
            // Path and helper are resolved on the calling thread before the task starts; this path
            // has no suffix and is also passed to Insert.
            string filepath = PublicClass.GetTordeLioDataPath(IxreDor.Common.PublicClass.currentSiteId, Constant.TordeLioDataFile);
            SQLiteDataHelper chatRecord = SQLiteDataHelper.GetSqlServer(filepath);
            var task = Task.Factory.StartNew(() =>
            {
                // The matching exit sits in the finally block, so it runs even when building or
                // inserting throws.
                LockHistoryClass.LockFlagEnter();
                try
                {
                    StringBuilder data = new StringBuilder();
                    foreach (var item in msgDataList)
                    {
                        // Each message becomes one `('…',…),` tuple. The first four fields get
                        // doubled quotes; the rest have `'` replaced by `’`. A null in those later
                        // fields throws, which is caught and returns 0.
                        data.Append("('" + EscapeLiteral(item.msgid) + "','" + EscapeLiteral(item.sid) + "','" + EscapeLiteral(item.cid) + "','" + EscapeLiteral(item.tick) + "','" + item.createtime.Replace("'", "’") + "','" + item.source.Replace("'", "’") + "','" + item.msgtype.Replace("'", "’") + "','" + item.content.Replace("'", "’") + "','" + item.swtusername.Replace(((char)39).ToString(), "’") + "'),");
                    }

                    // TrimEnd drops the comma after the last tuple; an empty list yields an empty
                    // string.
                    return chatRecord.Insert(Constant.TableMsgList, data.ToString().TrimEnd(','), filepath);
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("异步消息线程", ex);
                    return 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });

            return await task;
        }

        /// <summary>
        /// 异步历史消息
        /// </summary>
        public async Task<string> getHistoryMessageThread(string tableName, string filepath, string newticks, DateTime time)
        {
            var task = Task.Factory.StartNew(() =>
            {
                LockHistoryClass.LockFlagEnter();
                try
                {
                    SQLiteDataHelper chatRecord = SQLiteDataHelper.GetSqlServer(PublicClass.GetTordeLioDataPath(IxreDor.Common.PublicClass.currentSiteId, Constant.TordeLioDataFile) + filepath);
                    // End bound is one month on, minus a day: a time on the 10th gives the 9th of
                    // the next month.
                    DateTime endTime = time.AddMonths(1);
                    endTime = endTime.AddDays(-1);
                    // Appends `235959999` to the yyyyMMdd date, making the last tick of that day.
                    string endTicks = "tick <=" + endTime.ToString("yyyyMMdd") + "235959" + "999";

                    long startTicks;
                    // A non-numeric `newticks` returns an empty string without querying.
                    if (!long.TryParse(newticks, out startTicks))
                    {
                        return "";
                    }

                    string count = chatRecord.GetQuery(QuoteIdentifier(tableName), "count(id) as count", "tick >=" + startTicks.ToString(), "").ToString();

                    string json = "";
                    // `json` stays empty unless the count text equals `newticks`.
                    if (count == newticks)
                    {
                        json = chatRecord.GetQuery(QuoteIdentifier(tableName), "*", endTicks, "").ToString();
                    }

                    return json;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("异步历史消息线程", ex);
                    return "";
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });

            return await task;
        }

        private static string EscapeLiteral(object value)
        {
            // Null becomes an empty string. `O'Brien` becomes `O''Brien`.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps in double quotes and doubles inner ones: `a"b` gives `"a""b"`, and null gives
            // `""`.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
