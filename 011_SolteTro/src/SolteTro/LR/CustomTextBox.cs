// The source-view text box of the chat editors (HtmlEdit2, WeiXin's HtmlContentEdit), written from their callers:
// a multi-line text box for editing the message's HTML by hand.
using System.Windows.Forms;

namespace Controls
{
    public class CustomTextBox : TextBox
    {
        public CustomTextBox()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }
}
