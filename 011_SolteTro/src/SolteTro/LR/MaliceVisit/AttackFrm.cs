// The attack-rule dialogs that the malicious-visitor screens, the history records and the main window open and no
// file holds, written from their callers: AttackFrm sets a visitor's rule (by IP or by visitor id: kind, redirect
// url, alert text), NewMaliceVisitorFrm adds one for an id typed in, CancelAttackFrm picks which rule to lift.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
    public class AttackFrm : Form
    {
        public bool boolAttackIP;
        public bool boolAttackCID = true;
        public string gongji_Kind = "";
        public string gongji_Url = "";
        public string gongji_Alert = "";
        /// <summary>Whether the IP / visitor-id choice is shown (hidden when editing an existing rule).</summary>
        public bool DispalyAttackType = true;

        protected readonly RadioButton rbIP = new RadioButton { Text = "IP", Location = new Point(12, 12), AutoSize = true };
        protected readonly RadioButton rbCID = new RadioButton { Text = "CID", Location = new Point(90, 12), AutoSize = true };
        protected readonly ComboBox cbKind = new ComboBox { Location = new Point(12, 44), Width = 300 };
        protected readonly TextBox tbUrl = new TextBox { Location = new Point(12, 74), Width = 300 };
        protected readonly TextBox tbAlert = new TextBox { Location = new Point(12, 104), Width = 300, Height = 60, Multiline = true };
        protected readonly Button btnOK = new Button { Text = "OK", Location = new Point(156, 176), DialogResult = DialogResult.OK };
        protected readonly Button btnCancel = new Button { Text = "Cancel", Location = new Point(237, 176), DialogResult = DialogResult.Cancel };

        public AttackFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(324, 212);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { rbIP, rbCID, cbKind, tbUrl, tbAlert, btnOK, btnCancel });
            Load += (s, e) => { rbIP.Checked = boolAttackIP; rbCID.Checked = !boolAttackIP; rbIP.Visible = rbCID.Visible = DispalyAttackType; };
            btnOK.Click += (s, e) => ReadControls();
        }

        /// <summary>Shows the rule held in gongji_Kind, gongji_Url and gongji_Alert for editing.</summary>
        public void EditGongjiInfo()
        {
            cbKind.Text = gongji_Kind;
            tbUrl.Text = gongji_Url;
            tbAlert.Text = gongji_Alert;
        }

        protected virtual void ReadControls()
        {
            boolAttackIP = rbIP.Checked;
            boolAttackCID = !rbIP.Checked;
            gongji_Kind = cbKind.Text;
            gongji_Url = tbUrl.Text;
            gongji_Alert = tbAlert.Text;
        }
    }

    public class NewMaliceVisitorFrm : AttackFrm
    {
        readonly TextBox tbID = new TextBox { Location = new Point(170, 10), Width = 142 };

        /// <summary>The visitor id or IP address typed in (which one, boolAttackCID tells).</summary>
        public string AttackID => tbID.Text.Trim();

        public NewMaliceVisitorFrm() { Controls.Add(tbID); }
    }

    public class CancelAttackFrm : Form
    {
        readonly CheckBox cbIP = new CheckBox { Text = "IP", Location = new Point(12, 12), AutoSize = true };
        readonly CheckBox cbCID = new CheckBox { Text = "CID", Location = new Point(12, 40), AutoSize = true };

        public bool EnableIP { get => cbIP.Enabled; set => cbIP.Enabled = value; }
        public bool EnableCID { get => cbCID.Enabled; set => cbCID.Enabled = value; }
        public bool CancelIP { get => cbIP.Checked; set => cbIP.Checked = value; }
        public bool CancelCID { get => cbCID.Checked; set => cbCID.Checked = value; }

        public CancelAttackFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(200, 104);
            Button ok = new Button { Text = "OK", Location = new Point(32, 70), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Location = new Point(113, 70), DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { cbIP, cbCID, ok, cancel });
        }
    }
}
