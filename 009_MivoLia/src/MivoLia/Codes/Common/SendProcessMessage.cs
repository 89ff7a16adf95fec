/*
 * Sends a ProcessMessage to another window. It serializes the message to JSON, URL-encodes it,
 * encrypts it with TorvoNo.EnString and delivers it through a blocking WM_COPYDATA SendMessage.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using System.Web;

namespace MivoLia.Codes.Common
{
    public class SendProcessMessage
    {
        public static void Send(ProcessMessage pm)
        {
            // Any exception, including a failed parse or serialization, is discarded, so the
            // caller gets no sign that the send failed.
            try
            {

                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                // The target window handle is AsApplication.SendAppid parsed as a decimal int. A
                // non-numeric value throws here.
                IntPtr destHwnd = new IntPtr(int.Parse(AsApplication.SendAppid));
                // wParam carries this process's handle.
                IntPtr shandle = System.Diagnostics.Process.GetCurrentProcess().Handle;
                string send_text = JsonConvert.SerializeObject(pm);
                string send_text_temp = HttpUtility.UrlEncode(send_text);
                ImportFromDLL.COPYDATASTRUCT mystr = new ImportFromDLL.COPYDATASTRUCT();


                // cbData is the UTF-16 byte count of the URL-encoded text before encryption, so 10
                // characters give 20.
                mystr.cbData = System.Text.Encoding.Unicode.GetBytes(send_text_temp).Length;
                mystr.lpData = TorvoNo.EnString(send_text_temp, "<ENCRYPTION_KEY>");
                ImportFromDLL.SendMessage(destHwnd, ImportFromDLL.WM_COPYDATA, shandle, ref mystr);
            }
            catch (Exception ex)
            {

            }
        }

    }
}
