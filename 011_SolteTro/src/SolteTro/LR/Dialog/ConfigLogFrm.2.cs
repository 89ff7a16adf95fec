/*
 * Finishes background log operations for the dialog and reads filtered log rows from a SQLite file
 * into a DSLog dataset. OnWorkerCompleted picks its branch from the worker's object[] result: a
 * "LoadData" result either starts a fresh search or merges the loaded dataset and refreshes the
 * user list, and export results are passed to display methods. LoadLog builds the log query from a
 * time range, a type and optional list and text filters, reformats BATCH rows, and gathers the
 * distinct users. The two methods share the fields lastCommand and logData and the filter
 * controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace SolteTro.LR.Dialog
{
    public partial class ConfigLogFrm : Form
    {
        /// <summary>
        /// The first element of the result array names the finished operation. Every path,
        /// including a cancel or an error, ends in the finally block.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBox.Show("数据操作失败，错误：" + e.Error.ToString());
                    return;
                }
                // A Result that is not an object[] throws here, and the catch below reports it.
                object[] result = (object[])e.Result;
                if (result[0].ToString() == "LoadData")
                {
                    // In the "OperaType" state the loaded data is not merged. lastCommand switches
                    // to "btnSearch" and a new load starts, so the next completion takes the merge
                    // branch.
                    if (lastCommand == "OperaType")
                    {
                        lastCommand = "btnSearch";
                        SearchLog();
                        SelectOperation(categoryComboBox.SelectedValue.ToString());
                        statusLabel.Text = GetLogCountText();
                        // RunWorkerAsync does not wait for the work, so the finally block still
                        // runs right after this call while the new load is in progress.
                        loadWorker.RunWorkerAsync(new object[] { startDatePicker.Value, endDatePicker.Value, categoryComboBox.SelectedValue });
                    }
                    else if (lastCommand == "btnSearch")
                    {
                        // Clearing first keeps rows from the previous search out of the merged
                        // result.
                        logData.Clear();
                        DSLog data = (DSLog)result[1];
                        logData.Merge(data);
                        // The user list is emptied only when nothing is selected, so a chosen user
                        // stays listed. The Contains check then adds each name only once.
                        if (fieldComboBox.SelectedIndex == -1)
                        {
                            fieldComboBox.Items.Clear();
                        }
                        foreach (DataRow dr in logData.User.Rows)
                        {
                            if (!fieldComboBox.Items.Contains(dr["OPERATION_USER"].ToString()))
                            {
                                fieldComboBox.Items.Add(dr["OPERATION_USER"].ToString());
                            }
                        }
                        ResetSearchInfo();
                    }
                }
                else if (result.Length == 2)
                {
                    if (result[0].ToString() == "Export")
                    {
                        ShowExportResult(result[1].ToString());
                    }
                }
                else if (result.Length == 1)
                {
                    if (result[0].ToString() == "ExcelExpory")
                    {
                        ShowExcelExportResult(GetExcelExportResult());
                    }
                }
                else
                {
                    ResetSearchInfo();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据操作失败，错误：" + ex.ToString());
            }
            finally
            {
                // Runs after every branch, so the switch is turned off and the search info reset
                // even after a cancel or a failure.
                ckINLogSwitch(false);
                ResetSearchInfo();
            }
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        private DSLog LoadLog(DateTime startTime, DateTime endTime, string type, string operaList, string searchText)
        {
            // The caller always gets a DSLog back. It is empty when no database path is found or
            // the query fails before any row is read.
            DSLog dsLog = new DSLog();
            string sqlPath = GetLogDbPath(true);
            if (sqlPath == null)
            {
                return dsLog;
            }
            try
            {
                // Paired with EndLogQuery in the finally block, so the end call runs whether the
                // query succeeds or throws.
                BeginLogQuery();
                using (SQLiteConnection connection = new SQLiteConnection(GetConnectionString(sqlPath)))
                {
                    connection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        SQLiteParameter timeStart = new SQLiteParameter("@START", DbType.DateTime);
                        SQLiteParameter timeEnd = new SQLiteParameter("@END", DbType.DateTime);
                        SQLiteParameter TYPE = new SQLiteParameter("@TYPE", DbType.String);
                        string _operaList = "";
                        string _search = "";
                        if (!string.IsNullOrEmpty(operaList))
                        {
                            // The list is placed straight into the SQL text as an IN clause, in
                            // whatever form SetSearchConditionJH returns.
                            _operaList = " AND OPERATION_LIST IN (" + SetSearchConditionJH(operaList) + ") ";
                        }
                        if (!string.IsNullOrEmpty(searchText))
                        {
                            // The text is bound once as @SEARCH and wrapped in '%' inside SQL, so
                            // it matches a substring of either column.
                            _search = " AND (LOCAL_TOOLSBILL LIKE '%' || @SEARCH || '%' OR OPERATION_CONTENT LIKE '%' || @SEARCH || '%') ";
                            SQLiteParameter search = new SQLiteParameter("@SEARCH", DbType.String);
                            search.Value = searchText;
                            cmd.Parameters.Add(search);
                        }
                        cmd.Parameters.Add(timeStart);
                        cmd.Parameters.Add(timeEnd);
                        cmd.Parameters.Add(TYPE);
                        timeStart.Value = startTime;
                        timeEnd.Value = endTime;
                        TYPE.Value = type;
                        // Both time bounds are inclusive, and the optional clauses are appended
                        // after the fixed conditions.
                        string selectQuery = @"SELECT * FROM LOG WHERE OPERATION_TIME >=@START AND OPERATION_TIME <=@END AND TYPE=@TYPE " + _operaList + _search;
                        cmd.CommandText = selectQuery + "";
                        using (SQLiteDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                DataRow logRow = dsLog.Log.NewRow();
                                // The raw value is kept for the BATCH comparison, while the stored
                                // column holds the hex2unicode form.
                                string operation = r["OPERATION_LIST"].ToString();
                                logRow["ID"] = r["ID"];
                                logRow["TYPE"] = r["TYPE"];
                                logRow["OPERATION_TIME"] = r["OPERATION_TIME"];
                                logRow["OPERATION_LIST"] = hex2unicode(operation);
                                logRow["LOCAL_TOOLSBILL"] = r["LOCAL_TOOLSBILL"];
                                logRow["LOCAL_SERVER_STATUS"] = r["LOCAL_SERVER_STATUS"];
                                if (operation == "BATCH")
                                {
                                    // Pieces split on '|' are joined again with full-width commas,
                                    // and the first piece gets the details prefix. For example,
                                    // "A|B" becomes "，详细信息：A，B". An empty field stays empty
                                    // because the emptiness check looks at the whole field.
                                    string[] billArray = r["LOCAL_TOOLSBILL"].ToString().Split('|');
                                    for (int i = 0; i < billArray.Length; i++)
                                    {
                                        string bill = string.IsNullOrEmpty(r["LOCAL_TOOLSBILL"].ToString()) ? "" : (i == 0 ? "，详细信息：" : "，") + billArray[i];
                                        logRow["LOCAL_TOOLSBILL"] = i == 0 ? bill : logRow["LOCAL_TOOLSBILL"] + bill;
                                    }
                                    string[] statusarray = r["LOCAL_SERVER_STATUS"].ToString().Split('|');
                                    for (int i = 0; i < statusarray.Length; i++)
                                    {
                                        string status = string.IsNullOrEmpty(r["LOCAL_SERVER_STATUS"].ToString()) ? "" : (i == 0 ? "，详细信息：" : "，") + statusarray[i];
                                        logRow["LOCAL_SERVER_STATUS"] = i == 0 ? status : logRow["LOCAL_SERVER_STATUS"] + status;
                                    }
                                }
                                logRow["REMARK"] = r["REMARK"];
                                logRow["TASK_QUANTITY"] = r["TASK_QUANTITY"];
                                logRow["PENDING_QUANTITY"] = r["PENDING_QUANTITY"];
                                logRow["COMPLETED_QUANTITY"] = r["COMPLETED_QUANTITY"];
                                // The same details prefix is added here, and an empty content
                                // value stays empty.
                                logRow["OPERATION_CONTENT"] = string.IsNullOrEmpty(r["OPERATION_CONTENT"].ToString()) ? "" : "，详细信息：" + r["OPERATION_CONTENT"];
                                // BATCH rows show the current user's name, while the User table
                                // below still records the stored OPERATION_USER.
                                logRow["OPERATION_USER"] = r["OPERATION_LIST"].ToString() == "BATCH" ? GetCurrentUserName() : r["OPERATION_USER"];
                                // A value that Convert.ToDecimal cannot convert throws here.
                                // Reading then stops in the catch, and only the rows added so far
                                // are returned.
                                logRow["Cost"] = Convert.ToDecimal(r["Cost"]);
                                dsLog.Log.Rows.Add(logRow);
                                // The lookup by OPERATION_USER makes each user appear once in the
                                // User table.
                                if (dsLog.User.FindByOPERATION_USER(r["OPERATION_USER"].ToString()) == null)
                                {
                                    dsLog.User.Rows.Add(new object[] { r["OPERATION_USER"].ToString() });
                                }
                            }
                        }
                    }

                }
                return dsLog;
            }
            catch (Exception ex)
            {
                // After the message the method falls through to the final return with whatever
                // rows were read.
                MessageBox.Show("获取日志信息失败，错误：" + ex.ToString());
            }
            finally
            {
                EndLogQuery();
            }
            return dsLog;
        }
    }
}
