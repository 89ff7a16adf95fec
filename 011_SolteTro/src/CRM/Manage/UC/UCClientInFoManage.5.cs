/*
 * Exports the current client inquiry list to an Excel file and sets which client-edit fields may
 * be changed. ExportToExcel runs as a BackgroundWorker DoWork handler. It builds its query from
 * the shared savedFilter and activePageName fields and loads matching ClientInFo rows through
 * SQLiteCRMDbContext. It then writes them through NPOIHelper, placing the visible dataGrid columns
 * in grid order. PopulateEditForm applies per-field flags from SyncCRMDataBaseManage.UserCode to
 * the controls of the editControl field, or disables those controls outright, depending on site
 * and administrator checks.
 */
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CRM.Manage.UC;
using CRM.Models;
using static CRM.Common.API;

namespace CRM.Manage.UC
{   
    public partial class UCClientInFoManage : UCEditBase
    {
        /// <summary>
        /// 导出询盘记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportToExcel(object sender, DoWorkEventArgs e)
        {
            // Any exception from the query or the workbook writing goes to the outer catch and is
            // only logged. The method still finishes by setting e.Result to the status string.
            try
            {
                // e.Argument must be an object array. Its first element is taken as the output
                // file name, which is also passed to AddSheet.
                object[] para = (object[])e.Argument;
                e.Result = null;
                // savedFilter is the base condition for the query. The page clause is appended
                // with a leading " and ", so savedFilter must end with a condition that an "and"
                // can follow.
                string sqlcmd = savedFilter;
                List<ClientInFo> list = new List<ClientInFo>();
                using (var cntx = new SQLiteCRMDbContext())
                {
                    //问询客户类型
                    if (string.IsNullOrEmpty(activePageName))
                    {
                        // With no active page, only rows whose zq is an empty string are selected.
                        sqlcmd += " and zq = '' ";
                    }
                    else
                    {
                        // Single quotes in the page name are doubled so the SQL literal stays
                        // closed. For example, a page named a'b becomes zq = 'a''b'.
                        sqlcmd += string.Format(" and zq = '{0}' ", activePageName.Replace("'", "''"));
                    }

                    // The context is disposed when the using block ends. The returned list is used
                    // afterwards, so it must not depend on the open context.
                    list = cntx.ClientInFoModel.Get(sqlcmd);
                }

                // The rows are exposed through e.Result only when at least one was found.
                if (null != list && list.Count > 0)
                {
                    e.Result = list;
                }

                // An empty list still creates and saves the file. Because the header is written
                // inside the per-record loop, an empty result leaves the sheet with no header row.
                if (null != list)
                {
                    string fileName = para[0].ToString();
                    // The helper is built from the file name, and Save at the end writes the
                    // workbook.
                    NPOIHelper excel = new NPOIHelper(fileName);
                    excel.AddSheet(fileName);
                    // All cells below are addressed by this sheet name.
                    string sheetName = "Sheet1";

                    for (int i = 0; i < list.Count; i++)
                    {
                        #region 设置头部字段
                        // headCol counts only visible columns, so hidden grid columns leave no
                        // gaps. For example, if grid column 1 of columns 0 to 2 is hidden, grid
                        // column 2 lands in Excel column 1.
                        int headCol = 0;
                        for (int j = 0; j < this.dataGrid.Columns.Count; j++)
                        {
                            // A failure on one header cell shows the message, logs it, and moves
                            // on to the next column.
                            try
                            {
                                if (this.dataGrid.Columns[j].Visible)
                                {
                                    excel.WriteCellValue(sheetName, 0, headCol, this.dataGrid.Columns[j].HeaderText);
                                    headCol++;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                CLogger.WriteLog(ex);
                            }
                        }
                        // The same width of 17 is applied to the sheet's columns.
                        excel.SetColumnWidth(sheetName, 17);
                        #endregion

                        #region 写入数据
                        // col is advanced in step with headCol, so each value lands under the
                        // header of the grid column it came from.
                        int col = 0;
                        for (int j = 0; j < this.dataGrid.Columns.Count; j++)
                        {
                            string value = "";
                            if (this.dataGrid.Columns[j].Visible)
                            {
                                // The column's DataPropertyName, h1 to h24, selects which record
                                // property is written. A visible column with any other name leaves
                                // its cell empty.
                                switch (this.dataGrid.Columns[j].DataPropertyName)
                                {
                                    case "h1":
                                        value = list[i].Id.ToString();
                                        // Data rows start at row 1 because row 0 holds the header,
                                        // so record i goes to row i + 1.
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h2":
                                        // h2 takes no value from the record. It is a running row
                                        // number starting at 1, so the third exported record shows
                                        // 3.
                                        int id = i + 1;
                                        value = id.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h3":
                                        // Each case converts the property with ToString and writes
                                        // it as a text cell.
                                        value = list[i].Card.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h4":
                                        value = list[i].Name.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h5":
                                        value = list[i].Sex.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h6":
                                        value = list[i].PersonInChargeName.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h7":
                                        value = list[i].Source.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h8":
                                        value = list[i].Category.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h9":
                                        value = list[i].Labels.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h10":
                                        value = list[i].Phone.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h11":
                                        value = list[i].QQ.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h12":
                                        value = list[i].WeiXin.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h13":
                                        value = list[i].OtherContacts.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h14":
                                        value = list[i].Address.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h15":
                                        value = list[i].BaiduLingYinCallBackUrl.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h16":
                                        value = list[i].Comment.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h17":
                                        value = list[i].Kind.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h18":
                                        value = list[i].KeyWord.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h19":
                                        value = list[i].Status.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h20":
                                        value = list[i].SourceUrl.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h21":
                                        value = list[i].CreateUserName.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h22":
                                        // The time is written with its ToString result, so the
                                        // format follows the current culture rather than an Excel
                                        // date type.
                                        value = list[i].CreateTime.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h23":
                                        value = list[i].UpdateUserName.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    case "h24":
                                        value = list[i].UpdateTime.ToString();
                                        excel.WriteCellValue(sheetName, i + 1, col, value);
                                        break;
                                    default:
                                        break;
                                }
                                // col advances for every visible column, including the default
                                // case. This keeps data columns aligned with the header even when
                                // a column has no mapped property.
                                col++;
                            }
                        }
                        #endregion
                    }
                    // The workbook is saved once, after every record has been written.
                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged. No message box is shown, unlike failures on header
                // cells.
                CLogger.WriteLog(ex);
            }
            // This string replaces any list stored in e.Result earlier, and it is what the
            // worker's completion handler receives as its result.
            e.Result = "BWDoingExportInFo_DoWork() finished.";
        }

        /// <summary>
        /// 按权限设置编辑控件
        /// </summary>
        /// <param name="userControl"></param>
        private void PopulateEditForm(UCClientInFoEdit userControl)
        {
            // Per-field permissions are applied when JudgeSiteAndCommitCustomData returns false or
            // the user is an administrator. Otherwise control falls through to the block that
            // disables every field.
            if (!JudgeSiteAndCommitCustomData() || IsAdministrator())
            {
                // UserCode holds one character per field in a fixed order: card, name, sex, person
                // in charge, source, category, comment, status, phone, QQ, WeiXin, other contacts,
                // address, authorize button, label control, callback URL.
                string code = SyncCRMDataBaseManage.UserCode;
                for (int i = 0; i < code.Length; i++)
                {
                    // Only the character "1" enables a field; any other character disables it. For
                    // example, "101" enables card, disables name and enables sex. Fields past the
                    // end of a shorter code keep their current state.
                    bool enabled = code.Substring(i, 1) == "1";
                    switch (i)
                    {
                        case 0:
                            editControl.txtCard.Enabled = enabled;
                            break;
                        case 1:
                            editControl.txtName.Enabled = enabled;
                            break;
                        case 2:
                            editControl.cmbSex.Enabled = enabled;
                            break;
                        case 3:
                            editControl.cmbPersonInCharge.Enabled = enabled;
                            break;
                        case 4:
                            editControl.cmbSource.Enabled = enabled;
                            break;
                        case 5:
                            editControl.cmbCategory.Enabled = enabled;
                            break;
                        case 6:
                            editControl.txtComment.Enabled = enabled;
                            break;
                        case 7:
                            editControl.cmbStatus.Enabled = enabled;
                            break;
                        case 8:
                            editControl.txtPhone.Enabled = enabled;
                            break;
                        case 9:
                            editControl.txtQQ.Enabled = enabled;
                            break;
                        case 10:
                            editControl.txtWeiXin.Enabled = enabled;
                            break;
                        case 11:
                            editControl.txtOtherContacts.Enabled = enabled;
                            break;
                        case 12:
                            editControl.txtAddress.Enabled = enabled;
                            break;
                        case 13:
                            editControl.butClientAuthorizeInFo.Enabled = enabled;
                            break;
                        case 14:
                            editControl.ucSLFPLabel.Enabled = enabled;
                            break;
                        case 15:
                            editControl.txtBaiduLingYinCallBackUrl.Enabled = enabled;
                            break;
                        // Characters beyond index 15 match no field and are ignored.
                        default:
                            break;
                    }
                }

                // The authorize button is hidden whenever IsShare is true, regardless of its own
                // flag at index 13, which only sets whether it is enabled.
                editControl.butClientAuthorizeInFo.Visible = !SyncCRMDataBaseManage.IsShare;
                // Returning here skips the block below, so permitted users never have every field
                // disabled.
                return;
            }

            // Every edit field and the authorize button are disabled. The button's Visible state
            // is left as it was, since only the branch above sets it.
            editControl.txtCard.Enabled = false;
            editControl.txtName.Enabled = false;
            editControl.cmbSex.Enabled = false;
            editControl.cmbPersonInCharge.Enabled = false;
            editControl.cmbSource.Enabled = false;
            editControl.cmbCategory.Enabled = false;
            editControl.txtBaiduLingYinCallBackUrl.Enabled = false;
            editControl.txtComment.Enabled = false;
            editControl.cmbStatus.Enabled = false;
            editControl.txtPhone.Enabled = false;
            editControl.txtQQ.Enabled = false;
            editControl.txtWeiXin.Enabled = false;
            editControl.txtOtherContacts.Enabled = false;
            editControl.txtAddress.Enabled = false;
            editControl.butClientAuthorizeInFo.Enabled = false;
            editControl.ucSLFPLabel.Enabled = false;
            editControl.butClientAuthorizeInFo.Enabled = false;
        }
    }
}
