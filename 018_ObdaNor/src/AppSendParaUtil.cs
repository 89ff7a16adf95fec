/*
 * Builds a JSON message from an action and text, URL-encodes it, transforms it with
 * TorvoNo.EnString and sends it to another window as a Windows WM_COPYDATA message. The receiving
 * window handle arrives as a decimal string, and the sender id is read from
 * SystemPara.CurrentAppid. Any failure, such as a non-numeric id, is caught and only logged
 * through MyDebug.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Text;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;

namespace ObdaNor
{
    public class AppSendParaUtil
    {
        /// <summary>
        /// Windows message id for handing a data block to another window.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            try
            {
                // Both ids must parse as 32-bit integers, otherwise int.Parse throws and the catch
                // only logs it.
                IntPtr RecvWindowHandleaa = new IntPtr(int.Parse(RecvWindowID));
                IntPtr Sendida = new IntPtr(int.Parse(SystemPara.CurrentAppid));
                string t1 = "";
                ImportFromDLL.COPYDATASTRUCT d;

                JObject obj = new JObject();
                obj["action"] = action;
                obj["text"] = text;

                JObject jObject = new JObject();
                jObject.Add("msgtype", Application.ProductName);
                jObject.Add("msgtext", obj);
                jObject.Add("sendid", Sendida.ToString());
                jObject.Add("callbackfunction", callbackfunction);
                jObject.Add("formid", (int)Process.GetCurrentProcess().MainWindowHandle);

                MyDebug.debug("AppSendParaUtil SendToLRAppPara" + jObject.ToString(Formatting.None));

                t1 = HttpUtility.UrlEncode(jObject.ToString(Formatting.None));
                d = new ImportFromDLL.COPYDATASTRUCT();
                d.lpData = TorvoNo.EnString(t1, "ENCRYPTION_KEY_PLACEHOLDER", EnumTorvoNoKey.OldSwtKey);

                // The byte count is taken from t1 as UTF-16, two bytes per character, so 10
                // characters give 20.
                d.cbData = Encoding.Unicode.GetBytes(t1).Length; // For unicode string

                ImportFromDLL.SendMessage(RecvWindowHandleaa, WM_COPYDATA, Sendida, ref d);

            }
            catch (Exception cc)
            {
                MyDebug.debug("AppSendParaUtil SendToLRAppPara Error:" + cc.Message);
            }

        }


    }
}
