// IPAddFrm: the dialog that a link in a record's transcript opens to add the visitor's address to the site's IP list
// (RecordsSqliteFrm.5; other windows call it frmIPAdd), which no file holds: the address in textBox1 and a second address
// (the range's end) in textBox2, confirmed or cancelled. Adding the range is a request to the site's server (the IP
// manager's "addip"): a stand-in, the dialog sends nothing (README names it).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class IPAddFrm : Form
    {
        public TextBox textBox1 = new TextBox { Left = 12, Top = 12, Width = 200 };
        public TextBox textBox2 = new TextBox { Left = 12, Top = 40, Width = 200 };

        public IPAddFrm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 56, Top = 72 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 137, Top = 72 };
            Controls.AddRange(new Control[] { textBox1, textBox2, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(224, 104);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
