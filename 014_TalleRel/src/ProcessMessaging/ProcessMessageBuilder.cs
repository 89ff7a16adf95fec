/*
 * Builds JSON messages for other processes and sends them in two ways. SendStatusMessage wraps a
 * message id and a compact JSON block of site and user settings in a ProcessMessage and hands it
 * to SendProcessMessage.Send. SendWindowMessage URL-encodes a JSON envelope and delivers it to a
 * given window handle with a WM_COPYDATA SendMessage call. Both methods take object arguments and
 * cast them to string, so a non-string argument throws. Every exception is only logged through
 * MyDebug.debug; nothing is rethrown or returned to the caller.
 */
using System;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using TalleRel.Common;

using System.Web;

namespace ProcessMessaging
{
    internal class ProcessMessageBuilder
    {
        public static void SendStatusMessage(object userData)
        {
            try
            {
                JObject obj = new JObject();

                obj.Add("msgid", (string)userData);

                JObject objData = new JObject();

                objData.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                objData.Add("pname", TalleRel.Common.SystemPara.UserName);

                objData.Add("msgid", 9);

                objData.Add("msgtype", "1001");

                objData.Add("msgtime", Process.GetCurrentProcess().MainWindowHandle.ToInt32());

                // serialData holds compact JSON as a string rather than a nested object, so a
                // receiver must parse it a second time.
                obj.Add("serialData", objData.ToString(Newtonsoft.Json.Formatting.None));

                ProcessMessage message = new ProcessMessage();

                message.msgtype = "1001";

                message.msgtext = Newtonsoft.Json.JsonConvert.SerializeObject(obj);

                // The main window handle goes out as decimal text; a process without a main window
                // sends "0".
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();

                TalleRel.Common.SendProcessMessage.Send(message);
            }

            catch (Exception ex)
            {
                TalleRel.Common.MyDebug.debug(ex.Message);
            }
        }

        ///发送窗口间消息
        public static void SendWindowMessage(object webViewHandle,object MsgId,object data,string name="")
        {
            try
            {
                // The handle must arrive as a string of decimal digits that fits in an int, for
                // example "132456"; other text throws and is only logged.
                int intHwd = int.Parse(((string)webViewHandle));
                
                IntPtr winHand = (IntPtr)intHwd;

                // The sender window is found by a fixed title; with the Win32 FindWindow, no match
                // gives a zero handle, which is then sent as sendid "0".
                IntPtr hand = ImportFromDLL.FindWindow(null, "超会记客户端");

                IntPtr sendHand = (IntPtr)int.Parse(hand.ToString());

                JObject obj = new JObject();

                obj.Add("msgid", (string)MsgId);

                obj.Add("serialData", (string)data);

                JObject objSend = new JObject();

                objSend.Add("msgtype", "10010");

                objSend.Add("msg", obj);

                objSend.Add("sendid", sendHand.ToString());

                objSend.Add("msgtext", name);

                TalleRel.Common.MyDebug.debug("Message  is" + objSend.ToString(Newtonsoft.Json.Formatting.None));

                string jsonStr;

                // URL-encoding turns JSON punctuation and non-ASCII text into ASCII escapes, so
                // the receiver has to decode it before parsing.
                jsonStr = HttpUtility.UrlEncode(objSend.ToString(Newtonsoft.Json.Formatting.None));

                ImportFromDLL.COPYDATASTRUCT mystr = new ImportFromDLL.COPYDATASTRUCT();

                // The size counts UTF-16 bytes of the encoded text, two per character, so a
                // 40-character string gives 80.
                mystr.cbData = System.Text.Encoding.Unicode.GetBytes(jsonStr).Length;

                mystr.lpData = TorvoNo.EnString(jsonStr, "MessageData", false);

                // 0x004A is WM_COPYDATA; SendMessage blocks until the target window handles it,
                // and wParam carries the sender's handle.
                ImportFromDLL.SendMessage(winHand, 0x004A, sendHand, ref mystr);
            }

            catch (Exception ex)
            {
                TalleRel.Common.MyDebug.debug("SendWindowMessage error:" + ex.Message);
            }
        }
    }
}
