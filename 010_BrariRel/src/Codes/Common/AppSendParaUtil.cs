/*
 * Packages an action and text into JSON along with this application's product name, its app id and
 * an optional callback name, then URL-encodes the JSON and sends it to another window in a Windows
 * WM_COPYDATA message. The receiving window handle and the current app id are parsed as decimal
 * integers, so text that is not a number throws, and the catch below logs it instead of passing it
 * on.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Net.HtmlUI;
using System.Web;

namespace BrariRel.Codes.Common
{
    public class AppSendParaUtil
    {
        /// <summary>
        /// 收 文 ID，农转预，导入系统ID，批量审核ID，批量归档ID，电子表格ID
        /// </summary>
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            try
            {
                IntPtr RecvWindwo = (IntPtr)(int.Parse(RecvWindowID));
                IntPtr sourceAppid = (IntPtr)(int.Parse(AsApplication.CurrentAppid));

                //参数
                JObject parm = new JObject();
                parm["action"] = action;
                parm["text"] = text;

                JObject passParms = new JObject();
                passParms.Add("appid", System.Windows.Forms.Application.ProductName);
                passParms.Add("passParms", parm);
                passParms.Add("rcvsourceAppid", sourceAppid.ToString());
                passParms.Add("callbackfunction", callbackfunction);

                //数据准备
                string dataStr = HttpUtility.UrlEncode(passParms.ToString(Formatting.None));
                ImportFromDLL.COPYDATASTRUCT st =
                    new ImportFromDLL.COPYDATASTRUCT();
                // cbData is the UTF-16 byte count of the URL-encoded text, so 10 characters give
                // 20.
                st.cbData = Encoding.Unicode.GetBytes(dataStr).Length;
                st.lpData = TorvoNo.EnString(dataStr, "ENSTRING_KEY_PLACEHOLDER", "");

                //发送
                ImportFromDLL.SendMessage(RecvWindwo, ImportFromDLL.WM_COPYDATA, sourceAppid, ref st);
            }
            catch (Exception er)
            {
                // Every failure is logged under one fixed tag, and the caller gets no return value
                // or exception to show it.
                ErrorLog.AddErrorLog(er,"new-AppSendParaUtil");
            }
        }
    }
}
