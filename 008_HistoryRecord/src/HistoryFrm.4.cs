using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using AutoMapper;
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons.HistoryFrm;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI;
using Newtonsoft.Json;

namespace HistoryRecord
{
    /// <summary>
    /// 历史记录界面类
    /// </summary>
    public partial class HistoryFrm : HtmlUIForm
    {
        #region CEF事件
#if REPORT_OTHER_VERSION // other version: InitSearchFilter, InitHisWhereSql and GetSerachFilterInstruction build a call-center report query (WorkFlow.xml, TalkTime/ReportType, WHToolCore), not this app's v_visitors tables
        /// <summary>
        /// 获取初始化历史记录表格数据
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private async void HttpGetHisTableData(object obj, CfrV8HandlerExecuteEventArgs e)
        {
            InitSearchFilter();
            if (PublicData.Instance.IsXstRevisit) PublicClass.ExecuteJS("HideWindow", this);
            //获取传进的参数
            string jsonObj = string.Empty;
            // Defaults put startTime one day ahead of endTime (midnight today). With eight parts
            // supplied, TryParse overwrites both and leaves DateTime.MinValue on a failed parse.
            DateTime startTime = DateTime.Now, endTime = DateTime.Now;//搜索条件
            endTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 00:00:00"));
            startTime = DateTime.Now.AddDays(1);
            try
            {
                int nPage = 1;//默认传递第一页数据
                int pageSize, pageFlag;
                // Expected argument is one comma-separated string: page, pageSize, start, end,
                // pageFlag, sort column, sort direction, scrollLeft. A non-numeric page or size
                // throws FormatException and ends up in the catch.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    jsonObj = e.Arguments[0].ToString();//分页后出现排序是添加pagesize  从10条变为50条
                    nPage = Int32.Parse(jsonObj.Split(',')[0]);// 页码
                    pageSize = Int32.Parse(jsonObj.Split(',')[1]); //每页多少条？
                   DateTime.TryParse((string)jsonObj.Split(',')[2], out startTime);                    
                   DateTime.TryParse((string)jsonObj.Split(',')[3], out endTime);
                    pageFlag = int.Parse(jsonObj.Split(',')[4]);
                }
                else
                {
                    pageFlag = 1;
                    nPage = 1;
                    pageSize = 50;
                }
                // Indexes 5 to 7 are read even when no argument came in; then jsonObj is empty,
                // Split yields one element, and the IndexOutOfRangeException is caught below as a
                // table-load error.
                PublicData.Instance.SortProperty = jsonObj.Split(',')[5];       //JSON序列化对象 排序列
                PublicData.Instance.SortDirection = jsonObj.Split(',')[6];      //ASC,DESC
                PublicData.Instance.ScrollLeft = Convert.ToInt32(jsonObj.Split(',')[7]);        //ScrollLeft
                PublicClass.ExecuteJS("loadOpen()", this);
                string defaultReportName = PublicClass.GetSubReprortNmaeOfDefaultReportName();    //获取子节点报表名称
                var searchCondition = PublicClass.GetSearchConditionByReportName(PublicData.Instance.DefaultReportName);
                string sqlCondition = (PublicClass.InitHisWhereSql(startTime, endTime, searchCondition.Item2, searchCondition.Item1)); //获取搜索条件
                var hisTableData = await _iDal.GetListWithPageAndSort<V_visitors>(CommonEnum.SWTDBType.历史记录, "history", sqlCondition, nPage, pageSize, PublicData.Instance.SortProperty, PublicData.Instance.SortDirection);  
                var getDistinctVisitors = await _iDal.GetDistinctVisitorsCountBysql(sqlCondition);
                var list = hisTableData.Item1.ToList(); //搜索条件下的数据
                var totalCount = hisTableData.Item2; //搜索条件下的数据总数
                // Ceiling division, e.g. 101 rows at 50 per page gives (101 + 49) / 50 = 3 pages.
                // A pageSize of 0 throws DivideByZeroException here.
                var totalPageCount = (totalCount + (pageSize - 1)) / pageSize;
                // When the requested page is past the end (a narrower filter or a larger page
                // size), the query runs again for page 1. With zero rows totalPageCount is 0, so
                // this always re-queries page 1.
                if (totalPageCount < nPage)
                {
                    nPage = 1;
                    hisTableData = await _iDal.GetListWithPageAndSort<V_visitors>(CommonEnum.SWTDBType.历史记录, "history", sqlCondition, nPage, pageSize, PublicData.Instance.SortProperty, PublicData.Instance.SortDirection);  // 数据库名称
                    list = hisTableData.Item1.ToList();
                    totalCount = hisTableData.Item2;
                    totalPageCount = (totalCount + (pageSize - 1)) / pageSize;
                }
                var output = Mapper.Map<List<V_visitors>, List<V_visitorsOutputDto>>(list); //实体Model转为Dto
                // 表格结果字符串
                var result = GetHisTableData.GetJsonDataForMainTable(output, totalCount, pageSize, totalPageCount, getDistinctVisitors, nPage, pageFlag);
                var strTitle = PublicData.Instance.DefaultReportName + "_" + (defaultReportName.Equals("") ? "" : defaultReportName + "_") + PublicClass.GetSerachFilterInstruction();
                var totalCountStr = (totalCount > 0 ? "" : "无数据!");
                // The title is concatenated without escaping, so a double quote in the report name
                // or filter text makes this JSON invalid.
                var dateTable = "{\"title\":\"" + strTitle + totalCountStr + "\",\"hosName\":\"" + PublicData.Instance.DefaultReportName + "\"}";
                // Single quotes are stripped because the JSON is wrapped in single quotes inside
                // the JS call below; one left in would end the string literal early.
                result = result.Replace("\'", "");
                //设置指定的JavaScript代码（调用 CEF 事件）
                PublicClass.ExecuteJS($"showHisDataForTable(\'{result}\',\"\")", this);
                PublicClass.ExecuteJS($"setTableDataForHis(\'{dateTable}\',\"\")", this);
                //释放资源
                defaultReportName = null;
                searchCondition = null;
                sqlCondition = null;
                hisTableData = null;
                list = null;
                output = null;
                result = null;
                strTitle = null;
                totalCountStr = null;
                dateTable = null;
            }
            catch (Exception ex)
            {
                PublicClass.ExecuteJS("$.messager.alert(\"提示信息\",\"获取表格数据异常!\")", this);
                Logger.debug("访问记录界面获取表格数据异常", ex);
            }
            finally
            {
                // Runs on success and on failure, so every loadOpen() above is paired with
                // loadClose().
                PublicClass.ExecuteJS("loadClose()", this);
            }
        }

#endif

        /// <summary>
        /// 显示eye状态改变时
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private async void HttpGetHiddenTel(object obj, CfrV8HandlerExecuteEventArgs e)
        {
            string responseData = string.Empty;//参数
            string identifier = string.Empty;//标识
            // Expected argument is tel_id, endtick, identifier, type, showFlag separated by
            // commas; fewer than five parts throws outside the try, so no message box appears and
            // loadOpen is not called.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                var tmpObj = new HttpGetHiddenTel_json_input();
                responseData = e.Arguments[0].ToString();
                tmpObj.tel_id = responseData.Split(',')[0];
                tmpObj.endtick = responseData.Split(',')[1];
                identifier = responseData.Split(',')[2];
                tmpObj.type = responseData.Split(',')[3];
                string showFlag = responseData.Split(',')[4];//电话显示状态
                string strResult = string.Empty;
                try
                {
                    PublicClass.ExecuteJS("loadOpen()", this);
                    strResult = await _iDal.HttpGetHiddenTel(tmpObj);
                    //设置指定的 JavaScript 代码
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        // Both spellings of the parameter-error reply are treated the same.
                        if (strResult == "参数有误" || strResult == "参数错误")
                        {
                            ShowMsgBox("参数有误", 2);
                        }
                        else if (strResult == "OutTime")
                        {
                            strResult = "服务器已超过设定日期。";
                            // The timeout text is written into the table row in place of the
                            // number, like a normal result, instead of going to a message box.
                            PublicClass.ExecuteJS("changeVisitorsTable(\"" + identifier + "\",\"" + strResult.TrimEnd('|') + "\"," + "\"" + showFlag + "\")", this);
                        }
                        else if (strResult.Contains("eye"))
                        {
                            ShowMsgBox(strResult, 2);
                        }
                        else
                        {
                            // Any trailing '|' separators are trimmed before the number is shown.
                            // identifier and showFlag go into the JS unescaped, so a double quote
                            // in them breaks the call.
                            PublicClass.ExecuteJS("changeVisitorsTable(\"" + identifier + "\",\"" + strResult.TrimEnd('|') + "\"," + "\"" + showFlag + "\")", this);
                        }
                    }
                    else
                    {
                        // An empty reply is reported as a connection failure; exceptions from the
                        // call are reported as a network error.
                        ShowMsgBox("服务器连接失败", 2);
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox("网络连接异常", 2);
                    Logger.debug("显示enye状态改变时", ex);
                }
                finally
                {

                    PublicClass.ExecuteJS("loadClose()", this);
                }
                tmpObj = null;
                showFlag = null;
                strResult = null;
            }
        }
        #endregion
    }
}
