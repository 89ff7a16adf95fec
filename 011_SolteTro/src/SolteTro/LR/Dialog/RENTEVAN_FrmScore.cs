// The RENTEVAN sites' score dialog, which their records window opens (RENTEVAN_RecordsSqlite.6) and no file holds, written
// from that call: it is given the record's mark (the ids of its chat types, '|'-separated, then the rest of the mark) and
// the site's chat types; the operator ticks types and edits the rest; Result_Mark gives the mark back in the same form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public class RENTEVAN_FrmScore : Form
    {
        private readonly List<ChatType> chatTypes;
        public CheckedListBox typeList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        public TextBox remarkBox = new TextBox { Dock = DockStyle.Bottom };
        public string Result_Mark =>
            string.Join("|", typeList.CheckedIndices.Cast<int>().Select(i => chatTypes[i].ChatTypeID)) + remarkBox.Text;

        public RENTEVAN_FrmScore(string mark, List<ChatType> chatTypeList)
        {
            chatTypes = chatTypeList ?? new List<ChatType>();
            Match m = Regex.Match(mark ?? "", @"^([0-9|]*)(.*)$", RegexOptions.Singleline);
            string[] ids = m.Groups[1].Value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (ChatType t in chatTypes)
                typeList.Items.Add(t.ChatTypeName, ids.Contains(t.ChatTypeID.ToString()));
            remarkBox.Text = m.Groups[2].Value;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(typeList);
            Controls.Add(remarkBox);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(260, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
