/*
 * Hosts an HTML page in a Chromium-based form and links it to a host app through window messages.
 * The constructor exposes window controls and a CefAsyncHome object to page script. Shown and
 * FormClosing send JSON notices through AppSendParaUtil to the app named by
 * AsApplication.SendAppid. Replies arrive as WM_COPYDATA in WndProc, where a
 * TO_SERVICECENTER_GETDEPTLIST reply refills AsApplication.CacheOperatorList.
 * ExecuteIframeJavascript pushes calls into the page's right-hand iframe. State is shared through
 * static AsApplication fields that Program fills before this form is built.
 */
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRServiceCenterClient.Code;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

namespace LRServiceCenterClient
{
    public class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Program registers an embedded "http" scheme from its assembly before creating this form,
        /// so the start address passed to the base constructor is resolved by that scheme.
        /// </summary>
        public frmMain() : base("http://res/index.html")
        {
            this.InitializeComponent();
            base.ContextMenuHandler.OnBeforeContextMenu += new CfxOnBeforeContextMenuEventHandler(this.Chromium_OnBeforeContextMenu);
            base.ContextMenuHandler.OnContextMenuCommand += new CfxOnContextMenuCommandEventHandler(this.Chromium_OnContextMenuCommand);
            // Page script can call Minimize() and ToggleMaximize() as global functions; the
            // handlers run on this form and change its WindowState.
            base.GlobalObject.AddFunction("Minimize").Execute += new CfrV8HandlerExecuteEventHandler(this.Minimize);
            base.GlobalObject.AddFunction("ToggleMaximize").Execute += new CfrV8HandlerExecuteEventHandler(this.ToggleMaximize);
            // The CefAsyncHome object is added to the page's global object with a reference to
            // this form, so page script can reach form methods through it.
            base.GlobalObject.Add("CefAsyncHome", new CefAsyncHome(this));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Chromium_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing the menu model removes every default Chromium item, so right-clicking shows
            // no built-in entries.
            e.Model.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Chromium_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            try
            {
                // Only one command id is handled, which opens the developer tools; any other id is
                // ignored, and exceptions are logged instead of leaving the browser callback.
                switch (e.CommandId)
                {
                    case 0x493e3:
                        ShowDevTools();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                LRServiceCenterClient.Code.ErrorLog.AddErrorLog(exception, "frmMain.Chromium_OnContextMenuCommand");
            }
        }

        /// <summary>
        /// Builds a call on the contentWindow of the element with id right-iframe. With empty data
        /// the function is called with no arguments; otherwise data is escaped with
        /// JavaScriptStringEncode and passed as one single-quoted string. Example: execjs "load"
        /// with data "it's" runs ...contentWindow.load('it\'s');. execjs is inserted unescaped, so
        /// it must be a plain function name. Failures are logged, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteIframeJavascript(string execjs, string data = "")
        {
            try
            {
                if (LRServiceCenterClient.Code.LrExtend.IsEmpty(data))
                {
                    base.ExecuteJavascript("document.getElementById('right-iframe').contentWindow." + execjs + "();");
                }
                else
                {
                    base.ExecuteJavascript("document.getElementById('right-iframe').contentWindow." + execjs + "('" + HttpUtility.JavaScriptStringEncode(data) + "');");
                }
            }
            catch (Exception exception)
            {
                LRServiceCenterClient.Code.ErrorLog.AddErrorLog(exception, "frmMain->ExecuteIframeJavascript");
            }
        }

        /// <summary>
        /// Runs once the form is first shown, so the process has a main window handle. The first
        /// message sends site, user and that handle as an int. CurrentAppid then holds the handle
        /// as a string, falling back to FindWindow on the form's title. The second message
        /// announces the form is shown and passes TO_SERVICECENTER_GETDEPTLIST, the same value
        /// WndProc matches against FromAppId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {
            JObject obj2 = new JObject
            {
                { "f", AsApplication.SiteID },
                { "u", AsApplication.UserID },
                { "hwnd", (int) Process.GetCurrentProcess().MainWindowHandle },
                { "appid", "00000000-0000-0000-0000-000000000000" }
            };
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "TO_LRAPP_RETURN_APPID", obj2.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]));
            AsApplication.CurrentAppid = Process.GetCurrentProcess().MainWindowHandle.ToString();
            if ((AsApplication.CurrentAppid == "00000000-0000-0000-0000-000000000000") || LRServiceCenterClient.Code.LrExtend.IsEmpty(AsApplication.CurrentAppid))
            {
                AsApplication.CurrentAppid = LRServiceCenterClient.Code.ImportFromDLL.FindWindow(null, "DALDELIO Services Center V5").ToString();
            }
            JObject obj3 = new JObject();
            obj3.Add("f", AsApplication.SiteID);
            obj3.Add("u", AsApplication.UserID);
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "TO_LRAPP_SERVICECENTER_SHOW", obj3.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), "TO_SERVICECENTER_GETDEPTLIST");
        }

        /// <summary>
        /// Tells the sender app the window is hiding. It runs on every FormClosing event and does
        /// not check e.Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            JObject obj2 = new JObject();
            obj2.Add("f", AsApplication.SiteID);
            obj2.Add("u", AsApplication.UserID);
            obj2.Add("appid", "00000000-0000-0000-0000-000000000000");
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "TO_LRAPP_SERVICECENTER_HIDE", obj2.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // 0x4a is WM_COPYDATA. The lParam is marshalled into COPYDATASTRUCT, which reads
            // lpData as an ANSI string.
            if (m.Msg == 0x4a)
            {
                COPYDATASTRUCT lParam = new COPYDATASTRUCT();
                lParam = (COPYDATASTRUCT)m.GetLParam(lParam.GetType());
                try
                {
                    // The payload is decoded with TorvoNo.DeString, URL-decoded, then parsed; the
                    // JSON must hold CallAction, appid, ts32Guid and a nested "data" object.
                    JObject obj2 = LRServiceCenterClient.Code.LrExtend.ToJObject(HttpUtility.UrlDecode(LRServiceCenterClient.Code.TorvoNo.DeString(lParam.lpData, "LrSecretKey")), true);
                    string objectString = LRServiceCenterClient.Code.LrExtend.ToObjectString(obj2["CallAction"]);
                    JObject obj3 = LRServiceCenterClient.Code.LrExtend.ToJObject(LRServiceCenterClient.Code.LrExtend.ToObjectString(obj2["data"]), true);
                    // These keys are read with the indexer and ToString, so if either is missing a
                    // NullReferenceException is thrown and the whole message is logged and dropped
                    // by the outer catch.
                    string str3 = obj3["FromAppId"].ToString();
                    string str4 = obj3["FromSender"].ToString();
                    string str5 = LRServiceCenterClient.Code.LrExtend.ToObjectString(obj2["appid"]);
                    string str6 = LRServiceCenterClient.Code.LrExtend.ToObjectString(obj2["ts32Guid"]);
                    string js = "";
                    JObject obj4 = new JObject();
                    // For this reply FromSender is itself a JSON string holding a boolean result
                    // and a json field, which is a JSON array of names.
                    if (str3 == "TO_SERVICECENTER_GETDEPTLIST")
                    {
                        try
                        {
                            obj4 = LRServiceCenterClient.Code.LrExtend.ToJObject(str4, true);
                            if (LRServiceCenterClient.Code.LrExtend.ToBool(obj4["result"]))
                            {
                                JArray arry = LRServiceCenterClient.Code.LrExtend.ToJArray(LRServiceCenterClient.Code.LrExtend.ToObjectString(obj4["json"]), true);
                                // The cache is cleared only when the reply has at least one entry,
                                // so an empty array keeps the previous list.
                                if (arry.Count<JToken>() > 0)
                                {
                                    AsApplication.CacheOperatorList.Clear();
                                }
                                List<CacheOperatorItem> list = AsApplication.CacheOperatorList.GetList();
                                LRServiceCenterClient.Code.ErrorLog.AddLogAppendClassLine(string.Format("GeiWebAPIToc:{0}", obj2));
                                for (int i = 0; i < arry.Count; i++)
                                {
                                    string spnName = LRServiceCenterClient.Code.LrExtend.ToObjectString(arry[i]);
                                    // Empty names are skipped, as are names already present in the
                                    // list returned by GetList.
                                    if (!LRServiceCenterClient.Code.LrExtend.IsEmpty(spnName))
                                    {
                                        if (list.Any<CacheOperatorItem>(x => x.Oname == spnName))
                                        {
                                            continue;
                                        }
                                        AsApplication.CacheOperatorList.Add(new CacheOperatorItem
                                        {
                                            Oname = LRServiceCenterClient.Code.LrExtend.ToObjectString(arry[i])
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // When result is false, the whole reply object is written to the
                                // log and the cache is left unchanged.
                                string[] textArray1 = new string[] { "WebAPI dll error:", (obj4 == null) ? null : obj4.ToString() };
                                LRServiceCenterClient.Code.ErrorLog.AddLog(string.Concat(textArray1));
                            }
                        }
                        catch (Exception exception)
                        {
                            LRServiceCenterClient.Code.ErrorLog.AddErrorLog(exception, "TO_SERVICECENTER_GETDEPTLIST");
                        }
                    }
                    if (LRServiceCenterClient.Code.LrExtend.IsNotEmpty(js))
                    {
                        this.ExecuteIframeJavascript(js, "");
                    }
                    // A WM_COPYDATA message that is processed returns here without reaching
                    // base.WndProc; only an exception from the parsing above falls through to the
                    // base call below.
                    return;
                }
                catch (Exception exception2)
                {
                    LRServiceCenterClient.Code.ErrorLog.AddErrorLog(exception2, "frmMain.WndProc_COPYDATA");
                }
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)
            {
                if (base.Chromium.BrowserHost != null)
                {
                    base.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            // Exceptions from the base window procedure are logged instead of propagating.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception exception3)
            {
                LRServiceCenterClient.Code.ErrorLog.AddErrorLog(exception3, "frmMain.base.WndProc");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Shown and FormClosing, so the host notifications depend on this running in the
        /// constructor. ClientSize 0x536 by 0x303 is 1334 by 771 pixels. Text is also the title
        /// that frmMain_Shown searches for with FindWindow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmMain));
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x536, 0x303);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.Name = "frmMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DALDELIO Services Center V5";
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new EventHandler(this.frmMain_Shown);
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Minimize(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The int result tells page script the new state: 1 after maximizing, 0 after restoring to
        /// normal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleMaximize(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
                e.SetReturnValue(CfrV8Value.CreateInt(0));
            }
            else
            {
                base.WindowState = FormWindowState.Maximized;
                e.SetReturnValue(CfrV8Value.CreateInt(1));
            }
        }

        /// <summary>
        /// Sequential layout with these three fields in this order matches the Win32
        /// COPYDATASTRUCT; cbData is not read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }
}
