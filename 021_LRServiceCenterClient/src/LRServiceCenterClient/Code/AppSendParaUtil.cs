using System;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// WM_COPYDATA to the main client, in the form frmMain.WndProc reads its replies:
    /// {CallAction, appid, ts32Guid, data:{FromAppId, FromSender}}, URL-encoded and TorvoNo-encrypted.
    /// </summary>
    public class AppSendParaUtil
    {
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            try
            {
                IntPtr sourceAppid = (IntPtr)LrExtend.ToIntZero(AsApplication.CurrentAppid);
                JObject parm = new JObject
                {
                    ["CallAction"] = action,
                    ["appid"] = sourceAppid.ToString(),
                    ["ts32Guid"] = Guid.NewGuid().ToString("N"),
                    ["data"] = new JObject { ["FromAppId"] = callbackfunction, ["FromSender"] = text }
                };
                string dataStr = HttpUtility.UrlEncode(parm.ToString(Newtonsoft.Json.Formatting.None));
                frmMain.COPYDATASTRUCT st = new frmMain.COPYDATASTRUCT();
                st.lpData = TorvoNo.EnString(dataStr, "LrSecretKey");
                st.cbData = Encoding.Default.GetBytes(st.lpData).Length + 1;
                ImportFromDLL.SendMessage((IntPtr)int.Parse(RecvWindowID), ImportFromDLL.WM_COPYDATA, sourceAppid, ref st);
            }
            catch (Exception er)
            {
                ErrorLog.AddErrorLog(er, "AppSendParaUtil.SendToLRAppPara " + action);
            }
        }
    }
}
