// The browser control the chat editor and the read-only chat views use (written from its callers): a WebBrowser
// whose owner can decide whether Enter is held back (FnCheckBlockEnter), and which reports the keys pressed in it.
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class MyWebBrowser : WebBrowser
    {
        /// <summary>Asked on Enter: true holds the key back from the page (the owner sends instead).</summary>
        public delegate bool CheckBlockEnter();
        public delegate void OnHtmlKeyDownHandler(object sender, KeyEventArgs e);

        public CheckBlockEnter FnCheckBlockEnter { get; set; }
        public event OnHtmlKeyDownHandler OnHtmlKeyDown;

        /// <summary>The page shown, as HTML (the records screens show a chat through it; null clears it).</summary>
        public string Html { get => DocumentText; set => DocumentText = value ?? ""; }

        public override bool PreProcessMessage(ref Message msg)
        {
            const int WM_KEYDOWN = 0x100;
            if (msg.Msg == WM_KEYDOWN)
            {
                Keys keyData = (Keys)(int)msg.WParam | ModifierKeys;
                if (OnHtmlKeyDown != null)
                    OnHtmlKeyDown(this, new KeyEventArgs(keyData));
                if ((keyData & Keys.KeyCode) == Keys.Enter && FnCheckBlockEnter != null && FnCheckBlockEnter())
                    return true;
            }
            return base.PreProcessMessage(ref msg);
        }
    }
}
