/*
 * Runs a data request for the embedded browser page on a pool thread, then returns the result
 * through the CEF event args. GetCommentData reads the instance fields fileName, changeSize, type
 * and bindvalue, which must be set before it is called. It builds a URL and a JSON parameter from
 * them, posts the parameter Base64-encoded, and parses the reply's State and Data into a DataSet.
 * When a bind check is asked for, it compares the server's last_execution_time with the newest
 * matching time in the local SQLite file, which the GetMaxTick helpers read. The result is written
 * to the shared maxTickValue field while the lock on LockHistoryClass.LockEvent is held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        #region AddFunction
        /// <summary>
        /// 获取last_execution_time信息  执行一个表数据  type:2;8:功放;16:送话器;5:会议联动
        /// </summary>
        public async void GetCommentData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            // The whole request runs inside StartNew, and every result, including early exits, is
            // set with e.SetReturnValue from inside that lambda.
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var serivce = IxreDor.Common.PublicData.Instance.InitData.WebSiteID;
                // The string later compared with the row's SERVICE_SN or sn column is the whole
                // InitData object serialized to JSON. Both sides are upper-cased, so the match
                // ignores case.
                var serivceSN = ConvertTo.ToObjectString(Newtonsoft.Json.JsonConvert.SerializeObject(IxreDor.Common.PublicData.Instance.InitData)); //用于user初始化调用
                var urlinfo = IxreDor.Common.PublicData.Instance.InitData.QuickApp_Server_URL + "&serviceName=GetData.getTableDatas";
                // A non-empty fileName switches to the changeTables service and sends the file
                // path and change size. The type checks below run afterwards, so types 2, 8, 16
                // and 5 replace this parameter, and type 16 also replaces the URL.
                if (!string.IsNullOrEmpty(fileName))
                {
                    urlinfo = IxreDor.Common.PublicData.Instance.InitData.QuickApp_Server_URL + "&serviceName=getDBChange.changeTables";
                    para = "{\"filePath\":\"" + fileName + "\",\"changeSize\":\"" + changeSize + "\"}";
                }
                // Types 2, 8 and 5 send the same t_sys_sn_info request to the getTableDatas
                // service. If the type matches none of them and fileName is empty, para keeps
                // whatever value the field already holds.
                if (type == 2)
                {
                    para = "{\"phrase\":[\"all\"],\"tableName\":\"t_sys_sn_info\"}";
                }

                if (type == 8) //功放
                {
                    para = "{\"phrase\":[\"all\"],\"tableName\":\"t_sys_sn_info\"}";
                }

                if (type == 16) //送话器
                {
                    // Type 16 alone uses a path built from WebSiteID instead of
                    // QuickApp_Server_URL.
                    urlinfo = serivce + "Interface/mapping/25/GetData/getTableDatas?data=jsonp";
                    para = "{\"phrase\":[\"all\"],\"tableName\":\"t_sys_sn_info\"}";
                }

                if (type == 5) //会议
                {
                    para = "{\"phrase\":[\"all\"],\"tableName\":\"t_sys_sn_info\"}";
                }
                ErrorLog.AddDebug("发送数据同步开始:" + urlinfo + "  参数:" + para);
                // The JSON parameter is Base64-encoded as UTF-8 before it is posted.
                var result2 = IxreDor.Common.HttpUtil.SendHttpPost(urlinfo, Base64Encode.EncodeBase64("UTF-8", para));

                // The reply must be a JSON object with State and Data members. Data is
                // deserialized straight into a DataSet.
                var jobject = Newtonsoft.Json.Linq.JObject.Parse(result2);

                var state = jobject["State"].ToString();
                var data = jobject["Data"].ToString();
                var dataset = (DataSet)Newtonsoft.Json.JsonConvert.DeserializeObject(data, (typeof(DataSet)));
                // Everything that sets the return value or maxTickValue runs under LockEvent, so
                // it is serialized with any other code that locks the same object.
                lock (IxreDor.Common.LockHistoryClass.LockEvent)
                {
                    // A false State returns an empty string, whatever the type or fileName.
                    if (Convert.ToBoolean(state))
                    {
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            // GetJson(true) yields Base64 text, which is decoded back to a UTF-8
                            // string before it is returned.
                            var json = dataset.GetJson(true);
                            e.SetReturnValue(Encoding.UTF8.GetString(Convert.FromBase64String(json)));
                        }
                        else
                        {
                            if (type == 2)
                            {
                                // An empty reply (no tables or no rows) is returned as is, and
                                // return leaves the lambda without running the bind check.
                                if (dataset == null || dataset.Tables.Count == 0 || dataset.Tables[0].Rows.Count == 0)
                                {
                                    var json = dataset.GetJson(true);
                                    e.SetReturnValue(Encoding.UTF8.GetString(Convert.FromBase64String(json)));
                                    return;
                                }
                                // Only the exact bindvalue "IsHasBind" gives the bind-status
                                // object. Any other value returns the filtered table below.
                                if (bindvalue == "IsHasBind" && dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                                {
                                    var devicesncheckreturn = new
                                    {
                                        IsHasBind = Convert.ToBoolean(dataset.Tables[0].Rows[0]["is_bind"]),//是否已经绑定过SN
                                        IsSameBind = (dataset.Tables[0].Rows[0]["SERVICE_SN"] != null && ConvertTo.ToObjectString(dataset.Tables[0].Rows[0]["SERVICE_SN"]).ToUpper() == serivceSN.ToUpper() ? true : false), //检查是否跟当前SN已经绑定
                                        DeviceId = dataset.Tables[0].Rows[0]["id"],//已经绑定时需要记录设备ID用于模型查询
                                        SYSTEM_VERSION = PublicData.Instance.InitData.SYSTEM_VERSION,
                                    };
                                    // The local freshness check runs only when the row is bound
                                    // and bound to this InitData. Otherwise the object goes back
                                    // with its first values.
                                    if (devicesncheckreturn.IsHasBind && devicesncheckreturn.IsSameBind)
                                    {
                                        var time = ConvertTo.ToDateTime(dataset.Tables[0].Rows[0]["last_execution_time"]);

                                        //检查客户端本地存储
                                        var maxTickResult = this.GetMaxTick2("t_content_quickapp_map_relation", PublicData.Instance.InitData.DataConfigPath);
                                        // The lambda polls the task every millisecond instead of
                                        // awaiting it, and it keeps holding LockEvent for the
                                        // whole wait.
                                        while (!maxTickResult.IsCompleted)
                                        {
                                            Thread.Sleep(1);
                                        }
                                        // The result is kept in the maxTickValue field as well as
                                        // being used here.
                                        maxTickValue = maxTickResult.Result;
                                        // GetMaxTick2 returns an empty string when its query
                                        // throws, so a failed local read also clears IsSameBind.
                                        // The replacement object must list the same properties in
                                        // the same order and with the same types, or it will not
                                        // be assignable to devicesncheckreturn.
                                        if (maxTickValue == "")
                                        {
                                            devicesncheckreturn = new { devicesncheckreturn.IsHasBind, IsSameBind = false, devicesncheckreturn.DeviceId, devicesncheckreturn.SYSTEM_VERSION };
                                        }
                                        else
                                        {
                                            var maxTick = ConvertTo.ToDateTime(maxTickValue);
                                            // Example: server time 10:00 and local max 10:05 make
                                            // the server older, so IsSameBind becomes false. With
                                            // a local max of 10:00 or earlier it stays true.
                                            if (time < maxTick)
                                            {
                                                devicesncheckreturn = new { devicesncheckreturn.IsHasBind, IsSameBind = false, devicesncheckreturn.DeviceId, devicesncheckreturn.SYSTEM_VERSION };
                                            }
                                        }
                                    }

                                    e.SetReturnValue(devicesncheckreturn);
                                }
                                else
                                {
                                    if (dataset != null && dataset.Tables.Count > 0)
                                    {
                                        // The table is copied, so removing columns does not change
                                        // the deserialized DataSet. Both users and
                                        // terminal_last_time must exist, because
                                        // DataColumnCollection.Remove throws when a name is not
                                        // found.
                                        var datarows = dataset.Tables[0].Copy();
                                        datarows.Columns.Remove("users");
                                        datarows.Columns.Remove("terminal_last_time");
                                        // The loop runs over a ToList snapshot because removing
                                        // columns while enumerating the live collection would
                                        // throw. Any name containing "_id" is dropped, such as
                                        // device_id, but plain id is kept.
                                        foreach (DataColumn column in datarows.Columns.Cast<DataColumn>().ToList())
                                        {
                                            if (ConvertTo.ToObjectString(column.ColumnName).IndexOf("_id") > -1)
                                            {
                                                datarows.Columns.Remove(column.ColumnName);
                                            }
                                        }
                                        // This branch returns DataTableToJson output directly,
                                        // without the Base64 decoding the other branches apply.
                                        var json = JSonHelper.DataTableToJson(datarows);
                                        e.SetReturnValue(json);
                                    }
                                    else
                                    {
                                        var json = "";
                                        e.SetReturnValue(Encoding.UTF8.GetString(Convert.FromBase64String(json)));
                                    }
                                }

                            }
                            else
                            {
                                if (dataset == null || dataset.Tables.Count == 0 || dataset.Tables[0].Rows.Count == 0)
                                {
                                    var json = dataset.GetJson(true);
                                    e.SetReturnValue(Encoding.UTF8.GetString(Convert.FromBase64String(json)));
                                    return;
                                }

                                // This mirrors the type-2 bind check, with two differences: the
                                // object also carries the whole dataset as data, and the
                                // comparison uses the sn column rather than SERVICE_SN.
                                if (bindvalue == "IsHasBind" && dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                                {
                                    var devicesncheckreturn = new
                                    {
                                        data = dataset,
                                        IsHasBind = Convert.ToBoolean(dataset.Tables[0].Rows[0]["is_bind"]),//是否已经绑定过SN
                                        IsSameBind = (dataset.Tables[0].Rows[0]["sn"] != null && ConvertTo.ToObjectString(dataset.Tables[0].Rows[0]["sn"]).ToUpper() == serivceSN.ToUpper() ? true : false), //检查是否跟当前SN已经绑定
                                        DeviceId = dataset.Tables[0].Rows[0]["id"],//已经绑定时需要记录设备ID用于模型查询
                                        SYSTEM_VERSION = PublicData.Instance.InitData.SYSTEM_VERSION
                                    };
                                    if (devicesncheckreturn.IsHasBind && devicesncheckreturn.IsSameBind)
                                    {
                                        var time = ConvertTo.ToDateTime(dataset.Tables[0].Rows[0]["last_execution_time"]);
                                        //检查客户端本地存储
                                        var maxTickResult = this.GetMaxTick(time, "t_content_quickapp_map_relation", PublicData.Instance.InitData.DataConfigPath);
                                        while (!maxTickResult.IsCompleted)
                                        {
                                            Thread.Sleep(1);
                                        }
                                        maxTickValue = maxTickResult.Result;

                                        if (maxTickValue == "")
                                        {
                                            // The data property must stay first here as well to
                                            // keep the anonymous type identical.
                                            devicesncheckreturn = new { devicesncheckreturn.data, devicesncheckreturn.IsHasBind, IsSameBind = false, devicesncheckreturn.DeviceId, devicesncheckreturn.SYSTEM_VERSION };
                                        }
                                        else
                                        {
                                            var maxTick = ConvertTo.ToDateTime(maxTickValue);
                                            if (time < maxTick)
                                            {
                                                devicesncheckreturn = new { devicesncheckreturn.data, devicesncheckreturn.IsHasBind, IsSameBind = false, devicesncheckreturn.DeviceId, devicesncheckreturn.SYSTEM_VERSION };
                                            }
                                        }
                                    }

                                    e.SetReturnValue(devicesncheckreturn);
                                }
                                else
                                {
                                    // The GetJsonFromDataSet output is Base64 text and is decoded
                                    // before it is returned.
                                    var json = JSonHelper.GetJsonFromDataSet(dataset);
                                    e.SetReturnValue(Encoding.UTF8.GetString(Convert.FromBase64String(json)));
                                }
                            }
                        }
                    }
                    else
                    {
                        e.SetReturnValue("");
                    }

                }
            });
        }

        /// <summary>
        /// The para argument is never read. The inner task returns false, that result is discarded,
        /// and the method completes with true once the task has run.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> SaveMessgeDaTa(string para)
        {
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
           {
               return false;
           });
            return true;
        }
        #endregion

        #region Function
        //获取最后更新时间
        private async System.Threading.Tasks.Task<string> GetMaxTick2(string tableName, string filepath)
        {
            // The query reads the local SQLite file on a pool thread. Any exception, including one
            // from GetSqlServer, is logged and gives an empty string.
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var sqlitehelper = IxreDor.Common.SQLiteDataHelper.GetSqlServer("" + filepath);
                    // Each value of tableName ends up querying t_content_quickapp_map_relation.
                    // The table name only decides whether rows are limited to quickapp_type 'obj'
                    // or 'fac'.
                    string strsql = "1";
                    if (tableName == "t_content_quickapp_map_relation")
                    {
                        // The upper bound is the current time. The lower bound is the last day of
                        // the current month, because DaysInMonth returns the month's length; in a
                        // 30-day month it is day 30, formatted as a date only.
                        strsql = @"select max(last_execution_time)  from t_content_quickapp_map_relation 
where last_execution_time <= '" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
and last_execution_time >='" + new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).ToString("yyyy-MM-dd") + @"'
and quickapp_type in('obj','fac')";
                    }
                    else
                    {
                        strsql = @"select max(last_execution_time)  from t_content_quickapp_map_relation 
where last_execution_time <= '" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
and last_execution_time >='" + new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).ToString("yyyy-MM-dd") + @"'";
                    }
                    // The scalar comes from SQLiteDataHelper.GetQuery, and the method returns its
                    // ToString text unparsed, so callers convert it with ConvertTo.ToDateTime.
                    string tick = sqlitehelper.GetQuery(tableName, strsql, "").ToString();
                    return tick;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("服务器同步表查询错误", ex);
                    return "";
                }
            });
        }
        //获取最后更新时间
        private async System.Threading.Tasks.Task<string> GetMaxTick2(DateTime time, string tableName, string filepath)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var sqlitehelper = IxreDor.Common.SQLiteDataHelper.GetSqlServer("" + filepath);
                    // beginTime is unused. The range starts at time itself.
                    DateTime beginTime = time;
                    // endTime is midnight on the last day of the month that contains time. In a
                    // 31-day month that is day 31 at 00:00, and it is written with the same time
                    // format as the lower bound.
                    DateTime endTime = new DateTime(time.Year, time.Month, DateTime.DaysInMonth(time.Year, time.Month));
                    string strsql = "1";
                    if (tableName == "t_content_quickapp_map_relation")
                    {
                        // The equal-or-greater pair acts as an inclusive lower bound at the given
                        // time, compared as text in the yyyy-MM-dd hh:mm:ss form.
                        strsql = @"select max(last_execution_time)  from t_content_quickapp_map_relation 
where (last_execution_time = '" + time.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
or last_execution_time > '" + time.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
               )
and  last_execution_time <= '" + endTime.ToString("yyyy-MM-dd hh:mm:ss") + @"'
and quickapp_type in('obj','fac')";
                    }
                    else
                    {
                        strsql = @"select max(last_execution_time)  from  t_content_quickapp_map_relation  
where (last_execution_time = '" + time.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
or last_execution_time > '" + time.ToString("yyyy-MM-dd hh:mm:ss").ToString() + @"'
               )
and  last_execution_time <= '" + endTime.ToString("yyyy-MM-dd hh:mm:ss") + @"'";
                    }
                    string tick = sqlitehelper.GetQuery(tableName, strsql, "").ToString();
                    return tick;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("服务器同步表查询错误", ex);
                    return "";
                }
            });
        }

        /// <summary>
        /// tableName is cast to string inside the try, so a non-string argument is logged and gives
        /// an empty string instead of throwing. The filepath is turned into a string by
        /// concatenation.
        /// </summary>
        private static string GetMaxTick3(object tableName, object filepath)
        {
            try
            {
                string tick = IxreDor.Common.SQLiteDataHelper.GetQueryExecuteScalar("" + filepath, (string)tableName, "", "").ToString();
                return tick;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("服务器同步表查询错误", ex);
                return "";
            }
        }

        private static string GetMaxTick4(object tableName, object filepath)
        {
            try
            {
                // This differs from GetMaxTick3 only in passing max(server_timestamp) as the third
                // argument to GetQueryExecuteScalar.
                string tick = IxreDor.Common.SQLiteDataHelper.GetQueryExecuteScalar("" + filepath, (string)tableName, "max(server_timestamp)", "").ToString();
                return tick;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("服务器同步表查询错误", ex);
                return "";
            }
        }
        #endregion

    }
}
