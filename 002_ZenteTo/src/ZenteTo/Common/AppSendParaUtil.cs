/*
 * Sends an "apppara" request to another window: the target handle arrives as a decimal string, and
 * the payload is compact JSON that is URL-encoded, passed through TorvoNo.EnString and handed to
 * SendMessage in a COPYDATASTRUCT. Any exception, such as from a non-string argument or an
 * unparsable handle, is logged rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Web;
using LRWarpDotNetCommon;
using Newtonsoft.Json.Linq;

namespace ZenteTo.Common
{
    internal class AppSendParaUtil
    {
        public static void SendToLRAppPara(object RecvWindowID, object action, object text, object callbackfunction)
        {
            try
            {
                // A null or empty handle string makes the call do nothing.
                if (String.IsNullOrEmpty((String)RecvWindowID))
                {
                    return;
                }

                var x = (IntPtr)int.Parse((string)RecvWindowID);
                // The handle of the window titled "OA" goes into "from" and into SendMessage's
                // wParam; it is 0 when no such window is found.
                var i = (int)ImportFromDLL.FindWindow(null, "OA");

                var o = new JObject();
                o["action"] = (JToken)(string)action;
                o["text"] = (JToken)(string)text;

                var q = new Newtonsoft.Json.Linq.JObject();
                q.Add("action", (JToken)"apppara");
                q.Add("data", o);
                q.Add("from", (JToken)i.ToString());
                q.Add("callbackfunction", (JToken)(string)callbackfunction);

                var s = TorvoNo.EnString(HttpUtility.UrlEncode(q.ToString(Newtonsoft.Json.Formatting.None)), "client.req", EnumTorvoNoKey.CurrentSystemKey);
                var t = new ImportFromDLL.COPYDATASTRUCT();
                // cbData counts UTF-16 bytes, so a 10-character string gives 20.
                t.cbData = Encoding.Unicode.GetBytes(s).Length;
                t.lpData = s;

                ImportFromDLL.SendMessage(x, 74, (IntPtr)i, ref t);

            }
            catch (Exception err)
            {
                Loger.ErrLog("SendToLRAppPara", err.ToString());
            }
        }
    }
}
