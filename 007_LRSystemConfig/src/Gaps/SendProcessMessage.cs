// SendProcessMessage is called across this part but absent from it (written from its callers and from WndProc,
// which reads the same shape): the message goes as URL-encoded JSON, TorvoNo-encrypted, by WM_COPYDATA to the
// host window PeldaRio.SWT_APPID.
using System;
using System.Web;
using Newtonsoft.Json;
using MyFunction;

namespace LRSystemConfig
{
    public class SendProcessMessage
    {
        public static void Send(ProcessMessage pm)
        {
            try
            {
                string text = HttpUtility.UrlEncode(JsonConvert.SerializeObject(pm));
                ImportFromDLL.COPYDATASTRUCT cds = new ImportFromDLL.COPYDATASTRUCT();
                cds.lpData = TorvoNo.EnString(text, SystemPara.ProcessName, EnumTorvoNoKey.NewSwtKey);
                cds.cbData = System.Text.Encoding.Unicode.GetBytes(cds.lpData).Length + 2;
                ImportFromDLL.SendMessage(new IntPtr(PeldaRio.SWT_APPID), ImportFromDLL.WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("SendProcessMessage:" + ex.ToString());
            }
        }
    }
}
