/*
 * Hosts the main window of an embedded Chromium page and links it to another local application
 * through Windows messages. On show, it reports its window handle with a "pauseprint" message and
 * requests a "printcmd"; on close, it sends "printexit". Replies come back as WM_COPYDATA
 * messages, which WndProc decodes into JSON and uses to fill AsApplication.CacheOperatorList with
 * operator names. Several handlers take CfrV8HandlerExecuteEventArgs so page script can minimize,
 * maximize, exit or read the site ID.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRServiceCenterClient.Code;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;

namespace LRServiceCenterClient
{
    public partial class frmMain : HtmlUIForm
    {
        private const int WM_COPYDATA = 0x004A;

        private static string GetString(int id) {
            return (string)StringResources.LVZegyVUG9(id);
        }
        /// <summary>
        /// Builds script that calls the function named by execjs on the window inside the iframe
        /// with id fm0_main_iframe. Empty data gives a call with no arguments; otherwise data is
        /// placed between two resource strings. Script errors are logged, not thrown.
        /// </summary>
        public void ExecuteIframeJavascript(string execjs, string data = "") {
            try {
                if (LrExtend.IsEmpty(data)) {
                    ExecuteJavascript(string.Concat("document.getElementById('fm0_main_iframe').contentWindow.", execjs, "();"));
                } else {
                    ExecuteJavascript(string.Concat(new string[] { "document.getElementById('fm0_main_iframe').contentWindow.", execjs, GetString(606), data, GetString(614) }));
                }
            } catch (Exception e) {
                ErrorLog.AddErrorLog(e, "jshelper");
            }

        }
        /// <summary>
        /// For WM_COPYDATA, the payload is decoded with the key "servercloud", URL-decoded and
        /// parsed as JSON. Only the "jsfn" object whose "call" is "servercloud" is acted on. After
        /// a successful parse the message returns without reaching base.WndProc, even when nothing
        /// was acted on.
        /// </summary>
        protected override void WndProc(ref Message m) {
            bool isCopyData = m.Msg == WM_COPYDATA;
            if (isCopyData) {
                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                Type t = cds.GetType();
                cds = (COPYDATASTRUCT)m.GetLParam(t);
                try {
                    JObject json = LrExtend.ToJObject(HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, "servercloud")), true);
                    JObject jsfnjson = LrExtend.ToJObject(LrExtend.ToObjectString(json["jsfn"]), true);
                    string jsfncall = jsfnjson["call"].ToString();
                    string jsfncalls = jsfnjson["jscalls"].ToString();
                    JObject jsexecjson = new JObject();
                    // The "jscalls" string is itself JSON carrying a flag and a "list" array. For
                    // example, list ["a","","b"] adds two items, a and b, because empty entries
                    // are skipped.
                    if (jsfncall == "servercloud") {
                        try {
                            jsexecjson = LrExtend.ToJObject(jsfncalls, true);
                            bool hasOperators = LrExtend.ToBool(jsexecjson[GetString(1064)]);
                            if (hasOperators) {
                                JArray operators = LrExtend.ToJArray(LrExtend.ToObjectString(jsexecjson["list"]), true);
                                int jsfncallidx = 0;
                                while (jsfncallidx < operators.Count) {
                                    string operatorName = LrExtend.ToObjectString(operators[jsfncallidx]);
                                    if (!LrExtend.IsEmpty(operatorName)) {
                                        CacheOperatorItem item = new CacheOperatorItem();
                                        item.Oname = LrExtend.ToObjectString(operators[jsfncallidx]);
                                        // Names are appended without checking for duplicates, so
                                        // repeated messages grow the list.
                                        AsApplication.CacheOperatorList.Add(item);
                                    }
                                    jsfncallidx++;
                                }
                            } else {
                                ErrorLog.AddLog(GetString(1104) + (jsexecjson == null ? null : jsexecjson.ToString()));
                            }
                        } catch (Exception ex) {
                            ErrorLog.AddErrorLog(ex, "servercloud");
                        }
                    }
                    return;
                } catch (Exception ex) {
                    ErrorLog.AddErrorLog(ex, "HLWeb.cs SendMessage: ");
                }
            } else {
                bool b = m.Msg == ImportFromDLL.WM_MOVE;
                // Telling the browser host about a move lets Chromium reposition content tied to
                // the window. The null check covers moves that arrive before the browser exists.
                if (b && this.Chromium.BrowserHost != null) {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            // Exceptions from default processing are logged instead of reaching the message loop.
            try {
                base.WndProc(ref m);
            } catch (Exception ex) {
                ErrorLog.AddErrorLog(ex, GetString(1148));
            }

        }
        protected override void Dispose(bool disposing) {
            if (disposing && SIOXGevrG != null) {
                SIOXGevrG.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::LRServiceCenterClient.frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1334, 771);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Emptying the menu model stops any context menu from being shown.
        /// </summary>
        void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e) {
            e.Model.Clear();
        }
        /// <summary>
        /// Only command 300003 is handled; it opens the developer tools. Any other command ID is
        /// ignored.
        /// </summary>
        void ContextMenuHandler_OnContextMenuCommand(object e, CfxOnContextMenuCommandEventArgs m) {
            try {
                int commandId = m.CommandId;
                if (commandId == 300003) {
                    ShowDevTools();
                }
            } catch (Exception ex) {
                ErrorLog.AddErrorLog(ex, "frmMain.Load()");
            }
        }
        void frmMain_Shown(object e, EventArgs m) {
            JObject repMessage = new JObject();
            repMessage["siteid"] = AsApplication.SiteID;
            repMessage["userid"] = AsApplication.UserID;
            // MainWindowHandle can be zero this early, so the handle in this message may be 0. The
            // fallback below applies only to CurrentAppid.
            repMessage["handle"] = (int)Process.GetCurrentProcess().MainWindowHandle;
            repMessage["parenthandle"] = GetString(736);
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "pauseprint", repMessage.ToString(Newtonsoft.Json.Formatting.None));
            IntPtr handle = Process.GetCurrentProcess().MainWindowHandle;
            AsApplication.CurrentAppid = handle.ToString();
            if (AsApplication.CurrentAppid == "0" || LrExtend.IsEmpty(AsApplication.CurrentAppid)) {
                // The window is found by the title "form", the Text set in InitializeComponent, so
                // changing that title breaks this fallback.
                handle = ImportFromDLL.FindWindow(null, "form");
                AsApplication.CurrentAppid = handle.ToString();
            }
            JObject reqMessage = new JObject();
            reqMessage.Add("siteid", AsApplication.SiteID);
            reqMessage.Add("userid", AsApplication.UserID);
            // This request is sent only after CurrentAppid has been set.
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "printcmd", reqMessage.ToString(Newtonsoft.Json.Formatting.None), "servercloud");
        }
        void frmMain_FormClosing(object e, FormClosingEventArgs m) {
            JObject reqMessage = new JObject();
            reqMessage.Add("siteid", AsApplication.SiteID);
            reqMessage.Add("userid", AsApplication.UserID);
            reqMessage.Add("parenthandle", GetString(736));
            // Tells the other application that this window is exiting.
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "printexit", reqMessage.ToString(Newtonsoft.Json.Formatting.None));
        }
        void MinimizeWindow(object sender, CfrV8HandlerExecuteEventArgs e) {
            WindowState = FormWindowState.Minimized;
        }
        void ToggleMaximizeWindow(object sender, CfrV8HandlerExecuteEventArgs e) {
            bool isMaxOriginal = WindowState == FormWindowState.Maximized;
            if (isMaxOriginal) {
                WindowState = FormWindowState.Normal;
            } else {
                WindowState = FormWindowState.Maximized;
            }

            // The return value gives the new state: 1 when the window was just maximized, 0 when
            // it was restored.
            e.SetReturnValue(CfrV8Value.CreateInt(isMaxOriginal ? 0 : 1));
        }
        void GetSiteInfo(object sender, CfrV8HandlerExecuteEventArgs e) {
            // Returns the site ID wrapped in an Envelope and serialized as camel-case JSON.
            e.SetReturnValue(CfrV8Value.CreateString(LrExtend.ToCamelCaseJsonString<Envelope<string>>(new Envelope<string>(AsApplication.SiteID))));
        }
        void OnExitRequested(object sender, CfrV8HandlerExecuteEventArgs e) {
            Application.Exit();
        }

    }
}
