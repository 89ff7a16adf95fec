/*
 * Lists service-type rows copied from ContactsFrm.ServiceTypeTb in a read-only grid and lets the
 * user ask for an add, an edit or a delete of one entry. The form does not write the change back
 * itself: it records the action in ServiceTypeAct, the row's mapping ID in CategoryID and the
 * entered name in CategoryName, then closes with DialogResult.OK. A caller should read these
 * public fields only after ShowDialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContactsServiceType : Form
    {
        /// <summary>
        /// Holds the MyContactsServiceTypeMappingID of the edited or deleted row, taken as a
        /// string; an add leaves it unchanged.
        /// </summary>
        public string CategoryID = "";
        public string CategoryName = "";
        /// <summary>
        /// Set to "Add", "Edit" or "Delete" just before the dialog closes with OK; stays "" on
        /// cancel.
        /// </summary>
        public string ServiceTypeAct = "";

        public Frm_MyContactsServiceType()
        {
            InitializeComponent();
            this.Font = Common.AppFont;
            // Edit and Delete stay disabled until the binding reports a current row through
            // OnCurrentChanged.
            this.BtnEdit.Enabled = this.BtnDelete.Enabled = false;
            MC.Clear();
            foreach (DataRow row in ContactsFrm.ServiceTypeTb.Rows)
            {
                DataRow dr = MC.DataTable3.NewRow();
                dr["MyContactsServiceTypeMappingID"] = row["MyContactsServiceTypeMappingID"];
                dr["ServiceTypeName"] = row["ServiceTypeName"];
                MC.DataTable3.Rows.Add(dr);
            }
            // AcceptChanges marks the copied rows as unchanged, so a later Delete on one of them
            // is recorded as a deletion of an unchanged row.
            MC.AcceptChanges();
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            object obj = BTb.Current;

            if (obj == null)
            {
                this.BtnEdit.Enabled = this.BtnDelete.Enabled = false;
            }
            else
            {
                this.BtnEdit.Enabled = this.BtnDelete.Enabled = true;
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loops so that, after a duplicate-name warning, the name dialog opens again; cancelling
        /// it leaves without setting any field.
        /// </summary>
        private void BtnServiceTypeAdd_Click(object sender, EventArgs e)
        {
            while (true)
            {
                Frm_MyContactCategoryName From = new Frm_MyContactCategoryName();
                From.Text = Properties.Resources.TxtMyContactsServiceTypeCaption;
                if (From.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Single quotes are doubled for the filter expression, so O'Neil is matched as
                // 'O''Neil'; the trimmed text is checked, but CategoryName keeps the untrimmed
                // text.
                if (ContactsFrm.CategoryTb.Select("CategoryName = '" + From.textBox1.Text.Trim().Replace("'", "''") + "'").Length <= 0)
                {
                    ServiceTypeAct = "Add";
                    CategoryName = From.textBox1.Text;
                    // Setting DialogResult on a modal form closes it, so the return that follows
                    // ends the handler.
                    DialogResult = DialogResult.OK;
                    return;
                }

                System.Windows.Forms.MessageBox.Show(Properties.Resources.TxtMyContactsServiceTypeExists);
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            object obj = BTb.Current;

            if (obj == null)
            {
                return;
            }

            DataRowView dr_Cur = (System.Data.DataRowView)obj;

            while (true)
            {
                Frm_MyContactCategoryName From = new Frm_MyContactCategoryName();
                From.Text = Properties.Resources.TxtMyContactsServiceTypeCaption;
                // Pre-fills the current name so an unchanged entry can be confirmed or altered.
                From.textBox1.Text = dr_Cur["ServiceTypeName"].ToString();

                if (From.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (ContactsFrm.CategoryTb.Select("CategoryName = '" + From.textBox1.Text.Trim().Replace("'", "''") + "'").Length <= 0)
                {
                    CategoryID = dr_Cur["MyContactsServiceTypeMappingID"].ToString();
                    ServiceTypeAct = "Edit";
                    CategoryName = From.textBox1.Text;
                    DialogResult = DialogResult.OK;
                    return;
                }

                System.Windows.Forms.MessageBox.Show(Properties.Resources.TxtMyContactsServiceTypeExists);
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != System.Windows.Forms.MessageBox.Show(Properties.Resources.TxtMyContactsServiceTypeDel, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }

            try
            {
                object obj = BTb.Current;
                if (obj == null)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.TxtMyContactsServiceTypeNotSelected);
                }
                else
                {
                    DataRowView dr = (DataRowView)obj;
                    CategoryID = dr.Row["MyContactsServiceTypeMappingID"].ToString();
                    // Deletes the row only in this form's local copy; the caller applies the real
                    // change using CategoryID.
                    dr.Delete();
                    ServiceTypeAct = "Delete";
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in full, and the dialog stays open with no action
                // recorded.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
    }

}
