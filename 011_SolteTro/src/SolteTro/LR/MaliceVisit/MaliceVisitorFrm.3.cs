/*
 * Turns a search dialog's text and category into a date-bounded filter, hands it to a background
 * worker, and lets the user edit a result row in a dialog. HandleSearchClick calls ProcessAttack,
 * which maps the category, builds the filter, locks the toolbar, tabs and reload controls, and
 * starts Worker with the finished command text. HandleAttackRowChanged reads the current
 * BindingSource row into an AttackFrm and passes the edited values to updategongji. Both
 * ProcessAttack and HandleAttackRowChanged stand aside while Worker is busy, and HandleFormClosing
 * waits for it to finish before the form closes.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessAttack(string searchstring, string filterstr)
        {
            try
            {
                // Stays empty unless one of the later helper values matches; an unmatched
                // filterstr is kept as the caller gave it.
                string condition = "";
                if (string.Equals(filterstr, FetchHelperValueA()))
                {
                    filterstr = (string)this.LookupString(10860);
                }
                else if (string.Equals(filterstr, FetchHelperValueD()))
                {
                    filterstr = (string)this.LookupString(49816);
                    condition = (string)this.LookupString(234690);
                }
                else if (string.Equals(filterstr, FetchHelperValueE()))
                {
                    filterstr = (string)this.LookupString(49934);
                    condition = (string)this.LookupString(234690);
                }
                else if (string.Equals(filterstr, FetchHelperValueC()))
                {
                    filterstr = (string)this.LookupString(49816);
                    condition = (string)this.LookupString(234736);
                }
                // FilterComboBox index 1 chooses the other set of prefix and joining strings in
                // the branches below.
                bool byIdCard = this.FilterComboBox.SelectedIndex == 1;
                string personPrefix = (string)this.LookupString(byIdCard ? 234774 : 234840);
                string filterEnd = (string)this.LookupString(64904);
                string filter;
                // Branches run from most to least specific: search, category and condition;
                // category and condition only; search and category; search only; category only.
                // With neither search text nor category the method returns and nothing runs.
                if (!string.IsNullOrEmpty(searchstring) && !string.IsNullOrEmpty(filterstr) && !string.IsNullOrEmpty(condition))
                {
                    filter = string.Concat(new string[]
                    {
                        personPrefix,
                        searchstring,
                        (string)this.LookupString(234796),
                        filterstr,
                        (string)this.LookupString(byIdCard ? 234824 : 234864),
                        condition
                    });
                }
                else if (string.IsNullOrEmpty(searchstring) && !string.IsNullOrEmpty(filterstr) && !string.IsNullOrEmpty(condition))
                {
                    // This branch uses the same prefix whatever byIdCard is, unlike the
                    // category-only branch further down.
                    filter = (string)this.LookupString(234882) + filterstr + (string)this.LookupString(234864) + condition;
                }
                else if (!string.IsNullOrEmpty(searchstring) && !string.IsNullOrEmpty(filterstr))
                {
                    filter = personPrefix + searchstring + (string)this.LookupString(234796) + filterstr + filterEnd;
                }
                else if (!string.IsNullOrEmpty(searchstring))
                {
                    filter = personPrefix + searchstring + filterEnd;
                }
                else if (!string.IsNullOrEmpty(filterstr))
                {
                    filter = (string)this.LookupString(byIdCard ? 234882 : 234908) + filterstr + filterEnd;
                }
                else
                {
                    return;
                }
                // Index 0 picks one base command and any other index picks the second, so the
                // combo box sets both the base and, through byIdCard, the filter wording.
                string commandText = (string)this.LookupString(this.FilterComboBox.SelectedIndex != 0 ? 235244 : 234932) + filter;
                string dateFormat = (string)this.LookupString(44612);
                // The command text acts as a composite format string: the start date fills
                // placeholder 0 and the end date fills placeholder 1, both written with the
                // looked-up date format.
                commandText = string.Format(commandText, this.StartDatePicker.Value.ToString(dateFormat), this.EndDatePicker.Value.ToString(dateFormat));
                // The filter is built before this check, so a search made during a run is dropped
                // silently.
                if (this.Worker.IsBusy)
                {
                    return;
                }
                // Controls are switched off before the run so no second search or reload can
                // start; other code must turn them back on when the run ends.
                this.FourthToolButton.Enabled = false;
                this.PrintButton.Enabled = false;
                this.ReloadButton.Enabled = false;
                this.ResultTabs.Enabled = false;
                this.FirstToolButton.Enabled = false;
                this.ProgressBar.Value = 0;
                this.ProgressBar.Visible = true;
                this.PollTimer.Enabled = true;
                this.StatusLabel.Text = (string)FetchSharedValue();
                this.CurrentCommand = (string)this.LookupString(63506);
                this.UseWaitCursor = true;
                // commandText becomes the DoWork argument on the worker thread.
                this.Worker.RunWorkerAsync(commandText);
            }
            catch (Exception exception)
            {
                // Any failure while building or starting the run is shown as the full exception
                // text.
                MessageBox.Show(exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Setting Cancel marks the failed cell operation as cancelled.
            e.Cancel = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // CancelAsync only raises the cancellation request, so the loop then pumps
                // messages until the worker reports it is no longer busy. If the work never checks
                // the request, closing waits for it to end.
                if (this.Worker.IsBusy)
                {
                    this.Worker.CancelAsync();
                }
                while (this.Worker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLoad(object sender, EventArgs e)
        {
            this.InitializeView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSearchClick(object sender, EventArgs e)
        {
            // The dialog's label depends on whether FilterComboBox index 1 is selected.
            SeaarchAttackFrm form = new SeaarchAttackFrm();
            if (this.FilterComboBox.SelectedIndex != 1)
            {
                form.label1.Text = (string)FetchHelperValueJ();
            }
            else
            {
                form.label1.Text = (string)FetchHelperValueI();
            }
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Only an OK result starts a search, passing the typed text and the selected category
            // text.
            this.ProcessAttack(form.textBox1.Text, form.comboBox1.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleAttackRowChanged(object sender, EventArgs e)
        {
            // While a run is in progress, row changes open no dialog.
            if (this.Worker.IsBusy)
            {
                return;
            }
            // Current is null when the binding source has no rows.
            object expression = this.ResultBindingSource.Current;
            if (expression == null)
            {
                return;
            }
            DataRowView current = (DataRowView)expression;
            AttackFrm form = new AttackFrm();
            SetAttackKind(form, current[(string)this.LookupString(101948)].ToString());
            SetAttackUrl(form, current[(string)this.LookupString(34556)].ToString());
            SetAttackAlert(form, current[(string)this.LookupString(101960)].ToString());
            EditAttackInfo(form);
            SetAttackTypeDisplay(form, false);
            string str = "";
            string str2 = "";
            // This column is read in every mode, while str and str2 come from different columns.
            // Index 0 fills str, any other index fills str2, and the unused one stays empty.
            string str3 = current[(string)this.LookupString(14698)].ToString();
            if (this.FilterComboBox.SelectedIndex != 0)
            {
                str2 = current[(string)this.LookupString(15248)].ToString();
            }
            else
            {
                str = current[(string)this.LookupString(16222)].ToString();
            }
            // Cancelling the dialog leaves the row unchanged.
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.updategongji(str, str2, (string)GetAttackAlert(form), (string)GetAttackUrl(form), (string)GetAttackKind(form), str3);
        }
    }
}
