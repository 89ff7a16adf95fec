// The dialog that edits a visitor's name and note, which MainFrm.26 (the chat's visitor) and the history dialogs
// (a record's visitor) open under this name. The first commit's dialog for the job is ChangeCname, whose pieces mix
// three versions and don't compile (see README), so this one is written from its callers: the two texts
// (VisitorName/VisitorNote, also called visitorname/visitornote), the visitor or record it is for (Id1, Cid,
// HistoryRow, rowid, guid, Operators), and the originals (OVisitorName/OVisitorNote), which stay empty here so the
// callers compare with their own row.
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public class EditCustomerNameFrm : Form
    {
        public string Id1;
        public string Cid;
        public object HistoryRow;
        public int rowid;
        public string guid;
        public string Operators;
        public string OVisitorName;
        public string OVisitorNote;
        private readonly TextBox nameBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox noteBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public string VisitorName { get => nameBox.Text; set => nameBox.Text = value; }
        public string VisitorNote { get => noteBox.Text; set => noteBox.Text = value; }
        public string visitorname { get => VisitorName; set => VisitorName = value; }
        public string visitornote { get => VisitorNote; set => VisitorNote = value; }

        public EditCustomerNameFrm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(noteBox);
            Controls.Add(nameBox);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(320, 220);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
