/*
 * Pulls changed rows for one table from a server in batches and writes them into the local
 * database through the model's data access object. DealDataIntoDB takes its table, lock name and
 * host from a SynchronizeDataModel, and keeps stamp bounds in DicSyncTicks so each request resumes
 * from where the last batch stopped. Each batch's rows become SQL text that is run in one
 * transaction, then the table is marked stopped through SetSync under a per-table lock. The
 * helpers below turn a row's JSON properties into quoted column lists, value tuples or assignment
 * pairs, with date fields passed through GetDateTimeFormatString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenteTo.Model;
using ZenteTo.Setting;
using ZenteTo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Threading;

namespace ZenteTo
{
    internal partial class SynData
    {
        private void DealDataIntoDB(object synParam)
        {
            // The as cast yields null for any object that is not a SynchronizeDataModel, so the
            // null check below separates a wrong argument type from a missing one.
            SynchronizeDataModel synchronizeDataModel = synParam as SynchronizeDataModel;

            string tableName = string.Empty;
            if (synParam != null)
            {
                if (synchronizeDataModel == null)
                {
                    lock (LockUtils.GetLockObject(string.Format("{0}_{1}", synchronizeDataModel["TbName"].ToString(), synchronizeDataModel.LockingObject), -1))
                    {
                        SetSync(synchronizeDataModel, true);
                    }
                    return;
                }

                try
                {
                    // The flagField value serves both as the tableName sent to the server and as
                    // the suffix of the DicSyncTicks key.
                    tableName = synchronizeDataModel["flagField"].ToString();
                    if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                    {
                        Loger.Debug(string.Format("表名：{0}", tableName, synchronizeDataModel.LockingObject), string.Empty);
                    }
                    bool falg=true;
                    // Each pass requests one batch, and the loop ends on an empty response or on a
                    // short batch.
                    while (falg)
                    {
                        # region 服务器数据组合
                        JObject serverDataJson = new JObject();
                        serverDataJson.Add("registCode", synchronizeDataModel["registCode"].ToString());
                        serverDataJson.Add("tableName", tableName);
                        serverDataJson.Add("tbName", synchronizeDataModel["tbName"].ToString());
                        serverDataJson.Add("lockingObject", synchronizeDataModel.LockingObject);
                        // The DicSyncTicks entry must already exist before this runs, or the
                        // indexer throws and the catch block ends the sync; with LockingObject
                        // "Ord" and flagField "Item" the key is "OrdItem".
                        serverDataJson.Add("stampMin", DicSyncTicks[synchronizeDataModel.LockingObject + tableName]["stampMin"]);
                        serverDataJson.Add("stampMax", DicSyncTicks[synchronizeDataModel.LockingObject + tableName]["stampMax"]);
                        #endregion

                        #region 获取需要同步到数据库的数据
                        HttpClass http = new HttpClass();
                        http.sslVersion = 0;
                        http.Cookie = false;
                        http.Timeout = 600;
                        http.SetField("regCode", "");
                        // The request JSON is compressed and then encrypted into the rData form
                        // field, while the response is only decompressed.
                        http.CreatFormData("rData", Utility.SimpleEncrypt(Utility.EncryptKey, AxHelper.Compress(serverDataJson.ToString())));
                        string resultStr = http.PostData(string.Format(PublicData.SynchronizeSqliteDBData, synchronizeDataModel["host"].ToString()));

                        resultStr = AxHelper.UnCompress(resultStr);

                        #region 验证数据的合法性，不为空
                        // An empty or blank reply stops the loop without an error, so the
                        // finishing SetSync below still runs.
                        if (string.IsNullOrWhiteSpace(resultStr))
                        {
                            break;
                        }
                        #endregion
                        // The reply must parse to an object holding insertList and updateList
                        // arrays; if either is missing or the reply is not an object, the foreach
                        // below throws and the catch block takes over.
                        JObject syncObj = JsonConvert.DeserializeObject(resultStr) as JObject;
                        #endregion
                        int syncCount = 0;
                        List<string> listSql = new List<string>();

                        #region 本机执行新增操作
                        StringBuilder colNames = new StringBuilder();
                        StringBuilder colValues = new StringBuilder();
                        string sql = string.Empty;
                        string stampMin = string.Empty;
                        foreach (JObject jsObject in syncObj["insertList"])
                        {
                            syncCount++;
                            Loger.Debug("flagField", synchronizeDataModel["flagField"].ToString(), jsObject);
                            UpdateIDValue(synchronizeDataModel["flagField"].ToString(), jsObject);

                            colNames = new StringBuilder();
                            colValues = new StringBuilder();
                            sql = GetInsertSql(synchronizeDataModel, jsObject, colNames, colValues);

                            // Each inserted row overwrites stampMin, so after the loop it holds
                            // the stamp of the last row in the list; with stamps 10, 20, 30 it
                            // ends as "30", and the next request sends that value.
                            stampMin = synchronizeDataModel.LockingObject + synchronizeDataModel["flagField"].ToString();

                            //将最后一次接收完数据的时间记录下来
                            DicSyncTicks[stampMin]["stampMin"] = Convert.ToString(jsObject["stamp"]);

                            //每条数据都把SQL加进去，避免整体相同的Sql全部遗漏执行
                            listSql.Add(sql);
                            sql = null;
                        }//插入数据
                        #endregion;

                        #region 处理服务器数据，用于更新
                        StringBuilder sbIDArr = new StringBuilder();
                        foreach (JObject jsObject in syncObj["updateList"])
                        {
                            syncCount++;
                            Loger.Debug("flagField", synchronizeDataModel["flagField"].ToString(), jsObject);
                            UpdateIDValue(synchronizeDataModel["flagField"].ToString(), jsObject);

                            // Each syncID is wrapped in single quotes with embedded quotes
                            // doubled, so a'b becomes 'a''b',; the trailing comma is trimmed when
                            // the IN list is built.
                            sbIDArr.AppendFormat("'{0}',", jsObject["syncID"].ToString().Replace("'", "''"));

                            colNames = new StringBuilder();
                            colValues = new StringBuilder();
                            // Rows from updateList go through the same GetInsertSql call as
                            // inserted rows, and their stamp is stored as stampMax instead of
                            // stampMin.
                            sql = GetInsertSql(synchronizeDataModel, jsObject, colNames, colValues);

                            //每条数据都把SQL加进去，避免整体相同的Sql全部遗漏执行
                            listSql.Add(sql);
                            sql = null;

                            stampMin = synchronizeDataModel.LockingObject + synchronizeDataModel["flagField"].ToString();

                            //将最后一次接收完数据的时间记录下来
                            DicSyncTicks[stampMin]["stampMax"] = Convert.ToString(jsObject["stamp"]);
                        }
                        #endregion

                        #region 执行处理完成后将更新的ID添加进去
                        //更新已更新的数据，改变其state状态
                        string updateSql = string.Format("Update {0} set state=1 where {0}ID in({1})", synchronizeDataModel.LockingObject, sbIDArr.ToString().TrimEnd(','));
                        // This statement runs on its own, before and outside the transaction
                        // below; with LockingObject "Ord" and IDs x and y it reads Update Ord set
                        // state=1 where OrdID in('x','y').
                        synchronizeDataModel.DataAccess.ExecuteSql(updateSql);
                        #endregion

                        #region 执行SQL
                        ((DataAccessSqlite)synchronizeDataModel.DataAccess).ExecuteSqlTran(listSql);
                        listSql = null;
                        #endregion

                        // Inserts and updates are counted together; with SynchronizeCount 100, a
                        // batch of 100 rows loops again using the new stamps, while 40 rows ends
                        // the loop.
                        if (syncCount < PublicData.SynchronizeCount)
                        {
                            falg = false;
                        }
                        if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                        {
                            Loger.Debug(string.Format("表名：{0}；次数：{1}", tableName, synchronizeDataModel.LockingObject, syncCount), string.Empty);
                        }
                    }


                    if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                    {
                        Loger.Debug(string.Format("表：{0}；同步停止", tableName, synchronizeDataModel.LockingObject), string.Empty);
                    }

                    // The lock name has the form TbName_LockingObject, the same one used in the
                    // catch block, so marking a table stopped is serialized with other users of
                    // that lock.
                    lock (LockUtils.GetLockObject(string.Format("{0}_{1}", synchronizeDataModel["TbName"].ToString(), synchronizeDataModel.LockingObject), -1))
                    {
                        //设置这张表停止了
                        SetSync(synchronizeDataModel, true);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the request, the parsing or the SQL lands here; the exception
                    // is logged, the table is marked stopped, and nothing is rethrown.
                    Loger.ErrLog(ex, string.Format("表：{0}；同步停止;异常:{1}", tableName, synchronizeDataModel.LockingObject, ex.Message), string.Empty);
                    
                    lock (LockUtils.GetLockObject(string.Format("{0}_{1}", synchronizeDataModel["TbName"].ToString(), synchronizeDataModel.LockingObject), -1))
                    {
                        if (synParam != null)
                        {
                            //设置这张表停止了
                            SetSync((SynchronizeDataModel)synParam, true);
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 获取同步CacheTable的字段名
        /// </summary>
        /// <param name="jProperties"></param>
        /// <returns></returns>
        private string GetInsertCol(IEnumerable<JProperty> jProperties)
        {
            StringBuilder sbCol = new StringBuilder();
            foreach (var col in jProperties)
            {
                // Names are quoted one by one and joined with commas; properties a and b"c give
                // "a","b""c", and an empty sequence gives an empty string.
                sbCol.Append(QuoteIdentifier(col.Name));
                sbCol.Append(",");
            }

            return sbCol.ToString().TrimEnd(',');

        }

        /// <summary>
        /// 将字段名以双引号括起作为标识符
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // A null name becomes an empty quoted identifier, and embedded double quotes are
            // doubled so the name stays one identifier.
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 生成新增语句后的VALUES
        /// </summary>
        /// <param name="jProperties"></param>
        /// <returns></returns>
        private string GetInsertSqlNew(IEnumerable<JProperty> jProperties, SynchronizeDataModel synchronizeDataModel)
        {
            StringBuilder colValue = new StringBuilder();
            foreach (var col in jProperties)
            {
                // Date fields named in lstDateTimeField, and releaseDate on the WBPerConf table,
                // are reformatted by GetDateTimeFormatString and then quoted without escaping.
                if (lstDateTimeField.Contains(col.Name))
                {
                    string timeString = GetDateTimeFormatString(col);
                    colValue.Append("'" + timeString + "'");
                    colValue.Append(",");
                }
                else if (col.Name.Equals("releaseDate") && synchronizeDataModel.TbName.Equals("WBPerConf"))
                {
                    string timeString = GetDateTimeFormatString(col);
                    colValue.Append("'" + timeString + "'");
                    colValue.Append(",");
                }
                else
                {
                    // Every other value, numbers included, is written as a quoted string with
                    // single quotes doubled, so 5 and it's become '5' and 'it''s'.
                    colValue.Append("'" + Convert.ToString(col.Value).Replace("'", "''") + "'");
                    colValue.Append(",");
                }
            }

            // The values come in property order, so they match a column list from GetInsertCol
            // built over the same sequence; an empty sequence gives ().
            return string.Format("({0})", colValue.ToString().TrimEnd(','));
        }


        /// <summary>
        /// 生成更新语句
        /// </summary>
        /// <param name="synchronizeDataModel"></param>
        /// <param name="jProperties"></param>
        /// <param name="setText"></param>
        /// <returns></returns>
        private string GetUpdateSql(SynchronizeDataModel synchronizeDataModel, IEnumerable<JProperty> jProperties, StringBuilder setText)
        {
            // syncID stays empty when no property has that name, so the statement then has nothing
            // after values.
            string syncID = "";

            foreach (var col in jProperties)
            {
                // Every property except syncID becomes a quoted name='value' pair appended to the
                // caller's setText builder, which must be empty on entry or earlier text ends up
                // in the result.
                if (col.Name != "syncID")
                {
                    if (lstDateTimeField.Contains(col.Name))
                    {
                        string timeString = GetDateTimeFormatString(col);
                        setText.AppendFormat(" {0}='{1}',", QuoteIdentifier(col.Name), timeString);
                        continue;
                    }

                    if (col.Name.Equals("releaseDate") && synchronizeDataModel.TbName.Equals("WBPerConf"))
                    {
                        string timeString = GetDateTimeFormatString(col);
                        setText.AppendFormat(" {0}='{1}',", QuoteIdentifier(col.Name), timeString);
                        continue;
                    }

                    setText.AppendFormat(" {0}='{1}',", QuoteIdentifier(col.Name), Convert.ToString(col.Value).Replace("'", "''"));
                }
                else
                {
                    // The syncID property is held apart as a single quoted-name='value' fragment;
                    // if it appears more than once, the last one wins.
                    syncID = string.Concat(new object[] { QuoteIdentifier(col.Name), "='", Convert.ToString(col.Value).Replace("'", "''"), "'" });
                }
            }

            // The returned statement joins TbName, the pairs with the trailing comma trimmed, and
            // the syncID fragment; the table name is inserted as given, without QuoteIdentifier.
            string sql = string.Format(" Insert Into {0}({1})values{2}", synchronizeDataModel.TbName, setText.ToString().TrimEnd(','), syncID);

            return sql;
         }
    }
}
