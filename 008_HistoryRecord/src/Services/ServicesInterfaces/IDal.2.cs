/*
 * Declares the asynchronous data-access contract: SQL helpers that take a CommonEnum.SWTDBType,
 * SQL text and Dapper DynamicParameters, update methods keyed by sid or cid, and Http methods that
 * take strings or json_input models. Every member returns a Task, so callers await results, and
 * the generic readers accept only reference types through where T : class.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons.HistoryFrm;
using HistoryRecord.Model.Jsons.LeaveMsg;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace HistoryRecord.Services.ServicesInterfaces
{
    public interface IDal
    {
        Task<int> ExecuteUpdateSql(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param);

        /// <summary>
        /// 更新客户信息
        /// </summary>
        /// <param name="adminnote">备注信息</param>
        Task<int> UpdateCustomerInfo(string cname, string cid, string adminnote);

        /// <summary>
        /// 原始历史记录 根据条件 统计访客数量
        /// </summary>
        Task<int> GetDistinctVisitorsCountBysql(string sqlText);

        Task<int> UpdateVisitorChatCategory(string sid, string sidKind, DateTime startTime, DateTime endTime);

        Task<int> GetListCount(CommonEnum.SWTDBType dbType, string tableName, string searchcondition);

        Task<List<T>> GetList<T>(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param) where T : class;

        Task<T> GetSingle<T>(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param) where T : class;

        /// <summary>
        /// Takes pageIndex and pageSize and returns the page's rows as Item1 with an int as Item2
        /// of the tuple.
        /// </summary>
        Task<Tuple<List<T>, int>> GetListWithPage<T>(CommonEnum.SWTDBType dbType, string tableName, string sqlText,
            int pageIndex, int pageSize) where T : class;

        /// <summary>
        /// Works like GetListWithPage, plus a sortProperty and sortDirection passed as strings.
        /// </summary>
        Task<Tuple<List<T>, int>> GetListWithPageAndSort<T>(CommonEnum.SWTDBType dbType, string tableName,
            string sqlText,
            int pageIndex, int pageSize, string sortProperty, string sortDirection) where T : class;

        Task<int> UpdateVisitorChat_ForCustomerType(string cid, int colors, string colorNames);

        Task<int> UpdateVisitorChat_ForEditCustomer(string sid, string cname, string adminnote);

        /// <summary>
        /// UpdateChatScore, DeleteHistory and EditCnameAndNote pick records by sid together with a
        /// startTime to endTime range rather than by sid alone.
        /// </summary>
        Task<int> UpdateChatScore(DateTime startTime, DateTime endTime, string sid, string score, string remarks);

        Task<int> DeleteHistory(DateTime startTime, DateTime endTime, string sid);

        Task<int> EditCnameAndNote(DateTime startTime, DateTime endTime, string sid, string cname, string adminnote);

        /// <summary>
        /// Returns the archive as an unparsed string, leaving parsing to the caller.
        /// </summary>
        Task<string> HttpGetVisitorArchives(string visitorid, string xst_source, string third_mark);

        Task<bool> HttpUpdateVisitorArchives(UpdateVisitorArchives_json_input model);

        Task<List<LeaveMsgs>> HttpGetLeaveMsg(HttpGetLeaveMsg_json_input model);

        Task<bool> HttpDelLeaveMsg(HttpDelLeaveMsg_json_input model);

        Task<bool> HttpOperateLeaveMsg(HttpOperateLeaveMsg_json_input model);

        Task<bool> HttpChangeLeaveMsgKind(HttpChangeLeaveMsgKind_json_input model);

        Task<string> HttpGetHiddenTel(HttpGetHiddenTel_json_input model);

        /// <summary>
        /// The Baidu methods hand back Newtonsoft JObject values, so callers read fields by key.
        /// </summary>
        Task<JObject> BaiduNMCommonConfig(string strJsonPara);

        Task<JObject> GetBaiduNMData(string datatype, string authkey, string itemtypeid);

        Task<JObject> GetBaiduNMItemListTypeData(string datatype, string authkey);
    }
}
