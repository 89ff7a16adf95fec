/*
 * Event handlers for the contacts form. One reuses an open note-sending window among the MDI
 * siblings or opens a new one. One starts an email when a non-empty cell in one resource-named
 * grid column is clicked. One reloads the contacts when the page box changes, and two validators
 * cancel the event on a bad page or count, reading the text boxes with int.Parse.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {


        /// <summary>
        /// 打开发送窗体
        /// </summary>
        private void SendNotesToRows(object sender, EventArgs e)
        {
            // With no MDI parent the loop runs zero times, so a new send window is always opened.
            var forms = this.MdiParent?.MdiChildren ?? new Form[0];
            for (int i = 0; i < forms.Length; i++)
            {
                var isExact = forms[i].Name == GetResourceString(255904);
                if (isExact)
                {
                    forms[i].Show();
                    forms[i].Activate();
                    forms[i].BringToFront();
                    // Returning here stops a second send window from being created.
                    return;
                }
            }
            var frm = new SendNoteFrm();
            frm.Show(this);
        }

        /// <summary>
        /// 单元格点击
        /// </summary>
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row.
            if (e.RowIndex == -1) return;
            if (this.contactsGrid.Columns[e.ColumnIndex].Name != GetResourceString(238754)) return;

            var keys = this.contactsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            var b = !string.IsNullOrEmpty(keys);
            if (b == false) return;
            ComposeEmail();
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            // A parsed page equal to expectedLength skips the reload.
            if (expectedLength == int.Parse(this.pageTextBox.Text))
            {
                return;
            }

            this.countTextBox.Text = GetResourceString(10860);
            LoadContacts(false);
        }

        /// <summary>
        /// 校验页码
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {

            var isValid = int.Parse(this.pageTextBox.Text) != 0;
            if (!isValid)
            {
                MessageBox.Show(GetPageRequiredMessage());
                e.Cancel = true;
            }
        }

        private void ValidateInputs(object sender, CancelEventArgs e)
        {
            var count = int.Parse(this.countTextBox.Text);
            // Accepts 1 through limit inclusive; with limit 50, 0 and 51 are rejected.
            if (count > limit || count < 1)
            {
                MessageBox.Show(GetCountRangeMessage().Replace(GetResourceString(36730), limit.ToString()));
                e.Cancel = true;
                return;
            }

            // The go button stays disabled while count already equals pageIndex.
            this.goPageButton.Enabled = pageIndex != count;
        }
    }
}
