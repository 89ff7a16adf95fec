/*
 * Sends messages to other windows. ReportToHost wraps a status with the current site ID and login
 * name and passes it to SendProcessMessage. SendCopyData builds a URL-encoded JSON envelope and
 * delivers it to a given window handle as a WM_COPYDATA message. Both identify this process by its
 * main window handle and log every exception instead of throwing it.
 */
using System;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Web;
using Chromium.Remote;
using IxreDor.Common;

namespace App.Messaging
{
    class WindowMessenger
    {

        /// <summary>
        /// 状态改变。
        /// </summary>
        public static void ReportToHost(string status)
        {
            try
            {
                JObject obj = new JObject();
                obj["response"] = status;

                JObject info = new JObject();
                info.Add("WebSiteID", PublicData.Instance.InitData.WebSiteID);
                info.Add("UserName", PublicData.Instance.InitData.LoginName);
                info.Add("userModel", 4);
                info.Add("messageType", MessageType.System.ToString());

                // The info object is serialized to a compact string first, so the outer JSON
                // carries it as a string value, not as a nested object.
                obj["info"] = info.ToString(Newtonsoft.Json.Formatting.None);

                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = MessageType.System.ToString();
                msg.msgtext = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);

            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SendMsgToChl", ex);
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public static void SendCopyData(string send_id, string cmd, string data, string baseCmd = "")
        {
            try
            {
                // send_id must be a decimal handle string. A non-numeric value throws here, and
                // the message is dropped after logging.
                IntPtr ptr_send = (IntPtr)int.Parse(send_id);
                IntPtr ptr_rece = (IntPtr)int.Parse(Process.GetCurrentProcess().MainWindowHandle.ToString());

                JObject obj = new JObject();
                obj["response"] = cmd;
                obj["data"] = data;

                JObject msg_obj = new JObject();
                msg_obj.Add("response", MessageType.System.ToString());
                msg_obj.Add("info", obj);
                msg_obj.Add("recvid", ptr_rece.ToString());
                msg_obj.Add("baseCmd", baseCmd);

                // The whole envelope is URL-encoded, so the receiver must decode it before
                // parsing. Unlike in ReportToHost, info stays a nested object here.
                string msg = HttpUtility.UrlEncode(msg_obj.ToString(Newtonsoft.Json.Formatting.None));

                ImportFromDLL.COPYDATASTRUCT cp;
                cp.dwData = 0;
                // cbData is the UTF-16 byte count of the encoded text, so 10 characters give 20
                // bytes.
                cp.cbData = Encoding.Unicode.GetBytes(msg).Length;

                cp.lpData = TorvoNo.EnString(msg);

                // 0x4A is the WM_COPYDATA message number, which matches the COPYDATASTRUCT passed
                // by reference.
                ImportFromDLL.SendMessage(ptr_send, 0X4A, ptr_rece, ref cp);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SendMsgToChl", ex);
            }
        }

    }
}
