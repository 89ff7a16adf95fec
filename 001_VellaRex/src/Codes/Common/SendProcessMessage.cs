/*
 * Serializes a ProcessMessage to JSON, URL-encodes it, encrypts it with TorvoNo and hands it to
 * another window through a WM_COPYDATA SendMessage call. The target window handle is not looked
 * up; it is parsed as an integer from AsApplication.SendAppid, so that setting must hold a numeric
 * handle value.
 */
using VellaRex.Codes.Common;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Diagnostics;
using System.Web;

namespace VellaRex.Codes.Common
{
    public class SendProcessMessage
    {
        /// <param name="pm">发送对象</param>
        public static void Send(ProcessMessage pm)
        {
            try
            {
                IntPtr intPtrWindow = IntPtr.Zero;
                string value = null;
                ImportFromDLL.COPYDATASTRUCT cds;

                string strAppId = AsApplication.SendAppid;               //默认接收端;

                Process[] ps = Process.GetProcesses();

                // int.Parse throws on a non-numeric setting, and the exception is swallowed by the
                // catch below, so nothing is sent.
                int strAppName = int.Parse(strAppId);
                intPtrWindow = (IntPtr)strAppName;

                value = JsonConvert.SerializeObject(pm);
                // URL-encoding turns the JSON into ASCII text before it is encrypted.
                value = HttpUtility.UrlEncode(value);

                cds = new ImportFromDLL.COPYDATASTRUCT();
                cds.cbData = Encoding.Unicode.GetBytes(value).Length;
                cds.lpData = TorvoNo.EnString(value, "PLACEHOLDER_CUSTOM_KEY", EnumTorvoNoKey.CurrentSystemKey);

                //WM_COPYDATA 消息值是74(0x004A)
                ImportFromDLL.SendMessage(intPtrWindow, 74, Process.GetCurrentProcess().Handle, ref cds);
            }
            catch (Exception)
            {
            }
        }
    }
}
