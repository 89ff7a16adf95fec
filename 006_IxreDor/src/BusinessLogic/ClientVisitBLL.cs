/*
 * Connects a Chromium page to customs-mass reporting. The constructor registers handlers that the
 * page's JavaScript can call. Some handlers queue a ModThreadBack with a method name and the raw
 * JSON argument; others do their work inline and call back into page functions.
 * InitCustomsMassInfo can refresh each month's total from the server's /api/customsmass endpoint,
 * then returns a JSON page of stored records and their sub-records. The static fristMassID is
 * shared between the search and the detail handler, and each of them overwrites it.
 */
using IxreDor.Common;
using IxreDor.Model.Jsons;
using IxreDor.Model.Jsons.CustomsMass;
using TalleRel.Model.Jsons.SetParameter;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
    public partial class ClientVisitBLL : JSObject
    {
        /// <summary>
        /// Static, so one value is shared by all instances and calls. The search resets it to empty
        /// and then reads it to decide whether to load sub-records; GetCustomsMassSubDetial
        /// overwrites it with the chosen visit ID.
        /// </summary>
        private static string fristMassID;

        /// <summary>
        /// Each handler is registered under its own C# name through nameof, so renaming a method
        /// also renames the function the page calls.
        /// </summary>
        internal ClientVisitBLL(frmMain parentForm)
        {
            pForm = parentForm;
            AddFunction(nameof(GetCustomsMassInfo)).Execute += GetCustomsMassInfo;
            AddFunction(nameof(GetCustomsMassSubDetial)).Execute += GetCustomsMassSubDetial;
            AddFunction(nameof(AddCustomsMassInfo)).Execute += AddCustomsMassInfo;
            AddFunction(nameof(SearchSendCount)).Execute += SearchSendCount;
            AddFunction(nameof(GetCommentInfo)).Execute += GetCommentInfo;
            AddFunction(nameof(GetCommentInfoById)).Execute += GetCommentInfoById;
            AddFunction(nameof(SaveCommentInfo)).Execute += SaveCommentInfo;
            AddFunction(nameof(GetCommentMain)).Execute += GetCommentMain;
            AddFunction(nameof(GetCommentInfoGao)).Execute += GetCommentInfoGao;
            AddFunction(nameof(disshowRed)).Execute += disshowRed;
            AddFunction(nameof(SaveBlackMenu)).Execute += SaveBlackMenu;
            AddFunction(nameof(InitBlackMenuFrm)).Execute += InitBlackMenuFrm;
            AddFunction(nameof(DelBlackMenu)).Execute += DelBlackMenu;
            AddFunction(nameof(CheckSendTime)).Execute += CheckSendTime;
        }
        private bool asycState = true;
        /// <summary>
        /// 获取报备情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetCustomsMassInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Both early returns send nothing back, so the page gets no reply when the site is
            // past due or isAdmin is "0".
            if (PublicClass.isSitePastDue)
            {
                return;
            }
            if (PublicClass.isAdmin == "0")
            {
                return;
            }
            // Only the first argument is used, and it is queued unparsed together with the
            // handler's name.
            var param = e.Arguments[0].ToString();
            ModThreadBack ot = new ModThreadBack();
            ot.MethodName = nameof(GetCustomsMassInfo);
            ot.Param = param;
            ClientContext.Current.ThreadRunner.Start(ot);
        }

        /// <summary>
        /// 获取报备情况
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string InitCustomsMassInfo(string param)
        {
            try
            {
                JObject jobj = (JObject)JsonConvert.DeserializeObject(param.ToString());
                int isAllSch = Convert.ToInt32(jobj["isAllSch"]);
                string stztbSch = (string)jobj["stztbAdd"];
                string endztbSch = (string)jobj["endztbAdd"];
                DateTime StarTime = Convert.ToDateTime(stztbSch);
                DateTime endTime = Convert.ToDateTime(endztbSch);
                string sqlok = (string)jobj["sql"];
                int rows = Convert.ToInt32(jobj["rows"]);
                // The page sends a 1-based page number, which is made zero-based here: page 3
                // becomes 2. The zero-based value is passed to the search and also echoed back to
                // the page.
                int SChpage = Convert.ToInt32(jobj["SChpage"]) - 1;

                List<DateTime> months = new List<DateTime>();
                // When diffMonth is 2, the loop adds StarTime plus 0, 1 and 2 months, giving three
                // entries. A difference of zero or less gives one entry.
                int diffMonth = DateDiff.DateDiffByCalendar(StarTime, endTime);//获得月份之差

                if (diffMonth > 0)//跨月
                {
                    for (int i = 0; i <= diffMonth; i++)
                    {
                        months.Add(StarTime.AddMonths(i));
                    }
                }
                else
                {
                    months.Add(StarTime);
                }

                // StartTimeFor is a separate cursor that moves one month forward per pass. The
                // loop never reads item, so the months list only sets how many passes run.
                DateTime StartTimeFor = Convert.ToDateTime(stztbSch);
                foreach (var item in months)
                {
                    string monthFirst = GetFirstDayOfMonth(StartTimeFor);
                    if (isAllSch == 1)
                    {
                        // Each pass covers a whole calendar month, from the 1st at 00:00:00 to the
                        // last day at 23:59:59. DaysInMonth supplies the last day, so a leap-year
                        // February ends on the 29th.
                        string stzlh = Convert.ToDateTime(monthFirst).ToString("yyyy-MM-dd").ToString() + " 00:00:00"; //生成筛选语句
                        DateTime monthLast = new DateTime(StartTimeFor.Year, StartTimeFor.Month, DateTime.DaysInMonth(StartTimeFor.Year, StartTimeFor.Month));
                        string endzlh = monthLast.DateFormat().ToString("yyyy-MM-dd").ToString() + " 23:59:59"; //生成筛选语句
                        // The stored data for this month's range is cleared before the new total
                        // for the same range is saved below.
                        ClearCustomsMassData(stzlh, endzlh);
                        string dbPath = Path.Combine(PublicClass.currentSiteId + "\\", PublicClass.customsMassDbFileName);
                        string querySql = string.Format("{0}|{1}|{2}", dbPath, stzlh, endzlh);
                        var postData = new
                        {
                            token = ClientContext.Current.Server.Token,
                            sql = querySql == "" ? "0" : querySql,
                            startTime = stzlh,
                            endTime = endzlh
                        };
                        string postJson = JsonConvert.SerializeObject(postData);
                        string url = ClientContext.Current.Server.Address + "/api/customsmass";
                        string response = PublicClass.PostJson(url, postJson);
                        JObject result = (JObject)JsonConvert.DeserializeObject(response);
                        // If success is false, amount stays 0 and is still saved, so that month is
                        // stored as zero.
                        float amount = 0f;
                        if (Convert.ToBoolean(result["success"].ToString()))
                        {
                            amount = Convert.ToSingle(result["data"].ToString());
                            SounToast(pForm.GetBlinkBrowser(), "搜索成功");
                        }
                        SaveCustomsMassData(stzlh, endzlh, amount, sqlok, months.Count, 1);
                        // The caller's sql value goes only to the first month's save; every later
                        // month receives "0".
                        sqlok = "0";
                    }
                    StartTimeFor = StartTimeFor.AddMonths(1);
                }

                fristMassID = "";
                List<CustomsMassModel> jsons = new List<CustomsMassModel>();
                jsons = SearchCustomsMassInfo(stztbSch, endztbSch, SChpage.ToString(), rows.ToString());

                List<CustomsMassSubModel> jsons2 = new List<CustomsMassSubModel>();
                // Sub-records are loaded only when fristMassID is non-empty after the search.
                if (fristMassID.Length > 0)
                {
                    jsons2 = SearchCustomsMassSubInfo(fristMassID);
                }

                JObject jsResult = new JObject();
                // The two lists are serialized to JSON strings and embedded as string values, so
                // the page must parse them a second time.
                jsResult.Add("resultList", JsonConvert.SerializeObject(jsons));
                jsResult.Add("SChpage", SChpage);
                jsResult.Add("rows", rows);
                // resultTotal is the size of the list returned for the requested page, not a total
                // across all pages.
                jsResult.Add("resultTotal", jsons.Count);
                jsResult.Add("subList", JsonConvert.SerializeObject(jsons2));
                jsResult.Add("subResultTotal", jsons2.Count);
                return jsResult.ToString();
            }
            catch (Exception ex)
            {
                // On any failure the method logs the error and returns an empty string instead of
                // JSON.
                ExceptionMethod("获取报备情况出错", ex);
                return "";
            }
        }
        /// <summary>
        /// 获取报备明细
        /// </summary>
        /// <param name="e"></param>
        private void GetCustomsMassSubDetial(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                JObject jobj2 = (JObject)JsonConvert.DeserializeObject(e.Arguments[0].ToString());
                string visitIn = (string)jobj2["visitID"];
                int rows = Convert.ToInt32(jobj2["rows"]);
                int subcSChpage = Convert.ToInt32(jobj2["SChpage"]) - 1;
                // This overwrites the shared ID that the search set, so later reads see the visit
                // selected here.
                fristMassID = visitIn;

                List<CustomsMassSubModel> jsonSub = SearchCustomsMassSubInfo(fristMassID);
                int resultCount = jsonSub.Count;

                // Paging happens in memory. Page 2 with 10 rows gives subcSChpage 1, so it skips
                // 10 and takes 10. The single string uses the markers hhrow, hhgjtatal and hhhsow
                // around the page's JSON and the full unpaged count.
                pForm.GetBlinkBrowser().GlobalObject.GetValue("loadClentReportCount3").classInvoke("hhrow, " + JsonConvert.SerializeObject(jsonSub.Skip((subcSChpage + 1 - 1) * rows).Take(rows)) + ",hhgjtatal, " + resultCount.ToString() + ",hhhsow");
            }
            catch (Exception ex)
            {
                // Errors go to the same page function as plain text, so that function must tell
                // error text apart from the marker format.
                pForm.GetBlinkBrowser().GlobalObject.GetValue("loadClentReportCount3").classInvoke("报错：" + ex.Message + "。");
            }

        }


        /// <summary>
        /// 执行新增操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddCustomsMassInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The queued method name is AddCustomsMassSnys, unlike the search handler, which
            // queues its own name.
            var param = e.Arguments[0].ToString();
            ModThreadBack ot = new ModThreadBack();
            ot.MethodName = nameof(AddCustomsMassSnys);
            ot.Param = param;
            ClientContext.Current.ThreadRunner.Start(ot);
        }

        /// <summary>
        /// 新增报备情况
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static SetParaResultModel AddCustomsMassSnys(string param)
        {
            try
            {
                JObject jobj = new JObject();
                // A null or empty param leaves an empty JObject, so every field read below is null
                // and the post still goes ahead with null values.
                if (!string.IsNullOrEmpty(param))
                    jobj = (JObject)JsonConvert.DeserializeObject(param);

                var expierDate = (string)jobj["expierDate"];
                var sfz1Id = (string)jobj["sfz1Id"];
                var pkID = (string)jobj["pkID"];
                // The page's expierDate value is sent as stxxDataBase64. The day is today's local
                // date, not a value from the page.
                var postData = new
                {
                    siteid = PublicClass.currentSiteId.ToString(),
                    day = DateTime.Now.ToString("yyyy-MM-dd"),
                    id = pkID,
                    sfz = sfz1Id,
                    stxxDataBase64 = expierDate
                };
                return PublicClass.PostCustomsMassData(JsonConvert.SerializeObject(postData));
            }
            catch (Exception ex)
            {
                ExceptionMethod("新增数据出错", ex);
                // Returns null on failure, so callers have to check for it before using the
                // result.
                return null;
            }
        }
    }
}
