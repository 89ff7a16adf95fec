/*
 * Lets the user open a saved history or record from the current row of w5Gq4Njmtv5, and draws the
 * name column of the grid with a small icon. gotoHistory, OpenHistoryByKind and gotoRecord each
 * read the current row, prepare the form's indicators the same way, set c2pqHWtxxQF to "history"
 * or "record" and start nGjq4ipht6G with a string array. The array's length and order depend on
 * the path: four items for history, five from OpenHistoryByKind and three from gotoRecord. The
 * code that runs the work has to tell these apart by c2pqHWtxxQF and the array shape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
   public partial class RecordsSqlite:Form
   {

       /// <summary>
       /// 双击进入事件处理程序
       /// </summary>
       void gotoHistory(object sender,EventArgs e)
       {

           // Returns while a run is still going, so a second request is never started on top of
           // it.
           if (nGjq4ipht6G.IsBusy)
           {
               return;
           }

           object row = null;

           row = this.w5Gq4Njmtv5.Current;

           if (row == null)
           {
               return;
           }

           DataRowView dr = (DataRowView)row;

           string ddd = dr.Row["branchid"].ToString();

           fenleiForm tio = new fenleiForm();

           //根据科室过滤
           if (!string.IsNullOrEmpty(ddd))
           {
               // Preselects the dialog's combo entry whose Value equals the row's branchid,
               // skipping entries that are not ImageComboItem; if none matches, the selection is
               // left as the dialog set it.
               int i = 0;
               for (; i < tio.imageCombo1.Items.Count; i++)
               {
                   if (tio.imageCombo1.Items[i].GetType() != typeof(ImageComboItem))
                   {
                       continue;
                   }

                   ImageComboItem imageComboItem = (ImageComboItem)tio.imageCombo1.Items[i];

                   if (ddd == imageComboItem.Value.ToString())
                   {
                       tio.imageCombo1.SelectedItem = imageComboItem;
                       break;
                   }
               }
           }

           //保存当前DataRowView

           tio.HistoryRow = dr;

           tio.Cid = dr["科室名称"].ToString();

           //显示窗体
           if (tio.ShowDialog(this) != DialogResult.OK)
           {
               return;
           }

           string text = "";

           string branchid = "";

           // Index 0 counts as no branch chosen, so branchid and text stay empty strings.
           if (tio.imageCombo1.SelectedIndex > 0)
           {
               ImageComboItem currentShili = (ImageComboItem)tio.imageCombo1.SelectedItem;

               branchid = currentShili.Value.ToString();

               text = (string)currentShili.Tag;
           }

           dUoq4PC1P4Z.Value = 0;

           dUoq4PC1P4Z.Visible = true;

           ORwq47n1pKk.Enabled = true;

           Fovq4xlpdJV.Text = ShowInfo.DownloadingText();

           LlmqJ2NDY4h();

           // Tells the worker's handlers which kind of request the array holds; it must be set
           // before RunWorkerAsync.
           c2pqHWtxxQF = "history";

           this.UseWaitCursor = true;

           // The last edit time is passed as its tick count in text form, so the worker gets only
           // strings.
           DateTime editTime = Convert.ToDateTime(dr.Row["最后编辑时间"]);

           long ticks = editTime.Ticks;

           string okok = ticks.ToString();

           nGjq4ipht6G.RunWorkerAsync(new string[]{
               branchid,
               text,
               dr.Row["科室名称"].ToString(),
               okok
           });

       } 


       /// <summary>
       /// 
       /// </summary>
       /// <param name="cid"></param>
       /// <param name="windowsShortPath">存储路径</param>
       /// <param name="only"></param>
       void OpenHistoryFile(int cid,string windowsShortPath,string only)
       {
           // Only the exact, case-sensitive value "Default" goes to u1WqJrs00RL; null, empty or
           // any other value opens by kind 2, e.g. "default" also gives kind 2.
           if (string.IsNullOrEmpty(only) || string.Compare(only, "Default") != 0)
           {
               OpenHistoryByKind(cid, windowsShortPath, 2);
               return;
           }

           u1WqJrs00RL(cid, windowsShortPath);
       }


       /// <summary>
       /// 根据编号打开文件
       /// </summary>
       /// <param name="cid"></param>
       /// <param name="windowsShortPath">存储路径</param>
       /// <param name="kind"></param>
       void OpenHistoryByKind(int cid, string windowsShortPath, int kind)
       {
           if (nGjq4ipht6G.IsBusy)
           {
               return;
           }

           object row = this.w5Gq4Njmtv5.Current;

           if (row == null)
           {
               return;
           }

           // The path is looked up first; a null result ends the call silently, before any
           // permission check or message.
           string text = (string)DataReadService.ImageQueryServiceHttpPath(cid);

           if (text == null)
           {
               return;
           }

           DataRowView dr = (DataRowView)row;

           string name = dr.Row["科室名称"].ToString();

           string operators = dr.Row["Operators"].ToString();

           SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)((PublicData)PublicData.Get()).quanxianint;

           bool ok = true;

           // Under OwnRecordsOnly the user must appear in the comma-separated Operators list. Both
           // sides are wrapped in commas so only whole names match: Operators "ab,cd" with user
           // "CD" gives ",ab,cd," containing ",cd," (case ignored), but user "c" is not found.
           if ((quanxian & SetOperatorFrm.operatorkind.OwnRecordsOnly) != 0)
           {
               ok = ("," + operators + ",").IndexOf("," + SetOperator1.Get().username + ",", StringComparison.OrdinalIgnoreCase) != -1;
           }

           if (ok == false)
           {
               MessageBox.Show(ShowInfo.NoRightText());
               return;
           }

           // Same preparation as in gotoHistory, but c2pqHWtxxQF is set to "record".
           dUoq4PC1P4Z.Value = 0;

           dUoq4PC1P4Z.Visible = true;

           ORwq47n1pKk.Enabled = true;

           Fovq4xlpdJV.Text = ShowInfo.DownloadingText();

           LlmqJ2NDY4h();

           c2pqHWtxxQF = "record";

           this.UseWaitCursor = true;

           nGjq4ipht6G.RunWorkerAsync(new string[]{
               windowsShortPath,
               text,
               name,
               cid.ToString(),
               kind.ToString()
           });
       }


       /// <summary>
       /// Opens the row's RecordPath directly, with the same permission check as OpenHistoryByKind,
       /// and passes RecordTime as ticks.
       /// </summary>
       void gotoRecord(object sender, EventArgs e)
       {
           if (nGjq4ipht6G.IsBusy)
           {
               return;
           }

           object row = this.w5Gq4Njmtv5.Current;

           if (row == null)
           {
               return;
           }

           DataRowView dr = (DataRowView)row;

           string text = dr.Row["RecordPath"].ToString();

           string name = dr.Row["科室名称"].ToString();

           DateTime recordTime = Convert.ToDateTime(dr.Row["RecordTime"]);

           long ticks = recordTime.Ticks;

           string okok = ticks.ToString();

           string operators = dr.Row["Operators"].ToString();

           SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)((PublicData)PublicData.Get()).quanxianint;

           bool ok = true;

           if ((quanxian & SetOperatorFrm.operatorkind.OwnRecordsOnly) != 0)
           {
               ok = ("," + operators + ",").IndexOf("," + SetOperator1.Get().username + ",", StringComparison.OrdinalIgnoreCase) != -1;
           }

           if (ok == false)
           {
               MessageBox.Show(ShowInfo.NoRightText());
               return;
           }

           dUoq4PC1P4Z.Value = 0;

           dUoq4PC1P4Z.Visible = true;

           ORwq47n1pKk.Enabled = true;

           Fovq4xlpdJV.Text = ShowInfo.DownloadingText();

           LlmqJ2NDY4h();

           c2pqHWtxxQF = "record";

           this.UseWaitCursor = true;

           nGjq4ipht6G.RunWorkerAsync(new string[]{
               text,
               okok,
               name
           });
       }


       void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
       {
           try
           {
               // Only cells of NameColumn with real row and column indexes are drawn here; headers
               // (index -1) and other columns keep default painting.
               if (e.ColumnIndex < 0 || h3Pq4TPJIXP.Columns[e.ColumnIndex].Name != "NameColumn" || e.RowIndex < 0)
               {
                   return;
               }

               string text = e.FormattedValue as string;

               if (string.IsNullOrEmpty(text))
               {
                   return;
               }

               // IconColumn holds a number: values up to 35 pick the resource "icon_" plus that
               // number, e.g. "7" gives "icon_7"; larger values draw an image made from the first
               // character of the name.
               string icon = h3Pq4TPJIXP["IconColumn", e.RowIndex].Value.ToString();

               string first = h3Pq4TPJIXP["NameColumn", e.RowIndex].Value.ToString().Substring(0, 1);

               if (string.IsNullOrEmpty(icon))
               {
                   return;
               }

               if (Convert.ToInt32(icon) <= 35)
               {
                   object image = Properties.Resources.ResourceManager.GetObject("icon_" + Convert.ToInt32(icon).ToString());

                   // With no such resource, the method returns before Handled is set, so the grid
                   // paints the cell itself.
                   if (image == null)
                   {
                       return;
                   }

                   e.PaintBackground(e.CellBounds, false);

                   // The icon is drawn 16×16 at the cell's left edge, 3 pixels down; the text
                   // below starts at X+17 to sit just right of it.
                   e.Graphics.DrawImage((Bitmap)image, e.CellBounds.X, e.CellBounds.Y + 3, 16, 16);
               }
               else
               {
                   Bitmap bitmap = (Bitmap)TextImage.Create(first);

                   e.PaintBackground(e.CellBounds, false);

                   e.Graphics.DrawImage(bitmap, e.CellBounds.X, e.CellBounds.Y + 3, 16, 16);
               }

               e.Graphics.DrawString(text, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), e.CellBounds.X + 17, e.CellBounds.Y + 3, StringFormat.GenericDefault);

               // Marks the cell as painted so the grid does not draw its default content over the
               // icon and text.
               e.Handled = true;
           }
           catch (Exception ee)
           {
               // Any failure, such as a non-numeric icon value, is only logged; the cell is then
               // left to default painting unless Handled was already set.
               LogHelper.WriteLog("CellPainting: " + ee.ToString());
           }
       }
    }
}
