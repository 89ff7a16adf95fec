/*
 * Hosts a Chromium page in a window that trades JSON messages with another process. When the form
 * is first shown, it stores its window handle in a shared static and sends a "workSpace" request.
 * Incoming WM_COPYDATA messages are decoded and routed by their msgtype. "workSpace" replies store
 * a value in a static. "swtDataSpace" replies are pushed into the page through getActionData and
 * also set the static that the V8 overload of OnlyFrmRePost hands back to the page. On close, a
 * status message goes out through SendProcessMessage.
 */
using LRBDApp.Style;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaNor.plugins;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Action = System.Action;

namespace ObdaNor
{
    public class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard Windows message for passing a data block between processes; it is the only
        /// message WndProc handles itself.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Sequential layout matches the Win32 COPYDATASTRUCT so GetLParam can marshal it; lpData
        /// is read as a null-terminated ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public System.IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)] public string lpData;
        }
        
        /// <summary>
        /// The static call runs before InitializeComponent, so it happens before the form's
        /// handlers are wired.
        /// </summary>
        public frmMain()
        {
            //全局静态变量事件执行
            G6joqAN4MQ8niGgQKf.vDisl1Bglqu5RlvSHy.KsyW2p90ky();

            InitializeComponent();
        }

        /// <summary>
        /// Builds a doubly encoded envelope. For m "退出成功", pmTemp becomes
        /// {"msgtype":"退出成功","msgtext":"{...}"}, whose msgtext is itself compact JSON. That whole
        /// envelope is then serialized again into pm.msgtext, while pm.msgtype stays fixed whatever
        /// m is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelseAn2Ok(string m)
        {
            try
            {
                JObject pmTemp = new JObject();
                pmTemp["msgtype"] = m;

                JObject pmValue = new JObject();
                pmValue.Add(GetString(23960), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.xkhP3HxeTH);
                pmValue.Add(GetString(24822), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.qyoPYmE1CH);
                pmValue.Add(GetString(35624), "附加脚本加载完成");

                pmTemp["msgtext"] = pmValue.ToString(Formatting.None);

                ProcessMessage pm = new ProcessMessage();

                pm.msgtype = "附加脚本加载完成";
                pm.msgtext = JsonConvert.SerializeObject(pmTemp);
                // The current process's main window handle, as a decimal string, identifies the
                // sender; with no main window it is "0".
                pm.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();

                SendProcessMessage.Send(pm);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so form closing is never interrupted.
                MyDebug.debug(GetString(35672) + ex.ToString());
            }

        }

        /// <summary>
        /// A V8 handler that gathers five shared values into one JObject and injects them into the
        /// page through a script call; it sets no return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LRAppScript(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject pm = new JObject();

            string actionId = (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.PJVPM59aUn;

            string currentValue = (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.xkhP3HxeTH;

            int vldPASValueTypeIndex = B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.vldPOGgUui;

            // Formatted as major.minor.build.revision.
            string appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            pm.Add(GetString(23960), currentValue);
            pm.Add(GetString(36294), appVersion);
            // Added as an int, so it stays a JSON number.
            pm.Add(GetString(36312), vldPASValueTypeIndex);
            pm.Add(GetString(22622), actionId);
            pm.Add(GetString(36354), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.YXsPFuLDAk);

            // Concatenation calls JObject.ToString(), which yields indented JSON; the suffix
            // closes a quoted argument and object literal that the prefix string must open.
            ExecuteJavascript(GetString(36372) + pm + "'})");
        }

        /// <summary>
        /// A V8 handler taking exactly two string arguments. It forwards them, with two shared
        /// values and a fixed pair, to another process under the name "swtDataSpace", which is also
        /// the case WndProc handles for replies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TaskFlatFrmSendData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Null arguments or any count other than two, for example a single argument,
                // return "" to the page and send nothing.
                if (e.Arguments != null && e.Arguments.Length == 2)
                {
                }
                else
                {
                    e.SetReturnValue(string.Empty);

                    return;
                }

                JObject pm = new JObject();

                pm.Add(GetString(23960), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.xkhP3HxeTH);
                pm.Add(GetString(24822), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.qyoPYmE1CH);
                pm.Add(GetString(22120), GetString(36468));
                pm.Add(GetString(36482), e.Arguments[0].StringValue);
                pm.Add("actionValue", e.Arguments[1].StringValue);

                AppSendParaUtil.SendToLRAppPara(
                     B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.zeuPccyGYG.ToString(),
                     GetString(36528),
                     pm.ToString(Formatting.None),
                     "swtDataSpace"
                   );

                // On success the page gets ""; if an exception occurs, no return value is set and
                // the error is only logged.
                e.SetReturnValue(string.Empty);
            }
            catch (Exception ex)
            {
                MyDebug.debug(GetString(36630) + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the value last stored by the swtDataSpace branch of WndProc, so the page can
        /// poll for it after data arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnlyFrmRePost(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                e.SetReturnValue((CfrV8Value)(string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.UPhPAAFWu3);
            }
            catch (Exception ex)
            {

                MyDebug.debug(GetString(36410) + ex.ToString());
            }
        }

        /// <summary>
        /// Wired to FormClosed in InitializeComponent; the delegate type picks this overload over
        /// the V8 one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnlyFrmRePost(object sender, FormClosedEventArgs e)
        {
            HelseAn2Ok("退出成功");
        }

        /// <summary>
        /// WM_COPYDATA is handled entirely here without calling the base. Every other message goes
        /// to the base, and any exception it throws is logged instead of propagated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                try
                {
                    COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    // GetLParam copies the structure that lParam points to into a managed
                    // COPYDATASTRUCT.
                    mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                    // Decoding runs in reverse order of packing: TorvoNo.DeString first, then URL
                    // decoding, then JSON parsing. "m" holds a further JSON string with msgtype
                    // and msgtext.
                    JObject tempData =
                        (JObject)JsonConvert.DeserializeObject(
                            System.Web.HttpUtility.UrlDecode(
                                TorvoNo.DeString(mystr.lpData, "", EnumTorvoNoKey.OldSwtKey)
                            )
                        );

                    // If "m" is missing, ToString throws and the outer catch logs it.
                    JObject msgCont = (JObject)
                             JsonConvert.DeserializeObject(
                                  (tempData["m"].ToString())
                             );

                    string msgContType = msgCont["msgtype"].ToString();
                    string msgContText = msgCont["msgtext"].ToString();

                    string t = (string)tempData["t"];

                    string f = (string)tempData["f"];

                    JObject v = new JObject();


                    // Types other than the two cases below are ignored.
                    switch (msgContType)
                    {
                        //流程页面发送数据
                        case "workSpace":
                            try
                            {
                                v = (JObject)JsonConvert.DeserializeObject(
                                    (msgContText)
                                );

                                // Only the SetValue field of the payload is kept, converted by
                                // ConvertTo.ToObjectString.
                                B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.VvBP25p8QN = ConvertTo.ToObjectString(v["SetValue"]);
                            }
                            catch (Exception ex)
                            {
                                // Only the exception message is logged, not the stack trace.
                                MyDebug.debug("workSpace" + ex.Message);
                            }
                            break;
                        //交换区数据
                        case "swtDataSpace":
                            try
                            {
                                v = (JObject)JsonConvert.DeserializeObject(
                                     (msgContText)
                                );

                                // JavaScriptStringEncode escapes quotes and backslashes so the
                                // JSON fits inside the single-quoted literal; getActionData
                                // receives it as a string, not an object.
                                ExecuteJavascript("getActionData({msgtext:'" + System.Web.HttpUtility.JavaScriptStringEncode(v.ToString()) + "'})");

                                // This is the value that the V8 overload of OnlyFrmRePost returns
                                // to the page.
                                B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.UPhPAAFWu3 = GetString(338);

                                MyDebug.debug(GetString(36842) + v);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("swtDataSpace" + ex.Message);
                            }
                            break;


                        default:
                            break;
                    }

                }
                catch (Exception ex)
                {
                    MyDebug.debug(GetString(36904) + ex.Message);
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
                    MyDebug.debug(GetString(36904) + ex.Message);
                }              
            }
        }

        /// <summary>
        /// Runs after the form is first displayed. It stores the window handle that other code
        /// reads from the shared static, then asks the other process for "workSpace" data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {
            IntPtr handle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            G6joqAN4MQ8niGgQKf.vDisl1Bglqu5RlvSHy.h32sYiUQk1 = handle.ToString();

            // True only when the stored string is non-empty and differs from the value returned by
            // GetString(16656).
            bool hasHandle = (string)G6joqAN4MQ8niGgQKf.vDisl1Bglqu5RlvSHy.h32sYiUQk1 != GetString(16656)
                && !string.IsNullOrEmpty((string)G6joqAN4MQ8niGgQKf.vDisl1Bglqu5RlvSHy.h32sYiUQk1);

            if (!hasHandle)
            {
                // Falls back to finding a top-level window by title; the title comes from the same
                // string id that InitializeComponent assigns to this form's Text.
                handle = ImportFromDLL.FindWindow(null, GetString(36952));
                G6joqAN4MQ8niGgQKf.vDisl1Bglqu5RlvSHy.h32sYiUQk1 = handle.ToString();
            }

            JObject pm = new JObject();

            pm.Add(GetString(23960), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.xkhP3HxeTH);
            pm.Add(GetString(24822), (string)B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.qyoPYmE1CH);

            // The reply, if any, arrives through WM_COPYDATA and is handled by the workSpace case
            // in WndProc.
            AppSendParaUtil.SendToLRAppPara(
                  B5QhFGTnmB5T8mDFy8.FAvKc9yn3897yZQWIT.zeuPccyGYG.ToString(),
                  GetString(36962),
                  pm.ToString(Formatting.None),
                  "workSpace"
                );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets size, minimum size, icon, name and title, then wires the FormClosed and Shown
        /// handlers; layout stays suspended until every property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 408);
            this.Icon = (System.Drawing.Icon)resources.GetObject(GetString(36990));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MinimumSize = new System.Drawing.Size(712, 446);
            this.Name = GetString(37014);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = GetString(36952);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnlyFrmRePost);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every key, log prefix, script fragment and window title in this form that is not written
        /// inline is resolved through this integer-id lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetString(int id)
        {
            return (string)ziIhm28SVfVnygfpmO.nRAOQwxIiMY9jmk3s6.UAEsiqE689(id);
        }
    }
}
