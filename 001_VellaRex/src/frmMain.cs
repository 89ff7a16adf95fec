/*
 * Hosts a Chromium-based HTML form whose V8 handler methods answer page script, and exchanges JSON
 * messages with another application through window messages. When shown, the form records its
 * window handle and requests operators with a named callback. Requests to open a function carry
 * another callback name. Replies arrive as WM_COPYDATA in WndProc, are decoded to JSON, and are
 * routed by their action field either to update shared AsApplication state or to call back into
 * page script. Script can later read that state, and closing the form sends a final closing
 * notice.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium;
using Chromium.Event;

using VellaRex.Codes.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using VellaRex.Codes;

namespace VellaRex
{
    public partial class frmMain : HtmlUIForm
    {
        #region 绑定事件
        /// <summary>
        /// copencont事件
        /// 复制站点地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string siteUrl;
            // Expects exactly one script argument, the text to copy. Any other count skips the
            // clipboard and shows a parameter error through AlertParaErrorMsg.
            if (e.Arguments.Length == 1)
            {
                siteUrl = e.Arguments[0].ToString();
                try
                {
                    // Passing true asks Windows to keep the data on the clipboard after this
                    // process exits. Both success and failure are reported through layer.msg in
                    // the frame named main-iframe.
                    Clipboard.SetDataObject(siteUrl, true);
                    this.Chromium.Browser.GetFrame("main-iframe")
                        .ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
                }
                catch (Exception)
                {
                    this.Chromium.Browser.GetFrame("main-iframe")
                        .ExecuteJavaScript("layer.msg('复制失败！', { icon: 2, time: 1000 })");
                }
                return;
            }
            this.ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
        }

        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Every default entry is removed, so the menu shows nothing unless
            // AsApplication.IsDebug adds the single debug item.
            e.Model.Clear();//清空右键菜单
            if (AsApplication.IsDebug)
            {
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();//添加分隔栏，防止左侧出现空栏
                }
                // Command id 1000 links this item to ContextMenuHandler_OnContextMenuCommand,
                // which opens the developer tools for that id, so both places must use the same
                // number.
                e.Model.AddItem(1000, "调试窗体");
            }
        }
        /// <summary>
        /// 右键点击菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            int cmdIndex = e.CommandId;
            // Ids other than 1000 fall through and do nothing.
            switch (cmdIndex)
            {
                case 1000:
                    this.ShowDevTools();
                    break;
            }
        }
        /// <summary>
        /// 关闭窗体调用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sends the closeappcallback notice through the single-argument overload, unlike the
            // other sends here, which pass a target, a payload and a callback name.
            AppSendParaUtil.SendToLRAppPara("closeappcallback");
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            try
            {
                // When the window is maximized, "min" is passed to the page's
                // ChangeFrameMinMaxBtnIcon, otherwise "max". Any failure of the script call is
                // swallowed, so a resize never throws.
                string maxorminstr = "max";
                if (this.WindowState == FormWindowState.Maximized)
                {
                    maxorminstr = "min";
                }
                this.Chromium.ExecuteJavascript($"ChangeFrameMinMaxBtnIcon('{maxorminstr}')");
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 向系统发送打开函数消息，获得站点信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Requires exactly two arguments, taken in order as the contact name and the contact
            // phone. Otherwise the error text is returned to script and nothing is sent.
            if (e.Arguments == null || e.Arguments.Length != 2)
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数不全"));
                return;
            }
            JObject jsonObject = new JObject();
            jsonObject.Add("siteid", new JValue(AsApplication.Siteid));
            jsonObject.Add("userid", new JValue(AsApplication.Userid));
            jsonObject.Add("apptype", new JValue(10029));
            jsonObject.Add("linkman", new JValue(e.Arguments[0].StringValue));
            jsonObject.Add("linkmanphone", new JValue(e.Arguments[1].StringValue));
            // The reply does not come back here. It arrives later as a WM_COPYDATA message whose
            // action is sendopenfunctionmsg_callback, handled in WndProc, so script gets an empty
            // string now.
            Codes.Common.AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "sendopenfunctionmsg",
                jsonObject.ToString(Newtonsoft.Json.Formatting.None), "sendopenfunctionmsg_callback");
            e.SetReturnValue(CfrV8Value.CreateString(""));
        }

        /// <summary>
        /// 获得公司增加单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Returns AsApplication.IsSuccessOpenFunction, which WndProc sets to "1" after a
                // sendopenfunctionmsg_callback reply. On failure the message is JSON-serialized
                // before being placed in the showMessage call, so quotes in the exception text
                // cannot break the script string.
                e.SetReturnValue(AsApplication.IsSuccessOpenFunction);
            }
            catch (Exception ex)
            {
                this.Chromium.ExecuteJavascript("showMessage(" + JsonConvert.SerializeObject("获取站点信息失败" + ex.Message) + ")");
            }
        }
        /// <summary>
        /// 查询公司
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckCompany(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Always answers "4", the same value WndProc stores in AsApplication.state after an
            // open-function reply.
            e.SetReturnValue(CfrV8Value.CreateString("4"));
        }
        #endregion
        #region 覆盖模块
        /// <summary>
        /// 窗体显示后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            JObject jsonObject;
            // The process main window handle is stored as text. When it is zero or empty, the
            // window is looked up by the title that InitializeComponent assigns, so the two
            // strings must stay equal.
            IntPtr hwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;//获得窗体句柄
            AsApplication.CurrentAppid = hwnd.ToString();
            if (AsApplication.CurrentAppid == "0" || string.IsNullOrEmpty(AsApplication.CurrentAppid))
            {
                hwnd = ImportFromDLL.FindWindow(null, "小红书");
                AsApplication.CurrentAppid = hwnd.ToString();
            }
            jsonObject = new JObject();
            jsonObject.Add("siteid", new JValue(AsApplication.Siteid));
            jsonObject.Add("userid", new JValue(AsApplication.Userid));
            // Asks for operators for the current site and user. The answer is handled in WndProc
            // under the action getoperators_callback, which fills AsApplication.Operators.
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "getoperators",
                jsonObject.ToString(Newtonsoft.Json.Formatting.None), "getoperators_callback");
        }
        /// <summary>
        /// 重载窗体消息处理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            #region 接受系统发送来的内容
            //接收消息  
            if (m.Msg == 0x004A)
            {
                //接收 WM_COPYDATA 类型的消息  
                COPYDATASTRUCT mystructreceive = new COPYDATASTRUCT();
                Type mytyperecive = mystructreceive.GetType();
                mystructreceive = (COPYDATASTRUCT)m.GetLParam(mytyperecive);//创建结构体对象 并将接收的消息 转换为此结构体类  
                // lpData is passed to TorvoNo.DeString with the key and
                // EnumTorvoNoKey.CurrentSystemKey, then URL-decoded and parsed as JSON, so the
                // sender must apply the matching steps in reverse. Any failure in this chain or
                // while reading the fields lands in the outer catch and is only logged.
                try
                {
                    //mystruct获得了传输过来的完整结构体信息 
                    JObject responseJson = JObject.Parse(
                        HttpUtility.UrlDecode(
                        TorvoNo.DeString(mystructreceive.lpData, "YOUR_POINT_KEY", EnumTorvoNoKey.CurrentSystemKey))
                        );
                    var msgtype = (String)ConvertTo.ToObjectString(responseJson["msgtype"]);//发送方的告诉对方
                    // msgtext is itself a JSON string that must hold action and text. If either
                    // key is missing, the indexer yields null and the following ToString call
                    // throws, which the outer catch logs.
                    var msgdata = JObject.Parse((String)ConvertTo.ToObjectString(responseJson["msgtext"]));
                    var action = msgdata["action"].ToString();
                    var parentmsg = msgdata["text"].ToString();
                    var sendid = (String)ConvertTo.ToObjectString(responseJson["sendid"]);
                    var callback = (String)ConvertTo.ToObjectString(responseJson["callbackfunction"]);
                    JObject msgdataobj = new JObject();
                    // Actions match the callback names given when requests were sent. Unknown
                    // actions are ignored.
                    switch (action)
                    {
                        case "getoperators_callback":
                            try
                            {
                                // The text field is a further JSON string, and its operators
                                // property is parsed again as an array into shared state.
                                msgdataobj = JObject.Parse(parentmsg);
                                AsApplication.Operators = JArray.Parse(msgdataobj["operators"].ToString());
                                ErrorLog.AddLog("getoperators_callback" + VellaRex.Codes.AsApplication.Operators?.ToString());
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddLog("getoperators_callback" + ex.Message);
                            }
                            break;
                        case "sendopenfunctionmsg_callback":
                            try
                            {
                                msgdataobj = JObject.Parse(parentmsg);
                                // The reply object is written into page script as a literal
                                // argument. The open-function flag and state are set only after
                                // that script call returns without throwing.
                                this.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + msgdataobj.ToString() + ")");
                                VellaRex.Codes.AsApplication.IsSuccessOpenFunction = "1";
                                VellaRex.Codes.AsApplication.state = "4";
                                ErrorLog.AddLog("sendopenfunctionmsg_callback" + VellaRex.Codes.AsApplication.Operators?.ToString());
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddLog("sendopenfunctionmsg_callback" + ex.Message);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddLog("frmMain WndProc Error:" + ex.Message);
                }
                // Returning here keeps handled WM_COPYDATA messages away from base.WndProc.
                return;
            }
            //窗体移动
            else if (m.Msg == 0x0003)
            {
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            #endregion
            try
            {
                // Exceptions from base handling are logged instead of propagating out of the
                // message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("frmMain WndProc Error:" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not when called from
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 496);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "小红书";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.ResumeLayout(false);
        }

        #endregion

    }
    #endregion
}
