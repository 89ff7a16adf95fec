/*
 * Event handlers for the records form that open a date-filtered report window and start CSV
 * exports. Each export handler asks for a target path, resets the progress bar dUoq4PC1P4Z and
 * status label Fovq4xlpdJV, sets the wait cursor and writes a value into c2pqHWtxxQF. It then
 * hands an object array to the background worker nGjq4ipht6G. The arrays differ by handler: nine
 * items from button1_Click, five from button10_Click and five from button3_Click. Every array
 * starts with the two picker dates.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using static Core.DbHelperSQLite;
using SolteTro.Common.Dialog;
using SolteTro.Common;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite:Form
    {
        /// <summary>
        /// Reuses any open form named "ReportFormSqlite" by copying the date range and bringing it
        /// forward, or creates one. A new form's dates are clamped to its own picker limits. For
        /// example, a start date earlier than its MinDate becomes MinDate. A FileNotFoundException
        /// raised inside the try leads to a yes/no prompt that offers to download the data file.
        /// </summary>
        private void button2_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                PriteTra.ReportFormSqlite reportFormSqlite = null;
                for (int num2 = 0; num2 < Application.OpenForms.Count; num2++)
                {
                    if (Application.OpenForms[num2].Name == "ReportFormSqlite")
                    {
                        reportFormSqlite = Application.OpenForms[num2] as PriteTra.ReportFormSqlite;
                        reportFormSqlite.dateTimePicker2.Value = dateTimePicker2.Value;
                        reportFormSqlite.dateTimePicker3.Value = dateTimePicker3.Value;
                        reportFormSqlite.Activate();
                        reportFormSqlite.BringToFront();
                        reportFormSqlite.Focus();
                        return;
                    }
                }
                reportFormSqlite = new PriteTra.ReportFormSqlite();
                if (dateTimePicker2.Value < reportFormSqlite.dateTimePicker2.MinDate)
                {
                    reportFormSqlite.dateTimePicker2.Value = reportFormSqlite.dateTimePicker2.MinDate;
                }
                else
                {
                    reportFormSqlite.dateTimePicker2.Value = dateTimePicker2.Value;
                }
                if (dateTimePicker3.Value > reportFormSqlite.dateTimePicker3.MaxDate)
                {
                    reportFormSqlite.dateTimePicker3.Value = reportFormSqlite.dateTimePicker3.MaxDate;
                }
                else
                {
                    reportFormSqlite.dateTimePicker3.Value = dateTimePicker3.Value;
                }
                reportFormSqlite.Show();
            }
            catch (FileNotFoundException)
            {
                if (MessageBox.Show("数据文件不存在，是否下载？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    FormLogin.DownFile(((PublicData)FormLoginEx.publicData).serverurl + "/Sql/livereport.db3" + SqliteManage.dataPath() + "livereport.db");
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ulnqHlTuoRI must be between 1 and 65535, and the per-page count in fg9q4b8q82D may
            // not exceed 1000; otherwise a message is shown and nothing starts.
            if (ulnqHlTuoRI < 1 || ulnqHlTuoRI > 65535)
            {
                MessageBox.Show((string)zrLVG3uiZsetRHxlMK01());
                return;
            }
            if (Convert.ToInt32(fg9q4b8q82D.Text) > 1000)
            {
                MessageBox.Show((string)wuoQaMuivedgQPt4rq2Z());
                return;
            }
            // Returns quietly while a previous export is still running, so the worker is never
            // started twice from here.
            if (nGjq4ipht6G.IsBusy)
            {
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = string.Concat(new string[]
            {
                (string)NBSBl5ux5C0WJ2fBKacP(),
                "",
                dateTimePicker2.Value.ToString(isDateFormat),
                "至",
                dateTimePicker3.Value.ToString(isDateFormat),
                ".csv"
            });
            saveFileDialog.Filter = (string)rklgr6urFb98W6EvJYx4() + (string)Lb93PkuJYEushj4bW8JK(163474);
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = saveFileDialog.FileName;
            // Cuts the chosen name at the last occurrence of the string returned for 22340, then
            // appends another suffix and ".csv".
            fileName = fileName.Remove(fileName.LastIndexOf((string)Lb93PkuJYEushj4bW8JK(22340)));
            fileName = fileName + "" + (string)yChrxXux9Tjtvk0R7tW4() + ".csv";
            // The page and page-size text boxes are parsed into fields here, so non-numeric text
            // makes Convert.ToInt32 throw before the worker starts.
            uVWqHRKOEIh = Convert.ToInt32(tRXq4A5KYje.Text);
            mJ5qH39ALFm = Convert.ToInt32(fg9q4b8q82D.Text);
            string text = "";
            // The grid filter is appended only to text3. strSelect is built by Im3qHUx7uqs(true)
            // without that filter.
            if (w5Gq4Njmtv5.Filter != "")
            {
                text = text + (string)Lb93PkuJYEushj4bW8JK(25670) + w5Gq4Njmtv5.Filter;
            }
            string text3 = Im3qHUx7uqs(false) + text;
            string strSelect = Im3qHUx7uqs(true);
            ANAqHfYGS0J = true;
            button2.Enabled = false;
            dUoq4PC1P4Z.Value = 0;
            dUoq4PC1P4Z.Visible = true;
            Fovq4xlpdJV.Text = (string)pplpOnui905MV3Hp7ent();
            LlmqJ2NDY4h();
            c2pqHWtxxQF = (string)Lb93PkuJYEushj4bW8JK(163502);
            UseWaitCursor = true;
            // Collects every entry of LNGqHrDrQ4a that does not appear in A3XqHOd8TmY. For
            // example, {"a","b","c"} minus {"b"} gives {"a","c"}. If this throws, the error is
            // logged and the worker still runs with whatever was collected.
            StringCollection stringCollection = new StringCollection();
            try
            {
                for (int num4 = 0; num4 < LNGqHrDrQ4a.Length; num4++)
                {
                    if (Array.IndexOf<string>(A3XqHOd8TmY, LNGqHrDrQ4a[num4]) <= -1)
                    {
                        stringCollection.Add(LNGqHrDrQ4a[num4]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString());
            }
            nGjq4ipht6G.RunWorkerAsync(new object[]
            {
                dateTimePicker2.Value,
                dateTimePicker3.Value,
                text3,
                strSelect,
                ANAqHfYGS0J,
                lkhqHKhKo42(),
                Mx8qHYgy3yC(),
                stringCollection,
                fileName
            });
        }

        private void btnSwitchShow_Click(object sender, EventArgs e)
        {
            // Toggles the second panel; the label text follows the new state.
            UhAq4jTGiiJ.Panel2Collapsed = !UhAq4jTGiiJ.Panel2Collapsed;
            lBlq4Fpdeyx.Text = UhAq4jTGiiJ.Panel2Collapsed ? (string)TFskUduJBRhvwvDOxRC2() : (string)StbBFAuJFpJgCVfSckuW();
            if (UhAq4jTGiiJ.Panel2Collapsed)
            {
                return;
            }
            // The splitter is placed 650 pixels short of the form's client width, so a width of
            // 1200 puts it at 550.
            UhAq4jTGiiJ.SplitterDistance = ClientSize.Width - 650;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Exits without a dialog when ulnqHlTuoRI is below 1. Unlike button1_Click, there is
            // no upper bound check here.
            if (ulnqHlTuoRI < 1)
            {
                return;
            }
            // The clicked menu item supplies both the label used in the file name and, through its
            // Tag, a number. A null Tag converts to 0. The number is passed to the worker as a
            // string.
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string text = toolStripMenuItem.Text;
            int num = Convert.ToInt32(toolStripMenuItem.Tag);
            saveFileDialog.FileName = (string)pmlmZIux6ZsfPhAxTefL() + "" + (string)NBSBl5ux5C0WJ2fBKacP() + "_" + text + "_" + dateTimePicker2.Value.ToString(isDateFormat) + "_" + dateTimePicker3.Value.ToString(isDateFormat) + ".csv";
            saveFileDialog.Filter = (string)rklgr6urFb98W6EvJYx4() + (string)Lb93PkuJYEushj4bW8JK(163474);
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            button10.Enabled = false;
            dUoq4PC1P4Z.Value = 0;
            dUoq4PC1P4Z.Visible = true;
            // ORwq47n1pKk is enabled only on this path, not on the other two export handlers.
            ORwq47n1pKk.Enabled = true;
            Fovq4xlpdJV.Text = (string)pplpOnui905MV3Hp7ent();
            c2pqHWtxxQF = (string)Lb93PkuJYEushj4bW8JK(317056);
            UseWaitCursor = true;
            nGjq4ipht6G.RunWorkerAsync(new object[]
            {
                dateTimePicker2.Value,
                dateTimePicker3.Value,
                text,
                saveFileDialog.FileName,
                num.ToString()
            });
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Like button1_Click, this skips the page-range checks, the column collection and
            // ANAqHfYGS0J. It keeps the chosen file name exactly as picked.
            if (nGjq4ipht6G.IsBusy)
            {
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = (string)TEuabDuiSc3mxhW1r1wJ();
            saveFileDialog.FileName = string.Concat(new string[]
            {
                (string)NBSBl5ux5C0WJ2fBKacP(),
                "",
                dateTimePicker2.Value.ToString(isDateFormat),
                "至",
                dateTimePicker3.Value.ToString(isDateFormat),
                (string)Lb93PkuJYEushj4bW8JK(139400)
            });
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = saveFileDialog.FileName;
            string text = "";
            if (w5Gq4Njmtv5.Filter != "")
            {
                text = text + (string)Lb93PkuJYEushj4bW8JK(25670) + w5Gq4Njmtv5.Filter;
            }
            string text3 = Im3qHUx7uqs(false) + text;
            string strSelect = Im3qHUx7uqs(true);
            button2.Enabled = false;
            dUoq4PC1P4Z.Value = 0;
            dUoq4PC1P4Z.Visible = true;
            Fovq4xlpdJV.Text = (string)pplpOnui905MV3Hp7ent();
            LlmqJ2NDY4h();
            c2pqHWtxxQF = (string)Lb93PkuJYEushj4bW8JK(26118);
            UseWaitCursor = true;
            nGjq4ipht6G.RunWorkerAsync(new object[]
            {
                dateTimePicker2.Value,
                dateTimePicker3.Value,
                text3,
                strSelect,
                fileName
            });
        }

        private void dg_DataError_8411_Result(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError stops the grid from showing its default error dialog for bad cell
            // values.
            e.Cancel = true;
        }

        private void txtPage_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric text throws FormatException from Convert.ToInt32.
            int num = Convert.ToInt32(tRXq4A5KYje.Text);
            // The button is enabled only for a page between 1 and jtZqHwr40Rd that differs from
            // the current page uVWqHRKOEIh. With 5 pages and page 2 showing, typing 4 enables it,
            // while 2 or 7 disables it.
            if (num <= jtZqHwr40Rd && num >= 1)
            {
                B9rq4qrNcu3.Enabled = !(uVWqHRKOEIh == num);
            }
            else
            {
                B9rq4qrNcu3.Enabled = false;
            }
        }
    }
}
