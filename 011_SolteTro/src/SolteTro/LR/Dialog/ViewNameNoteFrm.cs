// The dialog that shows a chat record's visitor name and note, which the record dialogs open and no file holds,
// written from its callers (RecordsSqliteFrm.6, RENTEVAN_RecordsSqlite.6, the wrappers of MainFrm.59, Reserve and
// MaliceVisit): the record (rowid, Cid, guid) and its two texts, shown read-only.
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public class ViewNameNoteFrm : Form
    {
        public int rowid;
        public string Cid;
        public string guid;
        private readonly TextBox nameBox = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly TextBox noteBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public string VisitorName { get => nameBox.Text; set => nameBox.Text = value; }
        public string VisitorNote { get => noteBox.Text; set => noteBox.Text = value; }

        public ViewNameNoteFrm()
        {
            Button close = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(noteBox);
            Controls.Add(nameBox);
            Controls.Add(close);
            AcceptButton = CancelButton = close;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(320, 220);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
