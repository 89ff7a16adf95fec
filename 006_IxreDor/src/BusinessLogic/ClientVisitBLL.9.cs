/*
 * Both methods run their work on a background task and wrap it between
 * LockHistoryClass.LockFlagEnter and LockFlagExit, with the exit in a finally block so every
 * return path releases the flag. GetClientVisitRecord checks that the hospital SQLite file exists
 * and reads a date out of the pipe-delimited parameter. GetClientODBCValue queries a named table
 * in a given SQLite file and returns the result as a string, adding a date window only for
 * CaseEntry.
 */
using IxreDor.Common;
using IxreDor.Model;
using Net.HtmlUI.ChromiumCore;
using System;
using System.IO;
using System.Threading.Tasks;
namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 客戶就診資料BLL类。
    /// </summary>
    public partial class ClientVisitBLL : JSObject
    {
        

        #region 取得数据
            /// <summary>
            /// 取的该客戶的就诊记录 
            /// </summary>
            /// <param name="para">卡號|代碼|憑證|精簡顯示:false|顯示序號:false|self:false|insclass:false|就醫紀錄顯示[開始日期:2016-01-09|結束日期:2015-12-29|僅顯示門診:false|僅顯示急診:false]</param>
            public async Task<bool> GetClientVisitRecord(string para,string id)
            {
                bool bRet = true;
                return await Task.Factory.StartNew(() => {

                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        string filepath = Const.hospDB;

                        // A missing database file yields false; the finally block still releases
                        // the lock flag.
                        if (!File.Exists(filepath))
                            return false;

                        SQLiteDataHelper sql = SQLiteDataHelper.GetSqlServer(filepath);
                        // Takes the seventh '|' field and parses the text after its first ':' as a
                        // date; a short or malformed string throws, which is logged, and the
                        // method still returns true.
                        DateTime dt = Convert.ToDateTime(para.ToString().Split('|')[6].Split(':')[1]);
                        // The id text is placed unchanged ahead of the time bound; for 2016-01-09
                        // the bound is before 2016-02-08 23:59:59.
                        string time = "(" + id + " and (a.HISTORY_TIME   <  datetime('" + dt.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + " 23:59:59')))";
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.debug(ex.Message);
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }

                    return bRet;
                } );
            }

       #endregion

       #region 读取健保客户端数据

        /// <summary>
            /// 读取健保客户端数据
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="time"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
            public async Task<string> GetClientODBCValue(string filepath, DateTime time, string tableName)
            {
                string aa = await Task.Factory.StartNew(() =>
                {
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        string returnValue = "";
                        SQLiteDataHelper sql = SQLiteDataHelper.GetSqlServer(filepath);
                        // Formatting and re-parsing drops the time of day, leaving midnight of the
                        // same date.
                        DateTime dt = Convert.ToDateTime(time.ToString("yyyy.MM.dd"));
                        string timeWhere = "";

                        // Only CaseEntry gets a date window; any other table name passes an empty
                        // condition to GetQuery.
                        if (tableName == "CaseEntry")
                        {
                            // For 2016-01-09 this selects ETR_DATE from '20160101 00:00:00' up to
                            // before 2016-02-08 23:59:59.
                            timeWhere = "(ETR_DATE   >= '" + time.ToString("yyyyMM") + "01 00:00:00' and (ETR_DATE   <  datetime('" + dt.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + " 23:59:59')))";
                        }
                        returnValue = sql.GetQuery(tableName, "*", timeWhere, "").ToString();

                        return returnValue;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.AddDebug("GetClientODBCValue 错误", ex);
                        // Errors are logged and returned as an empty string rather than rethrown.
                        return "";
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }

                });
                return aa;
            }


            #endregion
    }
}
