// The chat-kind limits dialog that the statistics window (ReportMain) and the history search (RecordsSqlite.20) open
// and no file holds, written from its callers and what RecordsSqlite.14 reads: the words a visitor and the service
// must write for a chat to count as best, good or normal, kept in the settings Chatkind_Best/Good/Normal as
// "visitor|service". OK saves them (RecordsSqlite.14 falls back to its defaults on what it cannot read).
using System;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public class frmChatKind : Form
    {
        readonly TextBox best = new TextBox { Dock = DockStyle.Top }, good = new TextBox { Dock = DockStyle.Top }, normal = new TextBox { Dock = DockStyle.Top };

        public frmChatKind()
        {
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            ok.Click += OnOkClick;
            Controls.AddRange(new Control[] { normal, good, best, cancel, ok });
            best.Text = Settings.Default.Chatkind_Best;
            good.Text = Settings.Default.Chatkind_Good;
            normal.Text = Settings.Default.Chatkind_Normal;
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(240, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        void OnOkClick(object sender, EventArgs e)
        {
            Settings.Default.Chatkind_Best = best.Text;
            Settings.Default.Chatkind_Good = good.Text;
            Settings.Default.Chatkind_Normal = normal.Text;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
