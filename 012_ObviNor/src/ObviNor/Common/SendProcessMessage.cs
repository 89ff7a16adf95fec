/*
 * Sends a ProcessMessage to another window as a WM_COPYDATA message. The message is serialized to
 * JSON, URL-encoded and passed through TorvoNo.EnString to fill the payload. Any exception is
 * logged through MyDebug, not rethrown.
 */
using ObviNor.Common;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Diagnostics;
using System.Text;
using System.Runtime.CompilerServices;
namespace ObviNor.Common
{
    public class SendProcessMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Send(ProcessMessage pm)
        {
            try
            {
                Process[] currenProcesses = Process.GetProcesses();

                IntPtr hd;

                IntPtr ptrRecv = IntPtr.Zero;
                // SendappId is used directly as the target window handle, so a non-numeric value
                // throws FormatException into the catch below.
                int appId = int.Parse(SystemPara.SendappId);
                ptrRecv = (IntPtr)appId;
                hd = Process.GetCurrentProcess().Handle;

                string messageString = JsonConvert.SerializeObject(pm);
                messageString = HttpUtility.UrlEncode(messageString);
                byte[] messageData = Encoding.Unicode.GetBytes(messageString);

                ImportFromDLL.COPYDATASTRUCT data;
                data = new ImportFromDLL.COPYDATASTRUCT();
                // This is the UTF-16 byte count, for example 10 encoded characters give 20.
                data.cbData = messageData.Length;
                data.lpData = TorvoNo.EnString(messageString, "不需要具备解密代码", false);
                // 74 is WM_COPYDATA, and the current process handle is passed as wParam.
                ImportFromDLL.SendMessage(ptrRecv, 74, hd, ref data);
            }
            catch (Exception e)
            {
                MyDebug.debug("c#处理javascript消息(childProcessMessage)出现异常，异常信息如下:"+ e.ToString());
            }
        }
    }
}
