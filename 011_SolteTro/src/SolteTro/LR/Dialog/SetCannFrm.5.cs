/*
 * Holds two event handlers of the can settings form. ExportCsv validates the pending edits, may
 * hand the dataset to the owning main form, and writes every current row of cannTable as
 * space-separated text into a memory stream. It compresses that stream, disables most controls and
 * passes the compressed stream with the selected filter value to ExportWorker. EditSelectedRow
 * opens CannEditFrm and, on OK, builds a row from the dialog values. It inserts that row as a tree
 * node in resultGrid next to or under the selected row and appends it to the can table of
 * lR_CannDS1.
 */
using System;




using System.Data;

using System.Data.OleDb;


using System.IO;

using System.IO.Ports;




using System.Windows.Forms;

using System.Web.Services;


using System.Xml.Xsl;

using System.Xml.XPath;

using C1.Win.C1FlexGrid;


using Microsoft.Win32;

using Newtonsoft.Json;

using Newtonsoft.Json.Converters;

using Microsoft.Reporting.WinForms;

using mshtml;







using System;





using System.Data;

using System.Data.OleDb;



using System.IO;

using System.IO.Ports;


using System.Windows.Forms;

using System.Web.Services;



using SolteTro.LR.DS;







using System.Runtime.Serialization.Formatters.Soap;

using System.Security.Cryptography;

using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;




using NPOI;

using NPOI.XWPF;

using NPOI.XWPF.UserModel;







using Newtonsoft.Json;

using Newtonsoft.Json.Converters;



using C1.Win.C1FlexGrid;

using System.Data.SQLite;















using System;

using System.IO;



using C1.Win.C1FlexGrid;

using System.Data;

using System.Data.SQLite;

namespace SolteTro.LR.Dialog

{
    public partial class SetCannFrm : System.Windows.Forms.Form

    {

        private void ExportCsv(object a, System.EventArgs b)

        {

            try

            {

                // A second click while the background export is still running does nothing, so the
                // worker is never started twice.
                if (!ExportWorker.IsBusy)

                {

                    #region "检查编号"



                    // With no search text, the export is refused when the grid holds at most one
                    // row.
                    if (SearchTextBox.Text == "")

                    {

                        DataRow[] currentRows;

                        {

                            currentRows = cannTable.Select("", "", DataViewRowState.CurrentRows);

                            if (!(this.resultGrid.Rows.Count > 1 || currentRows.Length < 0))

                                {MessageBox.Show("编号变更的情况下不能直接添加新行记录！"); return; }

                        }



                    }

                    #endregion



                    DataSet dss;                //返回的数据

                    DataTable changedTable;     //新的数据

                    // GetChanges returns null when nothing was edited. The export stops only when
                    // both the dataset and cannTable report no changes.
                    dss = this.lR_CannDS1.GetChanges();

                    changedTable = this.cannTable.GetChanges();//需要更新的内容



                    //如果来源为空将不能继续下一步

                    if (dss == null && changedTable == null)

                    {

                        MessageBox.Show("数据对象不正确！");

                        return;

                    }



                    #region "是否有3A认证"

                    // Only sets SelectedFilter when one of these two radios is checked; otherwise
                    // the previous value is kept.
                    if (OptionSecondRadio.Checked)

                    {

                        SelectedFilter = "3A认证调用";

                    }

                    else

                    {

                        if (OptionBothRadio.Checked)

                        {

                            SelectedFilter = "普通复制";

                        }



                    }

                    #endregion



                    statusLabel.Text = "正在读取数据，请稍候…";

                    //定义进度条属性

                    this.progressBar.Visible = true;

                    progressBar.Value = 0;

                    //操作员的权限

                    SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)((PublicData)PublicData.GetInstance()).quanxianint;



                    // The block below runs unless CheckOperatorPurview returns 0 for k2 and the
                    // operator's permission bits include k30.
                    if (!(CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) == 0L && (quanxian & SetOperatorFrm.operatorkind.k30) != 0))

                    {

                        // Assumes the form was shown with a MainFrm as owner; any other owner
                        // makes the cast throw, and the catch below logs it.
                        MainFrm zhuzhufrm = (MainFrm)this.Owner;



                        // The main form is only updated when its comboBox3 selection equals this
                        // form's filter value and its comboBox2 index matches the checked radio (0
                        // with OptionBothRadio, 1 with OptionSecondRadio).
                        if (Convert.ToString(zhuzhufrm.comboBox3.SelectedValue) == Convert.ToString(FilterComboBox.ComboBox.SelectedValue)

                            && ((zhuzhufrm.comboBox2.SelectedIndex == 0 && OptionBothRadio.Checked)

                                || (zhuzhufrm.comboBox2.SelectedIndex == 1 && OptionSecondRadio.Checked))

                            )

                        {

                            // CCGDDAdd_ runs before the dataset is published so that
                            // PublicData.CannDS receives the dataset after that call.
                            CCGDDAdd_();



                            //把数据设置到公共类内

                            ((PublicData)PublicData.GetInstance()).CannDS = this.lR_CannDS1;

                            zhuzhufrm.comboBox1.Text = "";



                            zhuzhufrm.AddNewCann_26_();

                        }



                    }



                    //创建内存流

                    MemoryStream ms1 = new MemoryStream();

                    StreamWriter sw = new StreamWriter(ms1);



                    // Separator placed between column values in each exported line.
                    char c = ' ';



                    DataRow[] dataRowrows1;

                    // CurrentRows leaves out deleted rows, so only rows still visible in the table
                    // are written.
                    dataRowrows1 = cannTable.Select("", "", DataViewRowState.CurrentRows);

                    if (dataRowrows1 != null && dataRowrows1.Length > 0)

                    {

                        foreach (DataRow dataRow in dataRowrows1)

                        {

                            string sRow = dataRow[0].ToString();

                            for (int i = 1; i < cannTable.Columns.Count; i++)

                            {

                                // Columns are joined in table order; a row holding "A", "5" and
                                // "1" becomes the line "A 5 1". Values are written with ToString
                                // and are not quoted.
                                sRow += c + dataRow[i].ToString();

                            }

                            sw.WriteLine(sRow);

                        }



                    }

                    // Flush pushes the writer's buffered text into ms1 before ms1 is read for
                    // compression; without it the compressed stream could miss trailing rows.
                    sw.Flush();





                    //创建内存流

                    MemoryStream ms2 = new MemoryStream();

                    // ms2 receives the compressed form of ms1 and is the stream handed to the
                    // worker.
                    GZipZip(ms1, ms2);







                    // Disables every top-level control except the two whose names LookupText
                    // returns, so the user cannot edit data while the worker runs.
                    foreach (Control control in this.Controls)

                    {



                        if (control.Name != (string)LookupText(56856) && control.Name != (string)LookupText(64708))

                        {

                            control.Enabled = false;

                        }



                    }



                    // Inside ContentPanel only the control named by LookupText(56838) stays
                    // enabled.
                    foreach (Control control in this.ContentPanel.Controls)

                    {



                        if (control.Name != (string)LookupText(56838))

                        {

                            control.Enabled = false;

                        }



                    }

                    // The worker receives a two-element array: index 0 is the compressed stream
                    // and index 1 is the filter value as a string.
                    object[] x = new object[2] { ms2, Convert.ToString(FilterComboBox.ComboBox.SelectedValue) };

                    ExportWorker.RunWorkerAsync(x);



                }

            }

            catch (Exception ex)

            {

                // Any failure along the way is logged rather than shown. Controls already disabled
                // stay disabled.
                LogException(ex);

            }

        }

        private void EditSelectedRow(object a, System.EventArgs b)

        {

            try

            {

                // Fixed rows are header rows, so only a data row between Rows.Fixed and Rows.Count
                // can be edited.
                if (this.resultGrid.Row >= this.resultGrid.Rows.Fixed && this.resultGrid.Row < this.resultGrid.Rows.Count)

                {

                    CannEditFrm canneditfrm;

                    DataRow dataRow;

                    C1.Win.C1FlexGrid.Node parentNode;

                    C1.Win.C1FlexGrid.Node nodeRow = null;

                    int guige, midu;



                    canneditfrm = new CannEditFrm(Convert.ToString(this.FilterComboBox.ComboBox.SelectedValue));

                    DataTable cannDataTable = (DataTable)GetCannTable(this.lR_CannDS1);

                    // NewRow gives a detached row with the table's schema; it is filled in below
                    // and only its values are added to tables.
                    dataRow = cannDataTable.NewRow();



                    if (canneditfrm.ShowDialog(this) == DialogResult.OK)

                    {

                        parentNode = this.resultGrid.Rows[this.resultGrid.Row].Node;

                        if (parentNode == null)

                        {

                            return;

                        }



                        // The grid cell 商品编号 decides the insert mode: when it is non-null the new
                        // node becomes the selected node's last sibling, otherwise it becomes the
                        // selected node's last child.
                        bool hasCode = this.resultGrid[this.resultGrid.Row, "商品编号"] != null;



                        #region 数据设置

                        if (hasCode)

                        {

                            dataRow[(string)LookupText(430454)] = this.resultGrid[this.resultGrid.Row, (string)LookupText(430454)];

                        }

                        else

                        {

                            // Without a code in the selected row, the key column is taken from the
                            // column named by LookupText(14698) of that row.
                            dataRow[(string)LookupText(430454)] = this.resultGrid[this.resultGrid.Row, (string)LookupText(14698)];

                        }

                        dataRow["净含量"] = canneditfrm.textBox1.Text;

                        dataRow["规格"] = canneditfrm.m;

                        dataRow["密度"] = canneditfrm.k;

                        // 商品编号 takes the HTML text from the dialog's editor, and a cleaned copy is
                        // written to a second grid column below.
                        dataRow["商品编号"] = GetEditorHtml(canneditfrm.htmlEdit21);

                        #endregion



                        if (hasCode)

                        {

                            nodeRow = parentNode.AddNode(NodeTypeEnum.LastSibling, dataRow["净含量"]);

                        }

                        else

                        {

                            nodeRow = parentNode.AddNode(NodeTypeEnum.LastChild, dataRow["净含量"]);

                        }



                        // The grid index of the new node's row, used for all the cell writes that
                        // follow.
                        int rowIndex = nodeRow.Row.Index;



                        this.resultGrid[rowIndex, (string)LookupText(14698)] = dataRow[(string)LookupText(14698)];

                        this.resultGrid[rowIndex, "净含量"] = dataRow["净含量"];

                        this.resultGrid[rowIndex, (string)LookupText(430454)] = dataRow[(string)LookupText(430454)];

                        this.resultGrid[rowIndex, "商品编号"] = dataRow["商品编号"];

                        this.resultGrid[rowIndex, "规格"] = dataRow["规格"];

                        this.resultGrid[rowIndex, "密度"] = dataRow["密度"];



                        // CheckIntValue turns the 规格 and 密度 values into integers, which
                        // ConvertHotKey combines with the current filter value.
                        guige = CheckIntValue(dataRow["规格"]);

                        midu = CheckIntValue(dataRow["密度"]);

                        this.resultGrid[rowIndex, (string)LookupText(860226)] = ConvertHotKey(guige, midu, Convert.ToString(this.FilterComboBox.ComboBox.SelectedValue));

                        this.resultGrid[rowIndex, (string)LookupText(102226)] = CleanHtmlValue(Convert.ToString(dataRow["商品编号"]));



                        // Subtotal0 style and EnsureVisible make the inserted row stand out and
                        // scroll it into view before it is selected.
                        this.resultGrid.Rows[rowIndex].Style = this.resultGrid.Styles[CellStyleEnum.Subtotal0];

                        this.resultGrid.Rows[rowIndex].Node.EnsureVisible();

                        this.resultGrid.Focus();

                        this.resultGrid.Select(rowIndex, 2);



                        if (!hasCode)

                        {

                            RefreshView();

                        }

                        // Rows.Add with ItemArray adds a new row built from copies of the values,
                        // so dataRow stays detached and can be added again below.
                        cannDataTable.Rows.Add(dataRow.ItemArray);

                    }



                    // This branch runs whether or not the dialog returned OK. In editable mode the
                    // view is refreshed and changes are applied; in read-only mode the row's
                    // values go into cannTable instead.
                    if (!this.IsReadOnly)

                    {

                        RefreshView();

                        ApplyChanges();

                    }

                    else

                    {

                        this.cannTable.Rows.Add(dataRow.ItemArray);

                        RefreshView();

                    }

                }

                else

                {

                    // Reached when the cursor is on a header row or outside the grid's rows.
                    MessageBox.Show("请选择要编辑的记录！");

                    return;

                }



            }

            catch (Exception ex)

            {

                LogException(ex);

            }

        }

    }

}
