/*
 * A Windows form that hosts an embedded Chromium browser and talks to another process through
 * window messages. WndProc takes WM_COPYDATA payloads, decodes them into JSON commands and either
 * updates shared PublicData or runs JavaScript in the page. OnFormShown records this window's
 * handle in PublicData.CurrentAppid and sends two startup messages to PublicData.SendAppid, and
 * OnFormClosing sends one closing notice. The other handlers limit the context menu to a
 * debug-only dev-tools item, return a picked image as base64, and pass auth info to the page. All
 * fixed text comes from LookupString by numeric id.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Net.Sockets;
using System.Windows.Forms;

using Net.HtmlUI;

using Newtonsoft.Json.Linq;

using ObviNo.Codes.Common;
using ObviNo.Codes.Common.UI;
using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using Messaging.Interop;


namespace ObviNo
{
	public partial class frmMain : HtmlUIForm
	{
		private const int WM_COPYDATA = 0x004A;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The ids matter across methods. For example, OnFormShown tags its messages with ids 1074
		/// and 1180, and WndProc compares incoming commands against the same ids, so both sides
		/// must change together.
		/// </summary>
		internal static string LookupString(int id)
		{
			return (string)StringTable.GalNAmTRSLLvVW4FFu.LYWU5ZFLjk(id);
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_COPYDATA)
			{
				COPYDATASTRUCT cds = default(COPYDATASTRUCT);
				// The default instance only supplies the struct type, and the real struct is
				// marshalled from LParam.
				cds = (COPYDATASTRUCT)m.GetLParam(cds.GetType());
				try
				{
					// The payload goes through TorvoNo.DeString, then URL decoding, then JSON
					// parsing. A failure here or in the key lookups below goes to the outer catch,
					// which logs it and lets base.WndProc run.
					JObject jo = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, LookupString(942), 0)));
					string CmdType = ConvertTo.ToObjectString(jo["CmdType"]);
					//调用命令的参数
					JObject CmdParameter = JObject.Parse(ConvertTo.ToObjectString(jo[LookupString(976)]));

					string command = CmdParameter[LookupString(994)].ToString();
					string commandData = CmdParameter[LookupString(1010)].ToString();
					string result = ConvertTo.ToObjectString(jo["Result"]);
					string resultMsg = ConvertTo.ToObjectString(jo["ResultMsg"]);
					JObject resultMessage = new JObject();

					string frmSendString = "";

					// Each branch has its own try/catch, so a bad commandData is logged under that
					// command's label and the message still counts as handled.
					if (command == LookupString(1074))
					{
						try
						{
							resultMessage = JObject.Parse(commandData);
							PublicData.Operators = ConvertTo.ToObjectString(resultMessage[LookupString(1222)]);
						}
						catch (Exception ex)
						{
							ErrorLog.AddErrorLog(ex, LookupString(1074));
						}
					}
					else if (command == LookupString(1120))
					{
						try
						{
							resultMessage = JObject.Parse(commandData);
							// The parsed object is placed between two fixed strings and run as a
							// script in the page.
							this.ExecuteJavascript(LookupString(1244) + resultMessage.ToString() + LookupString(936));
						}
						catch (Exception ex)
						{
							ErrorLog.AddErrorLog(ex, LookupString(1120));
						}
					}
					else if (command == LookupString(1180))
					{
						try
						{
							JObject tagMessage = JObject.Parse(commandData);
							// This is true only when the key exists and its text equals "true" in
							// any case. For example, "True" passes but "1" does not.
							bool isAdmin = tagMessage.ContainsKey("isAdmin") && ConvertTo.ToObjectString(tagMessage["isAdmin"]).ToLower() ==
							               "true";
							if (isAdmin)
							{
								// TagInfo is replaced only for admin messages. Other messages are
								// logged with their raw data.
								PublicData.TagInfo = JObject.Parse(ConvertTo.ToObjectString(tagMessage[LookupString(1344)]));
							}
							else
							{
								ErrorLog.AddLog(LookupString(1362) + commandData);
							}
						}
						catch (Exception ex)
						{
							ErrorLog.AddErrorLog(ex, LookupString(1362) + commandData);
						}
					}
					if (!string.IsNullOrEmpty(frmSendString))
					{
						this.ExecuteJavascript(frmSendString);
					}
					// A handled WM_COPYDATA returns here, so base.WndProc never sees it.
					return;
				}
				catch (Exception ex)
				{
					ErrorLog.AddErrorLog(ex, LookupString(1426));
				}
			}
			else if (m.Msg == ImportFromDLL.WM_MOVE && this.Chromium.BrowserHost != null)
			{
				// Tells the browser host that the window moved. It is skipped until the host
				// exists.
				this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
			}

			try
			{
				// Wrapped so that exceptions from default message handling are logged instead of
				// leaving the message loop.
				base.WndProc(ref m);
			}
			catch (Exception e)
			{
				ErrorLog.AddErrorLog(e, LookupString(1450));
			}
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			try
			{
				IntPtr hWindow = System.Diagnostics.Process.GetCurrentProcess()
					.MainWindowHandle;               //获取本程序MainWindowHandle

				PublicData.CurrentAppid = hWindow.ToString();

				// MainWindowHandle can be zero, which becomes "0". In that case the code looks the
				// window up by the same title that InitializeComponent sets.
				if (PublicData.CurrentAppid == "0" || string.IsNullOrEmpty(PublicData.CurrentAppid))
				{
					hWindow = ImportFromDLL.FindWindow(null, LookupString(1474));
					PublicData.CurrentAppid = hWindow.ToString();
				}

				JObject jo = new JObject();
				jo.Add("SiteID", PublicData.SiteID);
				jo.Add("UserID", PublicData.UserID);
				// Both messages carry the same SiteID/UserID JSON and differ in their label and
				// command id.
				NativeMessenger.SendAppMessage(PublicData.SendAppid, LookupString(1484), jo.ToString(Newtonsoft.Json.Formatting.None), LookupString(1074));
				NativeMessenger.SendAppMessage(PublicData.SendAppid, LookupString(1512), jo.ToString(Newtonsoft.Json.Formatting.None), LookupString(1180));
			}
			catch (Exception ex)
			{
				// Errors here are shown to the user, not logged.
				MessageBox.Show(ex.Message);
			}

		}

		//窗口关闭时通知主监控程序空间已关闭
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			JObject jo;

			jo = new JObject();
			jo.Add("SiteID", PublicData.SiteID);
			jo.Add("UserID", PublicData.UserID);
			// The closing notice adds one fixed key/value pair to SiteID and UserID.
			jo.Add(LookupString(376), LookupString(394));
			NativeMessenger.SendJsonMessage(PublicData.SendAppid, LookupString(1536),
				jo.ToString(Newtonsoft.Json.Formatting.None));
		}

		private void OnFormClosed(Object sender, FormClosedEventArgs e)
		{

		}

		private void OnLoad(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Always returns both keys. If the dialog is cancelled or throws, they keep "" and "0". On
		/// OK, the image key gets what GetBase64Image returns and the other gets its out value.
		/// </summary>
		public JObject SelectLocalImage()
		{
			JObject jo = new JObject();
			string content = "0";
			string imageSrc = "";

			try
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title = LookupString(1572);
				dialog.Filter = LookupString(1590);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					imageSrc = dialog.FileName;
					imageSrc = ImageUtil.GetBase64Image(imageSrc, out content);
				}
			}
			catch (Exception ex)
			{
				ErrorLog.AddErrorLog(ex, LookupString(1648));
			}

			jo.Add(LookupString(1686), imageSrc);
			jo.Add(LookupString(1706), content);

			return jo;
		}

		private void OnresourceResponse(Object sender, CfxOnResourceResponseEventArgs e)
		{
			// Only a response with status 200 whose URL starts with a fixed prefix triggers a
			// script in a named frame.
			if (e.Request.Url.StartsWith(LookupString(454)))
			{
				if (e.Response.Status == 200)
				{
					this.Chromium.Browser.GetFrame(LookupString(198)).ExecuteJavaScript(LookupString(582));
				}
			}
		}

		private void OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
		{
			int commandID;
			try
			{
				commandID = e.CommandId;
				// This is the same id that OnBeforeContextMenu adds as its only item.
				if (commandID == 300003)
				{
					this.ShowDevTools();
				}

			}
			catch (Exception ex)
			{
				ErrorLog.AddErrorLog(ex, LookupString(750));
			}
		}

		//软件整体增加右键菜单
		private void OnBeforeContextMenu(object sender,
			CfxOnBeforeContextMenuEventArgs e)
		{
			const int CHROME_EXTENSION_ID = 300003;

			// The menu is always emptied, so release builds show no context menu at all.
			e.Model.Clear();

			bool isDebug = ObviNo.Codes.AsApplication.IsDebug;

			if (!isDebug)
			{
				return;
			}

			int count = e.Model.Count;
			if (count > 0)
			{
				e.Model.AddSeparator();
			}

			e.Model.AddItem(CHROME_EXTENSION_ID, LookupString(738));
		}

		private void OnAuthInfoExecute(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			PublicData.isSitePastDue = false;
			JObject authInfo = (JObject)PublicData.JoAuthInfo;
			string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// If no expiry is set, it defaults to yesterday, which is earlier than now. For
			// example, an empty value becomes yesterday's date, is marked past due, and sets
			// isSitePastDue. A value that DateTime.Parse cannot read throws.
			string pastDue = ConvertTo.ToObjectString(authInfo[LookupString(778)]);

			if (string.IsNullOrEmpty(pastDue))
			{
				pastDue = DateTime.Now.AddDays(-1d).ToString(LookupString(804));
			}

			if (DateTime.Parse(pastDue) < DateTime.Now)
			{
				pastDue = LookupString(828);
				PublicData.isSitePastDue = true;
			}

			authInfo.Add(LookupString(850), pastDue);
			authInfo.Add("SiteID", PublicData.SiteID);
			authInfo.Add(LookupString(862), version);
			authInfo.Add(LookupString(880), PublicData.IsAdmin);

			// The extended auth object is sent to the page between two fixed strings.
			this.ExecuteJavascript(LookupString(898) + authInfo.ToString() + LookupString(936));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the four form events. The title set here is also the fallback lookup key in
		/// OnFormShown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1581, 706);
			this.Icon = (System.Drawing.Icon)resources.GetObject(LookupString(1726));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.MinimumSize = new System.Drawing.Size(1229, 706);
			this.Name = LookupString(1750);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = LookupString(1474);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.ResumeLayout(false);
		}
	}
}
