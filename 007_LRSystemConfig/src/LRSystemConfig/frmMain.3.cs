/*
 * The main form exchanges JSON messages with another process through WM_COPYDATA and relays some
 * of them to its embedded page script. Outgoing messages carry an action plus a compact JSON
 * "text" payload. Each one is wrapped in a ProcessMessage whose sendid is this process's main
 * window handle, then passed to SendProcessMessage.Send. Incoming payloads are decoded, and only
 * those whose msgtype equals SystemPara.ProcessName are handled. Two callback actions store values
 * in PeldaRio, and every other action is forwarded to the page. On Shown the form announces itself
 * and requests operator state, and on close it announces closing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace LRSystemConfig
{
    public partial class frmMain : Net.HtmlUI.HtmlUIForm, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 窗口消息处理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //LRPlugin插件通知
            if (m.Msg == 74) // WM_COPYDATA
            {
                try
                {
                    // lParam points to a COPYDATASTRUCT whose lpData holds the encoded message
                    // text.
                    ImportFromDLL.COPYDATASTRUCT cds = (ImportFromDLL.COPYDATASTRUCT)m.GetLParam(typeof(ImportFromDLL.COPYDATASTRUCT));
                    string text = TorvoNo.DeString(cds.lpData, SystemPara.ProcessName,
                        EnumTorvoNoKey.NewSwtKey);
                    // URL decoding is applied to the output of TorvoNo.DeString, so the sender
                    // must apply the two encodings in the reverse order.
                    text = HttpUtility.UrlDecode(text);
                    JObject jObject = (JObject)JObject.Parse(text);
                    // Messages addressed to other processes are dropped silently. A missing key
                    // yields null here, and the resulting exception is logged by the catch below.
                    if (jObject["msgtype"].ToString() == SystemPara.ProcessName)
                    {
                        // msgtext is itself a JSON string, so it is parsed a second time. Its
                        // "text" field is parsed a third time in the callback branches.
                        var obj = (JObject)JObject.Parse(jObject["msgtext"].ToString());
                        if (obj["action"].ToString().Equals("GetOperatorsCallBack"))
                        {
                            var obj2 = (JObject)JObject.Parse(obj["text"].ToString());
                            PeldaRio.OPERATORS = obj2["operators"].ToString();
                        }
                        else if (obj["action"].ToString().Equals("GetNewSnCallBack"))
                        {
                            var obj2 = (JObject)JObject.Parse(obj["text"].ToString());
                            PeldaRio.SN = obj2["sn"].ToString();

                        }
                        else
                        {
                            // Any other action is handed whole to the page script as a compact
                            // JSON object literal.
                            ExecuteJavascript($"IframeCallBackFromLR({obj.ToString(Formatting.None)})");
                        }

                    }
                }
                catch (Exception ss)
                {
                    MyDeBug.debug("frmSetting-WndProc:" + ss.Message);
                }

                // Returning here skips base.WndProc, so WM_COPYDATA is consumed entirely by this
                // form.
                return;
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)
            {
                if (Chromium.BrowserHost != null)
                {
                    // After the browser host is told that a move started, the message still falls
                    // through to base processing.
                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            try
            {
                // Exceptions from default processing are logged rather than propagated.
                base.WndProc(ref m);
            }
            catch (Exception ss)
            {
                MyDeBug.debug("WndProc" + ss.ToString());

            }


        }
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            NotificationEllaTec("closeappcallback");
        }

        /// <summary>
        /// zoos与插件间通知
        /// </summary>
        /// <param name="strAction"></param>
        private void NotificationEllaTec(string strAction)
        {
            try
            {
                JObject jresult = new JObject();
                jresult["action"] = strAction;
                JObject jcontent = new JObject();
                jcontent.Add("siteid", PeldaRio.SITEID);
                jcontent.Add("userid", PeldaRio.USERID);
                jcontent.Add("appname", "LRSystemConfig");
                // Casting the IntPtr handle to int throws OverflowException when the value exceeds
                // the int range. The catch below logs that exception, and no message is sent.
                jcontent.Add("formid", (int)System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

                // "text" is stored as a string rather than a nested object, which is the same
                // shape WndProc parses on incoming messages.
                jresult["text"] = jcontent.ToString(Formatting.None);
                var res = new ProcessMessage();
                res.msgtype = "LRSystemConfig";
                res.msgtext = JsonConvert.SerializeObject(jresult);
                res.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(res);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-frmMain:" + ex.ToString());
            }

        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            //加载窗体后，就给zoos发消息，窗体可以操作
            NotificationEllaTec("openappcallback");

            // This request has the same shape as NotificationEllaTec's but lacks appname and
            // formid. It sits outside any try, so a failure here escapes the Shown handler.
            JObject jresult = new JObject();
            jresult["action"] = "getoperatorsstate";
            JObject jcontent = new JObject();
            jcontent.Add("siteid", PeldaRio.SITEID);
            jcontent.Add("userid", PeldaRio.USERID);
            jresult["text"] = jcontent.ToString(Formatting.None);
            var res = new ProcessMessage();
            res.msgtype = "LRSystemConfig";
            res.msgtext = JsonConvert.SerializeObject(jresult);
            res.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
            // The reply arrives through WndProc with action GetOperatorsCallBack and is stored in
            // PeldaRio.OPERATORS.
            res.callbackfunction = "GetOperatorsCallBack";
            SendProcessMessage.Send(res);
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The enum name, for example Maximized, is passed as a quoted string, and script
                // errors are ignored.
                ExecuteJavascript($"WindowStateChanged('{this.WindowState.ToString()}')");
            }
            catch { }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The title set here replaces the designer's "设置" and is prefixed with the site id.
            this.Text = $"{PeldaRio.SITEID} 设置";
        }

    }
}
