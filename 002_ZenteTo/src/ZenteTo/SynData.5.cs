/*
 * Turns records held as Json.NET objects into SQL text for a local store. GetInsertSql walks the
 * properties of one JObject and builds a single INSERT statement, with fixed rules per table name
 * for date formatting, quote doubling and removing CR-LF pairs, and it uses
 * GetDateTimeFormatString for date columns. UpdateIDValue and AddNewJObject change a JObject in
 * place before it is used. UpdateFensiTypeData rebuilds table t66 from PublicData.JObjectUserInfo
 * and PublicData.ConfigWeibo through the supplied DataAccessSqlite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Data.Common;
using System.Windows.Forms;
using Newtonsoft.Json;
using ZenteTo.Common;
using ZenteTo.Model;


namespace ZenteTo
{
    internal partial class SynData
    {
        #region

        /// <summary>
        /// colKey and colValue belong to the caller and are only appended to, so they should be
        /// empty on entry. Returns an empty string when item is null or has no properties.
        /// </summary>
        private string GetInsertSql(SynchronizeDataModel synchronizeDataModel, JObject item, StringBuilder colKey, StringBuilder colValue)
        {
            string sqlInsert = string.Empty;
            if (item != null && item.Count > 0)
            {
                IEnumerable<JProperty> properties = item.Properties();
                if (properties != null)
                {
                    foreach (JProperty jp in properties)
                    {
                        colKey.Append(QuoteIdentifier(jp.Name));
                        colKey.Append(",");
                        // A column listed in lstDateTimeField is formatted as a date for every
                        // table. Field1 is also treated as a date, but only in table2.
                        if (lstDateTimeField.Contains(jp.Name))
                        {
                            colValue.Append("'" + GetDateTimeFormatString(jp) + "'");
                        }
                        else if (jp.Name == "field1" && synchronizeDataModel.theTableOrViewName == "table2")
                        {
                            colValue.Append("'" + GetDateTimeFormatString(jp) + "'");
                        }
                        else if (synchronizeDataModel.theTableOrViewName == "table1")
                        {
                            if (jp.Name == "field2" || jp.Name == "field3" || jp.Name == "field4" || jp.Name == "field5"
                                || jp.Name == "field6" || jp.Name == "field7" || jp.Name == "field8")
                            {
                                // A single quote is doubled to fit a SQL string literal. CR-LF
                                // pairs are removed only from the fields named here. A lone CR or
                                // LF is kept.
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''").Replace("\r\n", "") + "'");
                            }
                            else
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''") + "'");
                            }
                        }
                        else if (synchronizeDataModel.theTableOrViewName == "table2")
                        {
                            // The record's own "type" value selects which fields lose their CR-LF
                            // pairs: field9 for type "1", and field9 and field10 for type "2".
                            string itemType = (string)item["type"];
                            if (itemType == "1" && jp.Name == "field9")
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''").Replace("\r\n", "") + "'");
                            }
                            else if (itemType == "2" && (jp.Name == "field9" || jp.Name == "field10"))
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''").Replace("\r\n", "") + "'");
                            }
                            else
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''") + "'");
                            }
                        }
                        else if (synchronizeDataModel.theTableOrViewName == "table4")
                        {
                            if (jp.Name == "field11" || jp.Name == "field12" || jp.Name == "field13")
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''").Replace("\r\n", "") + "'");
                            }
                            else
                            {
                                colValue.Append("'" + jp.Value.ToString().Replace("'", "''") + "'");
                            }
                        }
                        else
                        {
                            colValue.Append("'" + jp.Value.ToString().Replace("'", "''") + "'");
                        }
                        colValue.Append(",");
                    }
                    // Rows for table1, table2 and table3 also get a syncguid column holding the
                    // current _syncGuid.
                    if (synchronizeDataModel.theTableOrViewName == "table2" || synchronizeDataModel.theTableOrViewName == "table3" || synchronizeDataModel.theTableOrViewName == "table1")
                    {
                        colKey.Append("syncguid,");
                        colValue.Append("'" + _syncGuid + "',");
                    }
                    sqlInsert = string.Format("Insert Into {0} ({1}) Values ({2})", synchronizeDataModel.theTableOrViewName, colKey.ToString().TrimEnd(','), colValue.ToString().TrimEnd(','));
                }
            }
            return sqlInsert;
        }

        /// <summary>
        /// Normalizes any text that DateTime.Parse accepts in the current culture to yyyy-MM-dd
        /// HH:mm:ss.fff. For example, a time with no fraction of a second gets ".000". Empty text
        /// becomes the current local time. Text that cannot be parsed gives an empty string.
        /// </summary>
        private string GetDateTimeFormatString(JProperty jp)
        {
            string Str = string.Empty;
            try
            {
                string columnValueString = jp.Value.ToString();

                DateTime d;
                if (string.IsNullOrEmpty(columnValueString))
                {
                    d = DateTime.Now;
                    Str = d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
                else
                {
                    d = DateTime.Parse(columnValueString);
                    columnValueString = d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    d = DateTime.Parse(columnValueString);
                    Str = d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
            }
            catch (Exception ex)
            {
                string strError = ex.Message;
                Str = string.Empty;
            }
            return Str;
        }

        private void UpdateIDValue(string value, JObject source)
        {
            // Appends the separator and value to the existing id, so calling this twice adds two
            // segments.
            source["id"] = new JValue(source["id"].ToString() + SynchronizeDataConstant.columnValueSplit + value);
        }
        private static void AddNewJObject(object propertyName, object value, object source)
        {
            // The check searches the whole serialized JSON text, so the property is not added if
            // the name appears anywhere in a key or a value.
            if (!source.ToString().Contains((string)propertyName))
            {
                ((JObject)source)[propertyName] = new JValue(value);
            }
        }
        private void UpdateFensiTypeData(ZenteTo.Common.DataAccessSqlite dac)
        {
            JObject model = (JObject)(PublicData.JObjectUserInfo);
            JToken fensiType = model["data"];
            if (fensiType.ToString().Contains("title"))
            {
                return;
            }
            // The "data" token is read as a JSON array whose items carry "title" and "gid".
            JArray jo = (JArray)(JsonConvert.DeserializeObject(fensiType.ToString()));
            StringBuilder fensiTypeSql = new StringBuilder();

            foreach (JObject obj in PublicData.ConfigWeibo)
            {
                string ml = "'" + obj["ml"].ToString().Replace("'", "''") + "'";

                foreach (JToken s in jo)
                {
                    // Title and gid are written as double-quoted literals, so embedded double
                    // quotes are doubled. The ml value uses single quotes with single quotes
                    // doubled.
                    string title = s["title"].ToString().Replace("\"", "\"\"");
                    string gid = s["gid"].ToString().Replace("\"", "\"\"");
                    string sqlFormat = @"insert into t66(ml,title,gid,addtime,deleteyn) values({0},""{1}"",""{2}"",""{3}"",{4});";
                    string sql = string.Format(sqlFormat, ml, title, gid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), 1);

                    fensiTypeSql.Append(sql);
                }
                // This delete runs once per ConfigWeibo entry, but fensiTypeSql keeps growing
                // across entries. Each pass therefore re-inserts the rows of all earlier entries,
                // and t66 ends up holding one row per entry and title pair, each with deleteyn 1.
                dac.PullData("delete from t66;");
                dac.PullData(fensiTypeSql.ToString());
            }
        }

        #endregion
    }
}
