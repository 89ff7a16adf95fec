/*
 * Builds the detail view for a set of history record ids: it awaits GetHisData with the ids and
 * the cannview flag, then turns each part of the result into HTML strings through
 * MakeRightDetailsHtml. It also echoes the caller's queryCidOrIp back, and logs and rethrows any
 * failure.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.PLocation;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.SqliteModel.FEYDJ;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        //查明细
        public async Task<HistoryFromInfo_json_output> GetDetailInformationList(List<int> idList, bool cannview, string queryCidOrIp, string cid)
        {
            HistoryFromInfo_json_output json = new HistoryFromInfo_json_output();
            //从数据库里查询详细记录，之所以写到这个单独的函数，是为了便于外部调用
            try
            {
                // Every HTML builder below reads from this single awaited result, so a failure
                // here skips all of them and goes straight to the catch.
                DetailedInformationDataListForHtml dataList = await GetHisData(idList, cannview);  // 放这里 等待异步
                //给界面添加字符串
                json.SystemAnlysisRecord = MakeRightDetailsHtml.MakeSystemHtml(dataList.HtmlDataForSystem);
                json.VisitorInfoRecord = MakeRightDetailsHtml.MakeInforHtml(dataList.VisitorInfoList); //用户信息
                json.TrackRecord = MakeRightDetailsHtml.MakeTrailHtml(dataList.trackDataList);
                // Only the chat builder also takes cid.
                json.ChatRecord = MakeRightDetailsHtml.MakeChatHtml(dataList.ChartModel, cid);
                json.CidOrIp = queryCidOrIp;
            }
            catch (Exception e)
            {
                Logger.debug(HistoryRecordStringHelper.GetLogString(52107), e);
                // The bare throw keeps the original stack trace, and callers never receive a
                // partly filled json.
                throw;
            }
            return json;
        }
    }
}
