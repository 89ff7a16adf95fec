using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Data;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        #region 变量

        //数据库连接串
        public static string historySqlitePath;
        public static string maliceSqlitePath;
        public static string historyConn;
        public static string maliceConn;

        public SqliteHelper sqH;
        #endregion

        #region 构造函数

        public Dal()
        {
            sqH = new SqliteHelper();
        }

        static Dal()
        {
            historySqlitePath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, PublicData.Instance.HistoryInitData.dbHistoryFileName);
            maliceSqlitePath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, PublicConfig.dbHistory_malice);


            historyConn = DBConn.GetSQLiteConnectionString(historySqlitePath, PublicData.Instance.HistoryInitData.dbHistoryPWD);
            maliceConn = DBConn.GetSQLiteConnectionString(maliceSqlitePath, PublicData.Instance.HistoryInitData.dbMaliciousPWD);

        }

        #endregion

        #region 获取数据库连接字符串

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetDBConnStr(CommonEnum.SWTDBType type)
        {
            var tmpConnStr = DBConn.GetSQLiteConnectionString(historySqlitePath, PublicData.Instance.HistoryInitData.dbHistoryPWD);
            if (type == CommonEnum.SWTDBType.历史记录)
            {
                tmpConnStr = DBConn.GetSQLiteConnectionString(historySqlitePath, PublicData.Instance.HistoryInitData.dbHistoryPWD);
            }
            else if (type == CommonEnum.SWTDBType.恶意点击)
            {
                tmpConnStr = DBConn.GetSQLiteConnectionString(maliceSqlitePath, PublicData.Instance.HistoryInitData.dbMaliciousPWD);
            }

            return tmpConnStr;
        }

        #endregion

        #region 通用操作

        /// <summary>
        /// 通用数据操作(新订单、修改、插入)
        /// </summary>
        /// <param name="dbType">操作的数据库类型</param>
        /// <param name="sqlText"> sql脚本 </param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<int> ExecuteUpdateSql(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param)
        {
            return await Task.Run(() =>
            {
                LockHistoryClass.LockFlagEnter();
                try
                {
                    string tmpConnStr = GetDBConnStr(dbType);


                    using (var conn = sqH.GetConn(tmpConnStr))
                    {
                        var recordsAffected = conn.Execute(sqlText, param);

                        //返回受影响的行数
                        return recordsAffected;
                    }


                }
                catch (Exception ex)
                {
                    LogHelper.LogWrite(Tips.取消激活邮箱, ex);
                    return 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });

        }


        /// <summary>
        /// 从数据库查询结果列表，或者查询单个数据（单表查询）的同步方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="sqlText"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<List<T>> GetList<T>(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param) where T : class
        {
            try
            {
                string tmpConnStr = GetDBConnStr(dbType);

                using (IDbConnection connection = sqH.GetConn(tmpConnStr))
                {
                    var data = connection.Query<T>(sqlText, param).AsList();
                    return data;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(Tips.取消激活邮箱, ex);
            }
            return new List<T>();
        }

        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public async Task<Tuple<List<T>, int>> GetListWithPage<T>(CommonEnum.SWTDBType dbType, string tableName, string sqlText, int pageIndex, int pageSize) where T : class
        {
            try
            {
                string tmpConnStr = GetDBConnStr(dbType);

                using (IDbConnection connection = sqH.GetConn(tmpConnStr))
                {

                    var recordTotal = connection.ExecuteScalar($"SELECT COUNT (id) FROM {tableName} Where 1=1 {sqlText}");
                    int start = pageSize * (pageIndex - 1);

                    //实体数
                    var recordCount = connection.Query<T>($"SELECT * FROM {tableName} Where 1=1 {sqlText} limit @start,@end", new { start, end = pageSize }).AsList();

                    //最后返回数据总条数和具体数据
                    return new Tuple<List<T>, int>((recordCount).ToList(), Convert.ToInt32(recordTotal));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(Tips.取消激活邮箱, ex);
            }
            return new Tuple<List<T>, int>(new List<T>(), 0);
        }

        /// <summary>
        /// 从数据库查询结果列表，或者查询单个数据（单表查询）的分页带排序的形式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="tableName">表名：如果是多表查询，则用表达式形式传入</param>
        /// <param name="sqlText">sql语句 不带 order by 形式</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="sortProperty"></param>
        /// <param name="sortDirection">排序条件 asc升序、desc倒序</param>
        /// <returns></returns>
        public async Task<Tuple<List<T>, int>> GetListWithPageAndSort<T>(CommonEnum.SWTDBType dbType, string tableName, string sqlText, int pageIndex, int pageSize, string sortProperty, string sortDirection) where T : class
        {
            try
            {
                string tmpConnStr = GetDBConnStr(dbType);

                using (IDbConnection connection = sqH.GetConn(tmpConnStr))
                {

                    var recordTotal = connection.ExecuteScalar($"SELECT COUNT (*) FROM {tableName} Where 1=1 {sqlText}");

                    var recordCount = connection.Query<T>(sqlText).AsList();
                    int start = pageSize * (pageIndex - 1);

                    //实体数
                    var recordPageCount = connection.Query<T>($"{sqlText} order by {sortProperty}  {sortDirection} limit @start,@end", new { start, end = pageSize }).AsList();

                    //最后返回数据总条数和具体数据
                    return new Tuple<List<T>, int>((recordPageCount).ToList(), Convert.ToInt32(recordTotal));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(Tips.取消激活邮箱, ex);
            }
            return new Tuple<List<T>, int>(new List<T>(), 0);
        }



        /// <summary>
        /// 只返回一个单个数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="sqlText"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<T> GetSingle<T>(CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param) where T : class
        {
            LockHistoryClass.LockFlagEnter();
            try
            {
                string tmpConnStr = GetDBConnStr(dbType);

                using (IDbConnection connection = sqH.GetConn(tmpConnStr))
                {
                    var data = connection.Query<T>(sqlText, param).FirstOrDefault();
                    return data;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(Tips.取消激活邮箱, ex);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            return null;
        }

        #endregion







        #region 访客聊天记录表操作(新的2021-10-27）

        /// <summary>
        /// 编辑客户自定义昵称或备注
        /// </summary>
        /// <returns></returns>
        public async Task<int> UpdateVisitorChat_ForEditCustomer(string sid, string cname, string adminnote)
        {
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update visitorchat set cname=@CName,adminnote=@AdminNote  where sid =@sid ", new DynamicParameters(new
            {
                sid = sid,
                CName = cname,
                AdminNote = adminnote
            }));
        }

        /// <summary>
        /// 更新会话分类
        /// </summary>
        /// <returns></returns>
        public async Task<int> UpdateVisitorChatCategory(string sid, string sidKind, DateTime startTime, DateTime endTime)
        {
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update visitorchat set SidKind=@SidKind  where sid =@sid or cid = 
(select cid from visitorchat where sid= @sid and  [time]<= @endTime And [time]>=@startTime order by id asc   limit 1)", new DynamicParameters(new
            {
                sid = sid,
                SidKind = sidKind,
                startTime = startTime,
                endTime = endTime
            }));
        }

        /// <summary>
        /// 更新用户分类
        /// </summary>
        /// <returns></returns>
        public async Task<int> UpdateVisitorChat_ForCustomerType(string cid, int colors, string colornames)
        {
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update visitorchat set customcolorname=@CustomColorName,customcolor=@CustomColor where cid = @cid", new DynamicParameters(new
            {
                cid = cid,
                CustomColorName = colornames,
                CustomColor = colors
            }));
        }


        #region 会话评分的方法---2022-01-04

        /// <summary>
        /// 表单评分
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sid"></param>
        /// <param name="score"></param>
        /// <param name="remarks"></param>
        /// <returns></returns>
        public async Task<int> UpdateChatScore(DateTime startTime, DateTime endTime, string sid, string score, string remarks)
        {
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update visitorchat set score=@Score,scorecname=@Scorecname,scoreremarks=@ScoreRemarks  where ( sid =@sid or cid = 
(select cid from visitorchat where sid= @sid and  [time]<= @endTime And [time]>=@startTime order by id asc   limit 1)) And [time]<= @endTime And [time]>=@startTime", new DynamicParameters(new
            {
                sid = sid,
                Score = score,
                Scorecname = PublicData.Instance.UserData.cname,
                ScoreRemarks = remarks,
                startTime = startTime,
                endTime = endTime
            }));
        }
        #endregion

        /// <summary>
        /// 删除一个访客会话
        /// </summary>
        /// <returns></returns>
        public async Task<int> DeleteHistory(DateTime startTime, DateTime endTime, string sid)
        {

            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"DELETE FROM visitorchat where sid =@sid  And [time]<= @endTime And [time]>=@startTime ", new DynamicParameters(new
            {
                sid = sid,
                startTime = startTime,
                endTime = endTime
            }));

        }


        #region 时间轴右侧编辑客户名称和备注

        /// <summary>
        /// 编辑会话昵称和备注
        /// </summary>
        /// <returns></returns>
        public async Task<int> EditCnameAndNote(DateTime startTime, DateTime endTime, string sid, string cname, string adminnote)
        {
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update visitorchat set cname=@CName,adminnote=@AdminNote  where ( sid =@sid or cid = 
(select cid from visitorchat where sid= @sid and  [time]<= @endTime And [time]>=@startTime order by id asc   limit 1)) And [time]<= @endTime And [time]>=@startTime", new DynamicParameters(new
            {
                sid = sid,
                CName = cname,
                AdminNote = adminnote,
                startTime = startTime,
                endTime = endTime
            }));
        }

        #endregion


        /// <param name="dbType"></param>
        /// <param name="tableName"></param>
        /// <param name="searchcondition"></param>
        /// <returns></returns>
        public async Task<int> GetListCount(CommonEnum.SWTDBType dbType, string tableName, string searchcondition)
        {

            string tmpConnStr = GetDBConnStr(dbType);

            string sqlText = $"SELECT C.Val FROM (SELECT Count (*) AS Val FROM {tableName} Where 1=1 {searchcondition}) AS C";

            int recordcounts = await sqH.GetFirstRowNullStrZeroVal(tmpConnStr, sqlText, 0);

            //返回数据条数
            return recordcounts;
        }


        #region 对于独立IP的统计方法 2021-10-27

        /// <summary>
        /// 查询访客独立IP数
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public async Task<int> GetDistinctVisitorsCountBysql(string sqlText)
        {
            CommonEnum.SWTDBType dbType = CommonEnum.SWTDBType.历史记录;
            string tmpConnStr = GetDBConnStr(dbType);


            int recordcounts = await sqH.GetFirstRowNullStrZeroVal(tmpConnStr, sqlText, -1);

            //返回数据条数
            return recordcounts;
        }

        #endregion

        #endregion

        #region 留言表操作

        /// <summary>
        /// 更新用户昵称
        /// </summary>
        /// <param name="cname"></param>
        /// <returns></returns>
        public async Task<int> UpdateCustomerInfo(string cname, string cid, string adminnote)
        {
            //每次执行sql时，建立和数据库的连接
            return await ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, @"update [visitorarchives] set cname=@cname,adminnote=@adminnote where customer_id=@cId", new DynamicParameters(new
            {
                cId = cid,
                cname = cname,
                adminnote = adminnote
            }));

        }

        #endregion


        #region HTTP 请求方法

        /// <summary>
        /// 用户访问历史
        /// </summary>
        public async Task<string> HttpGetVisitorArchives(string visitor_id, string xst_source, string third_mark)
        {
            var postData = $@"{{""visitor_id"":""{visitor_id}"",""xst_source"":""{xst_source}"",""third_mark"":""{third_mark}""}}";

            var resultstr = "";

            resultstr = await Post.RalsalinPost(PublicData.Instance.SystemConfig[0].xst_host + "/visitor/allhistory2", postData, PublicData.Instance.UserData.AsioToken, new string[] { "X-ClientDate" }, new string[] { (new Auth()).GetNowTime().ToString() });

            return resultstr;
        }

        /// <summary>
        /// 更新用户访问档案
        /// </summary>
        public async Task<bool> HttpUpdateVisitorArchives(UpdateVisitorArchives_json_input getModel)
        {
            var postData = $@"{{""visitor_id"":""{getModel.visitor_id}"",""xst_host"":""{getModel.xst_host}"",""websiteid"":""{getModel.websiteid}""}}";

            var resultstr = await Post.RalsalinPost(PublicData.Instance.SystemConfig[0].xst_host + "/visitor/updateexc2", postData, PublicData.Instance.UserData.AsioToken, new string[] { "X-ClientDate" }, new string[] { (new Auth()).GetNowTime().ToString() });

            if (resultstr == null)
            {
                return false;
            }
            return true;
        }

#if LEAVEMSG_OTHER_VERSION // other version; Dal.2.2 holds the built HttpGetLeaveMsg
        /// <summary>
        /// 获取留言数据
        /// </summary>
        public async Task<List<Model.SqliteModel.LeaveMsg.LeaveMsgs>> HttpGetLeaveMsg(Model.Jsons.LeaveMsg.HttpGetLeaveMsg_json_input getModel)
        {
            string tmpConnStr = DBConn.GetSQLiteConnectionString_Extend(getModel.dbPath, PublicData.Instance.HistoryInitData.dbHistoryPWD);
            var resultList = await sqH.Query<Model.SqliteModel.LeaveMsg.LeaveMsgs>(tmpConnStr, "SELECT * FROM leavemsg where LENGTH(seid)>20 order by id desc");

            return resultList;
        }
#endif


#if LEAVEMSG_OTHER_VERSION // other version of these members; Dal.11 and Dal.12 hold the built ones
        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpDelLeaveMsg(Model.Jsons.LeaveMsg.HttpDelLeaveMsg_json_input getModel)
        {
            string[] ids = getModel.ids.Split(',');

            foreach (var id in ids)
            {
                string tmpConnStr = DBConn.GetSQLiteConnectionString_Extend(getModel.dbPath, PublicData.Instance.HistoryInitData.dbHistoryPWD);

                //删除原有数据访问消息数据
                int ret = await ExecuteUpdateSql(CommonEnum.SWTDBType.其他, @"delete from leavemsg where id=@id and LENGTH(seid)>20", new DynamicParameters(new
                {
                    id = id
                }));
            }

            return true;
        }


        /// <summary>
        /// 操作留言标签和已读
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpOperateLeaveMsg(Model.Jsons.LeaveMsg.HttpOperateLeaveMsg_json_input getModel)
        {
            string[] ids = getModel.ids.Split(',');

            foreach (var id in ids)
            {
                if (getModel.kindornotread == "1")
                {
                    string tmpConnStr = DBConn.GetSQLiteConnectionString_Extend(getModel.dbPath, PublicData.Instance.HistoryInitData.dbHistoryPWD);

                    int ret = await ExecuteUpdateSql(CommonEnum.SWTDBType.其他, @"update leavemsg set kind=@kind where id=@id and LENGTH(seid)>20", new DynamicParameters(new
                    {
                        id = id,
                        kind = getModel.kind
                    }));
                }
                else
                {
                    string tmpConnStr = DBConn.GetSQLiteConnectionString_Extend(getModel.dbPath, PublicData.Instance.HistoryInitData.dbHistoryPWD);

                    int ret = await ExecuteUpdateSql(CommonEnum.SWTDBType.其他, @"update leavemsg set isread=@isread where id=@id and LENGTH(seid)>20", new DynamicParameters(new
                    {
                        id = id,
                        isread = getModel.isread
                    }));
                }

            }

            return true;
        }

        /// <summary>
        /// 批量修改留言类型
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpChangeLeaveMsgKind(Model.Jsons.LeaveMsg.HttpChangeLeaveMsgKind_json_input getModel)
        {
            string[] ids = getModel.ids.Split(',');

            foreach (var id in ids)
            {
                string tmpConnStr = DBConn.GetSQLiteConnectionString_Extend(getModel.dbPath, PublicData.Instance.HistoryInitData.dbHistoryPWD);

                int ret = await ExecuteUpdateSql(CommonEnum.SWTDBType.其他, @"update leavemsg set kind=@kind where id=@id and LENGTH(seid)>20", new DynamicParameters(new
                {
                    id = id,
                    kind = getModel.kind
                }));


            }

            return true;
        }
#endif

        #endregion

        #region 获取提示联系方式
#if LEAVEMSG_OTHER_VERSION // other version of these members; Dal.11 and Dal.12 hold the built ones

        /// <summary>
        /// 获取提示联系方式
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<string> HttpGetHiddenTel(Model.Jsons.HistoryFrm.HttpGetHiddenTel_json_input getModel)
        {
            try
            {

                string postData = $@"{{""method"":""gethiddentelinfo"",""pageGuid"":""{getModel.pageGuid}"",""pagename"":""{getModel.pagename}"",""pageurl"":""{getModel.pageurl}"",""source"":""{getModel.source}"",""ipaddress"":""{getModel.ipaddress}"",""websiteid"":""{getModel.websiteid}"",""GuideId"":""{getModel.GuideId}""}}";
                string ret = await Post.RalsalinPost(PublicData.Instance.SystemConfig[0].xst_host + "/htmlmodule/HiddenTelModule", postData, PublicData.Instance.UserData.AsioToken, new string[] { "X-ClientDate" }, new string[] { (new Auth()).GetNowTime().ToString() });

                //失败
                if (string.IsNullOrEmpty(ret))
                {
                    return null;
                }
                try
                {
                    JObject deserializeObject = (JObject)JsonConvert.DeserializeObject<JObject>(ret);

                    var ret9 = JsonConvert.SerializeObject(deserializeObject);
                    return ret9;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

#endif
        #endregion

        #region 网盟特色宝贝数据

        /// <summary>
        /// 浏览器网络请求网盟接口
        /// </summary>
        /// <returns></returns>
        public async Task<JObject> BaiduNMCommonConfig(string strJsonPara)
        {
            if (string.IsNullOrEmpty(strJsonPara))
                return null;

            string postData = $@"{{""method"":""BaiduNMCommonConfig"",""strPara"":""{strJsonPara}"",""AsioToken"":""{PublicData.Instance.UserData.AsioToken}"",""dbHistoryPWD"":""{PublicData.Instance.HistoryInitData.dbHistoryPWD}"",""dbKnowledgePWD"":""{PublicData.Instance.HistoryInitData.dbKnowledgePWD}"",""dbMaliciousPWD"":""{PublicData.Instance.HistoryInitData.dbMaliciousPWD}""}}";

            string retData = await Post.RalsalinPost(PublicData.Instance.SystemConfig[0].xst_host + "/htmlmodule/BaiduNMGetDataForHistoryFrm", postData, PublicData.Instance.UserData.AsioToken, new string[] { "X-ClientDate" }, new string[] { (new Auth()).GetNowTime().ToString() });

            try
            {
                var jarray = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(retData);
                return jarray;
            }
            catch (Exception ex)
            {
                return null;
            }

        }


        /// <summary>
        /// 网盟产品宝贝
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="authkey"></param>
        /// <param name="itemtypeid"></param>
        /// <returns></returns>
        public async Task<JObject> GetBaiduNMData(string datatype, string authkey, string itemtypeid)
        {
            return null;
        }

        /// <summary>
        /// 网盟产品宝贝“所有”
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="authkey"></param>
        /// <returns></returns>
        public async Task<JObject> GetBaiduNMItemListTypeData(string datatype, string authkey)
        {
            return null;
        }

        #endregion
    }
}
