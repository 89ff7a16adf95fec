/*
 * Static helpers of the partial GetChatBLL class that merge tabular data and add per-key counts
 * from history tables, returning JSON text. MergeDataTable keeps every row of the first table and
 * appends the non-key columns of a matching row from the second table, writing a fixed filler
 * value where nothing matches. MergeStatisticDataWf and MergeStatisticData turn rows or JSON items
 * into objects and add counts of history rows that share the same key field. MergeStatisticData
 * only does this when CanAwake accepts a field of its input. Both log any exception and return the
 * outer object's text.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Common;
using System.Data;
using System.Data.SQLite;
using System.Dynamic;
using Newtonsoft.Json.Linq;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        /// <summary>
        /// 合并数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Data.DataTable MergeDataTable(object dt1, object dt2, object KeyColName)
        {
            // The casts throw if the arguments are not DataTables, while KeyColName becomes null
            // if it is not a string, so no column matches it.
            DataTable table1 = (DataTable)dt1;
            DataTable table2 = (DataTable)dt2;
            string keyColName = KeyColName as string;
            DataTable dataTable = new DataTable();
            // Both key indexes start at 0, so a key column that is not found makes the first
            // column act as the key.
            int keyIndex1 = 0;
            int keyIndex2 = 0;
            dataTable.TableName = table1.TableName;

            for (int i = 0; i < table1.Columns.Count; i++)
            {
                if (table1.Columns[i].ColumnName == keyColName)
                {
                    keyIndex1 = i;
                }
                // Result columns are added by name only, in table1's order, so column i of the
                // result lines up with column i of table1.
                dataTable.Columns.Add(table1.Columns[i].ColumnName);
            }

            // The key column of table2 is skipped so the key appears once; for example {Id,Name}
            // with {Id,Score} gives {Id,Name,Score}.
            for (int i = 0; i < table2.Columns.Count; i++)
            {
                if (table2.Columns[i].ColumnName == keyColName)
                {
                    keyIndex2 = i;
                }
                else
                {
                    dataTable.Columns.Add(table2.Columns[i].ColumnName);
                }
            }

            // Rows are created up front so that result row i pairs with table1 row i in the fill
            // loop below.
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                DataRow newRow = dataTable.NewRow();
                dataTable.Rows.Add(newRow);
            }

            for (int i = 0; i < table1.Rows.Count; i++)
            {
                int matchIndex = -1;
                int col = 0;
                // After this loop col equals table1's column count, the first result column that
                // belongs to table2.
                for (; col < table1.Columns.Count; col++)
                {
                    dataTable.Rows[i][col] = table1.Rows[i][col].ToString();
                }

                // Keys are compared as text and the scan never stops early, so when several table2
                // rows match, the last one wins.
                for (int j = 0; j < table2.Rows.Count; j++)
                {
                    if (table1.Rows[i][keyIndex1].ToString() == table2.Rows[j][keyIndex2].ToString())
                    {
                        matchIndex = j;
                    }
                }

                if (matchIndex == -1)
                {
                    // An unmatched row gets the filler value in every appended column.
                    for (; col < dataTable.Columns.Count; col++)
                    {
                        dataTable.Rows[i][col] = SomeDll.A(4876);
                    }
                }
                else
                {
                    for (int j = 0; j < table2.Columns.Count; j++)
                    {
                        if (j != keyIndex2)
                        {
                            // col advances only for non-key columns, matching the order in which
                            // those columns were added to the result.
                            dataTable.Rows[i][col] = table2.Rows[matchIndex][j].ToString();
                            col++;
                        }
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 合并统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string MergeStatisticDataWf(object dt, object historyTable, object historyTableNew)
        {
            JObject jObject = new JObject();
            JArray jArray = new JArray();
            string result;
            try
            {
                // With no source rows the data array is never added, so the result is an empty
                // JSON object.
                if (((DataTable)dt).Rows.Count > 0)
                {
                    foreach (DataRow myRow in ((DataTable)dt).Rows)
                    {
                        JObject itemObj = new JObject();
                        itemObj.Add(SomeDll.A(42740), myRow[SomeDll.A(42740)].ToString());
                        itemObj.Add(SomeDll.A(45374), myRow[SomeDll.A(45374)].ToString());
                        itemObj.Add(SomeDll.A(45406), myRow[SomeDll.A(45406)].ToString());
                        string rowCode = myRow[SomeDll.A(24446)].ToString();
                        // An empty code value is replaced by the filler value.
                        itemObj.Add(SomeDll.A(24446), rowCode.Length >= 1 ? rowCode : SomeDll.A(4876));
                        itemObj.Add(SomeDll.A(45324), myRow[SomeDll.A(45324)].ToString());
                        itemObj.Add(SomeDll.A(45348), myRow[SomeDll.A(45348)].ToString());

                        // Without history all four count fields hold the filler string instead of
                        // numbers.
                        if (historyTable == null || ((DataTable)historyTable).Rows.Count == 0)
                        {
                            itemObj.Add(SomeDll.A(45428), SomeDll.A(4876));
                            itemObj.Add(SomeDll.A(45462), SomeDll.A(4876));
                            itemObj.Add(SomeDll.A(45492), SomeDll.A(4876));
                            itemObj.Add(SomeDll.A(45528), SomeDll.A(4876));
                        }
                        else
                        {
                            // These queries are lazy and are evaluated by the Count calls below.
                            EnumerableRowCollection<DataRow> lastAll = ((DataTable)historyTable).AsEnumerable()
                                .Where((DataRow row) => row[SomeDll.A(42740)].ToString() == myRow[SomeDll.A(42740)].ToString());
                            EnumerableRowCollection<DataRow> newAll = ((DataTable)historyTableNew).AsEnumerable()
                                .Where((DataRow row) => row[SomeDll.A(42740)].ToString() == myRow[SomeDll.A(42740)].ToString());
                            EnumerableRowCollection<DataRow> newFilled = newAll
                                .Where((DataRow row) => row[SomeDll.A(42512)].ToString().IsNor());

                            // First the total matching rows, then distinct values of the grouped
                            // column; for example values a, a, b give 3 and 2.
                            itemObj.Add(SomeDll.A(45428), lastAll.Count());
                            itemObj.Add(SomeDll.A(45462), lastAll.GroupBy((DataRow row) => row[SomeDll.A(42512)].ToString()).Count());
                            itemObj.Add(SomeDll.A(45492), newAll.GroupBy((DataRow row) => row[SomeDll.A(42512)].ToString()).Count());
                            // Only rows that pass IsNor are counted in this last distinct-value
                            // total.
                            itemObj.Add(SomeDll.A(45528), newFilled.GroupBy((DataRow row) => row[SomeDll.A(42512)].ToString()).Count());
                        }
                        jArray.Add(itemObj);
                    }
                    jObject.Add(SomeDll.A(3830), jArray);
                }
                result = jObject.ToString();
            }
            catch (Exception ex)
            {
                // Any failure drops the array built so far, because it is attached to jObject only
                // after the loop.
                LogHelper.WriteLog(SomeDll.A(45562), ex);
                result = jObject.ToString();
            }
            return result;
        }

        /// <summary>
        /// 合并统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string MergeStatisticData(object jobj, object historyTable)
        {
            JObject jObject = new JObject();
            JArray jArray = new JArray();
            string result;
            try
            {
                // A missing property yields null, and calling ToString on it throws into the catch
                // below.
                JObject source = (JObject)jobj;
                if (CanAwake(source[SomeDll.A(3812)].ToString()))
                {
                    // The array is re-parsed from text, and each item is re-parsed too, so the
                    // added fields go onto copies and the caller's object is not changed.
                    JArray jArr = JArray.Parse(source[SomeDll.A(3830)].ToString());
                    foreach (JToken item in jArr)
                    {
                        JObject itemObj = JObject.Parse(item.ToString());
                        // Rows are matched to the item by comparing the text of the same key
                        // field.
                        EnumerableRowCollection<DataRow> lastAll = ((DataTable)historyTable).AsEnumerable()
                            .Where((DataRow row) => row[SomeDll.A(42740)].ToString() == itemObj[SomeDll.A(42740)].ToString());
                        EnumerableRowCollection<DataRow> lastFilled = lastAll
                            .Where((DataRow row) => row[SomeDll.A(42512)].ToString().IsNor());

                        itemObj.Add(SomeDll.A(45428), lastAll.Count());
                        itemObj.Add(SomeDll.A(45462), lastAll.GroupBy((DataRow row) => row[SomeDll.A(42512)].ToString()).Count());
                        // This version adds three count fields; the distinct count over the new
                        // history table is not produced here.
                        itemObj.Add(SomeDll.A(45528), lastFilled.GroupBy((DataRow row) => row[SomeDll.A(42512)].ToString()).Count());
                        jArray.Add(itemObj);
                    }
                    jObject.Add(SomeDll.A(3830), jArray);
                }
                result = jObject.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(SomeDll.A(45562), ex);
                result = jObject.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the result of IsA0 on the value, and returns false whenever that call throws,
        /// for example on a null value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CanAwake(object ua)
        {
            try
            {
                return ua.IsA0(SomeDll.A(45602));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
