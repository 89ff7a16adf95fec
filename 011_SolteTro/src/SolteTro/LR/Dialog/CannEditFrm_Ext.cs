// The group editor that SetCannFrm opens to add or rename a group of canned replies, written from its callers
// (SetCannFrm.4 and its Joined piece): the name (textBox1), and where a new group goes: at the top (radioButton1) or
// under the selected row (radioButton2).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class CannEditFrm_Ext : Form
    {
        public TextBox textBox1 = new TextBox { Dock = DockStyle.Top };
        public RadioButton radioButton1 = new RadioButton { Text = "1", Checked = true, Dock = DockStyle.Top };
        public RadioButton radioButton2 = new RadioButton { Text = "2", Dock = DockStyle.Top };

        public CannEditFrm_Ext()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(radioButton2);
            Controls.Add(radioButton1);
            Controls.Add(textBox1);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(300, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
