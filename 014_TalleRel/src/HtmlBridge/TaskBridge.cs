/*
 * Exposes four script-callable functions on a Chromium page and turns each call into a queued
 * ModThreadBack request. Each handler reads positional arguments from the V8 call, stores them as
 * RequestPara text, tags the request with a TaskName and passes it to
 * PublicData.Instance.InitData.ProcessingTasks through AddTask. None of the handlers sets a return
 * value for the script. The constructor registers the functions, and mainForm is kept so that the
 * error paths can call tipsError in the page.
 */
using System;
using System.Runtime.CompilerServices;
using TalleRel;
using TalleRel.Common;
using TalleRel.Model;
using TalleRel.BusinessLogic;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Chromium;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

#pragma warning disable CS0168

namespace HtmlBridge
{
	internal partial class TaskBridge : JSObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TaskBridge(frmMain form)
		{
			InitializeBridge(this);
			this.mainForm = form;
			// Each string is the function name that page scripts call, and the named handler runs
			// on that function's Execute event.
			base.AddFunction("sendToCSharp").Execute += this.OnSendToCSharp;
			base.AddFunction("sendLogCSharp").Execute += this.OnSendLog;
			base.AddFunction("getTaskFinished").Execute += this.OnGetTaskFinished;
			base.AddFunction("getTaskPara").Execute += this.OnGetTaskPara;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSendToCSharp(object sender, CfrV8HandlerExecuteEventArgs args)
		{
			try
			{
                string AccountUID = "";
                string name = "";

                string taskname = "";
                string method = "";
                string url = "";
                string paras = "";
                string cookies = "";

                // The call counts as empty when there are no arguments or the first one is empty,
                // and then a request with all-empty fields is still queued. Otherwise indexes 1 to
                // 6 are also read, so the script passes seven values in the order taskname,
                // method, url, paras, cookies, name, AccountUID.
                bool flag = args.Arguments == null || args.Arguments.Length == 0|| string.IsNullOrEmpty(args.Arguments[0].ToString());
				if (!flag)
				{
                    taskname = args.Arguments[0].ToString();
                    method = args.Arguments[1].ToString();

                    url = args.Arguments[2].ToString();
                    paras = args.Arguments[3].ToString();
                    cookies = args.Arguments[4].ToString();
                    name = args.Arguments[5].ToString();
                    AccountUID = args.Arguments[6].ToString();
				}
				JObject jObject = new JObject();
                // Key names and casing here are the exact text placed in RequestPara, so renaming
                // a key changes what the queued request carries.
                jObject["Siteid"] = SystemPara.Siteid;
				jObject["Url"] = url;
                jObject["Method"] = method;
				jObject["Taskname"] = taskname;
				jObject["Paras"] = paras;
				jObject["Cookies"] = cookies;
                jObject["Name"] = name;
                jObject["AccountUID"] = AccountUID;
                ModThreadBack threadBack = new ModThreadBack();
				// TaskName tells the queued item's kind apart, and each handler uses its own fixed
				// string.
				threadBack.TaskName = "sendToCSharp";
				threadBack.RequestPara = jObject.ToString();
				PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);
			}
			catch (Exception ex)
			{
				// Failures are logged under a handler tag, and the page is then told through its
				// tipsError script function.
				MyDebug.debug("TaskBridge：", ex);
				this.mainForm.Chromium.Browser.GetFrame("").ExecuteJavaScript("tipsError('" + JsonConvert.SerializeObject("sendToCSharp") + ",error:')");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetTaskFinished(object sender, CfrV8HandlerExecuteEventArgs args)
		{
			try
			{
                string taskname = "";
				string method = "";
				string url = "";
				string paras = "";
				string cookies = "";
                string name = "";
                // This handler takes six positional values with no AccountUID, and it does not
                // check whether the first one is empty.
                bool flag = args.Arguments.Length == 0 || args.Arguments == null;
                if (!flag)
                {
				    taskname = args.Arguments[0].ToString();
				    method = args.Arguments[1].ToString();
				    url = args.Arguments[2].ToString();
				    paras = args.Arguments[3].ToString();
				    cookies = args.Arguments[4].ToString();
                    name = args.Arguments[5].ToString();
                }

                // Same shape as the sendToCSharp payload minus AccountUID, so both requests share
                // key names.
                JObject jObject = new JObject();
                jObject["Siteid"] = SystemPara.Siteid;
				jObject["Taskname"] = taskname;
                jObject["Method"] = method;
				jObject["Url"] = url;
				jObject["Paras"] = paras;
				jObject["Cookies"] = cookies;
                jObject["Name"] = name;

                ModThreadBack threadBack = new ModThreadBack();
				threadBack.TaskName = "getTaskFinished";
				threadBack.RequestPara = jObject.ToString();
				PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);
			}
			catch (Exception ex)
			{
				MyDebug.debug("getTaskFinished", ex);
				this.mainForm.Chromium.Browser.GetFrame("").ExecuteJavaScript("tipsError('')");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSendLog(object sender, CfrV8HandlerExecuteEventArgs args)
		{
			try
			{
				string str = "";
				// Only the first argument is used, and an empty or missing one queues an empty Log
				// value.
				bool flag = args.Arguments == null || args.Arguments.Length == 0 || string.IsNullOrEmpty(args.Arguments[0].ToString());
				if (!flag)
				{
					str = args.Arguments[0].ToString();
				}
				JObject jObject = new JObject();
				jObject["Log"] = str;
				jObject["Siteid"] = SystemPara.Siteid;
				ModThreadBack threadBack = new ModThreadBack();
				// This tag differs from the registered script name sendLogCSharp.
				threadBack.TaskName = "sendLogToC#";
				threadBack.RequestPara = jObject.ToString();
				PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);
			}
			catch (Exception ex)
			{
				MyDebug.debug("sendLogCSharp", ex);
				this.mainForm.Chromium.Browser.GetFrame("").ExecuteJavaScript("tipsError('')");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetTaskPara(object sender, CfrV8HandlerExecuteEventArgs args)
		{
            ModThreadBack threadBack = new ModThreadBack();
            threadBack.TaskName = "getTaskPara";
            // The first argument's text becomes RequestPara unchanged, with no JSON wrapping and
            // no Siteid added.
            threadBack.RequestPara = args.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);
        }

		/// <summary>
		/// The owning form, used only to reach its Chromium browser for error messages.
		/// </summary>
		private frmMain mainForm;
	}
}
