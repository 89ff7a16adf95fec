/*
 * Two JavaScript-callable handlers pass the caller's JSON argument to the shared background thread
 * as tasks named after each statistic, and two static methods do the matching query work. Each
 * static method parses the JSON, opens a SQLite database file under the current site's data
 * folder, and returns its rows as a JArray. The handlers never query data themselves and do
 * nothing while either of the two PublicClass status flags is set.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Data;
using IxreDor.Common;
using IxreDor.Model;
using System.Windows.Forms;
using Chromium.Remote.Event;
using System.Runtime.CompilerServices;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        #region 统计-每小时接待详情
        /// <summary>
        /// 获取每小时接待详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">客户端传入的数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetPhoneStatisticData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string p = "";
            // When either flag is set, no task is queued and nothing is returned to the page.
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "1")//过期、暂停
            {
                return;
            }
            // The first V8 argument is passed on untouched as the task's parameter string.
            p = e.Arguments[0].ToString();
            ModThreadBack m = new ModThreadBack();
            m.TaskName = "GetPhoneStatisticData";
            m.Para = p;
            PublicData.Instance._SystemBackgroundThread.AddTask(m);

        }
        //=================处理数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JArray GetPhoneStatisticDataServer(string para)
        {
            try
            {
                JObject o = JObject.Parse(para);
                string firstdate = Convert.ToString(o["firstdate"]);
                string enddate = Convert.ToString(o["enddate"]);
                // If either bound is missing, both are replaced, so a single supplied date is
                // ignored.
                if (string.IsNullOrEmpty(firstdate) || string.IsNullOrEmpty(enddate))
                {
                    string date = DateTime.Now.ToString("yyyy-MM");
                    firstdate = date + "-01";
                    // DaysInMonth gives the real last day, so a 30-day month yields the range
                    // "-01" to "-30" of the current month.
                    int lastday = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                    enddate = date + "-" + lastday.ToString();
                }

                string statisticfile = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "\\", PublicClass.clientsDbFileName);
                // Doubling single quotes keeps caller text from ending the SQLite string literal
                // early.
                string datetime = "date>='" + firstdate.Replace("'", "''") + "' and date<='" + enddate.Replace("'", "''") + "'";
                // The date expression is placed in the select list ahead of every column of
                // hourcountstatistic.
                DataTable dt2 = SQLiteDataHelper.QueryCommand("select " + datetime + " ,* from hourcountstatistic ", "Data Source=" + statisticfile);
                // A missing or empty result gives null here, unlike the wake statistic, which
                // returns an empty array.
                if (dt2 == null || dt2.Rows.Count <= 0)
                {
                    return null;
                }
                JArray value = FormatDataTableToJsonarray(dt2);
                return value;
            }
            catch (Exception ex)
            {
                // Parse or query errors are only logged, so the caller sees null.
                ErrorLog.AddDebug("GetPhoneStatisticDataServer", ex);
            }
            return null;
        }

        #endregion
        #region 来访时间段统计

        /// <summary>
        /// 获取所有唤醒未发送、未接受的数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">客户端传入的数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetPhoneWakeStatisticData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string p = "";
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "1")//过期、暂停
            {
                return;
            }
            p = e.Arguments[0].ToString();

            ModThreadBack m = new ModThreadBack();
            m.TaskName = "GetPhoneWakeStatisticData";
            m.Para = p;
            PublicData.Instance._SystemBackgroundThread.AddTask(m);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JArray GetPhoneWakeStatisticDataServer(string para)
        {
            // The array is created before the try, so any failure still returns an empty array
            // rather than null.
            JArray a = new JArray();
            try
            {
                JObject o = JObject.Parse(para);
                string begintime = Convert.ToString(o["begintime"]);
                string endtime = Convert.ToString(o["endtime"]);
                // A missing field becomes an empty string, which ToDateTime rejects, ending in the
                // catch; valid input is reformatted as yyyy-MM-dd, so text comparison follows
                // calendar order.
                string datetime = "date>='" + Convert.ToDateTime(begintime).ToString("yyyy-MM-dd") + "' and date<='" + Convert.ToDateTime(endtime).ToString("yyyy-MM-dd") + "' ";
                string sql = "select " + datetime + " ,* from selflrwindow ";
                string chatfile = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "\\", PublicClass.chatAndMsgDbFileName);
                DataTable dt = SQLiteDataHelper.QueryCommand(sql, "Data Source=" + chatfile);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        JObject j = new JObject();
                        // Only date, awakestranger and time are copied from each row; other
                        // columns are dropped.
                        j.Add("date", (JToken)Convert.ToString(r["date"]));
                        j.Add("awakestranger", (JToken)Convert.ToString(r["awakestranger"]));
                        j.Add("time", (JToken)Convert.ToString(r["time"]));
                        a.Add(j);
                    }
                }



            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("GetPhoneStatisticDataServer", ex);
            }
            return a;


        }
        #endregion



    }
}
