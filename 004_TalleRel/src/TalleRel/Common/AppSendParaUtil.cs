/*
 * Sends an action string and this process's identity to another application, in one of two ways.
 * The one-argument overload puts the action, the site, the user, a fixed app type and name, and
 * the main window handle into a ProcessMessage and passes it to SendProcessMessage.Send. The
 * four-argument overload builds a JSON envelope, URL-encodes it, runs it through TorvoNo.EnString
 * and posts it with WM_COPYDATA to a window handle the caller supplies. Both overloads catch every
 * exception and log it through MyDebug.debug, so a caller never sees a failure.
 */
using System;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace TalleRel.Common
{
    class AppSendParaUtil
    {

        //向主程序发送应用数据，
        public static   void SendToLRAppPara(object action)
        {
            try
            {
                JObject json = new JObject();
                // The cast needs action to be a string or null; any other type throws
                // InvalidCastException, which the catch logs.
                json.Add("action",(string)action);
                ProcessMessage message1 = new ProcessMessage();//实例化消息结构体
                message1.msgtype = "TalleRel"; // 消息类型
                JObject jobject = new JObject();
                jobject.Add("siteid", SystemPara.Siteid);
                jobject.Add("userid", SystemPara.UserName);
                jobject.Add("apptype", 5);
                jobject.Add("appname", "TalleRel");
                // formid is the main window handle parsed as Int32; a handle value outside that
                // range throws and ends in the catch.
                jobject.Add("formid", Int32.Parse(Process.GetCurrentProcess().MainWindowHandle.ToString()));
                // The inner object is stored as a compact JSON string, so the receiver gets a
                // string field inside the outer JSON, not a nested object.
                json.Add("text",jobject.ToString(Formatting.None));
                
                message1.msgtext = JsonConvert.SerializeObject(json);//消息内容
                message1.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString(); // 发送消息的窗口ID
                SendProcessMessage.Send(message1); //发送消息
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex.Message);
            }
        }
        //向主程序发送应用数据，
        public static void SendToLRAppPara(object RecvWindowID,object action, object  text, string callbackfunction = "")
        {
            try
            {
                //第一步通过RecvWindowID 获取到目标应用的窗口ID
                IntPtr intPtr = new System.IntPtr(int.Parse(RecvWindowID.ToString()));
                IntPtr SourceWindowID = IntPtr.Zero;
                // The handle found by this window title becomes both sendid and the wParam of
                // SendMessage; if no window matches, the handle is zero.
                IntPtr ptrWin = ImportFromDLL.FindWindow(null, "微客宝");
                SourceWindowID = new System.IntPtr(int.Parse(ptrWin.ToString()));
                JObject msgtext = new JObject();
                msgtext["action"] = (string)action;
                msgtext["text"] = (string)text;
                JObject json = new JObject();
                json.Add("msgtype", "TalleRel");
                json.Add("msgtext", msgtext);
                json.Add("sendid", SourceWindowID.ToString());
                json.Add("callbackfunction", callbackfunction);
                string strJson = JsonConvert.SerializeObject(json);
                // URL encoding happens after the envelope is complete, while the debug line below
                // logs the unencoded JSON.
                strJson = HttpUtility.UrlEncode(strJson);
                MyDebug.debug("AppSendParaUtil SendToLRAppPara :" + JsonConvert.SerializeObject(json));

                ImportFromDLL.COPYDATASTRUCT mystr = new ImportFromDLL.COPYDATASTRUCT();
                // 复制字符流
                mystr.cbData = Encoding.Unicode.GetBytes(strJson).Length;
                mystr.lpData = TorvoNo.EnString(strJson, "ENCRYPTION_KEY_PLACEHOLDER", false);
                // SendMessage blocks until the target window's procedure has handled WM_COPYDATA.
                ImportFromDLL.SendMessage(intPtr, ImportFromDLL.WM_COPYDATA, SourceWindowID, ref mystr);

            }
            catch(Exception ex)
            {
                MyDebug.debug("AppSendParaUtil SendToLRAppPara Error:"+ex.Message);
            }
           
        }



}

}
