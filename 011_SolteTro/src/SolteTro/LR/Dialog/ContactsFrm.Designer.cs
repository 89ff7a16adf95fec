using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : System.Windows.Forms.Form
    {
        private void RunSearch(object a, System.EventArgs b)//搜索联系人
        {
            string sql; string filter; ContactSearchFrm fm; bool refresh; DataRow[] rows;
            fm = new ContactSearchFrm();
            if (fm.ShowDialog() != DialogResult.OK) { return; }
            if (loadWorker.IsBusy) { return; }
            countTextBox.Text = (string)GetResourceString(10860);
            pageIndex = ParseIntValue(countTextBox.Text);
            expectedLength = ParseIntValue(pageTextBox.Text);
            filter = "";
            if (!string.IsNullOrEmpty(contactsBindingSource.Filter)) { filter = filter + GetResourceString(104506) + contactsBindingSource.Filter; }
            refresh = true;
            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            statusLabel.Text = (string)GetLoadingText();
            contactsGrid.Enabled = false; toolStrip.Enabled = false;
            currentStatus = (string)GetResourceString(63506);
            searchPanel.Visible = true;
            infoLabel.Text = (string)GetSearchCaption();
            sql = "";
            if (fm.txtName.Text != "")
            {
                infoLabel.Text = infoLabel.Text + GetNameCaption() + GetResourceString(64904) + fm.txtName.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255614) + fm.txtName.Text.Replace("'", "''") + GetResourceString(11612);
            }
            if (fm.txtCid.Text != "")
            {
                infoLabel.Text = infoLabel.Text + GetCidCaption() + GetResourceString(64904) + fm.txtCid.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255654) + fm.txtCid.Text.Replace("'", "''") + GetResourceString(64904);
            }
            if (fm.txtid1.Text != "")
            {
                infoLabel.Text = infoLabel.Text + GetIdCaption() + GetResourceString(64904) + fm.txtid1.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255682) + fm.txtid1.Text.Replace("'", "''") + GetResourceString(64904);
            }
            if (fm.CombCategroy.Text != "")//客户分类
            {
                infoLabel.Text = infoLabel.Text + GetCategoryCaption() + GetResourceString(64904) + fm.CombCategroy.Text + GetResourceString(255606);
                rows = ((DataTable)GetDataTable2(contactsData)).Select(GetResourceString(117562) + fm.CombCategroy.Text.Replace("'", "''") + GetResourceString(64904));
                if (rows.Length > 0 && rows[0] != null) { sql = sql + GetResourceString(255710) + rows[0].ItemArray[0].ToString(); }
            }
            if (fm.cmbServiceType.Text != "")//业务类型
            {
                infoLabel.Text = infoLabel.Text + GetServiceTypeCaption() + GetResourceString(64904) + fm.cmbServiceType.Text + GetResourceString(255606);
                rows = ((DataTable)GetDataTable3(contactsData)).Select(GetResourceString(117562) + fm.cmbServiceType.Text.Replace("'", "''") + GetResourceString(64904));
                if (rows.Length > 0 && rows[0] != null) { sql = sql + GetResourceString(255750) + rows[0].ItemArray[0].ToString(); }
            }
            if (fm.comboBox_operator.Text != "")//客户经理
            {
                infoLabel.Text = infoLabel.Text + GetOperatorCaption() + GetResourceString(64904) + fm.comboBox_operator.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255792) + fm.comboBox_operator.Text.Replace("'", "''") + GetResourceString(64904);
            }
            if (fm.txtCompany.Text != "")
            {
                infoLabel.Text = infoLabel.Text + GetCompanyCaption() + GetResourceString(64904) + fm.txtCompany.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255824) + fm.txtCompany.Text.Replace("'", "''") + GetResourceString(11612);
            }
            if (fm.txtUrl.Text != "")
            {
                infoLabel.Text = infoLabel.Text + GetUrlCaption() + GetResourceString(64904) + fm.txtUrl.Text + GetResourceString(255606);
                sql = sql + GetResourceString(255868) + fm.txtUrl.Text.Replace("'", "''") + GetResourceString(11612);
            }
            if (sql == "") { infoLabel.Text = infoLabel.Text + GetNoConditionCaption(); }
            sql = sql + filter;
            SetFormBusy(this, true);
            currentUser = GetCurrentUser();
            filterText = BuildFilterText(sql);
            loadWorker.RunWorkerAsync(new object[] { currentUser, filterText, refresh });
        }

        private void HandleEmptyEvent(object a, System.EventArgs b) { }

        private void PollLoadWorker(object a, System.EventArgs b)
        {
            try
            {
                if (loadWorker.IsBusy) { loadWorker.CancelAsync(); }
                while (loadWorker.IsBusy) { Application.DoEvents(); }
                OnLoadWorkerDone(this);
            }
            catch { }
        }
    }
}
