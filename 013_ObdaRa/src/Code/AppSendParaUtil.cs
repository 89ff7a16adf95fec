/*
 * Sends a request to another window as a WM_COPYDATA message. The target handle arrives as a
 * decimal string. The current app id from AsApplication.Config is sent as wParam and also as a
 * field in the payload. Action and text go in an inner JSON object, which sits in an outer object
 * beside the product name and the callback name. The compact JSON is URL-encoded, passed through
 * MyPoint.MainExeEnString and sent with SendMessage, and any exception is logged rather than
 * thrown.
 */
using System;
using System.Text;
using System.Web;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;

/*
 * 发送客户端调用窗口程序启动参数。
 */
namespace ObdaRa.Code
{
    class AppSendParaUtil
    {
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// 通过 WM_COPYDATA 向指定窗口发送 JSON 参数
        /// </summary>
        public static void SendToLRAppPara(Object RecvWindowID, Object action, Object text, String callbackfunction = "")
        {
            try
            {
                // An empty handle string means there is no receiver, so nothing is sent; an
                // argument that is not a string makes the cast throw and goes to the catch.
                if (string.IsNullOrEmpty((String)RecvWindowID))
                    return;

                // int.Parse throws on non-numeric input such as "abc", and the error is only
                // logged.
                int hWndTo = int.Parse((String)RecvWindowID);
                IntPtr intPtrTo = (IntPtr)hWndTo;
                Config cfg = AsApplication.Config;
                //参数
                IntPtr Wp = (IntPtr)int.Parse((String)cfg.CurrentAppid); //传入Wp的用户标识

                #region 参数
                JObject TransPara = new JObject();
                TransPara[((string)"Api方法名称")] = (String)action;    //方法名称
                TransPara[((string)"Api方法参数")] = (String)text;

                JObject transdata = new JObject();                                    //通知对象
                transdata.Add((string)"需翻译名称", Application.ProductName);
                transdata.Add((string)"附带数据", TransPara);            //附带数据组对象
                transdata.Add((string)"Elvira窗体标识", Wp.ToString());                          //触发者窗口标识
                transdata.Add((string)"普通话方法名称", (String)callbackfunction);                        //由哪个方法返回数据
                #endregion
                // URL encoding turns the non-ASCII keys and JSON punctuation into ASCII escapes.
                String Jsontrans = HttpUtility.UrlEncode(transdata.ToString(Newtonsoft.Json.Formatting.None));//将内容序列化为JSON对象并进行编码

                //自定义的结构中添加数据
                ImportFromDLL.COPYDATASTRUCT copyDataSend = new ImportFromDLL.COPYDATASTRUCT();
                // cbData counts the UTF-16 bytes of the URL-encoded text, two per character, so
                // "a%20b" gives 10.
                copyDataSend.cbData = Encoding.Unicode.GetBytes(Jsontrans).Length;
                copyDataSend.lpData = MyPoint.MainExeEnString(Jsontrans, "PLACEHOLDER");

                //调用SendMessage发送数据到指定窗口
                ImportFromDLL.SendMessage(intPtrTo, WM_COPYDATA, Wp, ref copyDataSend);
            }
            catch (Exception emsg)
            {
                ErrorLog.AddErrorLog(emsg, "ObdaRa.Code.AppSendParaUtil.SendToLRAppPara");
            }
        }
    }
}
