// The contacts search dialog ContactsFrm's search (RunSearch) opens and no file holds, written from its use: the eight
// conditions it reads (name, cid, id1, category, service type, operator, company, URL), OK to search. The category and
// service-type lists are the local contacts database's (ContactsFrm.CategoryTb/ServiceTypeTb); the captions are in no
// file (each row is captioned with its field's name).
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ContactSearchFrm : FieldDialog
    {
        public TextBox txtName, txtCid, txtid1, txtCompany, txtUrl;
        public ComboBox CombCategroy, cmbServiceType, comboBox_operator;

        public ContactSearchFrm()
        {
            txtName = AddRow("txtName", new TextBox());
            txtCid = AddRow("txtCid", new TextBox());
            txtid1 = AddRow("txtid1", new TextBox());
            CombCategroy = AddRow("CombCategroy", Kinds(ContactsFrm.CategoryTb));
            cmbServiceType = AddRow("cmbServiceType", Kinds(ContactsFrm.ServiceTypeTb));
            comboBox_operator = AddRow("comboBox_operator", new ComboBox());
            txtCompany = AddRow("txtCompany", new TextBox());
            txtUrl = AddRow("txtUrl", new TextBox());
            AddButtons();
        }

        // An empty first item leaves the condition out; the others are the table's names (its second column).
        private static ComboBox Kinds(DataTable table)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add("");
            if (table != null)
                foreach (DataRow row in table.Rows)
                    combo.Items.Add(row[1].ToString());
            return combo;
        }
    }
}
