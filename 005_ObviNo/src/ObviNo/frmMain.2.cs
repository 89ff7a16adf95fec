/*
 * Partial form code that hosts a Chromium page, exchanges JSON messages with another window and
 * passes data into the page's JavaScript. When the form is first shown, it records its own window
 * handle and passes two UserID/SiteID payloads, tagged with two WxID keys, to the window in
 * PublicData.SendAppid; WndProc then handles WM_COPYDATA messages, dispatching on WxID to update
 * PublicData or call a page function. Closing passes a payload with FormClose. A V8 callback
 * merges auth info with site, version and admin fields for the page. Fixed strings come from
 * LookupString by numeric key.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using Chromium.Event;
using Chromium.Remote.Event;
using ObviNo;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;

namespace ObviNo
{
	public partial class frmMain : HtmlUIForm
	{
		/// <summary>
		/// Sets size, minimum size, icon and title, and wires the form's lifecycle handlers; Shown
		/// runs _初始化_, which sends the startup messages.
		/// </summary>
		private void _初始化界面设置_()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmMain));
			this.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1581, 706);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(3, 2, 3, 2);
			base.MinimumSize = new Size(1229, 706);
			base.Name = "frmMain";
			this.Text = "XYWeChatConfig";
			base.StartPosition = FormStartPosition.CenterScreen;
			base.FormClosing += this._窗口关闭时_;
			base.FormClosed += this.窗口关闭完成;
			base.Load += this.窗体加载;
			base.Shown += this._初始化_;
			this.ResumeLayout(false);
		}

		private void 浏览器资源响应(object m, CfxOnResourceResponseEventArgs o)
		{
			// Only a response whose URL starts with the looked-up prefix and has status 200
			// triggers the script; any other response returns early.
			bool flag = !o.Request.Url.StartsWith((string)frmMain.LookupString(23532)) || o.Response.Status != 200;
			if (flag)
			{
				return;
			}
			base.Chromium.Browser.GetFrame((string)frmMain.LookupString(2794)).ExecuteJavaScript((string)frmMain.LookupString(23660));
		}

		private void 浮窗鼠标右键弹出菜单(object m, CfxOnBeforeContextMenuEventArgs o)
		{
			// The Chromium context menu is always emptied, so release builds show no menu at all.
			o.Model.Clear();
			bool isDebug = AsApplication.IsDebug;
			if (!isDebug)
			{
				return;
			}
			bool flag = o.Model.Count > 0;
			if (flag)
			{
				o.Model.AddSeparator();
			}
			// Command id 300003 is the value 浮窗菜单右键选择 matches to open the developer tools.
			o.Model.AddItem(300003, "开发人员工具");
		}

		private void 浮窗菜单右键选择(object m, CfxOnContextMenuCommandEventArgs o)
		{
			try
			{
				int commandId = o.CommandId;
				bool flag = commandId == 300003;
				if (flag)
				{
					this.ShowDevTools();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged rather than propagated into the browser callback.
				ex.AddErrorLog("ctxMenuHandler_OnContextMenuCommand onConfig");
			}
		}

		/// <summary>
		/// The site flag is reset on every call and set again below, so it reflects only the latest
		/// expiry check.
		/// </summary>
		private void JS交WeChatGO_V1绑定呼叫(object m, CfrV8HandlerExecuteEventArgs o)
		{
			PublicData.isSitePastDue = false;
			// Fields are added to the object held in PublicData.JoAuthInfo itself, not to a copy.
			JObject jobject = (JObject)PublicData.JoAuthInfo;
			string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			string text = ConvertTo.ToObjectString(jobject[(string)frmMain.LookupString(23856)]);
			bool flag = !string.IsNullOrEmpty(text);
			if (!flag)
			{
				// An empty expiry falls back to yesterday's date, which the next check then treats
				// as expired.
				text = DateTime.Now.AddDays(-1.0).ToString((string)frmMain.LookupString(2706));
			}
			// DateTime.Parse throws on text it cannot read; nothing here catches it.
			DateTime dateTime = DateTime.Parse(text);
			// Example: a stored expiry one hour in the past is earlier than now, so the text is
			// replaced and isSitePastDue becomes true.
			flag = !(dateTime < DateTime.Now);
			if (!flag)
			{
				text = (string)frmMain.LookupString(23882);
				PublicData.isSitePastDue = true;
			}
			jobject.Add((string)frmMain.LookupString(23904), text);
			jobject.Add("SiteID", PublicData.SiteID);
			jobject.Add((string)frmMain.LookupString(23916), version);
			jobject.Add("isAdmin", PublicData.IsAdmin);
			// The JSON object is appended to a looked-up call prefix and closed with ")", forming
			// one JavaScript call.
			this.ExecuteJavascript((string)frmMain.LookupString(23952) + jobject + ")");
		}

		private void 窗体加载(object m, EventArgs o)
		{
		}

		private void 窗口关闭完成(object m, FormClosedEventArgs o)
		{
		}

		protected override void WndProc(ref Message m)
		{
			Type type = typeof(COPYDATASTRUCT);
			COPYDATASTRUCT copydatastruct = default(COPYDATASTRUCT);
			bool flag = m.Msg == ImportFromDLL.WM_MOVE;
			if (flag)
			{
				bool flag2 = base.Chromium.BrowserHost != null;
				if (flag2)
				{
					// Telling the browser host about moves keeps its popups positioned with the
					// window.
					base.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
				}
			}
			else
			{
				// Message 74 is WM_COPYDATA; its lParam is read as a COPYDATASTRUCT.
				flag = m.Msg == 74;
				if (flag)
				{
					copydatastruct = (COPYDATASTRUCT)m.GetLParam(type);
					try
					{
						// The payload is decoded as gb2312 text, then URL-decoded, before JSON
						// parsing; its Data field holds a nested JSON string.
						string text = HttpUtility.UrlDecode(TorvoNo.DeString(copydatastruct.lpData, "gb2312", 0));
						JObject jobject = JObject.Parse(text);
						JObject jobject2 = JObject.Parse(ConvertTo.ToObjectString(jobject["Data"]));
						// WxID chooses the branch below; WxNum carries that branch's JSON text.
						string text3 = jobject2["WxID"].ToString();
						string text4 = jobject2["WxNum"].ToString();
						if (text3 == (string)frmMain.LookupString(23990))
						{
							try
							{
								JObject jobject3 = JObject.Parse(text4);
								PublicData.Operators = ConvertTo.ToObjectString(jobject3[(string)frmMain.LookupString(24078)]);
							}
							catch (Exception ex)
							{
								ex.AddErrorLog((string)frmMain.LookupString(23990));
							}
						}
						else if (text3 == (string)frmMain.LookupString(6802))
						{
							try
							{
								JObject jobject3 = JObject.Parse(text4);
								this.ExecuteJavascript((string)frmMain.LookupString(24100) + jobject3.ToString() + ")");
							}
							catch (Exception ex2)
							{
								ex2.AddErrorLog((string)frmMain.LookupString(6802));
							}
						}
						else if (text3 == (string)frmMain.LookupString(24036))
						{
							try
							{
								JObject jobject3 = JObject.Parse(text4);
								string key = (string)frmMain.LookupString(5728);
								// TagInfo is stored only when the key exists and its lowercased
								// value equals the looked-up string; otherwise the raw text is
								// logged.
								bool flag3 = !jobject3.ContainsKey(key) || ConvertTo.ToObjectString(jobject3[key]).ToLower() != (string)frmMain.LookupString(11958);
								if (flag3)
								{
									ErrorLog.AddLog((string)frmMain.LookupString(24188) + text4);
								}
								else
								{
									PublicData.TagInfo = JObject.Parse(ConvertTo.ToObjectString(jobject3["TagInfo"]));
								}
							}
							catch (Exception ex3)
							{
								ex3.AddErrorLog((string)frmMain.LookupString(24188) + text4);
							}
						}
						// A parsed WM_COPYDATA message returns without reaching base.WndProc, even
						// when WxID matches no branch; a parse failure falls through to it.
						return;
					}
					catch (Exception ex4)
					{
						ex4.AddErrorLog("onMessage");
					}
				}
			}
			try
			{
				base.WndProc(ref m);
			}
			catch (Exception ex5)
			{
				ex5.AddErrorLog("WndProc");
			}
		}

		private void _初始化_(object m, EventArgs o)
		{
			try
			{
				// MainWindowHandle can be zero here, so the fallback looks the window up by the
				// title set in _初始化界面设置_.
				IntPtr appId = Process.GetCurrentProcess().MainWindowHandle;
				PublicData.CurrentAppid = appId.ToString();
				bool flag = PublicData.CurrentAppid == "0" || string.IsNullOrEmpty(PublicData.CurrentAppid);
				if (flag)
				{
					PublicData.CurrentAppid = ImportFromDLL.FindWindow(null, "XYWeChatConfig").ToString();
				}
				JObject jobject = new JObject();
				jobject.Add("UserID", PublicData.UserID);
				jobject.Add("SiteID", PublicData.SiteID);
				// The last arguments of these two calls are the same keys WndProc compares with
				// WxID.
				GSqdUuu7S4g9NKrRBm.zUQs1wcZPjmdrKFlVj.p5JAqOE6rm(PublicData.SendAppid, (string)frmMain.LookupString(24304), jobject.ToString(Formatting.None), (string)frmMain.LookupString(23990));
				GSqdUuu7S4g9NKrRBm.zUQs1wcZPjmdrKFlVj.p5JAqOE6rm(PublicData.SendAppid, (string)frmMain.LookupString(24332), jobject.ToString(Formatting.None), (string)frmMain.LookupString(24036));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void _窗口关闭时_(object m, FormClosingEventArgs o)
		{
			JObject jobject = new JObject();
			jobject.Add("UserID", PublicData.UserID);
			jobject.Add("SiteID", PublicData.SiteID);
			// FormClose "001" marks this payload as the close notice.
			jobject.Add("FormClose", "001");
			GSqdUuu7S4g9NKrRBm.zUQs1wcZPjmdrKFlVj.BfBAV1R3HQ(PublicData.SendAppid, (string)frmMain.LookupString(24356), jobject.ToString(Formatting.None));
		}

		/// <summary>
		/// Returns ImageBase64 and a second field; a cancelled dialog or an error leaves them as ""
		/// and "0".
		/// </summary>
		public JObject SelectLocalImage()
		{
			JObject jobject = new JObject();
			string text = "0";
			string path = "";
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Title = "请选择图片";
				openFileDialog.Filter = "PNG图片|*.png|GIF图片|*.gif|JPG图片|*.jpg";
				bool flag = openFileDialog.ShowDialog() == DialogResult.OK;
				if (flag)
				{
					path = openFileDialog.FileName;
					// GetBase64Image replaces the path with the encoded image and fills the second
					// field through its out parameter.
					path = ImageUtil.GetBase64Image(path, out text);
				}
			}
			catch (Exception ex)
			{
				ex.AddErrorLog("SelectLocalImage");
			}
			jobject.Add("ImageBase64", path);
			jobject.Add((string)frmMain.LookupString(24526), text);
			return jobject;
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && components != null;
			if (flag)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		internal static object LookupString(int m)
		{
			// Returns object, so every caller casts the result to string.
			return ResourceStore.ResourceLookup.TeCVmM4J9V(m);
		}
	}
}
