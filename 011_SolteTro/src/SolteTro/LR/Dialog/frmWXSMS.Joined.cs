// WeChatSMSFrm's helpers that its file calls and no file holds (written from their calls). Lang.Get looks texts up by
// key in a table the repo does not hold: a marker made from the key.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class WeChatSMSFrm
    {
        private static class UIManage
        {
            internal static Font WindowsFont => Control.DefaultFont;
        }

        private static class Lang
        {
            internal static string Get(string key) => "[res:" + key + "]";
        }
    }
}
