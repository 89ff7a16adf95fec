// The HTTP helpers' message box that MainFrm's code calls by its full name and no file holds (written from its callers).
namespace SolteTro.LR.Util.HttpCommunication
{
    public static class HttpApiUtil
    {
        public static void ShowMessage(string message) => System.Windows.Forms.MessageBox.Show(message);
    }
}
