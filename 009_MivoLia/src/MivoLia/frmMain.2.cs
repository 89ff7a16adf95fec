/*
 * Hosts a Chromium HTML interface in a WinForms window and connects its script calls to native
 * actions: copying to the clipboard, requesting a browser link over HTTP, passing login requests
 * to a host window and returning cached values. Messages to the host go through AppSendParaUtil
 * with a tag such as "line2" or "line4". Replies arrive as WM_COPYDATA in WndProc, where the tag
 * selects the branch. On Shown the form records a window handle and asks the host for the login
 * state, and the reply loads the account list into AppGlobal. Results reach the page either as a
 * direct return value or through DALDELIO callbacks run in the "main" frame.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MivoLia
{
	public partial class frmMain : HtmlUIForm
	{
		/// <summary>
		/// Script-callable handler that expects exactly one argument. Its string form is put on the
		/// clipboard, and the outcome is reported to the page instead of being returned.
		/// </summary>
		public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			if (e.Arguments.Length != 1)
			{
				this.ExecuteJavascript("DALDELIO.message.error('参数错误');");
				return;
			}
			string text = e.Arguments[0].ToString();
			try
			{
				// Passing true keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(text, true);
				this.Chromium.Browser.GetFrame("main").ExecuteJavaScript("DALDELIO.message.show('复制成功');");
			}
			catch (Exception)
			{
				this.Chromium.Browser.GetFrame("main").ExecuteJavaScript("DALDELIO.message.error(\"复制失败\");");
			}
		}

		private void Browser_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
		{
			// Removes every default entry, so logged-out users get an empty menu. Logged-in users
			// see only the developer tools entry, whose id 1000 is matched in the command handler
			// below.
			e.Model.Clear();
			if (!AppGlobal.IsLogin)
			{
				return;
			}
			if (e.Model.Count > 0)
			{
				e.Model.AddSeparator();
			}
			e.Model.AddItem(1000, "开发者工具");
		}

		private void Browserr_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
		{
			int commandId = e.CommandId;
			if (commandId == 1000)
			{
				this.ShowDevTools();
			}
		}

		/// <summary>
		/// Requests a link from the server only while the account pool is below AppGlobal.MaxCount.
		/// Every outcome, including caught exceptions, is packed into one JSON object and passed to
		/// DALDELIO.openBrowserCallback.
		/// </summary>
		private void Browser_OnRemoteCall(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			bool b_hasError = false;
			string responseContent = "";
			JObject jobject = new JObject();
			JObject response = new JObject();
			try
			{
				if (AppGlobal.AccountPool.Count < AppGlobal.MaxCount)
				{
					JObject request = new JObject();
					request.Add("clientId", AppGlobal.GetClientId());
					string url = "https://api.example/douyin/openBrowser";
					string result = HttpUtil.SendHttpPost(url, request.ToString());
					if (result.Length == 0)
					{
						throw new Exception("服务器无响应");
					}
					response = JObject.Parse(result);
					// When the server reports b_hasError true, the returned url is opened and the
					// flag sent to the page is set.
					if (Convert.ToBoolean(response["b_hasError"].ToString()))
					{
						Common.PublicClass.OpenBrowser(response["url"].ToString());
						b_hasError = true;
					}
					else
					{
						responseContent = Convert.ToString(response["data"]);
					}
				}
				else
				{
					responseContent = "检测到当前抖音客户端未登录，请登录后再执行操作";
				}
			}
			catch (Exception ex)
			{
				responseContent = ex.Message;
			}
			jobject.Add("b_hasError", b_hasError);
			jobject.Add("data", responseContent);
			jobject.Add("body", response);
			string json = jobject.ToString();
			// JavaScriptStringEncode escapes quotes and line breaks so the JSON fits inside the
			// single-quoted script literal.
			this.Chromium.Browser.GetFrame("main").ExecuteJavaScript("DALDELIO.openBrowserCallback('" + HttpUtility.JavaScriptStringEncode(json) + "');");
		}

		/// <summary>
		/// Returns the cached login URL synchronously; WndProc empties it once a login reply
		/// arrives.
		/// </summary>
		private void browser_OnRemoteCall(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			e.SetReturnValue(CfrV8Value.CreateString(AppGlobal.LoginUrl));
		}

		private void login_OnRemoteCall(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Expects a user id and a request id. The empty string returned on success only means
			// the request was sent; the answer arrives later through WndProc.
			if (e.Arguments == null || e.Arguments.Length != 2)
			{
				e.SetReturnValue(CfrV8Value.CreateString("参数错误"));
				return;
			}
			JObject jobject = new JObject();
			jobject.Add("clientId", AppGlobal.GetClientId());
			jobject.Add("accountId", AppGlobal.GetUserId());
			jobject.Add("code", 10018);
			jobject.Add("userid", e.Arguments[0].StringValue);
			jobject.Add("requestId", e.Arguments[1].StringValue);
			// The "line2" tag routes the host's reply to the line2 branch of WndProc, which passes
			// it to DALDELIO.loginCallback.
			AppSendParaUtil.SendToLRAppPara(AppGlobal.GetHostHandle(), "login", jobject.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), "line2");
			e.SetReturnValue(CfrV8Value.CreateString(""));
		}

		private void downListnew_OnRemoteCall(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			try
			{
				e.SetReturnValue((CfrV8Value)AppGlobal.DownImgList);
			}
			catch (Exception ex)
			{
				this.Chromium.ExecuteJavascript(string.Concat(new string[]
				{
					"DALDELIO.Msg.error('",
					HttpUtility.JavaScriptStringEncode(ex.Message),
					"');"
				}));
			}
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			AppSendParaUtil.SendToLRAppPara("exit");
		}

		private void frmMain_Shown(object sender, EventArgs e)
		{
			// The process's main window handle is stored first. For start mode "0" or empty, it is
			// replaced by the handle of a top-level window titled "LRAppWin", the same title this
			// form sets.
			IntPtr intPtr = Process.GetCurrentProcess().MainWindowHandle;
			AppGlobal.SetWindowHandle(intPtr.ToString());
			if (AppGlobal.GetStartMode() == "0" || string.IsNullOrEmpty(AppGlobal.GetStartMode()))
			{
				intPtr = ImportFromDLL.FindWindow(null, "LRAppWin");
				AppGlobal.SetWindowHandle(intPtr.ToString());
			}
			JObject jobject = new JObject();
			jobject.Add("clientId", AppGlobal.GetClientId());
			jobject.Add("accountId", AppGlobal.GetUserId());
			// The "line4" tag makes WndProc load the returned account list.
			AppSendParaUtil.SendToLRAppPara(AppGlobal.GetHostHandle(), "isLogin", jobject.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), "line4");
		}

		protected override void WndProc(ref Message m)
		{
			// 74 is WM_COPYDATA. lpData is decoded, URL-decoded and parsed, and the inner data
			// object's code picks the branch.
			if (m.Msg == 74)
			{
				COPYDATASTRUCT copydatastruct = default(COPYDATASTRUCT);
				Type type = copydatastruct.GetType();
				copydatastruct = (COPYDATASTRUCT)m.GetLParam(type);
				try
				{
					JObject root = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(copydatastruct.lpData, "YOUR_DESTRING_KEY")));
					JObject data = JObject.Parse(ConvertTo.ToObjectString(root["data"]));
					string code = data["code"].ToString();
					string responseContent = data["responseContent"].ToString();
					JObject body = new JObject();
					if (code == "line4")
					{
						try
						{
							body = JObject.Parse(responseContent);
							// Replaces the account list with body["list"]; a missing or malformed
							// list is only logged.
							AppGlobal.LoadAccounts(JArray.Parse(body["list"].ToString()));
							ErrorLog.AddLog("line4" + AppGlobal.GetAccountCount()?.ToString());
						}
						catch (Exception ex)
						{
							ErrorLog.AddLog("line4" + ex.Message);
						}
					}
					else if (code == "line2")
					{
						try
						{
							body = JObject.Parse(responseContent);
							this.ExecuteJavascript("DALDELIO.loginCallback('" + HttpUtility.JavaScriptStringEncode(body.ToString()) + "');");
							// Clears the cached image list and login URL, so later script calls
							// receive empty values.
							AppGlobal.DownImgList = "";
							AppGlobal.LoginUrl = "";
							ErrorLog.AddLog("line2" + AppGlobal.GetAccountCount()?.ToString());
						}
						catch (Exception ex)
						{
							ErrorLog.AddLog("line2" + ex.Message);
						}
					}
				}
				catch (Exception ex)
				{
					ErrorLog.AddLog("WndProc:" + ex.Message);
				}
				// Returning here keeps WM_COPYDATA out of base processing; failures in either
				// branch are only logged.
				return;
			}
			// 3 is WM_MOVE; the browser host is told the window moved so it can adjust its popups.
			if (m.Msg == 3)
			{
				if (this.Chromium.BrowserHost != null)
				{
					this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
				}
			}
			try
			{
				base.WndProc(ref m);
			}
			catch (Exception ex)
			{
				ErrorLog.AddLog("WndProc:" + ex.Message);
			}
		}

		private void frmMain_Resize(object sender, EventArgs e)
		{
			try
			{
				string script = "normal";
				if (this.WindowState == FormWindowState.Maximized)
				{
					script = "max";
				}
				else
				{
					script = "normal";
				}
				// Tells the page whether the window is maximized by passing "max" or "normal".
				this.Chromium.ExecuteJavascript("setWindowState('" + script + "');");
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup, which also wires the Resize, FormClosed and Shown handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmMain));
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(8f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1160, 621);
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.Margin = new Padding(3, 2, 3, 2);
			this.Name = "frmMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "LRAppWin";
			this.Resize += this.frmMain_Resize;
			this.FormClosed += this.frmMain_FormClosed;
			this.Shown += this.frmMain_Shown;
			this.ResumeLayout(false);
		}
	}
}
