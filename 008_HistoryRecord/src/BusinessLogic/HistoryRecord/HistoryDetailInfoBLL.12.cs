/*
 * Handles a browser-side request for a malicious-visitor search and builds the matching analysis
 * result as JSON. ExecuteMaliceSearchSettingFunction reads a JSON model from the first JavaScript
 * argument, saves it as the search setting, fetches analysis text for the search content and
 * passes it to a page callback. GetQueryIdByCidOrIpResult queries V_visitors, collects the
 * matching ids and serializes the analysis built from them.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.SqliteModel;
using HistoryRecord.Model.SqliteModel.Chart;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// 获取历史详情数据表格的数据
    /// </summary>
    internal partial class HistoryDetailInfoBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// 系统名称 or Ip搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void ExecuteMaliceSearchSettingFunction(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            RightClickAnalysisMaliceVisitorModel myDetailsForAnalyse = new RightClickAnalysisMaliceVisitorModel();

            // When no argument is passed, or the first one is empty, the default-constructed model
            // is used instead.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                myDetailsForAnalyse = JsonConvert.DeserializeObject<RightClickAnalysisMaliceVisitorModel>(e.Arguments[0].ToString());
            }
            try
            {
              
                this.SaveSearchMaliceSetting(myDetailsForAnalyse);
                DateTime start = myDetailsForAnalyse.startDate;
                DateTime end = myDetailsForAnalyse.endDate;
                string queryIdByCidOrIp = (string)myDetailsForAnalyse.findContent;
                string resultContent = await this.GetAnalaysisMaliceVisitorInfo(queryIdByCidOrIp);
                // Serializing the string turns it into a quoted, escaped JSON string literal, so
                // it can be spliced into the script below as one argument.
                string executeAnalysHtmlResult = Newtonsoft.Json.JsonConvert.SerializeObject(resultContent);
                PublicClass.ExecuteJS(string.Format(@"maliceVisitorSearchAnalysisResultUpdateAngularCallback({0});", executeAnalysHtmlResult), this.pForm);
            }
            catch (Exception ex)
            {
                // On any failure inside the try, this clicks a page element by its id and logs the
                // exception instead of running the search callback.
                PublicClass.ExecuteJS(string.Format("document.getElementById('{0}').click();", Constant.JsMenuLeftSpecialContentProcessId), this.pForm);
                Logger.debug("【ExecuteLeftVisitorMalicePromptFuction】【方法异常日志】", ex);
            }
        }



        /// <summary>
        /// 左侧菜单栏-有效会话
        /// queryIdByCidOrIp--Ip或者cid  -- >当前历史Search框查询条件
        /// </summary>
        /// <param name="queryIdByCidOrIp"></param>
        public async Task<String> GetQueryIdByCidOrIpResult(string queryIdByCidOrIp = null)
        {
            string parameters = null;
            try
            {
                // isAdmin stays true unless canViewOrigin compares equal to false.
                bool isAdmin = true;

                if (PublicData.Instance.HistoryInitData.canViewOrigin == false)
                {
                    isAdmin = false;
                }
                bool isFormalData = false;
                // This is true only when the setting is exactly ten characters long and its last
                // character is '1'. A setting shorter than nine characters makes Substring throw,
                // and the catch below then returns an empty string.
                bool isRule2 = Properties.Settings.Default.MaliceVisitRules.Substring(9) == "1";
                if (isRule2)
                {
                    isFormalData = true;
                }
                string searchCondition = this.BuildSearchIdConditionForMaliceOrFormalType(isFormalData, queryIdByCidOrIp);
                // This keeps only rows whose sysName has at least nine characters and starts with
                // "20". For example, "20abcdefg" passes, while "19abcdefg" and "20ab" do not.
                // searchCondition is appended directly after this filter.
                string sql = string.Concat(@"select * from V_visitors where LENGTH(sysName)>=9 AND SUBSTR(sysName,1,2)='20'", searchCondition);
                System.Collections.Generic.List<global::HistoryRecord.Model.SqliteModel.Chart.V_visitors> viewOriginsData = await this._iDal.GetList<V_visitors>(CommonEnum.SWTDBType.历史记录, sql, new Dapper.DynamicParameters());
                List<int> viewOriginIds = viewOriginsData.Select(l => l.id).ToList();

                MaliceVisitorAnalysis maliceVisitorRelatedContent = await this.GetMaliceVisitorInfo(isFormalData, viewOriginIds, isAdmin, queryIdByCidOrIp);
                parameters = Newtonsoft.Json.JsonConvert.SerializeObject(maliceVisitorRelatedContent);
            }
            catch (Exception ex)
            {
                // Failure gives an empty string rather than null, so callers always get a string
                // back.
                parameters = "";
                Logger.debug("2019-09-14,SQL语句报错", ex);
            }
            return parameters;

        }
    }
}
