// The dialog that sets a chat record's score, which the history dialogs open and no file holds, written from its
// callers (RecordsSqliteFrm.6, RENTEVAN_RecordsSqlite.6): the record's time shown in textBox1 and the score in
// numericUpDown1.
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public class ScoreFrm : Form
    {
        public TextBox textBox1 = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        public NumericUpDown numericUpDown1 = new NumericUpDown { Dock = DockStyle.Top };

        public ScoreFrm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(numericUpDown1);
            Controls.Add(textBox1);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(240, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
