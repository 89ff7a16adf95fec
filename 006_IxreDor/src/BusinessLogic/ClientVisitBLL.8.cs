/*
 * Stores visit records sent from the page in a local SQLite database, and fetches visit records
 * for one date from a remote service. SaveVisitDaTa turns a JSON array into one list of quoted
 * tuples and passes it, with the callback id, to the helper's ExecuteSql while holding a global
 * lock flag. GetVisitDaTa reads the largest stored tick for the date from the same database file.
 * It then posts a JSON request built from that tick, the page size and the date, and passes a
 * non-empty result with status "1" to SaveMessgeDaTa. Errors are caught and logged.
 */
using Chromium;
using IxreDor.Common;
using IxreDor.Model;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace IxreDor.BusinessLogic
{
    public partial class ClientVisitBLL : JSObject
    {
        /// <summary>
        /// 保存诊间就诊信息
        /// </summary>  
        /// <param name="res">就诊信息</param>
        /// <param name="para">就诊信息集合</param>
        /// <param name="id">回调函数参数</param>
        /// <returns></returns>
		public bool SaveVisitDaTa(string res, string para, string id)
		{
			// bRet starts true and turns false only when ExecuteSql reports zero changed rows; a
			// parse or database exception is logged and leaves it true.
			bool bRet = true;
			try
			{
                Func<bool> saveVisit = () =>
                {
                    // The flag is released in the finally block, so an exception thrown while
                    // saving does not leave it held.
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        try
                        {
                            JArray jArrRes = JArray.Parse(para);
                            // An empty array skips the database entirely and the method returns
                            // true.
                            if (jArrRes.Count != 0)
                            {
                                string strTordeLioDataPath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId, "LR_GoHIS.db");
                                SQLiteDataHelper dbHelper = SQLiteDataHelper.GetSqlServer("Data Source=" + strTordeLioDataPath);
                                StringBuilder strAll = new StringBuilder();
                                for (var i = 0; i < jArrRes.Count; i++)
                                {
                                    var jObject = (JObject)JObject.Parse(jArrRes[i].ToString());
                                    // Each record becomes one tuple of five values followed by a
                                    // comma, in the order visit_id, registry_index, registry_id,
                                    // oo_line, site_id. A missing key makes ToString throw, and
                                    // that exception is logged below.
                                    strAll.Append("('" + SqlText(jObject["visit_id"].ToString()) + "'," + "'" + SqlText(jObject["registry_index"].ToString()) + "'," + "'" + SqlText(jObject["registry_id"].ToString()) + "'," + "'" + SqlText(jObject["oo_line"].ToString()) + "'," + "'" + SqlText(jObject["site_id"].ToString()) + "'),");
                                }
                                // Trim(',') removes the comma after the last tuple, so two records
                                // give "(...),(...)".
                                var bChange = dbHelper.ExecuteSql("t_forcrm_visit", strAll.ToString().Trim(','), "'" + SqlText(id) + "'", "Data Source=" + strTordeLioDataPath);
                                if (bChange == 0) bRet = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MyLog.Debug("ccccc" + MyLog.GetExceptionStr(ex), null);
                        }
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }
                    return bRet;
                };
                saveVisit();
            }
			catch (Exception ex)
			{
				BrowserHelper.ExecJs("EventRecord", "\"LR_FastClient异常\",\"保存就诊信息\",\"" + MyLog.GetExceptionStr(ex));
			}
			return bRet;
		}

        private static string SqlText(string value)
        {
            // Doubling single quotes keeps a value such as O'Neil inside its quoted literal as
            // O''Neil; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取就诊信息
        /// </summary>
        /// <param name="time">就诊日期</param>
        /// <param name="id">回调函数参数</param>
        /// <returns></returns>
        public async Task<bool> GetVisitDaTa(DateTime time, string id)
		{
            long max_tick = 0L;
            try
            {
                string strTordeLioDataPath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId, "LR_GoHIS.db");
                var text = await GetMaxTick2(time, "t_forcrm_visit", strTordeLioDataPath);
                // max_tick stays 0 when the lookup fails or returns an empty string.
                max_tick = text == "" ? 0L : long.Parse(text);
            }
            catch (Exception ex)
            {
                ErrorLog.debug("获取就诊信息异常:" + ex.Message);
            }
            try
            {
                var jObject = new JObject();
                jObject.Add("site_id", max_tick);
                jObject.Add("page_size", 200);
                // The date becomes an eight-digit yyyyMMdd number, which fits in an Int32.
                int int_time = Convert.ToInt32(time.ToString("yyyy" + "MM" + "dd"));
                jObject.Add("wr_time", int_time);
                var AppId = "visit";  //visit
                int flag = 4;
                string url = string.Format("https://visit.example/api/v1/{0}/{1}/{2}", AppId, flag, PublicClass.currentSiteId);
                // The same flag and site id appear in the URL path and, joined by a pipe, in the
                // value passed to TorvoNo.EnString with the request body.
                string flagInfo = flag.ToString() + "|" + PublicClass.currentSiteId;
                string strResult = HttpUtil.SendHttpPost(url, TorvoNo.EnString(jObject.ToString(Formatting.None), flagInfo, 1));
                var visit_data = (JObject)JObject.Parse(strResult);
                // results is read before status is checked; if it is absent, ToString throws and
                // the method returns false.
                var visit_results = (JArray)JArray.Parse(visit_data["results"].ToString());
                Thread.Sleep(500);
                // An empty page counts as success and nothing is saved.
                if (visit_results.Count == 0)
                {
                    return true;
                }
                // Only status "1" leads to a save; any other status still returns true.
                if (visit_data["status"].ToString() == "1")
                {
                    await SaveMessgeDaTa(visit_data["results"].ToString(), id);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure in the request, parsing or save reports false.
                return false;
            }
        }
    }
}
