/*
 * Pulls two hash-check lists from the server, makes sure the local SQLite tables exist, and then,
 * on a background task, reconciles the local weibo tables against those lists. It then rebuilds
 * the WeiboQueryData query table, refreshes its tick values, rolls it up into hourly statistics
 * and tells the HTML page the result. SaveWeiboDataToLocalTable is the entry point, and every step
 * after it shares one DataAccessSqlite instance in a fixed order. SQL statements are built by
 * string formatting, with EscapeSql, QuoteIdentifier and ToSqlLiteral producing the quoted pieces.
 * MutilThreadDownLoadHashData resets shared flags and result collections under Lock before it
 * starts two BackgroundWorkers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenteTo.Common;
using ZenteTo.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;

namespace ZenteTo
{
    /// <summary>
    /// 本地微博数据处理类
    /// </summary>
    partial class SynData
    {
        /// <summary>
        /// 从服务器端获取到的数据，保存到本地数据库
        /// </summary>
        /// <param name="apiArray">服务器返回的数据数组</param>
        private void SaveWeiboDataToLocalTable(JArray apiArray)
        {
            // Only table creation and the two server requests run inside this try. The task
            // started below is not awaited, so exceptions thrown inside it do not reach this
            // catch.
            try
            {
                // All tables and indexes are created before any sync step, because every later
                // step reads or writes them through this same dac.
                var dac = new DataAccessSqlite();
                dac.CreateCountTable();
                dac.CreateStatisticsEventTable();
                dac.CreateStatisticsFensiTypeTable();
                dac.CreateCustomerTable();
                dac.CreateUpdateTempDataTable();
                dac.CreateConcatDataTable();
                dac.CreateStatisticsQueryDataTempDataTable();
                dac.CreateUpdateFieldTempTable();
                dac.CreateTableIndex();

                var sw = new Stopwatch();
                sw.Start();

                // Runs on the caller's thread before the task starts. A network or parse failure
                // therefore stops the sync before any local row is changed, and the failure is
                // shown by the catch below.
                var checkData = RetrieveCheckDataList();

                // The order matters: the query table is rebuilt from the base tables only after
                // SynBaseTables has changed them. The tick update and the statistics both read
                // WeiboQueryData, and ProcessComplete reports success last.
                Task.Factory.StartNew(() =>
                {
                    SynBaseTables(dac, checkData);
                    UpdateWeiboQueryData(dac);
                    UpdateTicksTable(dac);
                    DealStatisticsData(dac);
                    ProcessComplete();
                });

                // The elapsed time covers only table creation, the check-data fetch and starting
                // the task, not the background work.
                sw.Stop();
                long longTime1 = sw.ElapsedMilliseconds;
                sw.Reset();
                sw.Start();
            }
            catch (Exception ex)
            {
                // Passes false and the exception message to the page, which ends the intro screen
                // as a failure.
                HtmlUI.ExecuteJavascript(string.Format("endInitWeiboIntro(false, '{0}')", ex.Message));
            }
        }

        /// <summary>
        /// 同步基本业务表（修改时间字段）
        /// </summary>
        private void SynBaseTables(DataAccessSqlite dac,List<JObject> checkSyncDatas)
        {
            #region 获取数据库中所有的SysIds
            // Maps each local row's id value to a description of that row, across every table in
            // SynDataList. Entries still left here after the check lists are applied get deleted.
            // Dictionary.Add throws if the same id value appears twice, even in two different
            // tables.
            Dictionary<string, JObject> localDataList = new Dictionary<string, JObject>();

            foreach (var model in SynDataList)
            {
                // ConfigInfo supplies the row filter for each table, with every {CustomerId}
                // placeholder replaced by itsCustomers. BelongFieldName is read back under the
                // alias Identifier.
                var sql = string.Format("select {0},{1} as Identifier from {2} where {3}", model.IdFieldName,model.BelongFieldName, model.TbName, model.ConfigInfo.Replace("{CustomerId}", itsCustomers));
                var localDataTable = dac.ExecuteGetDataSql(sql).Tables[0];
                foreach (DataRow row in localDataTable.Rows)
                {
                    // The id is stored under the table's own id field name. pa2ku holds the belong
                    // value, pa2ka the table name and pa2kc the IdDbType. The delete loops later
                    // read these back to build their WHERE clauses.
                    var obj = new JObject { { model.IdFieldName, row[model.IdFieldName].ToString() }, { "pa2ku", row["Identifier"].ToString() }, { "pa2ka", model.TbName }, { "pa2kc", model.IdDbType } };
                    if (model.TbName == "Tags")
                    {
                        // NameType is stored only for Tags, so the final filter can single out
                        // MessageTag rows without reading a missing key for other tables.
                        obj.Add("NameType", row[2].ToString());
                    }
                    localDataList.Add(row[model.IdFieldName].ToString(), obj);
                }
            }
            #endregion

            #region 删除同步数据中已经删除的或者不属于自己账户的数据  
            // First pass. The checks test the serialized JSON text, so a key name anywhere in the
            // object, even inside a value, counts as a match.
            var deleteList = new List<string>();
            foreach (var data in checkSyncDatas)
            {
                var json = data.ToString();
                if (json.Contains("VcAc") && json.Contains("VcAb"))
                {
                    // An entry carrying both VcAc and VcAb marks a deletion. Its VcAc value is
                    // recorded so the second pass skips it, and it is taken out of the local map
                    // so the generic delete loop does not handle it.
                    deleteList.Add(data["VcAc"].ToString());
                    localDataList.Remove(data["VcAc"].ToString());
                    continue;
                }

                // An entry naming a SysID or iZk0oMUpp9PkX1 value keeps the matching local row out
                // of the delete set.
                if (json.Contains("SysID"))
                {
                    localDataList.Remove(data["SysID"].ToString());
                }

                if (json.Contains("iZk0oMUpp9PkX1"))
                {
                    localDataList.Remove(data["iZk0oMUpp9PkX1"].ToString());
                }
            }
            #endregion

            #region 计算需要插入或更新的数据
            // Second pass: decides which entries become inserts. Each entry here must have
            // Identifier, TbName, UpdateType and UpdateTime properties, or the lookups below
            // throw.
            var insertOrUpdateDatas = new List<JObject>();
            foreach (var data in checkSyncDatas)
            {
                if (deleteList.Contains(data["Identifier"].ToString()))
                {
                    continue;
                }

                // Lowercases every SYS_ prefix so the table name matches the local one, for
                // example SYS_svc_Message becomes sys_svc_Message as listed in SynDataList.
                string tbname_replace = data["TbName"].ToString().Replace("SYS_", "sys_");
                data["TbName"] = tbname_replace;
                JProperty jp = data.Property("UpdateTime");
                // Copies the UpdateTime value into a new SysDataTime property, so the insert
                // writes it to both columns.
                data.Add(new JProperty("SysDataTime", jp.Value));

                // An Insert or Update entry whose SysID is not in the local map is queued. For
                // example, Update with SysID A1 absent locally is queued, while Update with B2
                // present locally is not queued and B2 is spared from deletion.
                if ((data["UpdateType"].ToString() == "Insert" || data["UpdateType"].ToString() == "Update") && !localDataList.ContainsKey(data["SysID"].ToString()))
                {
                    insertOrUpdateDatas.Add(data);
                    // The same JObject instance is already in the list, so rewriting UpdateType
                    // here also changes the queued entry. Every queued entry therefore ends up
                    // typed Insert.
                    data["UpdateType"] = "Insert";
                }
                else
                {
                    localDataList.Remove(data["SysID"].ToString());
                }
            }
            #endregion

            #region 删除同步数据中已经删除的或者不属于自己账户的数据  
            // Every entry still in the map matched nothing in the check data, so its row is
            // deleted by its table-specific id column and the BelongField value.
            string sqlString;
            foreach (var d in localDataList)
            {
                var singleData = d.Value;

                var tableName = singleData["pa2ka"].ToString();
                var sysID = EscapeSql(singleData["SysID"].ToString());
                var identifier = EscapeSql(singleData["pa2ku"].ToString());
                var fieldType = singleData["pa2kc"].ToString();

                {
                    var idName = "SysID";
                    // These id columns match the SetIdFiledName choices in SynDataList. Every
                    // other table is keyed by SysID.
                    if (tableName == "U_WeiboSendData" || tableName.Equals("Friends"))
                    {
                        idName = "WeiboID";
                    }
                    else if (tableName == "U_WeiboFensiData")
                    {
                        idName = "Ywcp4qpri5mlq6";
                    }

                    // For example, with pa2kc String and id ab'c the value is escaped to ab''c and
                    // quoted as 'ab''c'. Other types are written bare, such as 42.
                    var fieldValue = fieldType == "String" ? "'" + sysID + "'" : sysID;
                    sqlString = string.Format("DELETE FROM {0} WHERE {1} = {2} and {3} = '{4}'", tableName, idName, fieldValue, BelongField, identifier);
                }
                dac.ExecuteSql(sqlString);
            }
            #endregion

            #region 修改Tick字段并保存数据到Temp表
            // Turns each queued entry into one INSERT into its table, leaving out TbName. All
            // queued entries are typed Insert, so UpdateType is always removed first.
            foreach (var data in insertOrUpdateDatas)
            {
                if (data["UpdateType"].ToString() == "Insert")
                {
                    data.Remove("UpdateType");
                }

                // The arrays are sized Count - 1 because TbName is the single property skipped in
                // the loop below.
                var columns = new string[data.Count - 1];
                var values = new string[data.Count - 1];
                int index = 0;
                var localTableName = data["TbName"].ToString();
                var modifyTicksString = "";
                foreach (var field in data)
                {
                    if (field.Key == "TbName")
                    {
                        continue;
                    }
                    columns[index] = QuoteIdentifier(field.Key);

                    var valueString = "";
                    // An object-valued field is expected to hold DateTime and Ticks. Its value
                    // text becomes the quoted DateTime followed by a comma and the ticks literal,
                    // and the column is also added to the ticks UPDATE.
                    if (field.Value.Type == JTokenType.Object)
                    {
                        var ticksLiteral = ToSqlLiteral(((JObject)field.Value)["Ticks"]);
                        valueString = "'" + EscapeSql(ConvertTo.ToObjectString(((JObject)field.Value)["DateTime"])) + "'";
                        modifyTicksString += string.Format("{0}={1},", QuoteIdentifier(field.Key), ticksLiteral);
                        valueString += string.Format(",{0}", ticksLiteral);
                    }
                    else
                    {
                        valueString = ToSqlLiteral(field.Value);
                    }
                    values[index] = valueString;
                    index += 1;
                }
                // For example, object fields CreateTime and UpdateTime with ticks 5 and 7 produce
                // SET "CreateTime"=5,"UpdateTime"=7. This UPDATE runs on any row with that SysID
                // before the INSERT.
                if (!string.IsNullOrEmpty(modifyTicksString))
                {
                    modifyTicksString = modifyTicksString.TrimEnd(',');
                    sqlString = string.Format("UPDATE {0} SET {1} WHERE SysID = '{2}'", QuoteIdentifier(localTableName), modifyTicksString, EscapeSql(data["SysID"].ToString()));
                    dac.ExecuteSql(sqlString);
                }
                var sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", QuoteIdentifier(localTableName), string.Join(",", columns), string.Join(",", values));
                dac.ExecuteSql(sql);
            }
            #endregion

            #region 判断是否有微博消息分组和标签更新
            // Runs the same DELETE statement again for the remaining weibo type-group rows and
            // message tags. NameType is read only after the Tags check succeeds, so other tables
            // never touch it.
            var modifyData = localDataList.Where(d => d.Value["pa2ka"].ToString() == "U_WeiboTypeData" || (d.Value["pa2ka"].ToString() == "Tags" && d.Value["NameType"].ToString() == "MessageTag"));
            foreach (var d in modifyData)
            {
                var singleData = d.Value;

                var tableName = singleData["pa2ka"].ToString();
                var sysID = EscapeSql(singleData["SysID"].ToString());
                var identifier = EscapeSql(singleData["pa2ku"].ToString());
                var fieldType = singleData["pa2kc"].ToString();

                {
                    var idName = "SysID";
                    if (tableName == "U_WeiboSendData" || tableName.Equals("Friends"))
                    {
                        idName = "WeiboID";
                    }
                    else if (tableName == "U_WeiboFensiData")
                    {
                        idName = "Ywcp4qpri5mlq6";
                    }

                    var fieldValue = fieldType == "String" ? "'" + sysID + "'" : sysID;
                    sqlString = string.Format("DELETE FROM {0} WHERE {1} = {2} and {3} = '{4}'", tableName, idName, fieldValue, BelongField, identifier);
                }
                dac.ExecuteSql(sqlString);
            }
            #endregion
        }
      
        /// <summary>
        /// 更新WeiboQuery表中的数据
        /// </summary>
        /// <param name="dac">数据访问类</param>
        private void UpdateWeiboQueryData(DataAccessSqlite dac)
        {
            // Every received message gets a WeiboQueryData row keyed by its SysID. INSERT OR
            // IGNORE leaves existing rows as they are, and the following UPDATE sets
            // CustomerLevel2ID from RfInbox only on rows whose WeiboType is 0.
            var sqlString = "SELECT SysID,RfInbox,UpdateTime FROM U_WeiboReceiveData";
            var receiveMsgTable = dac.ExecuteGetDataSql(sqlString).Tables[0];
            foreach (DataRow row in receiveMsgTable.Rows)
            {
                var id = EscapeSql(row["SysID"].ToString());
                var dt = EscapeSql(row["RfInbox"].ToString());
                var time = EscapeSql(row["UpdateTime"].ToString());

                sqlString = string.Format("INSERT OR IGNORE INTO WeiboQueryData (WeiboID,WeiboExtractTime,Abandoned) VALUES ('{0}','{1}',0);", id, time);
                dac.ExecuteSql(sqlString);

                sqlString = string.Format("UPDATE WeiboQueryData SET CustomerLevel2ID = '{0}' WHERE WeiboID = '{1}' AND WeiboType = 0", dt, id);
                dac.ExecuteSql(sqlString);
            }

            var received = dac.ExecuteGetDataSql("SELECT DISTINCT WeiboID FROM U_WeiboReceiveData").Tables[0];
            // The ids are joined with ',' so that wrapping them in ('...') gives an IN list such
            // as ('a','b'). An empty table gives ('').
            var receiveIds = string.Join("','", received.Rows.Cast<DataRow>().Select(r => EscapeSql(r["WeiboID"].ToString())));

            // Joins sent data with Friends on Ywcp4qpri5mlq6 = WeiboID, so each row carries the
            // friend's Uin and UinName.
            sqlString = "SELECT FriendsKey,WeiboID,WeiboType,MessageSum,UpdateTime,Friends.Uin,UinName FROM U_WeiboSendData,Friends WHERE Ywcp4qpri5mlq6 = WeiboID";
            var sendMsgTable = dac.ExecuteGetDataSql(sqlString).Tables[0];
            foreach (DataRow row in sendMsgTable.Rows)
            {
                var id = EscapeSql(row["FriendsKey"].ToString());
                var weiboId = EscapeSql(row["WeiboID"].ToString());
                var weiboType = EscapeSql(row["WeiboType"].ToString());
                var messageSum = EscapeSql(row["MessageSum"].ToString());
                var time = EscapeSql(row["UpdateTime"].ToString());
                var uin = EscapeSql(row["Uin"].ToString());
                var nick = EscapeSql(row["UinName"].ToString());

                // New rows created from sent data are tagged 'ticks' in TicksTag.
                sqlString = string.Format("INSERT OR IGNORE INTO WeiboQueryData (WeiboID,WeiboExtractTime,Abandoned, TicksTag) VALUES ('{0}','{1}',0, 'ticks');", weiboId, time);
                dac.ExecuteSql(sqlString);

                // CustomerName combines nickname and uin, for example Ann and 123 give Ann(123).
                var uinName = nick + "(" + uin + ")";
                // The NOT IN test skips any WeiboID that also appears in U_WeiboReceiveData, so
                // the values written from received data above are not overwritten here.
                sqlString = string.Format("UPDATE WeiboQueryData SET " +
                    "WeiboReadCount='{0}', CustomerKey='{1}', WeiboType='{2}'," +
                    "UpdateTime='{3}'," +
                    "CustomerName='{4}', Uin='{5}', Nick='{6}' " +
                    "WHERE (WeiboID = '{7}') AND ('{7}' not in ('{8}'))",
                    messageSum, id, weiboType, time, uinName, uin, nick, weiboId, receiveIds);
                dac.ExecuteSql(sqlString);
            }
            
            // WeiboType 1 and 2 rows go to group row 0 named 未分组 (ungrouped). Type 3 rows copy
            // CustomerKey into CustomerLevel1ID.
            dac.ExecuteSql("UPDATE WeiboQueryData SET WeiboTypeRowId = 0 WHERE WeiboType IN (1,2);");
            dac.ExecuteSql("UPDATE WeiboQueryData SET WeiboTypeName = '未分组' WHERE WeiboType IN (1,2);");
            dac.ExecuteSql("UPDATE WeiboQueryData SET CustomerLevel1ID=CustomerKey WHERE WeiboType=3");
        }
      
        /// <summary>
        /// 获取Hash校验数据集合
        /// </summary>
        /// <returns></returns>
        private List<JObject> RetrieveCheckDataList()
        {
            // Sends two POSTs to coresso_new.aspx that differ only in DataTable: first
            // TableStructureHash, then TableConfigInfoHash. Each response is unpacked, decoded,
            // parsed, and the Data array of its Check result is read. Any failure throws to the
            // caller.
            var checkSyncDatas = new List<JObject>();

            {
                var model = new ParameterModel(6);
                model.URL = "coresso_new.aspx";
                model.User = SystemName;
                model.Code = MD5_code;
                model.Edition = EditionType;
                Dictionary<string, string> dataTableDic = new Dictionary<string, string>();
                dataTableDic["DataTable"] = "TableStructureHash";
                dataTableDic["DBHost"] = CurrentLoginUserHost;
                dataTableDic["SysName"] = SystemName;
                dataTableDic["Edition"] = clientVersion;
                model.DataTable = dataTableDic;
                var response = CommonClass.CommonRequestPost(model);
                // The cast requires the decoded JSON to be a top-level object, otherwise it throws
                // InvalidCastException.
                var responseJsonData = (JObject)JsonConvert.DeserializeObject(DataCodec.Decode(DataCodec.Unpack(response)));
                checkSyncDatas = GetResultByKey(responseJsonData, "Check")["Data"].Children<JObject>().ToList();
            }

            {
                var model = new ParameterModel(6);
                model.URL = "coresso_new.aspx";
                model.User = SystemName;
                model.Code = MD5_code;
                model.Edition = EditionType;
                Dictionary<string, string> dataTableDic = new Dictionary<string, string>();
                dataTableDic["DataTable"] = "TableConfigInfoHash";
                dataTableDic["DBHost"] = CurrentLoginUserHost;
                dataTableDic["SysName"] = SystemName;
                dataTableDic["Edition"] = clientVersion;
                model.DataTable = dataTableDic;
                var response = CommonClass.CommonRequestPost(model);
                var responseJsonData = (JObject)JsonConvert.DeserializeObject(DataCodec.Decode(DataCodec.Unpack(response)));
                // Entries from the second request are renamed from their Client_ fields to
                // Identifier, TbName and Hash, then appended after the first list.
                var checkDatas = GetResultByKey(responseJsonData, "Check")["Data"].Children<JObject>().ToList();
                foreach (var obj in checkDatas)
                {
                    checkSyncDatas.Add(new JObject{
                        { "Identifier", obj["Client_Identifier"] },
                        { "TbName", obj["Client_TbName"] },
                        { "Hash", obj["Client_Hash"] }
                    });
                }
            }
            return checkSyncDatas;
        }
       
        /// <summary>
        /// 更新本地Ticks表，本地保存的用于更新数据的值
        /// 如：微博最新同步数据的时间
        /// </summary>
        /// <param name="dac">数据访问类</param>
        private void UpdateTicksTable(DataAccessSqlite dac)
        {
            // Ticks are refreshed only when the last sync was at most 5 minutes ago. For example,
            // a gap of 3 minutes runs the update, while a gap of 6 minutes does nothing.
            DateTime lastUpdatingTime = GetLocalData.GetLastSynDataDate(dac);
            DateTime timeNow = DateTime.Now;
            if ((timeNow - lastUpdatingTime).TotalMinutes <= 5)
            {
                var startDateStr = GetLocalData.GetMaxCountDate(dac);
                var end30DateStr = GetLocalData.GetDateInterval(dac);

                // Both strings must parse as dates, or DateTime.Parse throws and the task stops
                // before ProcessComplete.
                var startDate = DateTime.Parse(startDateStr);
                DateTime.Parse(end30DateStr);

                // Uses midnight of the start day. Month and day are not zero-padded, so
                // single-digit parts are written as one digit.
                var startTimeIndex = $@"{startDate.Year}-{startDate.Month}-{startDate.Day} 00:00:00";
                var statisticsDataTable = dac.ExecuteGetDataSql(
                                                                $"SELECT WeiboID FROM WeiboQueryData WHERE WeiboExtractTime >= '{startTimeIndex}' AND WeiboType IN (0,1,2)").Tables[0];

                if (statisticsDataTable.Rows.Count > 0)
                {
                    var weibos = new List<string>();
                    foreach (DataRow dr in statisticsDataTable.Rows)
                    {
                        weibos.Add(EscapeSql(ConvertTo.ToObjectString(dr[0])));
                    }
                    // One UPDATE copies the ticks column into UpdateTime and tags every selected
                    // row, using the joined id list as an IN list.
                    string updateTicksString =
                        $" UPDATE WeiboQueryData SET UpdateTime = ticks, TicksTag = 'ticks' WHERE WeiboID IN ('{string.Join("','", weibos)}'); ";
                    dac.ExecuteSql(updateTicksString);
                }
            }
        }
       
        /// <summary>
        /// 同步完成后处理
        /// </summary>
        private void ProcessComplete()
        {
            // Reports success to the page first, then runs the user-group sync with the fixed key
            // and the result sync, all on the background task's thread.
            HtmlUI.ExecuteJavascript("endInitWeiboIntro(true, '')");
            SynUserGroup("RLECAnClg4eude8AQMOU");
            SynBaiLingResult();
        }
       
        /// <summary>
        /// 处理统计数据信息
        /// </summary>
        /// <param name="dac">数据访问类</param>
        private void DealStatisticsData(DataAccessSqlite dac)
        {
            // Both sections follow the same steps: aggregate into a Temp table, append it to the
            // main table, then collapse keys that now occur more than once. Doubled braces in
            // these interpolated strings put the literal text '{time}' into the SQL.
            string sqlString;
            #region 处理事件类型数据

            sqlString =
                $" INSERT INTO StatisticsEventTableTemp (HourKey, EventTypeName, EventItemName, EventCount) SELECT '{{time}}', EventTypeName, EventItemName, COUNT(*) FROM WeiboQueryData WHERE (WeiboExtractTime >= '{{time}}' AND WeiboExtractTime < '{{time}}' + INTERVAL 1 HOUR) AND (WeiboType IN (0, 1, 2)) GROUP BY EventTypeName, EventItemName; ";
            dac.ExecuteSql(sqlString);

            sqlString =
                $" INSERT INTO StatisticsEventTable (HourKey, EventTypeName, EventItemName, EventCount) SELECT HourKey, EventTypeName, EventItemName, EventCount FROM StatisticsEventTableTemp; ";
            dac.ExecuteSql(sqlString);

            // Looks only at keys at or after the earliest HourKey in the Temp table, so the
            // duplicate search stays within the newly appended range.
            sqlString =
                $" SELECT DISTINCT HourKey, EventTypeName, EventItemName FROM StatisticsEventTable WHERE HourKey >= (select MIN(HourKey) FROM StatisticsEventTableTemp) GROUP BY EventTypeName, EventItemName HAVING COUNT(*) > 1; ";
            var repeatedEventTypes = dac.ExecuteGetDataSql(sqlString).Tables[0];

            foreach (DataRow dr in repeatedEventTypes.Rows)
            {
                var hourKey = ConvertTo.ToDateTime(dr[0]);
                var eventType = EscapeSql(dr[1].ToString());
                var eventItem = EscapeSql(dr[2].ToString());

                sqlString =
                    $" SELECT SUM(EventCount) FROM StatisticsEventTable WHERE HourKey = '{hourKey}' AND EventTypeName = '{eventType}' AND EventItemName = '{eventItem}' GROUP BY HourKey,EventTypeName,EventItemName; ";
                // A key listed here has at least two rows, so the SUM query returns a row and
                // Rows[0] exists.
                var sum = ConvertTo.ToInt32(dac.ExecuteGetDataSql(sqlString).Tables[0].Rows[0][0]);

                // Delete-then-insert replaces the duplicates with one summed row. For example,
                // counts 3 and 4 under one key become a single row with 7.
                sqlString =
                    $" DELETE FROM StatisticsEventTable WHERE HourKey = '{hourKey}' AND EventTypeName = '{eventType}' AND EventItemName = '{eventItem}';";
                dac.ExecuteSql(sqlString);

                sqlString =
                    $" INSERT INTO StatisticsEventTable (HourKey, EventTypeName, EventItemName, EventCount) VALUES ('{hourKey}','{eventType}','{eventItem}','{sum}')";
                dac.ExecuteSql(sqlString);
            }
            #endregion

            #region 处理粉丝类型数据
            sqlString =
                $" INSERT INTO StatisticsFensiTypeTableTemp(HourKey, FensiTypeName, FensiCount) SELECT '{{time}}', FensiTypeName, COUNT(*) FROM WeiboQueryData WHERE (WeiboExtractTime >= '{{time}}' AND WeiboExtractTime < '{{time}}' + INTERVAL 1 HOUR) AND (WeiboType IN (0, 1, 2)) GROUP BY FensiTypeName";
            dac.ExecuteSql(sqlString);

            sqlString =
                $" INSERT INTO StatisticsFensiTypeTable(HourKey, FensiTypeName, FensiCount) SELECT HourKey, FensiTypeName, FensiCount FROM StatisticsFensiTypeTableTemp";
            dac.ExecuteSql(sqlString);

            sqlString =
                $" SELECT DISTINCT HourKey, FensiTypeName FROM StatisticsFensiTypeTable WHERE HourKey >= (select MIN(HourKey) FROM StatisticsFensiTypeTableTemp) GROUP BY HourKey,FensiTypeName HAVING COUNT(*) > 1;";
            var repeatedFensiTypes = dac.ExecuteGetDataSql(sqlString).Tables[0];

            // Same collapse as for events, keyed by HourKey and FensiTypeName.
            foreach (DataRow dr in repeatedFensiTypes.Rows)
            {
                var hourKey = ConvertTo.ToDateTime(dr[0]);
                var fensiType = EscapeSql(dr[1].ToString());

                sqlString =
                    $" SELECT SUM(FensiCount) FROM StatisticsFensiTypeTable WHERE HourKey = '{hourKey}' AND FensiTypeName = '{fensiType}' GROUP BY HourKey,FensiTypeName";
                var sum = ConvertTo.ToInt32(dac.ExecuteGetDataSql(sqlString).Tables[0].Rows[0][0]);

                sqlString = $" DELETE FROM StatisticsFensiTypeTable WHERE HourKey = '{hourKey}' AND FensiTypeName = '{fensiType}'; ";
                dac.ExecuteSql(sqlString);

                sqlString =
                    $" INSERT INTO StatisticsFensiTypeTable (HourKey, FensiTypeName, FensiCount) VALUES ('{hourKey}','{fensiType}','{sum}')";
                dac.ExecuteSql(sqlString);
            }
            #endregion
        }
       
        /// <summary>
        /// 获取需要同步数据信息集合
        /// </summary>
        /// <returns></returns>
        private IList<SynchronizeDataModel> SynDataList
        {
            // Builds a new list on every read, so the current values of itsCustomers,
            // weiboTypeFilter and currentIdentifier are used each time. SynBaseTables queries
            // these eight tables in this order.
            get
            {
                return new List<SynchronizeDataModel>
                {
                    new SynchronizeDataModel("U_WeiboReceiveData", DataAccessSqlite).SetIdFiledName("SysID"),
                    new SynchronizeDataModel("U_WeiboDirectData", DataAccessSqlite).SetIdFiledName("SysID"),
                    new SynchronizeDataModel("U_WeiboSendData", DataAccessSqlite).SetIdFiledName("WeiboID"),
                    new SynchronizeDataModel("U_WeiboTypeData", DataAccessSqlite)
                        .SetConfigInfo(string.Format("AND WeiboTypeId = '3' AND {0} AND OwnerCustomerId IN ({1})", weiboTypeFilter, itsCustomers)),
                    new SynchronizeDataModel("U_WeiboFensiData", DataAccessSqlite).SetIdFiledName("Ywcp4qpri5mlq6"),
                    new SynchronizeDataModel("Tags", DataAccessSqlite).SetConfigInfo(string.Format("AND Tags.STA=0 AND Tags.Weibo = 1 AND OwnerCustomerId IN ({0})", itsCustomers)),
                    new SynchronizeDataModel("Friends", DataAccessSqlite).SetIdFiledName("WeiboID"),

                    new SynchronizeDataModel("sys_svc_Message", DataAccessSqlite).SetConfigInfo(string.Format("AND UpdateStatus > 0 AND Identifier='{0}'", currentIdentifier))
                };
            }
        }
       
        /// <summary>
        /// 多线程下载Hash校验数据
        /// </summary>
        private void MutilThreadDownLoadHashData()
        {
            try
            {
                // Flags and shared result collections are reset under Lock before the workers
                // start, so results from an earlier run are not mixed in.
                lock (Lock)
                {
                    IsFinished = false;
                    isComplete = false;
                    IsError = false;
                    SegmentDataDic.Clear();
                    DataResultList.Clear();

                    baseThread = new BackgroundWorker();
                    baseThread.DoWork += baseThread_DoWork;
                    baseThread.RunWorkerCompleted += baseThread_RunWorkerCompleted;

                    detailsThread = new BackgroundWorker();
                    detailsThread.DoWork += detailsThread_DoWork;
                    detailsThread.RunWorkerCompleted += detailsThread_RunWorkerCompleted;

                    // Both workers run in the background, and this method returns without waiting
                    // for them.
                    baseThread.RunWorkerAsync();
                    detailsThread.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // A setup failure is shown in a message form and recorded in IsError.
                CommonClass.MessageForm(ex.ToString());
                IsError = true;
            }
        }
       
        /// <summary>
        /// 处理子线程异常信息
        /// </summary>
        private void ProcessErrorInfo()
        {
            // Stops both workers, then tells the page the weibo sync ended with code 1.
            CommonClass.StopAllThread(baseThread);
            CommonClass.StopAllThread(detailsThread);
            HtmlUI.ExecuteJavascript("endWeiboDataSynchro(1)");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes, for example O'Neil becomes O''Neil. Null stays null, which
            // string.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 为表名或字段名加上SQLite标识符引号
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner ones, so Tb becomes "Tb". A
            // null name becomes "".
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 将JSON值转换为SQL字面量
        /// </summary>
        private static string ToSqlLiteral(JToken token)
        {
            // JSON numbers, booleans and nulls are written bare through ConvertTo.ToObjectString,
            // for example 5 stays 5. Everything else, including a C# null token, is quoted and
            // escaped, so it's becomes 'it''s'.
            if (token != null && (token.Type == JTokenType.Integer || token.Type == JTokenType.Float
                || token.Type == JTokenType.Boolean || token.Type == JTokenType.Null))
            {
                return ConvertTo.ToObjectString(token);
            }
            return "'" + EscapeSql(ConvertTo.ToObjectString(token)) + "'";
        }
      
        #region 线程操作
        private void detailsThread_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// RunWorkerCompleted fires whether DoWork finished or threw, so IsFinished is set in both
        /// cases once the base worker ends.
        /// </summary>
        private void baseThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsFinished = true;
        }
        #endregion
    }
}
