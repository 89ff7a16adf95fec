/*
 * Wraps an action and its text in a JSON envelope, URL-encodes and encrypts it, and passes it to
 * another window through Win32 SendMessage with a COPYDATASTRUCT.
 */
using System;
using System.Text;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;
using System.Windows.Forms;
using MivoLia.Codes.Common;
using static HistoryRecord.Common.CommonEnum;

namespace HistoryRecord.Common
{
    public class AppSendParaUtil
    {
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction)
        {
            try
            {
                // RecvWindowID must be a decimal handle; a non-numeric or out-of-range value
                // throws, is logged below, and nothing is sent.
                IntPtr idwin = (IntPtr)int.Parse(RecvWindowID);
                // Finds the window titled with the exe title, website id and login name joined by
                // hyphens; its handle is stored as writetime and also passed as wParam.
                int e = (int)ImportFromDLL.FindWindow(null, PublicClass.GetExeTitle() + "-" + PublicData.Instance.HistoryInitData.websiteid + "-" + PublicData.Instance.HistoryInitData.loginname);
                JObject top = new JObject();
                top["action"] = action;
                top["para"] = text;
                JObject recvData = new JObject();
                recvData["type"] = "web_event";
                recvData["data"] = top;
                recvData["writetime"] = e.ToString();
                recvData["callbackfunction"] = callbackfunction;
                string sendtoString = LREncrypt.EnString(HttpUtility.UrlEncode(recvData.ToString(Formatting.None, new JsonConverter[0])), "LR_LocalProtocol", EnumTorvoNoKey.CurrentSystemKey);
                ImportFromDLL.COPYDATASTRUCT cds = new ImportFromDLL.COPYDATASTRUCT();
                // cbData is the UTF-16 byte count, two bytes per character, so a 10-character
                // string gives 20.
                cds.cbData = Encoding.Unicode.GetBytes(sendtoString).Length;
                cds.lpData = sendtoString;
                ImportFromDLL.SendMessage(idwin, 74, (IntPtr)e, ref cds);
            }
            catch (Exception ex)
            {
                Logger.debug("AppSendParaUtil-SendToLRAppPara", ex);
            }
        }
    }
}
