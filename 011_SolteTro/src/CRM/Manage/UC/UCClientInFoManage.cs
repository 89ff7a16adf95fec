/*
 * Puts the client search form back to its defaults: it empties the text boxes, unchecks every
 * option box, sets each period's pickers to a range covering today, selects the first entry of
 * each combo box, runs three further reset helpers and unchecks the tree's top-level nodes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
	public partial class UCClientInFoManage : UCEditBase
	{
        private void ResetSearchForm()
        {
            // The end pickers are built from this single captured time, while the start pickers
            // read the current time again for each value.
            DateTime now = DateTime.Now;
            FirstTextBox.Text = "";
            SecondTextBox.Text = "";
            FourthTextBox.Text = "";
            SeventhTextBox.Text = "";
            SixthTextBox.Text = "";
            ThirdTextBox.Text = "";
            FifthTextBox.Text = "";
            FourthOptionCheck.Checked = false;
            EighthOptionCheck.Checked = false;
            FirstOptionCheck.Checked = false;
            SixthOptionCheck.Checked = false;
            FifthOptionCheck.Checked = false;
            SeventhOptionCheck.Checked = false;
            ThirdOptionCheck.Checked = false;
            NinthOptionCheck.Checked = false;
            // Each period starts one second after midnight and ends at the day's last second, for
            // example 00:00:01 to 23:59:59 on the same date.
            ThirdPeriodStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            SecondPeriodStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            SecondPeriodEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            FirstPeriodStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            FirstPeriodEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            ThirdPeriodEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            SecondOptionCheck.Checked = false;
            TenthOptionCheck.Checked = false;
            FourthPeriodStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            FourthPeriodEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            NinthTextBox.Text = string.Empty;
            EighthTextBox.Text = "";
            // Index 0 requires each combo box to already hold at least one item, otherwise
            // WinForms throws ArgumentOutOfRangeException.
            FirstComboBox.SelectedIndex = 0;
            SecondComboBox.SelectedIndex = 0;
            ThirdComboBox.SelectedIndex = 0;
            ResetAdditionalFilters();
            ResetFilterLists();
            ResetFilterState();
            // Only root nodes are visited, so child nodes keep their checked state unless a
            // check-change handler clears them.
            IEnumerator enumerator = OptionTreeView.Nodes.GetEnumerator();
			try
			{
				TreeNode treeNode;
				while (enumerator.MoveNext())
				{
					treeNode = (TreeNode)enumerator.Current;
					treeNode.Checked = false;
				}
			}
			finally
			{
				// This mirrors what foreach does, disposing the enumerator only when it implements
				// IDisposable.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
        }
    }
}
