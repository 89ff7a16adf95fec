// The IP choice that MainFrm's wrappers fill and read when a chat ends, which no file holds (written from its
// callers, which show no more of it): the IP chosen (CurrentChooseIP) and the data kept for it (SaveIPData).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class EndChatChooseIPFrm : FieldDialog
    {
        private readonly TextBox ipBox;

        public EndChatChooseIPFrm()
        {
            ipBox = AddRow("IP", new TextBox());
            AddButtons();
        }

        public string CurrentChooseIP
        {
            get => ipBox.Text;
            set => ipBox.Text = value;
        }

        /// <summary>The IP kept when the dialog closes with OK.</summary>
        public object SaveIPData => DialogResult == DialogResult.OK ? ipBox.Text.Trim() : null;
    }
}
