// The rule dialogs the malicious-visitor screen opens from its tool bar, written from their callers: IPBlockFrm is the
// feydj IP block dialog under the name this screen uses; SeaarchAttackFrm asks for a search text and a filter.
// OnlyLinkBlockFrm and DistrictBlockFrm are shown and their result ignored; what they set is in no file, so they
// are plain dialogs that say so (their text is a marker) and change nothing.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
    public class IPBlockFrm : feydj.frmIPBlock
    {
    }

    public class SeaarchAttackFrm : Form
    {
        public Label label1 = new Label { Location = new Point(12, 12), AutoSize = true };
        public TextBox textBox1 = new TextBox { Location = new Point(12, 36), Width = 260 };
        public ComboBox comboBox1 = new ComboBox { Location = new Point(12, 66), Width = 260 };

        public SeaarchAttackFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(284, 134);
            Button ok = new Button { Text = "OK", Location = new Point(116, 100), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Location = new Point(197, 100), DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label1, textBox1, comboBox1, ok, cancel });
        }
    }

    public class OnlyLinkBlockFrm : Form
    {
        public OnlyLinkBlockFrm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(284, 80);
            Controls.Add(new Label { Text = "[str:OnlyLinkBlockFrm]", Location = new Point(12, 12), AutoSize = true });
            Button close = new Button { Text = "OK", Location = new Point(197, 46), DialogResult = DialogResult.Cancel };
            CancelButton = close;
            Controls.Add(close);
        }
    }

    public class DistrictBlockFrm : Form
    {
        public DistrictBlockFrm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(284, 80);
            Controls.Add(new Label { Text = "[str:DistrictBlockFrm]", Location = new Point(12, 12), AutoSize = true });
            Button close = new Button { Text = "OK", Location = new Point(197, 46), DialogResult = DialogResult.Cancel };
            CancelButton = close;
            Controls.Add(close);
        }
    }
}
