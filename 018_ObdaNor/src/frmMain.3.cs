/*
 * Connects the HTML page hosted in frmMain to a companion process through inter-process messages,
 * and gives the page V8 handlers for settings, clipboard copy and folder choice. On first show,
 * frmMain_Shown sends a "getoperators" request through AppSendParaUtil with a callback action
 * name. Replies return as WM_COPYDATA messages, which WndProc decodes and dispatches by action,
 * either updating PeldaRio state or calling page JavaScript. SendOpenFunction follows the same
 * request-and-callback path, and its reply sets the flag that GetConmmpanyBisOpen reports.
 * InitializeComponent wires the Shown, FormClosed and Resize handlers, and closing the form sends
 * "closeappcallback".
 */
namespace ObdaNor
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Web;
	using System.Windows.Forms;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Net.HtmlUI;
	using LRSelfCmd;
	using Chromium.Remote;
	using Chromium.Remote.Event;
	using static ObdaNor.ImportFromDLL;

	public partial class frmMain :  Net.HtmlUI.HtmlUIForm
	{
		/// <summary>
		/// Builds two levels of JSON: siteid, userid and appname go into an inner object, which is
		/// serialized and stored under "text" beside "action" in the outer object, which is
		/// serialized again into msgtext. The sender id is this process's main window handle as a
		/// decimal string. Failures are logged and not rethrown, so form closing continues.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NotificationEllaTec(string strAction)
		{
			try
			{
				JObject _msgtext = new JObject();
				_msgtext.Add("siteid", JToken.FromObject((PeldaRio.SITEID)));
				_msgtext.Add("userid", JToken.FromObject((PeldaRio.USERID)));
				_msgtext.Add("appname", JToken.FromObject(("ObdaNor")));
				JObject _msg = new JObject();
				_msg["action"] = JToken.FromObject(strAction);
				// The inner object is stored as a compact string, not a nested object, so the
				// receiver parses "text" a second time, as WndProc does with its own incoming
				// messages.
				_msg["text"] = JToken.FromObject(_msgtext.ToString(Newtonsoft.Json.Formatting.None));
				ProcessMessage _processmessage = new ProcessMessage();
				_processmessage.msgtype = "ObdaNor";
				_processmessage.msgtext = JsonConvert.SerializeObject((_msg));
				_processmessage.sendid = (Process.GetCurrentProcess().MainWindowHandle).ToString();
				SendProcessMessage.Send(_processmessage);
			}
			catch (Exception _ex)
			{
				MyDebug.debug(("ObdaNor-frmMain:" + _ex.ToString()));
			}
		}

		/// <summary>
		/// Returns nothing through e; it pushes the values to the page by calling GetAuthMaxRender
		/// with the JObject's JSON text, which is valid as a JavaScript object literal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JObject result = new JObject();
			string auth = (string)PeldaRio.AuthMaxTime;
			string siteid = (string)PeldaRio.SITEID;
			int leavingmessagecount = PeldaRio.LEAVINGMESSAGECOUNT;

			string version = ((Assembly.GetExecutingAssembly().GetName().Version)).ToString();

			result.Add("siteid", JToken.FromObject((siteid)));
			result.Add("version", JToken.FromObject((version)));
			result.Add("leavingmessagecount", JToken.FromObject((leavingmessagecount)));
			result.Add("time", JToken.FromObject((auth)));
			result.Add("isadmin", JToken.FromObject((PeldaRio.ISADMIN)));

			ExecuteJavascript(("GetAuthMaxRender(" + result + ")"));
		}

		//复制消息
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			string str;

			// Exactly one argument is required. Any other count shows an alert in the top frame
			// and copies nothing.
			bool flag = ((Array)e.Arguments).Length == 1;
			if (!flag)
			{
				ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
			}
			else
			{
				str = ((object[])e.Arguments)[0].ToString();
				try
				{
					// Passing true keeps the text on the clipboard after the application exits. A
					// clipboard error, such as the clipboard being held by another process, falls
					// to the catch, which shows the failure toast in the "main-iframe" frame.
					Clipboard.SetDataObject(str, true);
					Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
				}
				catch (Exception)
				{
					Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 1, time: 1000 })");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckCompanyWhetherOpeningHistory(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Hands SystemPara.strLookHisAuth straight to the page as the handler's return value.
			e.SetReturnValue((CfrV8Value)SystemPara.strLookHisAuth);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			try
			{
				// This reads "1" only after WndProc has handled a "sendopenfunctionmsg_callback"
				// reply, so a page that polls it sees the earlier value until then.
				e.SetReturnValue((CfrV8Value)PeldaRio.BisSuccessOpenFunction);
			}
			catch (Exception _ex)
			{
				MyDebug.debug(("GetConmmpanyBisOpen：" + _ex.ToString()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			try
			{
				// Expects exactly two arguments, linkman then linkmanphone. It returns "" when the
				// request is sent and the error text when arguments are missing. After an
				// exception, no return value is set.
				if (e.Arguments != null && ((Array)e.Arguments).Length == 2)
				{
					JObject result = new JObject();
					result.Add("siteid", JToken.FromObject((PeldaRio.SITEID)));
					result.Add("userid", JToken.FromObject((PeldaRio.USERID)));
					result.Add("apptype", JToken.FromObject(("10014")));
					result.Add(new JProperty("linkman", ((CfrV8Value[])e.Arguments)[0].StringValue));
					result.Add(new JProperty("linkmanphone", ((CfrV8Value[])e.Arguments)[1].StringValue));
					// The last argument is the action name the reply carries, and it must match
					// the string WndProc compares against.
					AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "sendopenfunctionmsg", result.ToString(Newtonsoft.Json.Formatting.None), "sendopenfunctionmsg_callback");
					e.SetReturnValue((CfrV8Value)"");
				}
				else
				{
					e.SetReturnValue((CfrV8Value)"参数不全！");
				}
			}
			catch (Exception _ex)
			{
				MyDebug.debug(("SendOpenFunction：" + _ex.ToString()));
			}
		}

		/// <summary>
		/// Invoke runs the dialog on the UI thread and blocks until it closes, so reading
		/// m_SelectDirPath afterwards gives the dialog's result. Cancel leaves the field at "",
		/// which is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SelectDirUrlMainData()
		{
			m_SelectDirPath = "";
			this.Invoke(new DeleSelectDir(SelectDirFunRul));
			string Path = m_SelectDirPath;
			return Path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectDirFunRul()
		{
			try
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				fbd.Description = "请选择存放位置";
				if (fbd.ShowDialog() == DialogResult.OK)
				{
					// The path is stored only when the user confirms with OK.
					m_SelectDirPath = fbd.SelectedPath;
				}
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			NotificationEllaTec("closeappcallback");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// WM_COPYDATA is handled entirely here and never reaches base.WndProc. Every other
			// message goes to the base, and exceptions from it are logged and swallowed.
			bool bIsCopyData = (m.Msg == WM_COPYDATA);
			if (bIsCopyData)
			{
				COPYDATASTRUCT cds2 = default(COPYDATASTRUCT);
				{
					cds2 = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
					try
					{
						// The payload goes through TorvoNo.DeString with key "EllaTec", then URL
						// decoding, then JSON parsing. Any failure in that chain, or in reading
						// "action" or "text", falls to the catch below, so the message is logged
						// and dropped.
						JObject jo_processmessage = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(cds2.lpData, "EllaTec", EnumTorvoNoKey.OldSwtKey)));
						string msgtype = (string)ConvertTo.ToObjectString(jo_processmessage["msgtype"]);
						// msgtext is itself a JSON string and is parsed separately. A missing
						// "action" or "text" key throws, and the outer catch logs and drops the
						// message.
						JObject msgtext = JObject.Parse((string)ConvertTo.ToObjectString(jo_processmessage["msgtext"]));
						string action = msgtext["action"].ToString();
						string text = msgtext["text"].ToString();
						string sendid = (string)ConvertTo.ToObjectString(jo_processmessage["sendid"]);
						string callbackfunction = (string)ConvertTo.ToObjectString(jo_processmessage["callbackfunction"]);
						JObject _result = new JObject();
						string _js = "";
						string staction = action;
						// Actions other than the two compared here are ignored.
						if (staction == "getoperators_callback")
						{
							try
							{
								// Each branch has its own try, so bad "text" content only logs
								// under that action's name.
								_result = JObject.Parse(text);
								PeldaRio.OPERATORS = ConvertTo.ToObjectString(_result["operators"]);
							}
							catch (Exception e)
							{
								MyDebug.debug(("getoperators_callback" + e.Message));
							}
						}
						else if (staction == "sendopenfunctionmsg_callback")
						{
							try
							{
								_result = JObject.Parse(text);
								ExecuteJavascript(("AsyncSendOpenFunctionMsgCallBack(" + _result + ")"));
								// The flag is set after the JavaScript call, so an exception from
								// ExecuteJavascript leaves it unchanged.
								PeldaRio.BisSuccessOpenFunction = "1";
								MyDebug.debug(("sendopenfunctionmsg_callback：" + _result));
							}
							catch (Exception e)
							{
								MyDebug.debug(("sendopenfunctionmsg_callback" + e.Message));
							}
						}
						if (!string.IsNullOrEmpty(_js))
						{
							ExecuteJavascript(_js);
						}

					}
					catch (Exception ex)
					{
						MyDebug.debug(("frmMain WndProc Error:" + ex.Message));
					}
					return;
				}
			}
			else
			{
				try
				{
					base.WndProc(ref m);
				}
				catch (Exception ex)
				{
					MyDebug.debug(("frmMain WndProc Error:" + ex.Message));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMain_Shown(object sender, EventArgs e)
		{
			// MainWindowHandle is 0 when the process has no main window. The code then looks up a
			// window titled "唤醒通", the same title InitializeComponent gives this form, and stores
			// "0" if that lookup also fails.
			SystemPara.CurrentAppid = (Process.GetCurrentProcess().MainWindowHandle).ToString();
			if ((string.IsNullOrEmpty(SystemPara.CurrentAppid)) || (SystemPara.CurrentAppid == "0"))
			{
				IntPtr _HWnd = FindWindow(null, "唤醒通");
				SystemPara.CurrentAppid = _HWnd.ToString();
			}
			JObject jo_params = new JObject();
			jo_params.Add("siteid", JToken.FromObject((PeldaRio.SITEID)));
			jo_params.Add("userid", JToken.FromObject((PeldaRio.USERID)));
			// The reply arrives through WM_COPYDATA as "getoperators_callback" and is stored in
			// PeldaRio.OPERATORS.
			AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "getoperators", jo_params.ToString(Newtonsoft.Json.Formatting.None), "getoperators_callback");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WindowSize(object sender, EventArgs e)
		{
			try
			{
				string state = "max";
				// When the window is maximized the page gets "min", and otherwise, for normal or
				// minimized, it gets "max". Any exception is silently ignored.
				bool _isMin = (WindowState == FormWindowState.Maximized);
				if (_isMin)
				{
					state = "min";
				}
				ChromiumBrowser chrome = this.Chromium;
				chrome.ExecuteJavascript(("ChangeFrameMinMaxBtnIcon('" + state + "')"));
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit Dispose, not on finalization.
			if ((disposing) && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = default(global::System.ComponentModel.ComponentResourceManager)
;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain)
);
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 408);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.MinimumSize = new System.Drawing.Size(712, 446);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "唤醒通";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.Resize += new System.EventHandler(this.WindowSize);
			this.ResumeLayout(false);
		}
	}
}
