// The dialog that sets a chat's kind, which MainFrm.24 and the record dialogs open and no file holds, written from its
// callers: it lists the site's chat kinds (PublicData's DSChatKind) and returns the chosen kind's id in chatkindStr;
// chatkindStr comes in as the chat's current kind, or empty when several records are set at once (IsBatchSetData).
// DCT_AWT_, CALRILIO_AWT_ and RALNELIA_SetChatKindFrm are the names the callers use for it on the sites that
// JudgeSiteIdSearchChatType picks; they stand nowhere and have the same surface.
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public class SetChatKindFrm : Form
    {
        /// <summary>The chat kind's id: in, the current one; out, the chosen one.</summary>
        public string chatkindStr = "";
        /// <summary>Set when the kind is set for several records at once.</summary>
        public bool IsBatchSetData;
        private readonly ListBox kindList = new ListBox { Dock = DockStyle.Fill };

        public SetChatKindFrm()
        {
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            ok.Click += OnOkClick;
            kindList.DoubleClick += OnOkClick;
            Controls.Add(kindList);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(240, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Load += OnLoad;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            kindList.DisplayMember = "name";
            kindList.ValueMember = "id";
            kindList.DataSource = PublicData.Instance.DSChatKind.chatkindtb;
            if (IsBatchSetData || string.IsNullOrEmpty(chatkindStr)) kindList.ClearSelected();
            else kindList.SelectedValue = CheckData.Check_Int(chatkindStr);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (kindList.SelectedValue == null) return;
            chatkindStr = kindList.SelectedValue.ToString();
            DialogResult = DialogResult.OK;
        }
    }

    public class DCT_AWT_SetChatKindFrm : SetChatKindFrm { }
    public class CALRILIO_AWT_SetChatKindFrm : SetChatKindFrm { }
    public class RALNELIA_SetChatKindFrm : SetChatKindFrm { }
}
