// The small dialogs MainFrm's pieces 24-28 open and no file holds, written from their callers in FieldDialog's layout:
// the chat lists to show (ChatListFrm), the colleague to chat with (InteriorChatFrm), the session's search keywords
// (RENTEVAN_KeyWordEdit, which the RENTEVAN records window opens too), the message the server sends with the sign-in
// (SmsFrm) and the password change (EditPasswordFrm, the change LoginFrm_New's ResetPasswordFrm posts, with the old
// password typed in).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    /// <summary>Checks which colleagues' chat lists the main window shows; the current choice starts checked.</summary>
    public class ChatListFrm : FieldDialog
    {
        public CheckedListBox checkedListBox1;

        public ChatListFrm()
        {
            Text = "聊天列表";
            checkedListBox1 = AddRow("客服", new CheckedListBox { Height = 160, CheckOnClick = true });
            AddButtons();
            string shown = Properties.Settings.Default.ChatlistNode_Show ?? "";
            string login = Properties.Settings.Default.loginname;
            foreach (string name in (PublicData.Instance.friends ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                if (name != login) checkedListBox1.Items.Add(name, shown.Contains(name));
        }
    }

    /// <summary>Picks the colleague to chat with among the site's operators (the value is the operator's account).</summary>
    public class InteriorChatFrm : FieldDialog
    {
        public ListBox listBox1;

        public InteriorChatFrm()
        {
            Text = "内部交流";
            listBox1 = AddRow("客服", new ListBox { Height = 160 });
            Button ok = AddButtons();
            OperatorDS.OperatortbDataTable operators = new OperatorDS.OperatortbDataTable();
            operators.Merge(PublicData.Instance.ods.Operatortb);
            listBox1.DataSource = new DataView(operators) { RowFilter = "Operator <> '" + (Properties.Settings.Default.loginname ?? "").Replace("'", "''") + "'" };
            listBox1.DisplayMember = listBox1.ValueMember = "Operator";
            ok.Click += (s, e) => { if (listBox1.SelectedValue == null) DialogResult = DialogResult.None; };
        }
    }

    /// <summary>Edits the search keywords of a session; _keywords holds them after OK.</summary>
    public class RENTEVAN_KeyWordEdit : FieldDialog
    {
        public string _keywords;
        private readonly TextBox keywordsBox;

        public RENTEVAN_KeyWordEdit(string keywords)
        {
            Text = "关键词";
            _keywords = keywords ?? "";
            keywordsBox = AddRow("关键词", new TextBox { Text = _keywords });
            AddButtons().Click += (s, e) => _keywords = keywordsBox.Text.Trim();
        }
    }

    /// <summary>Shows the message the server sent with the sign-in.</summary>
    public class SmsFrm : Form
    {
        public SmsFrm(string sms)
        {
            Text = "消息";
            Font = FontHelper.GetDefaultFont();
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 200);
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = sms ?? "" });
        }
    }

    /// <summary>
    /// The operator's password change: the old password is typed above the new one. When the server demands the change
    /// after sign-in (IsForcePropFrm), the dialog cannot be dismissed until the change is made.
    /// </summary>
    public class EditPasswordFrm : ResetPasswordFrm
    {
        public bool IsForcePropFrm;
        private readonly TextBox oldBox = new TextBox { Location = new Point(12, 12), Size = new Size(260, 21), UseSystemPasswordChar = true };

        public EditPasswordFrm()
        {
            foreach (Control control in Controls) control.Top += 30;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 30);
            Controls.Add(oldBox);
            oldBox.TextChanged += (s, e) => OldPwd = oldBox.Text;
            FormClosing += (s, e) => e.Cancel = IsForcePropFrm && DialogResult != DialogResult.OK && e.CloseReason == CloseReason.UserClosing;
        }
    }
}
