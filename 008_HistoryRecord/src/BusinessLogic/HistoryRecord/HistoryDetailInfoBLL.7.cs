/*
 * Answers two malicious-click queries for the embedded browser page. GetHistorySqlData takes a
 * JSON array from the page's first argument, posts it with the current website id to the SQL
 * driver service and always reports a verdict back through the JavaScript callback
 * callback_GetHistorySqlData, falling back to NODATA on any error. GetAnalysisInfo checks the
 * malicious-click database for a stored attack record and returns that state together with initial
 * malice data and the analysis text for one visitor.
 */
using System;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using AutoMapper;
using C1.C1Zip;
using Chromium.Remote.Event;
using Dapper;
using HistoryRecord.Common.Http;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.SqliteModel.FEYDJ;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NPOI;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.SerachMaliceVisitor;
using HistoryRecord.Services.ServicesInterfaces;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;


namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        public async void GetHistorySqlData(CfrV8HandlerExecuteEventArgs e)
        {
            JObject jo = new JObject();
            bool isMalice = false;
            string msg = "";
            try
            {
                // An empty or missing first argument leaves pattern empty, so JArray.Parse throws
                // and the catch block reports NODATA.
                string pattern = "";
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(((object[])e.Arguments)[0].ToString()))
                {
                    pattern = ((object[])e.Arguments)[0].ToString();
                }
                JArray ja = JArray.Parse(pattern);

                var param1 = new JObject();
                param1.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
                // The array is sent as a compact JSON string inside the "list" property, not as a
                // nested array.
                param1.Add("list", ja.ToString(Newtonsoft.Json.Formatting.None));
                var paramsJson = param1.ToString(Newtonsoft.Json.Formatting.None);
                var str = await Common.Http.HttpUtil.SendHttpPostAsync(PublicClass.sqlDriverIP + GlobalVariable.SEARCHALLKEY,
                    paramsJson, 60000);
                // An empty response body is reported as FEYDJSERVICEERR, kept separate from the
                // NODATA result.
                if (str.Length == 0)
                {
                    msg = "FEYDJSERVICEERR";
                }
                else
                {
                    var srrMsg = (JObject)JObject.Parse(str);
                    // A reply without an isMalice property makes this line throw, which the catch
                    // block turns into isMalice false with NODATA.
                    var err = srrMsg["isMalice"].ToString();
                    if (Convert.ToBoolean(err))
                    {
                        isMalice = Convert.ToBoolean(true);
                        msg = "MALICE";
                    }
                    else
                    {
                        isMalice = Convert.ToBoolean(false);
                        // msg is still empty on this path, so a reply that is not malicious is
                        // reported as NODATA.
                        if (string.IsNullOrEmpty(msg))
                        {
                            msg = "NODATA";
                        }
                        else
                        {
                            msg = srrMsg["message"].ToString();
                        }
                    }
                    srrMsg = null;
                }


                jo.Add("isMalice", isMalice);
                jo.Add("message", msg);
                ja = null;
                param1 = null;
                paramsJson = null;
                str = null;
            }
            catch (Exception ex)
            {
                // Every failure, whether a parse, network or conversion error, is logged and
                // answered with the same non-malicious NODATA result.
                Logger.debug("恶意点击判断查询错误：", ex);
                msg = "NODATA";
                jo.Add("isMalice", false);
                jo.Add("message", msg);
            }
            finally
            {
                // Runs on success and on failure, so the page gets exactly one callback per call.
                PublicClass.ExecuteJS("callback_GetHistorySqlData(" + jo?.ToString() + ");", pForm);
            }
        }

        public async Task<HistoryFromInfo_json_output> GetAnalysisInfo(string ip, string cid, bool byip, string queryIdByCidOrIp)
        {
            try
            {
                var result = new HistoryFromInfo_json_output();
                // The lookup by IP runs first. The lookup by cid runs only when no record matches
                // the IP.
                var maliceAttackState =
                    await
                        _iDal.GetSingle<MaliceAttack>(global::HistoryRecord.Common.CommonEnum.SWTDBType.恶意点击,
                            PublicClass.BuildSearchMialiceVisitorAttackCondition(true, ip), new DynamicParameters());
                if (maliceAttackState == null)
                    maliceAttackState = await
                        _iDal.GetSingle<MaliceAttack>(global::HistoryRecord.Common.CommonEnum.SWTDBType.恶意点击,
                            PublicClass.BuildSearchMialiceVisitorAttackCondition(false, cid), new DynamicParameters());
                // True when either lookup found a record.
                result.MaliceAttackState = (maliceAttackState == null ? false : true);
                result.InitMaliceData = GetMaliceInitData();
                string retAnalyInfo = await GetAnalaysisMaliceVisitorInfo(queryIdByCidOrIp);
                result.MaliceAnlaysisInfo = retAnalyInfo;
                retAnalyInfo = null;
                return result;
            }
            catch (Exception ex)
            {
                Logger.debug("获取恶意点击分析信息错误：", ex);
                // Unlike GetHistorySqlData, errors are logged and then rethrown to the caller.
                throw;
            }
        }
    }
}
