using System;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 向主系统（商务通）发送消息，经 SendProcessMessage 以 WM_COPYDATA 送到 AsApplication.SendAppid 窗口
    /// </summary>
    public class AppSendParaUtil
    {
        /// <summary>
        /// 调用主系统方法，回复按 callbackfunction 回到 frmMain.WndProc
        /// </summary>
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            JObject jsonpara = new JObject();
            jsonpara.Add("action", action);
            jsonpara.Add("text", text);
            Send(jsonpara, callbackfunction);
        }

        /// <summary>
        /// 通知主系统程序状态（openappcallback、closeappcallback）
        /// </summary>
        public static void SendToLRAppPara(string action)
        {
            JObject formidobj = new JObject();
            formidobj.Add("siteid", AsApplication.Siteid);
            formidobj.Add("userid", AsApplication.Userid);
            formidobj.Add("formid", Process.GetCurrentProcess().MainWindowHandle.ToInt64());
            formidobj.Add("appname", "MivoLia");
            JObject jsonpara = new JObject();
            jsonpara.Add("action", action);
            jsonpara.Add("text", formidobj.ToString(Formatting.None));
            Send(jsonpara, "");
        }

        private static void Send(JObject jsonpara, string callbackfunction)
        {
            try
            {
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "MivoLia";
                pmsg.msgtext = jsonpara.ToString(Formatting.None);
                pmsg.sendid = AsApplication.CurrentAppid ?? Process.GetCurrentProcess().MainWindowHandle.ToString();
                pmsg.callbackfunction = callbackfunction;
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "AppSendParaUtil SendToLRAppPara Error");
            }
        }
    }
}
