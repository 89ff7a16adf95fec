// ContactsEditFrm's members that its designer wires and ContactsFrm calls, and no piece holds, written from those uses:
// the constructor, the row it is opened for (ContactsFrm.4 calls Init, ContactsFrm.8 sets DR), the load that fills the
// category and service-type lists (the local contacts database's, read through GetCategoryTable/GetServiceTypeTable),
// OK/Cancel, and the next-contact time the check box enables. What the dialog would write back into the row stands in
// no piece: OK closes with the row as it was. The link and list handlers the designer wires have no body in any piece.
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsEditFrm
    {
        public DataRow DR;

        public ContactsEditFrm()
        {
            InitializeComponent();
        }

        public void Init(DataRow row) => DR = row;

        private void ContactsEditFrm_Load(object sender, EventArgs e)
        {
            FillKinds(CombCategroy, (DataTable)GetCategoryTable());
            FillKinds(cmbServiceType, (DataTable)GetServiceTypeTable());
            dtpNextContactTime.Enabled = checkBox_NextTime.Checked;
        }

        private static void FillKinds(ComboBox combo, DataTable table)
        {
            combo.Items.Clear();
            foreach (DataRow row in table.Rows)
                combo.Items.Add(row[1].ToString());
        }

        private void btnOK_Click(object sender, EventArgs e) => DialogResult = DialogResult.OK;
        private void btnCancel_Click(object sender, EventArgs e) => DialogResult = DialogResult.Cancel;
        private void checkBox_NextTime_CheckedChanged(object sender, EventArgs e) => dtpNextContactTime.Enabled = checkBox_NextTime.Checked;
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
        private void linkLabel_ManageContacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
        private void cmbServiceType_SelectedIndexChanged(object sender, EventArgs e) { }
        private void CombCategroy_SelectedIndexChanged(object sender, EventArgs e) { }
    }
}
