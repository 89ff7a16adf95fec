/*
 * Exports account logs, customer-service login logs, custom IP records and desk-user rows to
 * Excel, and imports desk users or bulk password changes from Excel. Each file dialog runs on a
 * separate STA thread that the caller joins, so the calling method blocks until the user picks a
 * path; most of the slow work is then queued to the thread pool between WeChatDataService.GetText
 * and Hide. Imports read the first sheet, rename its first nine columns to fixed names, and reject
 * the file unless the original headers matched those names in order. They then overwrite fixed
 * fields, serialize the whole table to JSON and POST it to helloadmin/dumpdeskuser. Status strings
 * returned to the caller start with a digit code such as "0", "1" or "2", followed by a message or
 * a JSON payload.
 */
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {

        #region 导出

        /// <summary>
        /// 导出账号日志
        /// </summary>
        public void exportexcel(string strStrTime, string strEndTime)
        {
            // Written by the dialog lambda and read after Join; it stays null when the user
            // cancels.
            string foldPath = null;
            // Windows Forms dialogs need a single-threaded apartment, so the dialog gets its own
            // thread whose apartment state can be set.
            Thread thread = new Thread(() =>
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "Excel File(*.xls)|*.xls";
                save.FileName = string.Format("账号日志{0}_{1}.xls", strStrTime, strEndTime);
                if (save.ShowDialog() == DialogResult.OK)
                {
                    foldPath = save.FileName;
                }
            });
            // SetApartmentState must be called before Start, because it throws once the thread is
            // running.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks the caller until the dialog closes, so foldPath is read only after the
            // lambda has finished writing it.
            thread.Join();
            // A cancelled dialog or an empty file name ends the call without exporting anything.
            if (string.IsNullOrEmpty(foldPath))
            {
                return;
            }

            // The export runs on a pool thread, so this method returns before the file is written;
            // the finally block hides the progress indicator even if the export throws.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                WeChatDataService.GetText("请稍后...");
                try
                {
                    GetAccounteLogDataTable(foldPath, strStrTime, strEndTime);
                }
                finally
                {
                    WeChatDataService.Hide();
                }
            }, null);
        }

        /// <summary>
        /// 导出客服登录日志
        /// </summary>
        public void exportexcel(string strStrTime, string strEndTime, string bigid)
        {
            string foldPath = null;
            Thread thread = new Thread(() =>
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "Excel File(*.xls)|*.xls";
                save.FileName = string.Format("客服登录日志{0}_{1}.xls", strStrTime, strEndTime);
                if (save.ShowDialog() == DialogResult.OK)
                {
                    foldPath = save.FileName;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (string.IsNullOrEmpty(foldPath))
            {
                return;
            }

            // Unlike the two-argument overload, this export runs on the calling thread, so the
            // method returns only after GetCustomerLoginLogDataTable has finished.
            WeChatDataService.GetText("请稍后...");
            try
            {
                GetCustomerLoginLogDataTable(foldPath, strStrTime, strEndTime, bigid);
            }
            finally
            {
                WeChatDataService.Hide();
            }
        }

        /// <summary>
        /// 导出自定义ip
        /// </summary>
        public void exportipexcel()
        {
            // jn carries the chosen path into the work item as its state argument; it stays null
            // on cancel.
            object[] jn = null;
            string foldPath = null;
            Thread thread = new Thread(() =>
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "Excel File(*.xls)|*.xls";
                save.FileName = "自定义IP记录.xls";
                if (save.ShowDialog() == DialogResult.OK)
                {
                    foldPath = save.FileName;
                    // An empty name leaves jn null, so the single jn check after Join covers both
                    // cancel and an empty path.
                    if (string.IsNullOrEmpty(foldPath))
                    {
                        return;
                    }
                    jn = new object[] { foldPath };
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (jn == null)
            {
                return;
            }

            ThreadPool.QueueUserWorkItem((a) => {
                WeChatDataService.GetText("请稍后...");
                try
                {
                    DataTable dt = GetCustominfodataDataTable();
                    // The path is read back from the state object a, not from the captured
                    // foldPath.
                    string fileName = (string)((object[])a)[0];
                    ToExcel(fileName, dt);
                }
                finally
                {
                    WeChatDataService.Hide();
                }
            }, jn);
        }

        #endregion

        #region 客服导入

        /// <summary>
        /// Shared by exportexcelimportcustomer(bigid) and exportexcelimportcustomerMul. The sheet
        /// needs at least nine columns, or the column indexer throws before the header check runs;
        /// status prefix "0" means success and "2" means failure.
        /// </summary>
        private string exportexcelimportcustomer(string bigid, string foldPath)
        {
            string resultMsg = "0客服信息导入成功！";
            DataSet ds = ExcelTool.ExcelToDataSet(foldPath);
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return "2无法读取到导入客服信息!";
            DataTable dt = ds.Tables[0];
            //防止重名
            string tmp = dt.Columns[0].ColumnName;
            // The first nine columns are renamed to fixed names so the row writes below can
            // address them by name. The original headers are kept for the comparison that follows.
            dt.Columns[0].ColumnName = "id";
            string tmp1 = dt.Columns[1].ColumnName;
            dt.Columns[1].ColumnName = "name";
            string tmp2 = dt.Columns[2].ColumnName;
            dt.Columns[2].ColumnName = "friendlycode";
            string tmp3 = dt.Columns[3].ColumnName;
            dt.Columns[3].ColumnName = "mobile";
            string tmp4 = dt.Columns[4].ColumnName;
            dt.Columns[4].ColumnName = "qq";
            string tmp5 = dt.Columns[5].ColumnName;
            dt.Columns[5].ColumnName = "email";
            string tmp6 = dt.Columns[6].ColumnName;
            dt.Columns[6].ColumnName = "pw";
            string tmp7 = dt.Columns[7].ColumnName;
            dt.Columns[7].ColumnName = "role";
            string tmp8 = dt.Columns[8].ColumnName;
            dt.Columns[8].ColumnName = "deskuserid";

            // The file is accepted only if its original headers were exactly these nine names in
            // this order, as in an exported file.
            if (tmp != "id" || tmp1 != "name" || tmp2 != "friendlycode" || tmp3 != "mobile" || tmp4 != "qq" || tmp5 != "email" || tmp6 != "pw" || tmp7 != "role" || tmp8 != "deskuserid")
            {
                return "2导入文件列头与导出文件列头不一致！";
            }
            foreach (DataRow dr in dt.Rows)
            {
                // The roleid, parentid, status, whisker, isrobot, chatnum and maxcustomer columns
                // must also be in the sheet, or the DataRow indexer throws. The role and
                // deskuserid values read from the file are replaced with 0, and each row is
                // attached to bigid as its parent.
                dr["roleid"] = 0;
                dr["parentid"] = bigid;
                dr["role"] = 0;
                dr["deskuserid"] = 0;
                dr["status"] = 0;
                dr["whisker"] = 0;
                dr["isrobot"] = 0;
                dr["chatnum"] = 0;
                dr["maxcustomer"] = 5;
            }
            // The whole table goes out as one JSON body. The response is not inspected, so the
            // success message is returned whatever the server answers.
            byte[] bufs = Encoding.UTF8.GetBytes(JsonTool.ToJson(dt));
            HttpWebResponseUtility.CreatePostHttpResponse(WeChatDataService.Http + "helloadmin/dumpdeskuser", bufs);
            return resultMsg;
        }

        /// <summary>
        /// Returns "0" followed by the JSON of GetDeskUserCfg(0, 0) on every non-throwing path
        /// after a file is chosen. The helper's own status message is not part of the result.
        /// </summary>
        public string exportexcelimportcustomer(string bigid)
        {
            DataTable dt = null;

            try
            {
                string foldPath = null;
                Thread thread = new Thread(() =>
                {
                    SaveFileDialog save = new SaveFileDialog();
                    save.Filter = "Excel File(*.xls)|*.xls";
                    bool isShowOk = save.ShowDialog() == DialogResult.OK;
                    if (!isShowOk) return;
                    foldPath = save.FileName;
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

                // This message has no digit prefix, unlike the other results of this method.
                if (string.IsNullOrEmpty(foldPath)) return "选择客服Excel失败";

                string resultMsg = exportexcelimportcustomer(bigid, foldPath);

                dt = GetDeskUserCfg(0, 0);
            }
            catch (Exception ex)
            {
                // Covers exceptions from the import helper, the HTTP post and the reload, all of
                // which run on this thread.
                return "处理异常，请稍后重试:" + ex.Message;
            }
           

            return "0"+ JsonTool.ToJson(dt);           
        }

        /// <summary>
        /// The result is "1" on cancel, otherwise "0" plus the helper's message. For example, a
        /// header mismatch yields "02" followed by the mismatch text, and success yields "00"
        /// followed by the success text.
        /// </summary>
        public string exportexcelimportcustomerMul(string bigid)
        {
            string foldPath = null;
            bool isCancel = false;
            Thread thread = new Thread(() =>
            {
                OpenFileDialog save = new OpenFileDialog();
                save.Filter = "Excel File(*.xls)|*.xls";
                bool isShowOk = save.ShowDialog() == DialogResult.OK;
                if (isShowOk == false)
                {
                    isCancel = true;
                    return;
                }
                foldPath = save.FileName;
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (isCancel)
            {
                return "1";
            }
            string resultMsg=exportexcelimportcustomer(bigid, foldPath);
            return "0"+resultMsg;
        }

        /// <summary>
        /// 导出客服Excel
        /// </summary>
        public int exportexceldown(int bigoldpid)
        {
            // The dialog is shown directly on the calling thread, so the caller must already be on
            // an STA thread.
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Excel File(*.xls)|*.xls";
            bool isShowOk = save.ShowDialog() == DialogResult.OK;
            if (isShowOk == false)
            {
                // The result is 1 on cancel or an empty name, and 0 once the export is queued, not
                // when the file is complete.
                return 1;
            }
            string foldPath = save.FileName;
            if (string.IsNullOrEmpty(foldPath))
            {
                return 1;
            }
            ThreadPool.QueueUserWorkItem((a) => {
                WeChatDataService.GetText("请稍后...");
                try
                {
                    DataTable dt = GetDeskUserCfg();
                    DataTable dtnew = new DataTable();
                    // The ItemArray copy below relies on dtnew having the same column layout as
                    // dt.
                    CloneDateTableSchemaAndDt(ref dtnew, dt);
                    foreach (DataRow row in dt.Rows)
                    {
                        // Skips the row whose id equals bigoldpid, for example the row with id "3"
                        // when bigoldpid is 3. A null or DBNull parentid concatenates to "", so
                        // such rows are skipped as well.
                        if (row["id"].ToString() == bigoldpid.ToString())
                            continue;

                        if (string.IsNullOrEmpty(row["parentid"] + ""))
                            continue;

                        DataRow dr = dtnew.NewRow();
                        dr.ItemArray = row.ItemArray;
                        dtnew.Rows.Add(dr);
                    }

                    // When no rows remain, no file is created; the finally block still hides the
                    // indicator.
                    if (dtnew.Rows.Count == 0)
                    {
                        return;
                    }

                    // These internal columns are dropped so the sheet holds only the remaining
                    // user fields. Remove throws if any of these columns is absent from the loaded
                    // table.
                    dtnew.Columns.Remove("id");
                    dtnew.Columns.Remove("roleid");
                    dtnew.Columns.Remove("parentid");
                    dtnew.Columns.Remove("status");
                    dtnew.Columns.Remove("whisker");
                    dtnew.Columns.Remove("isrobot");
                    dtnew.Columns.Remove("chatnum");
                    dtnew.Columns.Remove("customer");
                    dtnew.Columns.Remove("maxcustomer");

                    string fileName = foldPath;
                    ToExcel(fileName, dtnew);
                }
                finally
                {
                    WeChatDataService.Hide();
                }
            }, null);
            return 0;
        }



        /// <summary>
        /// 筛选导出客服Excel
        /// </summary>
        public int exportexceldownWithRole(int bigoldpid, int role)
        {
            // As in exportexceldown, the dialog runs on the calling thread, which therefore must
            // be STA.
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Excel File(*.xls)|*.xls";
            bool isShowOk = save.ShowDialog() == DialogResult.OK;
            if (isShowOk == false)
            {
                return 1;
            }
            string foldPath = save.FileName;
            if (string.IsNullOrEmpty(foldPath))
            {
                return 1;
            }
            ThreadPool.QueueUserWorkItem((a) => {
                WeChatDataService.GetText("请稍后...");
                try
                {
                    DataTable dt = GetDeskUserCfg();
                    DataTable dtnew = new DataTable();
                    CloneDateTableSchemaAndDt(ref dtnew, dt);
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["id"].ToString() == bigoldpid.ToString())
                            continue;

                        if (string.IsNullOrEmpty(row["parentid"] + ""))
                            continue;

                        // Role codes 0, 1 and 2 map to display labels; any other value stays as
                        // its raw text, for example "5".
                        string befRole = row["role"] + "";
                        if (row["role"] + "" == "0")
                        {
                            befRole = "普通客服";
                        }
                        if (row["role"] + "" == "1")
                        {
                            befRole = "客服管理员";
                        }
                        if (row["role"] + "" == "2")
                        {
                            befRole = "超级管理员";
                        }
                        // An empty parentbeforrole lets every remaining row through. Otherwise the
                        // row's parentid must be in the collection. The row is then kept if
                        // getParentidNameRole returns an empty string for it, or if the returned
                        // string contains the row's role label. For example, a return of
                        // "普通客服,客服管理员" keeps role 1 rows and drops role 2 rows.
                        if (parentbeforrole.Count != 0)
                        {
                            if (parentbeforrole.Contains(row["parentid"] + ""))
                            {
                                if (string.IsNullOrEmpty(getParentidNameRole(row["parentid"] + "", parentbeforrole)))
                                {
                                    DataRow dr = dtnew.NewRow();
                                    dr.ItemArray = row.ItemArray;
                                    dtnew.Rows.Add(dr);
                                }
                                else
                                {
                                    if (getParentidNameRole(row["parentid"] + "", parentbeforrole).Contains(befRole))
                                    {
                                        DataRow dr = dtnew.NewRow();
                                        dr.ItemArray = row.ItemArray;
                                        dtnew.Rows.Add(dr);
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }

                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            DataRow dr = dtnew.NewRow();
                            dr.ItemArray = row.ItemArray;
                            dtnew.Rows.Add(dr);
                        }
                    }
                    // Clearing here makes the parent filter apply to one export only. The clear is
                    // skipped if the loop throws, and there is no empty-result check here, so a
                    // sheet with no rows can be written.
                    parentbeforrole.Clear();
                    dtnew.Columns.Remove("id");
                    dtnew.Columns.Remove("roleid");
                    dtnew.Columns.Remove("parentid");
                    dtnew.Columns.Remove("status");
                    dtnew.Columns.Remove("whisker");
                    dtnew.Columns.Remove("isrobot");
                    dtnew.Columns.Remove("chatnum");
                    dtnew.Columns.Remove("customer");
                    dtnew.Columns.Remove("maxcustomer");

                    string fileName = foldPath;
                    ToExcel(fileName, dtnew);
                }
                finally
                {
                    WeChatDataService.Hide();
                }
            }, null);
            return 0;
        }


        /// <summary>
        /// 导入客服Excel Parentid为0
        /// </summary>
        public string exportexcelimport1()
        {
            // Same import flow as the private helper, but rows get parentid 0 and also need
            // password1 and v columns. Cancel, an unreadable file and a header mismatch all return
            // "", and "0" is returned after the post.
            DataTable dt = null;

            string foldPath = null;
            bool isCancel = false;
            Thread thread = new Thread(() =>
            {
                OpenFileDialog save = new OpenFileDialog();
                save.Filter = "Excel File(*.xls)|*.xls";
                bool isShowOk = save.ShowDialog() == DialogResult.OK;
                if (isShowOk == false)
                {
                    isCancel = true;
                    return;
                }
                foldPath = save.FileName;
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (isCancel)
            {
                return "";
            }
            DataSet ds = ExcelTool.ExcelToDataSet(foldPath);
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return "";
            dt = ds.Tables[0];
            //防止重名
            string tmp = dt.Columns[0].ColumnName;
            dt.Columns[0].ColumnName = "id";
            string tmp1 = dt.Columns[1].ColumnName;
            dt.Columns[1].ColumnName = "name";
            string tmp2 = dt.Columns[2].ColumnName;
            dt.Columns[2].ColumnName = "friendlycode";
            string tmp3 = dt.Columns[3].ColumnName;
            dt.Columns[3].ColumnName = "mobile";
            string tmp4 = dt.Columns[4].ColumnName;
            dt.Columns[4].ColumnName = "qq";
            string tmp5 = dt.Columns[5].ColumnName;
            dt.Columns[5].ColumnName = "email";
            string tmp6 = dt.Columns[6].ColumnName;
            dt.Columns[6].ColumnName = "pw";
            string tmp7 = dt.Columns[7].ColumnName;
            dt.Columns[7].ColumnName = "role";
            string tmp8 = dt.Columns[8].ColumnName;
            dt.Columns[8].ColumnName = "deskuserid";

            if (tmp != "id" || tmp1 != "name" || tmp2 != "friendlycode" || tmp3 != "mobile" || tmp4 != "qq" || tmp5 != "email" || tmp6 != "pw" || tmp7 != "role" || tmp8 != "deskuserid")
            {
                return "";
            }
            foreach (DataRow dr in dt.Rows)
            {
                dr["roleid"] = 0;
                dr["parentid"] = 0;
                dr["role"] = 0;
                dr["deskuserid"] = 0;
                dr["status"] = 0;
                dr["whisker"] = 0;
                dr["isrobot"] = 0;
                dr["chatnum"] = 0;
                dr["maxcustomer"] = 5;
                dr["password1"] = "";
                dr["v"] = "";
            }
            byte[] bufs = Encoding.UTF8.GetBytes(JsonTool.ToJson(dt));
            HttpWebResponseUtility.CreatePostHttpResponse(WeChatDataService.Http + "helloadmin/dumpdeskuser", bufs);
            return "0";
        }

        /// <summary>
        /// 批量修改客服密码
        /// </summary>
        public void exceldeskuserpwupdate()
        {
            // This dialog also opens on the calling thread, and unlike the others its filter
            // accepts both .xls and .xlsx.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel Files|*.xls;*.xlsx";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string excelFilePath = dialog.FileName;
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    WeChatDataService.GetText("请稍后...");
                    try
                    {
                        // The same xlsxhelp instance reads the workbook and then sends the per-row
                        // requests.
                        xlsxhelp xh = new xlsxhelp();
                        // One dictionary is reused for every row; both keys are overwritten on
                        // each pass, so each request carries only the current row's values.
                        Dictionary<string, object> parsemap = new Dictionary<string, object>();
                        Newtonsoft.Json.Linq.JToken resulttoken = null;
                        bool isRead = xh.ExcelStreamReadCustomerWW(excelFilePath, out resulttoken);
                        if (isRead == true && resulttoken != null)
                        {
                            foreach (Newtonsoft.Json.Linq.JToken o in resulttoken)
                            {
                                // Each value is serialized as a JSON string literal, so a password
                                // abc is sent as "abc" with its quotes. A missing field
                                // concatenates to an empty string and is sent as "".
                                parsemap["pw"] = Newtonsoft.Json.JsonConvert.SerializeObject(o["WangWangPassword"] + "");
                                parsemap["deskuserid"] = Newtonsoft.Json.JsonConvert.SerializeObject(o["AutoSayId"] + "");

                                byte[] httprecbyte = null;
                                string httprecstr = null;
                                // One request per row goes to this fixed local address rather than
                                // to WeChatDataService.Http. The response bytes and text are not
                                // used.
                                xh.ExcelStreamWStr("http://127.0.0.1:8081/helloadmin/updatedeskuserpw", parsemap, out httprecbyte, out httprecstr);
                            }

                        }


                    }
                    finally
                    {
                        // Hides the progress indicator even when reading or posting throws partway
                        // through the rows.
                        WeChatDataService.Hide();
                    }
                }, null);

            }
        }
        #endregion
    }
}
