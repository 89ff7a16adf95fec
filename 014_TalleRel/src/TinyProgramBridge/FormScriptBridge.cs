/*
 * Exposes named JavaScript functions to the embedded Chromium page and routes each call to a
 * handler that acts on the host form or reads process-wide settings. Window handlers change the
 * form's state; maximize also calls back into page script with the new state. Data handlers either
 * return a value directly or push JSON into page script. InvokeAPIMethod forwards a call to
 * another process by window message. The window handlers do nothing when no form was supplied, and
 * exceptions in the data handlers are shown as a page alert.
 */
using TalleRel;
using TalleRel.Common;
using System;
using System.Web;
using System.Windows.Forms;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Chromium.Remote;
using ProcessMessaging;

namespace TinyProgramBridge
{
    internal class FormScriptBridge : JSObject
    {
        private frmMain main;

        internal FormScriptBridge(frmMain frmMain)
        {
			main = frmMain;

			// Each registered name becomes a function on this object in page script, and its
			// Execute event runs the matching handler.
			this.AddFunction("ShowDevTools").Execute += Client_ShowDevTools;
			this.AddFunction("GetUserInfo").Execute += Client_GetUserInfo;
			this.AddFunction("Min").Execute += Client_Min;
			this.AddFunction("Max").Execute += Client_Max;
			this.AddFunction("Close").Execute += Client_Close;
			this.AddFunction("GetOpenResult").Execute += Client_GetOpenResult;
			this.AddFunction("InvokeAPIMethod").Execute += Client_Invoke;
        }

		private void Client_Max(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			if (main == null)
				return;
			string js;
			// A minimized or normal form becomes maximized and page script receives true; a
			// maximized form returns to normal and receives false.
			if (main.WindowState != FormWindowState.Maximized)
			{
				main.WindowState = FormWindowState.Maximized;
				js = "true";
			}
			else
			{
				main.WindowState = FormWindowState.Normal;
				js = "false";
			}
			main.Chromium.ExecuteJavascript("UpdateInfo(" + js + ")");
		}

		private void Client_Min(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			if (main == null)
				return;
			main.WindowState = FormWindowState.Minimized;
		}
		void Client_Close(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			if (main != null)
			{
				// Other processes are told of the close and background tasks are exited before the
				// form itself closes.
				ProcessMessageBuilder.SendStatusMessage("Closed");
				PublicData.Instance.InitData.ProcessingTasks.Exit();
				main.Close();
			}
		}

		private void Client_ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			if (main == null)
				return;
			main.ShowDevTools();
		}

		private void Client_GetOpenResult(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			try
			{
				m.SetReturnValue(SystemPara.BisSuccessOpenFunction);
			}
			catch (Exception ex)
			{
				main.Chromium.ExecuteJavascript("alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
			}
		}

		void Client_Invoke(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			try
			{
				// Exactly two arguments are required, the method name and then the data string;
				// any other count returns "ParamError" and sends nothing.
				if (m.Arguments != null && m.Arguments.Length == 2)
				{
					JObject data = new JObject();
					data.Add("Siteid", SystemPara.Siteid);
					data.Add("UserName", SystemPara.UserName);
					data.Add("Source", "TinyProgram");
					data.Add("MethodName", (string)m.Arguments[0].StringValue);
					data.Add("Data", (string)m.Arguments[1].StringValue);
					ProcessMessageBuilder.SendWindowMessage(SystemPara.SendappId, "InvokeClientAPIOpenMethod", data.ToString(Formatting.None), "");
					// The page receives an empty string at once, whatever the receiving process
					// does with the message.
					m.SetReturnValue("");
				}
				else
				{
					m.SetReturnValue("ParamError");
				}
			}
			catch (Exception ex)
			{
				main.Chromium.ExecuteJavascript("alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
			}
		}
		private void Client_GetUserInfo(object sender, CfrV8HandlerExecuteEventArgs m)
		{
			try
			{
				JObject data = new JObject();
				data.Add("Siteid", SystemPara.Siteid);
				data.Add("CompanyMsxTime", SystemPara.CompanyMsxTime);
				data.Add("ClientVersion", SystemPara.Version);

				// The JSON object text is passed as a script literal to GetUserInfo in the frame
				// named RenderMenu, not the main frame.
				main.Chromium.Browser.GetFrame("RenderMenu").ExecuteJavaScript("GetUserInfo(" + data.ToString() + ")");
			}
			catch (Exception ex)
			{
				// JavaScriptStringEncode escapes quotes in the message so they cannot end the
				// alert's string literal early.
				main.Chromium.ExecuteJavascript("alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
			}
		}
	}
}
