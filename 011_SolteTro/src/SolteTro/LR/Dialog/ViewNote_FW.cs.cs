/*
 * Handles a toolbar action on a note view form. It takes the current row from whichever of two
 * tabs is selected and then either brings up a NoteFenlei window, or looks up the old and new
 * codes in notekindtb, locks the controls and starts a background worker with the row values, the
 * tag and a formatted message. The completion handler unlocks the controls from the first
 * binding's current row, then shows errors or acts on a string-array result. The field DJv6mO7jSLi
 * is cleared before each run and checked when the run completes. Closing the form asks a busy
 * worker to cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;


using System.Data.SQLite;

using SolteTro.LR.Option;
using SolteTro.LR.Define;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        /// <summary>
        /// Acts only when the selected tab has a current row and the clicked item has a Tag.
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            object current = null;
            // Only the two tabs compared here supply a row; any other tab leaves current null and
            // the click is ignored.
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
            {
                current = eAp60LCpQ7V.Current;
            }
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
            {
                current = YXb6mdfp7gE.Current;
            }
            if (current == null) return;

            DataRowView row = (DataRowView)current;
            if (e.ClickedItem.Tag == null) return;
            string tag = e.ClickedItem.Tag.ToString();

            if (tag == "")
            {
                // An owned form matching by name is shown and focused again instead of opening a
                // second one; only when none matches is a new NoteFenlei opened with this form as
                // owner.
                for (int i = 0; i < this.OwnedForms.Length; i++)
                {
                    if (this.OwnedForms[i].Name == "")
                    {
                        this.OwnedForms[i].Show();
                        this.OwnedForms[i].BringToFront();
                        this.OwnedForms[i].Activate();
                        return;
                    }
                }
                NoteFenlei noteFenlei = new NoteFenlei();
                noteFenlei.Show(this);
                return;
            }

            // Choosing the tag equal to the row's present value starts no worker run.
            if (row[""].ToString() == tag) return;

            string currentCode = string.Empty;
            string targetCode = string.Empty;
            // Find searches notekindtb by its primary key; a missing key leaves the code empty
            // instead of throwing.
            DataRow drow = notekindtb.Rows.Find(row[""]);
            if (drow != null) currentCode = drow[0].ToString();
            drow = notekindtb.Rows.Find(tag);
            if (drow != null) targetCode = drow[0].ToString();

            // These controls stay locked until the completion handler re-enables them.
            PEb60aIXuZk.Value = 0;
            PEb60aIXuZk.Visible = true;
            DLQ60WmrpRb.Enabled = true;
            xYv60GGlHJL.Text = "명부 조회 시작";
            gOO60wJRIkN.Enabled = false;
            vGK60OiFZZa.Enabled = false;
            Vg760Clv46S.Enabled = false;
            bkg6mT4rdfo.Enabled = false;
            z0L60brBMM5.Enabled = false;
            EuS602Xjpg7.Enabled = false;
            FJA60AZ6aIV.Enabled = false;
            COs6mZliXCh.Enabled = false;
            pqd60Fyuqvw.Enabled = false;

            // If this field is set to a nonempty value before completion, the worker's result is
            // ignored.
            DJv6mO7jSLi = "";
            string message = string.Concat("", Environment.NewLine, "");
            // The template gets four arguments: the current time, MainApplication's DISTR_CODE,
            // and the old and new codes.
            message = string.Format(message, DateTime.Now.ToString(""), MainApplication.Instance.DISTR_CODE, currentCode, targetCode);
            message = string.Concat(row[""].ToString(), message);
            // The date is passed as a tick count, so the worker's argument is an array of strings
            // only.
            XXj60ubh7Bv.RunWorkerAsync(new string[] { row[""].ToString(), Convert.ToDateTime(row[""]).Ticks.ToString(), tag, message });
        }

        private void ViewNote_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (XXj60ubh7Bv.IsBusy == true)
            {
                // CancelAsync only requests cancellation, and DoEvents does not wait for the
                // worker to stop.
                XXj60ubh7Bv.CancelAsync();
                Application.DoEvents();
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception while restoring controls or reporting results is swallowed.
            try
            {
                xYv60GGlHJL.Text = "명부 조회 완료";
                YSM6mPfeGYe.Enabled = true;
                // Re-enabling follows eAp60LCpQ7V's current row, even when the run started from
                // the other tab.
                object current = eAp60LCpQ7V.Current;
                if (current != null)
                {
                    DataRowView row = (DataRowView)current;
                    FJA60AZ6aIV.Enabled = row[""].ToString() != "";
                    vGK60OiFZZa.Enabled = row[""].ToString() != "";
                    gOO60wJRIkN.Enabled = true;
                    z0L60brBMM5.Enabled = true;
                    EuS602Xjpg7.Enabled = true;
                    // This button follows the stored flag rou6mwkCNQf instead of being enabled
                    // outright.
                    Vg760Clv46S.Enabled = rou6mwkCNQf;
                    bkg6mT4rdfo.Enabled = true;
                }
                else
                {
                    gOO60wJRIkN.Enabled = false;
                    vGK60OiFZZa.Enabled = false;
                    Vg760Clv46S.Enabled = false;
                    z0L60brBMM5.Enabled = false;
                    EuS602Xjpg7.Enabled = false;
                    FJA60AZ6aIV.Enabled = false;
                }
                COs6mZliXCh.Enabled = true;
                pqd60Fyuqvw.Enabled = true;

                // Controls are restored before these checks, so a cancelled or failed run still
                // leaves the form usable.
                if (e.Cancelled) return;
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                if (e.Result.ToString() == "")
                {
                    MessageBox.Show("");
                    return;
                }
                // Only a string array is acted on: element 0 selects the action and element 1 is
                // its argument.
                if (e.Result.GetType() != typeof(string[])) return;

                string[] result = (string[])e.Result;
                if (DJv6mO7jSLi != "") return;
                if (result[0] == "")
                {
                    // Starts a process from the path or command in result[1].
                    Process.Start(result[1]);
                    return;
                }
                if (result[0] == "1212")
                {
                    MessageBox.Show(result[1]);
                }
            }
            catch
            {
            }
        }
    }
}
