/*
 * Connects a Chromium-hosted form to another desktop application that it talks to through window
 * messages. When the form is shown, it stores a window handle as the current app id. It then sends
 * two requests through AppSendParaUtil, passing "jslife" and "sendappisendarcinfoNoticeLRAResNew",
 * which match two method names that WndProc handles. Replies arrive as WM_COPYDATA messages in
 * WndProc, which decodes each one and dispatches on its Method field. Depending on the method, it
 * either updates shared values on AsApplication or passes the parsed JSON to page script through
 * TorvoNoResponseCallBack. The context-menu handlers read AsApplication flags to offer debug tools
 * and copying of the visitor id.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;
using Chromium;
using Chromium.Event;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;

namespace BrariRel
{
	public partial class frmMain : HtmlUIForm
	{
		/// <summary>
		/// Clears the menu on every opening, so the page's default entries never appear. The
		/// visitor-id item is shown only once for each time ShowCopyVisitorID is set to 1, because
		/// this handler resets the flag.
		/// </summary>
		private void _onBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
		{
			e.Model.Clear();

			if (BrariRel.Codes.AsApplication.ShowCopyVisitorID == 1)
			{
				e.Model.AddItem(1001, "VisitorID");
				BrariRel.Codes.AsApplication.ShowCopyVisitorID = 0;
			}

			if (BrariRel.Codes.AsApplication.IsDebug)
			{
				// A separator is added only when the visitor-id item already sits above the debug
				// item.
				if (e.Model.Count > 0)
				{
					e.Model.AddSeparator();
				}
				e.Model.AddItem(1000, "Debug");
			}
		}

		/// <summary>
		/// The ids 1000 and 1001 must match the AddItem ids in _onBeforeContextMenu; any other
		/// command id is ignored.
		/// </summary>
		private void _onContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
		{
			int commandID = e.CommandId;
			switch (commandID)
			{
				case 1000:
					ShowDevTools();
					break;
				case 1001:
					// A null or empty visitor id leaves the clipboard untouched.
					if (!string.IsNullOrEmpty(BrariRel.Codes.AsApplication.CopyVisitorID))
					{
						Clipboard.SetDataObject(BrariRel.Codes.AsApplication.CopyVisitorID); 
					}
					break;
			}
		}

	
		protected override void WndProc(ref Message m)
        {
            // Tells the browser host that its window is being moved. This is skipped while the
            // host does not exist yet, and the message still goes on to base.WndProc below.
            if (m.Msg == Codes.Common.ImportFromDLL.WM_MOVE)
            {
                if (Chromium.BrowserHost != null)
                {
                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

			// 0x4A is WM_COPYDATA. These messages are handled entirely here and return early, so
			// they never reach base.WndProc.
			bool canGet = m.Msg == 0x4A;

			if (canGet)
            {
                COPYDATASTRUCT strucData = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                try
                {
                    // The payload is decoded by TorvoNo.DeString with a fixed key, URL-decoded,
                    // and parsed as JSON with Guid, Parameters, CallBackId and CabinetName.
                    // Parameters is itself a JSON string holding Method and Params. Any failure
                    // here, such as a missing Method, goes to the outer catch and is logged.
                    JObject recvInfo = (JObject)JObject.Parse(HttpUtility.UrlDecode(Codes.Common.TorvoNo.DeString(strucData.lpData, "TORVONO")));
                    string s = (string)Codes.Common.ConvertTo.ToObjectString(recvInfo["Guid"]);
                    JObject para = (JObject)JObject.Parse(Codes.Common.ConvertTo.ToObjectString(recvInfo["Parameters"]));
                    string f = para["Method"].ToString();
                    string Params = para["Params"].ToString();
                    string o = (string)Codes.Common.ConvertTo.ToObjectString(recvInfo["CallBackId"]);
                    string cabName = (string)Codes.Common.ConvertTo.ToObjectString(recvInfo["CabinetName"]);

                    JObject result = new JObject();
                    string sendParaStr = "";
                    switch (f)
                    {
                        // This case and the other three that set sendParaStr send the parsed
                        // Params back to the page. For example, Params {"a":1} becomes the script
                        // TorvoNoResponseCallBack({"JsonResult":{"a":1}}). If Params is not valid
                        // JSON, the reply is {"Success":false,"ErrorInfo":...} with the fixed
                        // error text, and the exception is logged.
                        case "GetIPLocationStatus":
                            try
                            {
                                result = JObject.Parse(Params);
                            }
                            catch (Exception ex)
                            {
                                result.Add("Success", false);
                                result.Add("ErrorInfo", "参数错误");
                                Codes.Common.ErrorLog.AddErrorLog(ex, "GetIPLocationStatus");
                            }
                            sendParaStr = "TorvoNoResponseCallBack({\"JsonResult\":" + result.ToString(Newtonsoft.Json.Formatting.None) + "})";
                            break;
                        case "LoadRemarks":
                            try
                            {
                                result = JObject.Parse(Params);
                            }
                            catch (Exception ex)
                            {
                                result.Add("Success", false);
                                result.Add("ErrorInfo", "参数错误");
                                Codes.Common.ErrorLog.AddErrorLog(ex, "LoadRemarks");
                            }
                            sendParaStr = "TorvoNoResponseCallBack({\"JsonResult\":" + result.ToString(Newtonsoft.Json.Formatting.None) + "})";
                            break;
                        // Handles the answer to the NotifyInitWinInfo request sent from
                        // frmMain_Shown. It stores Operators and sends no script back to the page.
                        case "jslife":
                            try
                            {
                                result = JObject.Parse(Params);
                                BrariRel.Codes.AsApplication.Operators = (string)Codes.Common.ConvertTo.ToObjectString(result["Operators"]);
                            }
                            catch (Exception ex)
                            {
                                Codes.Common.ErrorLog.AddErrorLog(ex, "jslife");
                            }
                            break;
                        case "RefreshAppidTasks":
                            try
                            {
                                result = JObject.Parse(Params);
                            }
                            catch (Exception ex)
                            {
                                result.Add("Success", false);
                                result.Add("ErrorInfo", "参数错误");
                                Codes.Common.ErrorLog.AddErrorLog(ex, "RefreshAppidTasks");
                            }
                            sendParaStr = "TorvoNoResponseCallBack({\"JsonResult\":" + result.ToString(Newtonsoft.Json.Formatting.None) + "})";
                            break;
                        case "RegularDataVerification":
                            try
                            {
                                result = JObject.Parse(Params);
                            }
                            catch (Exception ex)
                            {
                                result.Add("Success", false);
                                result.Add("ErrorInfo", "参数错误");
                                Codes.Common.ErrorLog.AddErrorLog(ex, "RegularDataVerification");
                            }
                            sendParaStr = "TorvoNoResponseCallBack({\"JsonResult\":" + result.ToString(Newtonsoft.Json.Formatting.None) + "})";
                            break;
                        // Handles the answer to the NotifyArcInfo request. Data is parsed into
                        // TagInfo only when Success reads "true" in any letter case; otherwise the
                        // raw Params is logged.
                        case "sendappisendarcinfoNoticeLRAResNew":
                            try
                            {
                                JObject arcResult = (JObject)JObject.Parse(Params);
                                if (arcResult.ContainsKey("Success") && ((string)Codes.Common.ConvertTo.ToObjectString(arcResult["Success"])).ToLower() == "true")
                                {
                                    BrariRel.Codes.AsApplication.TagInfo = (JObject)JObject.Parse(Codes.Common.ConvertTo.ToObjectString(arcResult["Data"]));
                                }
                                else
                                {
                                    Codes.Common.ErrorLog.AddLog("Test" + Params);
                                }
                            }
                            catch (Exception ex)
                            {
                                Codes.Common.ErrorLog.AddErrorLog(ex, "Test" + Params);
                            }
                            break;
                        default:
                            break;
                    }

                    // Methods that leave sendParaStr empty, including unknown ones, run no script.
                    if (!string.IsNullOrEmpty(sendParaStr))
                    {
                        ExecuteJavascript(sendParaStr);
                    }
                }
                catch (Exception ex)
                {
                    Codes.Common.ErrorLog.AddErrorLog(ex, "WndProc");
                }
                return;
            }

            try
            {
                // Exceptions from default message handling are logged and swallowed, so they do
                // not escape the message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddErrorLog(ex, "WndProc");
            }
        }

		/// <summary>
		/// CurrentAppid has to be set before the two requests are sent, and all three come from
		/// this handler.
		/// </summary>
		private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                IntPtr hwnd = Process.GetCurrentProcess().MainWindowHandle;
                BrariRel.Codes.AsApplication.CurrentAppid = hwnd.ToString();
                string cb = (string)BrariRel.Codes.AsApplication.CurrentAppid;
                // When the stored id reads "system" or is empty, the handle of a window titled
                // "satpp1" is used instead; InitializeComponent sets that title as this form's
                // Text.
                if (cb == "system" || string.IsNullOrEmpty(cb))
                {
                    hwnd = Codes.Common.ImportFromDLL.FindWindow(null, "satpp1");
                    BrariRel.Codes.AsApplication.CurrentAppid = hwnd.ToString();
                }

                JObject arcinfo = new JObject();
                arcinfo.Add("Siteid", (string)BrariRel.Codes.AsApplication.Siteid);
                arcinfo.Add("UserId", (string)BrariRel.Codes.AsApplication.Userid);

                // Both requests carry the same JSON, for example {"Siteid":"5","UserId":"7"}.
                // Their answers come back through WndProc under the method names given as the last
                // argument.
                Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "NotifyInitWinInfo", arcinfo.ToString(Newtonsoft.Json.Formatting.None), "jslife");
                Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "NotifyArcInfo", arcinfo.ToString(Newtonsoft.Json.Formatting.None), "sendappisendarcinfoNoticeLRAResNew");
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddErrorLog(ex, "frmMain_Shown");
            }
        }

        /// <summary>
        /// The designer components are released only on explicit disposal, while base.Dispose runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 621);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "satpp1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
