// The transfer dialog MainFrm opens for the current visitor (MainFrm.24 OnTransferClicked, the wrapper of MainFrm.55;
// MainForm2.26 opens the same as Transfer1), which no file holds: written from its callers. The list offers the
// site's operators but the visitor's own; where a transfer to another site is allowed, a site id and an operator
// typed in the two boxes make the transfer go there (thirdid, thirdName) instead.
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public class TransferFrm : FieldDialog
    {
        public ListBox listBox1;
        public TextBox textBox2, textBox3;
        public string thirdid = "", thirdName = "";

        /// <param name="initvalue">The operator who holds the visitor now.</param>
        public TransferFrm(string initvalue)
        {
            Text = "转接";
            listBox1 = AddRow("客服", new ListBox { Height = 160 });
            textBox2 = AddRow("站点", new TextBox { Enabled = false });
            textBox3 = AddRow("客服账号", new TextBox { Enabled = false });
            Button ok = AddButtons();
            OperatorDS.OperatortbDataTable operators = new OperatorDS.OperatortbDataTable();
            operators.Merge(PublicData.Instance.ods.Operatortb);
            DataView view = new DataView(operators) { RowFilter = "Operator <> '" + (initvalue ?? "").Replace("'", "''") + "'" };
            listBox1.DataSource = view;
            listBox1.DisplayMember = listBox1.ValueMember = "Operator";
            ok.Click += (s, e) =>
            {
                if (textBox2.Enabled && textBox2.Text.Trim() != "")
                {
                    thirdid = textBox2.Text.Trim();
                    thirdName = textBox3.Text.Trim();
                }
                else if (listBox1.SelectedValue == null)
                {
                    DialogResult = DialogResult.None;
                }
            };
        }

        /// <summary>Whether the visitor may go to another site's operator (the two boxes take one).</summary>
        public bool IsAllowTransferCrossSite
        {
            get => textBox2.Enabled;
            set => textBox2.Enabled = textBox3.Enabled = value;
        }
    }
}
