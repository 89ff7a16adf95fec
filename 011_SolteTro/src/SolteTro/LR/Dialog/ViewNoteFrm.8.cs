/*
 * Runs note actions from the toolbar and grid on the current row of whichever tab is showing,
 * notes or detail, and hands the slow part to loadWorker. Each handler takes the current item of
 * NoteBindings or DetailBindings and quietly stops if there is none. Handlers that start work
 * reset and show progressBar, enable refreshTimer, disable editing buttons, set statusText and
 * pass a string array to RunWorkerAsync. That array has four items for a kind change or an added
 * action, and two for a refresh.
 */
using System;

using System.Windows.Forms;
using System.Data;
using System.Resources;
using C1.Win.C1FlexGrid; 

namespace SolteTro.LR.Dialog
{
	public partial class ViewNoteFrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Changes the current row's kind to the kind held in the clicked item's Tag. It also
        /// builds a log line that names the old and new kinds, then sends the row key, date ticks,
        /// new kind and log line to the worker.
        /// </summary>
        private void OnToolbarItemClicked(object a, ToolStripItemClickedEventArgs b)
        {
            try
            {
                object v = null;
                if (mainTabs.SelectedTab == notesTab)
                    v = NoteBindings.Current;
                else if (mainTabs.SelectedTab == detailTab)
                    v = DetailBindings.Current;
                if (v == null) return;
                DataRowView drv = (DataRowView)v;
                if (b.ClickedItem.Tag == null) return;
                string kind = Convert.ToString(b.ClickedItem.Tag);
                // One tag value opens NoteFenlei as an owned form and stops here. If IsEmptyNote
                // returns true, it falls through to the normal kind change.
                if (kind == (string)LookupString(102434))
                {
                    NoteFenlei frm = new NoteFenlei();
                    if (!IsEmptyNote(frm))
                    {
                        ShowOwnedForm(frm, this);
                        return;
                    }
                }
                // Picking the kind the row already has does nothing, so the worker never runs for
                // it.
                if (Convert.ToString(drv.Row[(string)LookupString(101948)]) == kind) return;
                // Both names start from LoadCurrentUser and are replaced only when notekindtb has
                // a row for that key, found through Rows.Find on its primary key.
                string oldKind = (string)LoadCurrentUser();
                string newKind = (string)LoadCurrentUser();
                DataRow dr = notekindtb.Rows.Find(drv.Row[(string)LookupString(101948)]);
                if (dr != null)
                    oldKind = Convert.ToString(dr[0]);
                dr = notekindtb.Rows.Find(kind);
                if (dr != null)
                    newKind = Convert.ToString(dr[0]);
                progressBar.Value = 0;
                progressBar.Visible = true;
                refreshTimer.Enabled = true;
                statusLabel.Text = (string)LoadGridSetting();
                ApplyButton.Enabled = false;
                printButton.Enabled = false;
                PrintButton.Enabled = false;
                deleteToolButton.Enabled = false;
                SaveButton.Enabled = false;
                EditButton.Enabled = false;
                DeleteButton.Enabled = false;
                addToolButton.Enabled = false;
                NoteGrid.Enabled = false;
                statusText = (string)LookupString(15286);
                string info = string.Concat(LookupString(460526), LoadPrintSetting(), LookupString(457632));
                // The string[] is passed as the format argument array, so placeholders {0} to {3}
                // get the formatted current time, the login name, the old kind name and the new
                // kind name.
                info = string.Format(info, new string[] { (string)FormatDateTime(DateTime.Now, LookupString(46356)), (string)GetLoginName(GetCurrentAccount()), oldKind, newKind });
                info = string.Concat(Convert.ToString(drv.Row[(string)LookupString(455396)]), info);
                // The date goes across as DateTime.Ticks text, a count of 100-nanosecond steps, so
                // the worker can rebuild the exact value with no culture-dependent format.
                loadWorker.RunWorkerAsync(new string[] { Convert.ToString(drv.Row[(string)LookupString(14698)]), Convert.ToDateTime(drv.Row[(string)LookupString(454920)]).Ticks.ToString(), kind, info });
            }
            catch { }
        }
        /// <summary>
        /// Reloads the current note in the background. Unlike the other two handlers, it leaves
        /// NoteGrid and ApplyButton enabled, and it sends only two columns, with no date ticks.
        /// </summary>
        private void OnNoteGridRefresh(object a, EventArgs b)
        {
            try
            {
                object current = null;
                if (mainTabs.SelectedTab == notesTab)
                    current = NoteBindings.Current;
                else if (mainTabs.SelectedTab == detailTab)
                    current = DetailBindings.Current;
                if (null == current) return;
                DataRowView drv = (DataRowView)current;
                progressBar.Value = 0;
                progressBar.Visible = true;
                refreshTimer.Enabled = true;
                statusLabel.Text = (string)GetDefaultSource();
                PrintButton.Enabled = false;
                deleteToolButton.Enabled = false;
                SaveButton.Enabled = false;
                EditButton.Enabled = false;
                DeleteButton.Enabled = false;
                addToolButton.Enabled = false;
                statusText = "openUpdateNote";
                loadWorker.RunWorkerAsync(new string[] { Convert.ToString(drv.Row[(string)LookupString(14698)]), Convert.ToString(drv.Row[(string)LookupString(16222)]) });
            }
            catch { }
        }
        /// <summary>
        /// Calls OpenAttachment only when the row's column is non-empty. Convert.ToString turns a
        /// DBNull cell into an empty string, so null cells are skipped too.
        /// </summary>
        private void OnNoteGridChanged(object a, EventArgs b)
        {
            try
            {
                object v = null;
                if (mainTabs.SelectedTab == notesTab)
                    v = NoteBindings.Current;
                else if (mainTabs.SelectedTab == detailTab)
                    v = DetailBindings.Current;
                if (null == v) return;
                DataRowView drv = (DataRowView)v;
                if (Convert.ToString(drv.Row[(string)LookupString(455076)]) != string.Empty)
                {
                    OpenAttachment();
                }
            }
            catch (Exception e)
            { }
        }
        /// <summary>
        /// Adds an action through the modal ActNoteFrm. If the dialog does not return OK, it
        /// returns before any control is changed or the worker starts.
        /// </summary>
        private void OnAddActionClicked(object a, EventArgs b)
        {
            try
            {
                object current = null;
                if (mainTabs.SelectedTab == notesTab)
                    current = NoteBindings.Current;
                else if (mainTabs.SelectedTab == detailTab)
                    current = DetailBindings.Current;
                if (null == current) return;
                DataRowView drv = (DataRowView)current;
                ActNoteFrm frm = new ActNoteFrm();
                // The row's text is read before the dialog opens and becomes the start of the text
                // sent to the worker.
                string ab = Convert.ToString(drv.Row[(string)LookupString(455396)]);
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                progressBar.Value = 0;
                progressBar.Visible = true;
                refreshTimer.Enabled = true;
                statusLabel.Text = (string)GetDefaultSetting();
                PrintButton.Enabled = false;
                deleteToolButton.Enabled = false;
                SaveButton.Enabled = false;
                EditButton.Enabled = false;
                DeleteButton.Enabled = false;
                addToolButton.Enabled = false;
                NoteGrid.Enabled = false;
                statusText = (string)LookupString(455396);
                // Text is appended only when the user typed something. Otherwise the worker gets
                // the row's text unchanged.
                if (frm.textBox1.Text.Length > 0)
                {
                    object[] parts = new object[8];
                    parts[0] = ab;
                    parts[1] = LookupString(457500);
                    parts[2] = DateTime.Now;
                    parts[3] = LookupString(70694);
                    parts[4] = GetLoginName(GetCurrentAccount());
                    parts[5] = LookupString(457622);
                    parts[6] = frm.textBox1.Text;
                    parts[7] = LookupString(457632);
                    ab = string.Concat(parts);
                }
                // The third item is "attachment" when radioButton1 is checked and an empty string
                // otherwise.
                loadWorker.RunWorkerAsync(new string[] { Convert.ToString(drv.Row[(string)LookupString(14698)]), Convert.ToDateTime(drv.Row[(string)LookupString(454920)]).Ticks.ToString(), frm.radioButton1.Checked ? "attachment" : "", ab });
            }
            catch { }
        }
    }
}
