/*
 * Serves a page callback that shows the details of one visit record. The JSON argument from the
 * page supplies the Cid and Ip, and a settings rule decides whether visitors are looked up by IP
 * or by Cid. The matching visitor ids go to GetHtmlForInformationDetails to build detail and
 * timeline HTML, and malice data is merged in when requested. The result is written back through
 * hrUtils calls, and the page's loading state is always closed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Net.HtmlUI.ChromiumCore;
using Chromium;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons.SerachMaliceVisitor;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// 拜访详情系统解析 页面逻辑文件
    /// </summary>
    partial class HistoryDetailInfoBLL : JSObject
    {
        /// <summary>
        /// 详细信息回调
        /// </summary>
        public async void InfomationDetailClick(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                HistoryDetailSystemsAnalysis_json_input input = new HistoryDetailSystemsAnalysis_json_input();
                string cid;
                // 通知页面动态画面加载开始，并获取执行该函数的参数
                PublicClass.ExecuteJS("hrUtils.infoCenterLoadingStart();", pForm);
                // With no argument or an empty one, input keeps its default values, so the Cid and
                // Ip below come from a fresh object.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string json = (string)e.Arguments[0].ToString();
                    input = JsonConvert.DeserializeObject<HistoryDetailSystemsAnalysis_json_input>(json);
                    json = null;
                }
                cid = input.Cid;
                string ip = string.Empty;
                bool queryType = false;
                // When the tenth MaliceVisitRules entry equals this value, the lookup key is the
                // input's Ip and queryType is true. Otherwise the Cid is the key and queryType
                // stays false.
                if (Properties.Settings.Default.MaliceVisitRules[9] == "配置同cid")
                {
                    ip = input.Ip;
                    queryType = true;
                }
                else
                {
                    ip = input.Cid;
                }
                string idCondition = this.BuildSearchIdConditionForMaliceOrFormalType(queryType, ip);
                // The helper's condition is appended directly after the table name, so it must
                // begin with its own where clause.
                string sqlstr = "select id from visitors " + idCondition;
                List<V_visitors> list = await _iDal.GetList<V_visitors>(CommonEnum.SWTDBType.历史记录, sqlstr, new DynamicParameters());
                // Only the ids are kept. The same queryType and key are passed on so the detail
                // lookup matches this query.
                List<int> idList = list.Select(l => { return l.id; }).ToList();
                list = null;

                // 获取本条记录的访问信息
                HistoryFromInfo_json_output output = await GetHtmlForInformationDetails(queryType, idList, PublicData.Instance.HistoryInitData.canViewOrigin, ip, input.Ip, input.Cid);

                // Malice data is fetched only when the page asks for it. In that case its attack
                // state and analysis info are copied onto output.
                if (input.QueryMaliceInfo == true)
                {
                    // 获取本条记录的恶意特征信息
                    HistoryFromInfo_json_output maloutput = await GetMaliceClickInformation(input.Ip, input.Cid, queryType, ip);
                    // 赋值恶意特征的情况
                    output.MaliceAttackState = maloutput.MaliceAttackState;
                    output.InitMaliceData = maloutput.InitMaliceData;
                    output.MaliceAnlaysisInfo = maloutput.MaliceAnlaysisInfo;
                }
                // 不管是否拜访特征详细，都返回一个初始化的数据
                output.InitMaliceData = GetMaliceInitData();

                // 输出一个JSON
                string json_output = JsonConvert.SerializeObject(output);
                // 将信息写回前台
                string str_js = "hrUtils.InputDataFillingArea(60," + JsonConvert.ToString(json_output, '\'') + ");";
                PublicClass.ExecuteJS(str_js, pForm);
            }
            catch (Exception ex)
            {
                Logger.debug("获取详细信息失败", ex);
            }
            finally
            {
                // Runs on success and on failure, so the page's loading indicator is ended even
                // after a logged exception.
                PublicClass.ExecuteJS("hrUtils.infoCenterLoadingEnd();", pForm);
                PublicClass.ExecuteJS("hrUtils.InputDataFillingArea();", pForm);
            }
        }

        /// <summary>
        /// 获取详细信息
        /// </summary>
        /// <returns></returns>
        internal async Task<HistoryFromInfo_json_output> GetHtmlForInformationDetails(bool queryType, List<int> idList, bool cannview, string queryCidOrIp, string ip, string cid)
        {
            HistoryFromInfo_json_output output = new HistoryFromInfo_json_output(true);
            // The detail list is built synchronously, so Task.Run moves it off the calling thread
            // while this method awaits it.
            DetailedInformationDataListForHtml dataForHtml = await Task.Run(() =>
            {
                return HistoryDetailSystemsAnalysis_BLL.Instance.GetVisitInformationDetailList(queryType, idList, cannview, queryCidOrIp, ip, cid);
            });
            output.HtmlDetailed = dataForHtml.HtmlDetailed;
            output.HtmlTimeLine = dataForHtml.HtmlTimeLine;
            return output;
        }
    }
}
