// The three dialogs MakeCodeFrm opens and no file holds, written from its calls: a chat image button (ChatImgFrm:
// its five values, then its name in textBox6; MakeCodeFrm sets the server address and language), a chat text link
// (ChatTextLinkFrm: the same six boxes) and the auto-invite settings (SetAutoInviteFrm: three texts and the invite
// message in the chat editor). Each row is captioned with its field's name: the captions are in no file.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ChatTextLinkFrm : FieldDialog
    {
        public TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6;

        public ChatTextLinkFrm()
        {
            textBox1 = AddRow("textBox1", new TextBox());
            textBox2 = AddRow("textBox2", new TextBox());
            textBox3 = AddRow("textBox3", new TextBox());
            textBox4 = AddRow("textBox4", new TextBox());
            textBox5 = AddRow("textBox5", new TextBox());
            textBox6 = AddRow("textBox6", new TextBox());
            AddButtons();
        }
    }

    public class ChatImgFrm : ChatTextLinkFrm
    {
        public string serverurl, lng;
    }

    public class SetAutoInviteFrm : FieldDialog
    {
        public TextBox textBox1, textBox2, textBox3;
        public HtmlEdit2 htmlEdit21;

        public SetAutoInviteFrm()
        {
            textBox3 = AddRow("textBox3", new TextBox());
            textBox1 = AddRow("textBox1", new TextBox());
            htmlEdit21 = AddRow("htmlEdit21", new HtmlEdit2());
            textBox2 = AddRow("textBox2", new TextBox());
            AddButtons();
        }
    }
}
