// The invitation window that MainFrm opens from its menu (OnInviteClick) and the other main-window version opened
// for an invitation, which no file holds (written from its callers, which show no more of it): two labels that
// carry the invitation's texts, and OK to accept it; CannInvite false hides OK, as SendFileFrm's CannSend does.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class InviteFrm : FieldDialog
    {
        public Label label1, label2;
        private readonly Button okButton;

        public InviteFrm()
        {
            label1 = AddRow("", new Label());
            label2 = AddRow("", new Label());
            okButton = AddButtons();
        }

        public bool CannInvite
        {
            get => okButton.Visible;
            set => okButton.Visible = value;
        }
    }
}
