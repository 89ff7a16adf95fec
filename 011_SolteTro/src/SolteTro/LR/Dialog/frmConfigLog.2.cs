/*
 * Handles the end of the form's background loading and reads configuration log entries from a
 * local SQLite file into a DSLog dataset. The completion handler branches on the tag in the first
 * element of the worker's object[] result and on the GWg6IdP3eh6 stage field. A "GetAllDepartment"
 * result with an empty stage moves the stage to "GetListLog", fills the department and device
 * lists and starts t7D6IIuBy2f. A later "GetAllDepartment" result in that stage merges the DSLog
 * in args[1] into tE66IQwFF32. GetListLog runs a filtered query and reshapes each row, adding path
 * prefixes and joined lists for "Recursion" entries.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using SolteTro.LR.WebServices;
using SolteTro.LR.DS;
using System.Linq;
using SolteTro;

namespace SolteTro.LR.Dialog
{
    public partial class frmConfigLog : Form
    {
        #region WorkerCompleted
        /// <summary>
        /// Each early return still passes through the finally block, so the wait cursor is reset
        /// and EndLoading runs on every path, including cancellation and errors.
        /// </summary>
        private void bwLoadData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled) { return; }
                // An exception thrown inside the worker arrives here as e.Error rather than being
                // raised, so it is shown to the user and no result is read.
                if (e.Error != null)
                {
                    ShowErrorMessage("Lỗi sử lý có nội dung" + Environment.NewLine + e.Error.ToString());
                    return;
                }
                // The result is expected to be an object[] whose first element is a text tag; its
                // length and tag choose the branch below.
                object[] args = (object[])e.Result;
                if (args[0].ToString() == "GetAllDepartment")
                {
                    // GWg6IdP3eh6 acts as a stage marker. An empty value means the first pass,
                    // which sets it to "GetListLog" before starting the next load, so the same tag
                    // read later takes the merge branch instead.
                    if (GWg6IdP3eh6 == "")
                    {
                        GWg6IdP3eh6 = "GetListLog";
                        LoadDepartment();
                        // JmP6Ia6DUsP must already have a selected item at this point, because
                        // SelectedItem.ToString() is called on it.
                        LoadDevice(JmP6Ia6DUsP.SelectedItem.ToString());
                        KSX6IVFsGjN.Text = clsFuncLogin.GetLanguageWord(115, "Downloading ...");
                        // The second worker gets the two date values and the selected item as its
                        // argument array, in that order.
                        t7D6IIuBy2f.RunWorkerAsync(new object[] { xTk6I4pqtGi.Value, ppT6InyFXfd.Value, JmP6Ia6DUsP.SelectedItem });
                    }
                    else if (GWg6IdP3eh6 == "GetListLog")
                    {
                        // Clearing before Merge replaces the earlier log data instead of adding to
                        // it.
                        tE66IQwFF32.Clear();
                        DSLog ds = (DSLog)args[1];
                        tE66IQwFF32.Merge(ds);
                        // The type list is emptied only when nothing is selected. When an item is
                        // selected, the existing entries and the selection are kept, and new type
                        // names are only appended.
                        if (Lr36ILfL3CH.SelectedIndex == -1)
                        {
                            Lr36ILfL3CH.Items.Clear();
                        }
                        // The Contains check stops a type name that is already listed from being
                        // added twice.
                        foreach (DataRow dr in tE66IQwFF32.Types.Rows)
                        {
                            if (!Lr36ILfL3CH.Items.Contains(dr["TypeName"].ToString()))
                            {
                                this.Lr36ILfL3CH.Items.Add(dr["TypeName"].ToString());
                            }
                        }
                        EndLoading();
                    }
                }
                else if (args.Length == 2)
                {
                    // A two-element "GetListDevice" result carries a message text in args[1],
                    // which is shown as information.
                    if (args[0].ToString() == "GetListDevice")
                    {
                        ShowInfoMessage(args[1].ToString());
                        return;
                    }
                }
                else if (args.Length == 1)
                {
                    // A one-element "GetListLog" result means no rows came back, so the localized
                    // "Nodata" message is shown.
                    if (args[0].ToString() == "GetListLog")
                    {
                        ShowInfoMessage(GetLanguageWord(17, "Nodata"));
                        return;
                    }
                }
                else
                {
                    EndLoading();
                }
            }
            catch (System.Exception ex)
            {
                ShowErrorMessage("Lỗi sử lý có nội dung" + Environment.NewLine + ex.ToString());
            }
            finally
            {
                // This runs after every branch, including the returns above, so the cursor and the
                // loading state are always restored.
                this.UseWaitCursor = false;
                EndLoading();
            }
        }
        #endregion
        #region Initial
        private DSLog GetListLog(DateTime From, DateTime To, string UserI, string Task, string Department)
        {

            DSLog dsReturn = new DSLog();
            string strDBPath = @"DBConfigServer.sqlite";
            if (strDBPath == null) { return dsReturn; }
            try
            {
                // The database is a relative file name, so it is resolved against the process's
                // current working directory.
                SQLiteConnection sqlConnection = new SQLiteConnection("Data Source=" + strDBPath);
                using (sqlConnection)
                {
                    sqlConnection.Open();
                    using (SQLiteCommand sqlCommand = new SQLiteCommand(sqlConnection))
                    {
                        SQLiteParameter pFromDate = new SQLiteParameter("@FromDate", DbType.DateTime);
                        SQLiteParameter pToDate = new SQLiteParameter("@ToDate", DbType.DateTime);
                        SQLiteParameter pUserID = new SQLiteParameter("@UserID", DbType.String);
                        // Where and Whr stay empty unless their filter values are non-empty, so a
                        // null or empty Task or Department does not filter on that column.
                        string Where = "";
                        string Whr = "";
                        if (!string.IsNullOrEmpty(Task))
                        {
                            Where = " and Task = @Task";
                            sqlCommand.Parameters.AddWithValue("@Task", Task);
                        }
                        if (!string.IsNullOrEmpty(Department))
                        {
                            // A row passes the department filter when Department matches exactly,
                            // when Department starts with 'ThePlace', or when DeviceID contains
                            // the given text. For example, Department "A1" matches DeviceID
                            // "X-A1-9".
                            Whr = " And(Department = @Department or Department  Like 'ThePlace%' OR  DeviceID LIKE '%' || @Department || '%')";
                            sqlCommand.Parameters.AddWithValue("@Department", Department);
                        }

                        sqlCommand.Parameters.Add(pFromDate);
                        sqlCommand.Parameters.Add(pToDate);
                        sqlCommand.Parameters.Add(pUserID);
                        pFromDate.Value = From;
                        pToDate.Value = To;
                        pUserID.Value = UserI;
                        // BETWEEN includes both dates. Description holds DeviceID only for the
                        // listed task prefixes and is '' for any other task. An empty NickName
                        // becomes the last 13 characters of DeviceID, so "ABC1234567890123" gives
                        // "1234567890123". Rows with an empty TypeName are dropped.
                        string strSQL = "Select distinct Datetime,Task,UserID,DeviceID,case when Task like 'BioIDIU_%' or Task like 'BioServer%' or Task like 'BioTouch%' or Task like 'MACIU_%'  or Task like 'BioFaceW%'  or Task like 'FaceAI%'  or Task like 'FAU_PassDivece%' OR Task like 'FaceNVIU_%' then DeviceID else '' end as Description,case when NickName = '' then substr(DeviceID,-13,13) else NickName end as NickName,Department,ServerPath,FileName,Result,FilePath,TypeName,TypeId from DSLog WHERE DateTime BETWEEN @FromDate and @ToDate and TypeName <> '' " + Where + Whr + " and UserID = @UserID order by Datetime DESC, Task";
                        sqlCommand.CommandText = strSQL;
                        using (SQLiteDataReader dr = sqlCommand.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                DataRow drRow = dsReturn.Lists.NewRow();
                                string strDeviceID = dr["DeviceID"].ToString();
                                drRow["DateTime"] = dr["DateTime"];
                                drRow["Task"] = dr["Task"];
                                drRow["UserID"] = dr["UserID"];
                                // The raw DeviceID is kept in strDeviceID for the "Recursion"
                                // checks, while the stored column gets the value from
                                // GetDeviceName.
                                drRow["DeviceID"] = GetDeviceName(strDeviceID);
                                drRow["Description"] = dr["Description"];
                                drRow["NickName"] = dr["NickName"];
                                // For "Recursion" rows, Description and NickName hold
                                // '|'-separated lists. The first item gets the
                                // "/Admin/Log/DeviceID/" prefix and the rest are joined with ", ",
                                // so "A|B" becomes "/Admin/Log/DeviceID/A, B". An empty source
                                // stays "".
                                if (strDeviceID == "Recursion")
                                {
                                    string[] arrDescription = dr["Description"].ToString().Split(new char[] { '|' });
                                    string[] arrNickName = dr["NickName"].ToString().Split(new char[] { '|' });
                                    for (int i = 0; i < arrDescription.Length; i++)
                                    {
                                        if (i == 0)
                                        {
                                            drRow["Description"] = (string.IsNullOrEmpty(dr["Description"].ToString()) ? "" : "/Admin/Log/DeviceID/" + arrDescription[i]);
                                        }
                                        else
                                        {
                                            drRow["Description"] = drRow["Description"] + (string.IsNullOrEmpty(dr["Description"].ToString()) ? "" : ", " + arrDescription[i]);
                                        }
                                    }
                                    for (int i = 0; i < arrNickName.Length; i++)
                                    {
                                        if (i == 0)
                                        {
                                            drRow["NickName"] = (string.IsNullOrEmpty(dr["NickName"].ToString()) ? "" : "/Admin/Log/DeviceID/" + arrNickName[i]);
                                        }
                                        else
                                        {
                                            drRow["NickName"] = drRow["NickName"] + (string.IsNullOrEmpty(dr["NickName"].ToString()) ? "" : ", " + arrNickName[i]);
                                        }
                                    }
                                }
                                drRow["Department"] = dr["Department"];
                                drRow["ServerPath"] = dr["ServerPath"];
                                drRow["FileName"] = dr["FileName"];
                                drRow["Result"] = dr["Result"];
                                // FilePath gets the same prefix only when it is non-empty, so an
                                // empty path stays "".
                                drRow["FilePath"] = (string.IsNullOrEmpty(dr["FilePath"].ToString()) ? "" : "/Admin/Log/DeviceID/" + dr["FilePath"]);
                                // "Recursion" rows show the fixed Global name in Lists, but the
                                // Types table below is keyed by the query's original TypeName.
                                drRow["TypeName"] = (dr["DeviceID"].ToString() == "Recursion" ? Global.ConstFieldConfigLogRecursionName : dr["TypeName"]);
                                drRow["TypeId"] = Convert.ToInt32(dr["TypeId"]);
                                dsReturn.Lists.Rows.Add(drRow);
                                // FindByTypeName returns null for a name not yet added, so each
                                // original TypeName enters Types only once.
                                if (dsReturn.Types.FindByTypeName(dr["TypeName"].ToString()) == null)
                                {
                                    dsReturn.Types.Rows.Add(new object[] { dr["TypeName"].ToString() });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a query error the message is shown, and the rows read so far are still
                // returned instead of an exception being thrown.
                ShowErrorMessage("Lỗi truy vấn SQLite" + Environment.NewLine + ex.ToString());
            }
            finally
            {
                // A full garbage collection is forced after every call, whether the query
                // succeeded or failed.
                GC.Collect();
            }
            return dsReturn;
        }
        #endregion
    }
}
