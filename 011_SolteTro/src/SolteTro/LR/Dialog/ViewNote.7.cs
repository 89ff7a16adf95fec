/*
 * Handles three events of the notes viewing form, all working from lsGqC3dfver's current row or
 * its filter. On load, a follow-up call is made only when one column of the current row is
 * non-empty. On closing, the user is asked to confirm; on Yes, the form locks most of its
 * controls, shows progress from zero and hands two values from the current row to the background
 * worker MxHqCDYCFtq. The filter button opens NotesFilter, fills it from the NoteEmployee rows and
 * the stored criteria fields, and rebuilds lsGqC3dfver.Filter from whatever is confirmed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        private void ViewNote_Load(object sender, EventArgs e)
        {
            // With no current item, such as an empty list, the load does nothing more.
            object current = lsGqC3dfver.Current;
            if (current != null)
            {
                DataRowView drv = (DataRowView)current;
                // eAyqCKY89ih runs only when this column's text is non-empty; DBNull also gives an
                // empty string through ToString.
                if ((drv.Row[Properties.Resources.sxppNwxC8bhpE(175406)].ToString() != string.Empty))
                {
                    eAyqCKY89ih();
                }
            }
        }



        private void NotesViewNote_FormClosing(object sender, EventArgs e)
        {
            // With no current row there is nothing to hand to the worker, so the handler returns
            // without showing the prompt.
            object current = lsGqC3dfver.Current;
            if (current == null)
            {
                return;
            }
            DataRowView drv = (DataRowView)current;
            string caption = hmPC9PxnHPn6HsO2AX3C();
            string messageBoxText = vaQIfRxntxsPvI77n6na();
            System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.YesNo;

            // Button2 makes No the default, so pressing Enter does not start the work.
            DialogResult result = MessageBox.Show(this, messageBoxText, caption, button, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);

            if (result != DialogResult.Yes)
            {
                return;
            }
            // Progress is reset to zero and shown before the worker starts, so it never carries a
            // previous run's value.
            this.mYQqCwlBRr6.Value = 0;
            this.mYQqCwlBRr6.Visible = true;
            this.tE2qDSVatlc.Enabled = true;
            this.J0QqCOqMHVn.Text = drJy72xnIdvXx9wtIAM1();
            // These six controls stay disabled while the worker runs.
            this.wwVqD9aNNp9.Enabled = false;
            this.sU9qCrp2B89.Enabled = false;
            this.ijbqCovog16.Enabled = false;
            this.TgYqCplC3Yy.Enabled = false;
            this.N9FqCzUpTuX.Enabled = false;
            this.iKvqCfI2SRe.Enabled = false;
            this.yBGqDu6hWrk = Properties.Resources.sxppNwxC8bhpE(177876);
            // The worker gets a two-string array: one column's text and the date column's Ticks as
            // decimal text. For example, a DateTime whose Ticks are 638000000000000000 is passed
            // as "638000000000000000".
            this.MxHqCDYCFtq.RunWorkerAsync(new string[] { drv.Row[Properties.Resources.sxppNwxC8bhpE(25964)].ToString(), Convert.ToDateTime(drv.Row[Properties.Resources.sxppNwxC8bhpE(175224)]).Ticks.ToString() });
        }

        private void bfilter_Click(object sender, EventArgs e)
        {
            NotesFilter dx = new NotesFilter();
            string separator = Properties.Resources.sxppNwxC8bhpE(123994);
            // The empty first entry lets the user clear this criterion; the other four entries are
            // every pairing of the two first-part values with the two second-part values.
            dx.comboBox3.Items.Add("");
            dx.comboBox3.Items.Add(r5sVbLxNP8MvNh19fFyG() + separator + H5Q17lxNBuSk5LZu4OAs());
            dx.comboBox3.Items.Add(r5sVbLxNP8MvNh19fFyG() + separator + PJF11UxNFGjGsbApm6gG());
            dx.comboBox3.Items.Add(w979y2xNqwpo744I82D7() + separator + H5Q17lxNBuSk5LZu4OAs());
            dx.comboBox3.Items.Add(w979y2xNqwpo744I82D7() + separator + PJF11UxNFGjGsbApm6gG());

            foreach (DataRow dr in i2tqDq4ovhL.NoteEmployee.Rows)
            {
                string value1 = dr[Properties.Resources.sxppNwxC8bhpE(175484)].ToString();
                // Each combo box gets each distinct non-empty value only once, however many rows
                // repeat it.
                if (value1 != "" && !dx.comboBox1.Items.Contains(value1))
                {
                    dx.comboBox1.Items.Add(value1);
                }

                string value2 = dr[Properties.Resources.sxppNwxC8bhpE(33760)].ToString();
                if (!string.IsNullOrEmpty(value2))
                {
                    if (value2.IndexOf(Properties.Resources.sxppNwxC8bhpE(0)) > -1)
                    {
                        // Only the text before the first occurrence of the marker is kept, so
                        // values that share that prefix collapse into a single entry.
                        value2 = value2.Substring(0, value2.IndexOf(Properties.Resources.sxppNwxC8bhpE(0)));
                    }
                    if (!dx.comboBox2.Items.Contains(value2))
                    {
                        dx.comboBox2.Items.Add(value2);
                    }
                }

                string value3 = dr[Properties.Resources.sxppNwxC8bhpE(175652)].ToString();
                if (!string.IsNullOrEmpty(value3))
                {
                    if (value3.Contains(Properties.Resources.sxppNwxC8bhpE(29140)))
                    {
                        // When the marker is present, only the first seven characters are kept;
                        // values without the marker are listed in full.
                        value3 = value3.Substring(0, 7);
                    }
                    if (!dx.comboBox4.Items.Contains(value3))
                    {
                        dx.comboBox4.Items.Add(value3);
                    }
                }
            }

            // The dialog opens with the criteria last confirmed, so reopening it shows the active
            // filter.
            dx.comboBox1.Text = GZ5qDF1hPii;
            dx.comboBox2.Text = bjrqDLp2YQB;
            dx.comboBox3.Text = ITNqDsZtDqk;
            dx.comboBox4.Text = IoMqDbcxSm2;
            dx.textBox1.Text = CsfqD26vZvQ;
            dx.comboBox5.DataSource = this.notekindtb;
            dx.comboBox5.DisplayMember = Properties.Resources.sxppNwxC8bhpE(20844);
            dx.comboBox5.ValueMember = Properties.Resources.sxppNwxC8bhpE(127464);
            // dF1qDAKB082 holds SelectedValue as text and is parsed back to an integer to
            // preselect the kind.
            dx.comboBox5.SelectedValue = Convert.ToInt32(dF1qDAKB082);

            // On Cancel neither the stored criteria nor the current filter change.
            if (dx.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            GZ5qDF1hPii = dx.comboBox1.Text;
            bjrqDLp2YQB = dx.comboBox2.Text;
            ITNqDsZtDqk = dx.comboBox3.Text;
            IoMqDbcxSm2 = dx.comboBox4.Text;
            CsfqD26vZvQ = dx.textBox1.Text;
            dF1qDAKB082 = dx.comboBox5.SelectedValue.ToString();

            // Each clause after the first is prefixed with the joining fragment; the first is not.
            // With only the name and the kind chosen, the filter is the name clause, then the
            // joiner, then the kind clause.
            string filter = "";
            if (GZ5qDF1hPii != "")
            {
                filter = filter + Properties.Resources.sxppNwxC8bhpE(183202) + GZ5qDF1hPii.Trim() + Properties.Resources.sxppNwxC8bhpE(15336);
            }
            if (bjrqDLp2YQB != "")
            {
                filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339790) + bjrqDLp2YQB.Trim() + Properties.Resources.sxppNwxC8bhpE(15336);
            }
            if (ITNqDsZtDqk != "")
            {
                string[] arFilter = ITNqDsZtDqk.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // The choice is split on ';' with empty pieces dropped; only exactly two pieces
                // add clauses, and any other result adds none.
                if ((arFilter.Length == 2))
                {
                    // Each piece chooses one of two fixed fragments by comparing it with a
                    // first-option value; anything that does not match takes the other fragment.
                    if (arFilter[0] == r5sVbLxNP8MvNh19fFyG())
                    {
                        filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339814);
                    }
                    else
                    {
                        filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339836);
                    }
                    if (arFilter[1] == H5Q17lxNBuSk5LZu4OAs())
                    {
                        filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339860);
                    }
                    else
                    {
                        filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339892);
                    }
                }
            }
            if (IoMqDbcxSm2 != "")
            {
                filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339924) + IoMqDbcxSm2.Trim() + Properties.Resources.sxppNwxC8bhpE(15336);
            }
            // The kind clause is skipped when the value is empty or equals the resource value
            // 9930.
            if (dF1qDAKB082 != "" && dF1qDAKB082 != Properties.Resources.sxppNwxC8bhpE(9930))
            {
                filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339960) + dF1qDAKB082;
            }
            if (CsfqD26vZvQ != "")
            {
                // The trimmed text is stored back, so the dialog later shows it without its outer
                // spaces.
                CsfqD26vZvQ = CsfqD26vZvQ.Trim();
                // The same text is placed into five positions of one clause, so a single search
                // term is checked against several places.
                filter = filter + (filter != "" ? Properties.Resources.sxppNwxC8bhpE(4656) : "") + Properties.Resources.sxppNwxC8bhpE(339976) + CsfqD26vZvQ
                    + Properties.Resources.sxppNwxC8bhpE(183476) + CsfqD26vZvQ
                    + Properties.Resources.sxppNwxC8bhpE(340012) + CsfqD26vZvQ
                    + Properties.Resources.sxppNwxC8bhpE(340050) + CsfqD26vZvQ
                    + Properties.Resources.sxppNwxC8bhpE(183602) + CsfqD26vZvQ
                    + Properties.Resources.sxppNwxC8bhpE(86194);
            }

            // The built filter replaces any earlier one; when every criterion is empty it is the
            // empty string.
            lsGqC3dfver.Filter = filter;
        }
    }
}
