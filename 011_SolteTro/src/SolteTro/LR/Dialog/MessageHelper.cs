// SolteTro.LR.MessageHelper.MessageHelper, which the local contacts database code (ContactsFrm.LocalDB) calls to
// show an error and no file holds: it shows the text in a message box.
namespace SolteTro.LR.MessageHelper
{
    public static class MessageHelper
    {
        public static void MessageBox(string text) => System.Windows.Forms.MessageBox.Show(text);
    }
}
