// Stand-in for the WeChat follower editor: the follower's record lives on the WeChat account server, which cannot
// be had, so this dialog only shows the account code, the follower (or client) and the phone it was opened with.
// IsChanges stays false: nothing is written.
using System.Windows.Forms;

namespace WeiXin.Config
{
    public class WeiXinClientInFoEdit : Form
    {
        public bool IsChanges { get; private set; }

        public WeiXinClientInFoEdit(string weiXinCode, string clientKey) : this(weiXinCode, clientKey, string.Empty) { }

        public WeiXinClientInFoEdit(string weiXinCode, string clientKey, string phone)
        {
            Text = clientKey;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = weiXinCode + "\r\n" + clientKey + "\r\n" + phone });
        }
    }
}
