/*
 * Connects the history-record search page to the data layer. The page calls initData,
 * saveSearchData and clearSearch on this JS object. Each handler parses the JSON in its first
 * argument, queries through IDal or PublicClass helpers, and sends results back by running script
 * in the page's "main" frame. saveSearchData stores the posted filters in
 * PublicData.Instance.HisSearchFilters before it calls the parameterless PublicClass helpers that
 * build the search condition and caption.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons.Search;
using HistoryRecord.Model.Jsons.SaveSearch;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal class SearchBLL : JSObject
    {

        /// <summary>
        /// Owning form, held as object and cast to HistoryFrm at each use to reach its browser and
        /// run script.
        /// </summary>
        private object _pForm;
        //聊天记录查找时使用的数据集
        private object _filters = new Condition.RecordsFilters();
        /// <summary>
        /// Data access, cast to IDal before each query.
        /// </summary>
        private readonly object _iDal;

        internal SearchBLL(HistoryFrm parentForm, IDal iDal)
        {
            _iDal = iDal;
            _pForm = parentForm;
            // Each name becomes a function the page script can call, and the handler reads the
            // call's arguments from e.Arguments.
            AddFunction("initData").Execute += InitData;
            AddFunction("saveSearchData").Execute += SaveSearchData;
            AddFunction("clearSearch").Execute += ClearSearch;
        }


        /// <summary>
        /// 保存搜索数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SaveSearchData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The waiting overlay is shown before the try, so the finally hides it even when
            // parsing or a query throws.
            PublicClass.ExecuteJS("showWaiting()", (HistoryFrm)_pForm);
            try
            {
                ((HistoryFrm)_pForm).Chromium.Browser.GetFrame("main").ExecuteJavaScript("resetGrid()");
                // Only the first argument is read; a missing or empty one leaves just the grid
                // reset and the overlay toggle.
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string tableName = (string)PublicData.Instance.DefaultReportName;
                    string jsonData = e.Arguments[0].ToString();

                    PublicData.Instance.HisSearchFilters = JsonConvert.DeserializeObject<SearchFiltersModel>(jsonData);
                    // chatkind from the posted JSON is the page size in the page count below, so a
                    // value of 0 makes that division throw, and the catch logs it.
                    int rows = int.Parse(JObject.Parse(jsonData)["chatkind"].ToString());
                    string curr_condition = (string)PublicClass.GetSubReprortNmaeOfDefaultReportName();
                    var subTableName = PublicClass.GetSearchConditionByReportName(tableName);
                    //获取搜搜索条件
                    string searchCondition = PublicClass.BuildStringSearchCondition();


                    // Fetches page 1 with 50 rows every time; Item1 holds those rows and Item2 the
                    // total number of matches.
                    var model = await ((IDal)_iDal).GetListWithPage<V_visitors>(CommonEnum.SWTDBType.历史记录, "*", searchCondition, 1, 50);
                    var visitors = model.Item1.ToList();
                    var totalcount = model.Item2;


                    int totalRecords = totalcount;
                    // Ceiling division: 120 records with rows 50 gives (120 + 49) / 50 = 3 pages.
                    int totalPages = (totalRecords + rows - 1) / rows;


                    var totalvisitorcountObj = await ((IDal)_iDal).GetDistinctVisitorsCountBysql(searchCondition);
                    int totalvisitorcount = totalvisitorcountObj;

                    var resultlist = Mapper.Map<List<V_visitors>, List<V_visitorsOutputDto>>(visitors);

                    string SearchDataJson = GetHisTableData.GetJsonDataForMainTable(resultlist, totalcount, rows, totalPages, totalvisitorcount, 1, 0);
                    // The caption is the report name, then the sub-report name plus a space only
                    // when it is non-empty, then the filter description.
                    string curr_condition_rn = tableName + " " + (curr_condition.Equals("") ? "" : curr_condition + " ") + PublicClass.GetSerachFilterInstruction();

                    // Appended to the caption text when nothing matched.
                    string flag = totalcount > 0 ? "" : "&showWarn=true";

                    // JsonConvert.ToString with a single-quote delimiter wraps the JSON in a
                    // quoted JS string literal and escapes its quotes, so it can be embedded in
                    // the call.
                    PublicClass.ExecuteJS(string.Concat("showDataToGrid('JSON', ", JsonConvert.ToString(SearchDataJson, '\''), ")"), (HistoryFrm)_pForm);
                    PublicClass.ExecuteJS(string.Concat(new string[] {

                    "document.querySelector('#curr_condition').innerHTML = ",JsonConvert.ToString(curr_condition_rn + flag, '\''),
                    ";document.querySelector('#curr_condition').setAttribute('reportname',",JsonConvert.ToString(tableName, '\''),")",}), (HistoryFrm)_pForm);

                }
            }
            catch (Exception ex)
            {
                // On failure the grid stays as resetGrid left it, and nothing is shown to the
                // user.
                Logger.debug("saveSearchData", ex);
            }
            finally
            {
                PublicClass.ExecuteJS("hideWaiting()", (HistoryFrm)_pForm);
            }


        }

        private void ClearSearch(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    // Only replaces the stored filters; no query or grid refresh follows.
                    PublicData.Instance.HisSearchFilters = JsonConvert.DeserializeObject<SearchFiltersModel>(e.Arguments[0].ToString());

                }
            }
            catch (Exception ex)
            {
                Logger.debug("saveSearchData", ex);
            }
            finally
            {
            }

        }

        /// <summary>
        /// 聊天记录查找
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        private async void GetData(DateTime startTime, DateTime endTime)
        {
            try
            {
                Secrch_json_input input = await PublicClass.GetSecrch(startTime, endTime, -1, (IDal)_iDal, (Condition.RecordsFilters)_filters);

                // A chatkind of -1 is changed to 0 before the data is serialized for the page.
                if (input.HistoryData.chatkind == -1)
                {
                    input.HistoryData.chatkind = 0;
                }
                ((HistoryFrm)_pForm).Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Concat("GetDataForSearch(", JsonConvert.ToString(JsonConvert.SerializeObject(input), '\''), ")"));

            }
            catch (Exception ex)
            {
                Logger.debug("Search_Get_Data", ex);
            }

        }

        private void InitData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var input = new StartTimeAndEndTime_input();
            string err = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    input = JsonConvert.DeserializeObject<StartTimeAndEndTime_input>(e.Arguments[0].ToString());
                    // GetData is async void, so this call returns before the query finishes.
                    // Failures inside GetData are logged by its own catch, not this one.
                    GetData(input.StartTime, input.EndTime);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("initData", ex);
                Logger.debug("Search_" + err);

                // When the exception message mentions an index, the search is retried with a fixed
                // range. The range starts at today's midnight and ends 24 hours after the current
                // moment.
                if (ex.Message.Contains("index") || ex.Message.Contains("index wasoutside the bounds"))
                {
                    // Formatting to a date-only string and parsing it back drops the time of day.
                    input.StartTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));

                    input.EndTime = DateTime.Now.AddDays(1);
                    GetData(input.StartTime, input.EndTime);
                }
            }
        }
    }
}
