// The visitor's customer-info window that MainFrm keeps open beside the chat (ShowCustomerInfo), which no file holds
// (written from its caller): it shows the current visitor's session row, field by field.
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class MYV_PostCustomerInfoFrm : Form
    {
        public MYV_PostCustomerInfoFrm(DataRow dr, Form owner)
        {
            Font = FontHelper.GetDefaultFont();
            Owner = owner;
            StartPosition = FormStartPosition.CenterParent;
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("", 140);
            list.Columns.Add("", 260);
            foreach (DataColumn c in dr.Table.Columns)
                list.Items.Add(new ListViewItem(new[] { c.ColumnName, dr[c] is System.DBNull ? "" : dr[c].ToString() }));
            Controls.Add(list);
            ClientSize = new System.Drawing.Size(420, 360);
        }
    }
}
