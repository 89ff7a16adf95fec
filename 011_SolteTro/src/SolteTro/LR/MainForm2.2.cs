using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Net.Sockets;
using SolteTro.LR.SHook;

namespace SolteTro.LR
{
    public partial class MainForm2:Form
    {
        /// <summary>
        /// Reading returns an empty string while the browser has no body yet, so callers never get
        /// null.
        /// </summary>
        private string BodyHtml
        {
            get
            {
                var html = "";
                if (webBrowser1.Document.Body != null)
                {
                    html = webBrowser1.Document.Body.InnerHtml;
                }
                return html;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                value = value.Replace("", "");
                value = Regex.Replace(value, "", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "", "", RegexOptions.IgnoreCase);
                value = HtmlHelper.Filter(value);
                try
                {
                    var body = webBrowser1.Document.Body;
                    // Before a document has loaded there is no body, so the whole value is loaded
                    // as the document text and the scroll step is skipped.
                    if (body == null)
                    {
                        webBrowser1.DocumentText = value;
                        return;
                    }
                    var oldHtml = body.InnerHtml;
                    // The body is rewritten only when the text differs, ignoring case, so repeated
                    // identical updates leave the page as it is.
                    if (string.IsNullOrEmpty(oldHtml) || string.IsNullOrEmpty(value) || !string.Equals(oldHtml, value, StringComparison.OrdinalIgnoreCase))
                    {
                        body.InnerHtml = value;
                    }
                    // Tab index 3 never scrolls, whatever the scroll settings say.
                    if (this.tabControlMain.SelectedIndex == 3)
                    {
                        return;
                    }
                    // The global ScrollToBottom setting always scrolls. HtmlEdit.AutoScroll only
                    // counts on tabs 0 and 2.
                    bool scroll = Globals.Config.ScrollToBottom
                        || ((this.tabControlMain.SelectedIndex == 0 || this.tabControlMain.SelectedIndex == 2) && HtmlEdit.AutoScroll);
                    if (scroll)
                    {
                        // Setting ScrollTop to the full content height puts the view at the
                        // bottom.
                        body.ScrollTop = body.ScrollRectangle.Height;
                    }
                }
                catch (Exception ex) { Log.WriteNetLog(ex); }
            }
        }

        public string DocumentText
        {
            get
            {
                var result = "";
                try
                {
                    // The saved font setting is a '|'-separated list. Indexes 0 to 5 are read
                    // below, so at least six fields are needed.
                    string[] fonts = null;
                    if (PublicData.Instance.fonts != null)
                    {
                        fonts = PublicData.Instance.fonts.Split('|');
                    }
                    if ((fonts == null) || (fonts.Length <= 5))
                    {
                        PublicData.Instance.fonts = "";
                        fonts = PublicData.Instance.fonts.Split('|');
                    }
                    var buffer1 = Application.StartupPath + Path.DirectorySeparatorChar.ToString() + @"SolteTro\HeadTag.html";

                    // Even slots hold fixed head markup and odd slots hold values. The 47 parts
                    // are joined in order, so any added slot must keep this alternation.
                    var conn = new string[47];
                    conn[0] = "";
                    conn[1] = Globals.PageTitle;
                    conn[2] = "";
                    conn[3] = Globals.PageCharset;
                    conn[4] = "";
                    // The same head file path fills two slots.
                    conn[5] = buffer1;
                    conn[6] = "";
                    conn[7] = buffer1;
                    conn[8] = "";
                    conn[9] = this.Font.Name;
                    conn[10] = "";
                    conn[11] = this.Font.Name;
                    conn[12] = "";
                    conn[13] = this.Font.Name;
                    conn[14] = "";
                    conn[15] = this.Font.Name;
                    conn[16] = "";
                    conn[17] = fonts[4];
                    conn[18] = "";
                    conn[19] = this.Font.Name;
                    conn[20] = "";
                    conn[21] = fonts[1];
                    conn[22] = "";
                    conn[23] = this.Font.Name;
                    conn[24] = "";
                    conn[25] = fonts[0];
                    conn[26] = "";
                    conn[27] = this.Font.Name;
                    conn[28] = "";
                    conn[29] = fonts[3];
                    conn[30] = "";
                    conn[31] = this.Font.Name;
                    conn[32] = "";
                    conn[33] = fonts[3];
                    conn[34] = "";
                    conn[35] = this.Font.Name;
                    conn[36] = "";
                    conn[37] = fonts[2];
                    conn[38] = "";
                    conn[39] = this.Font.Name;
                    conn[40] = "";
                    conn[41] = fonts[2];
                    conn[42] = "";
                    conn[43] = this.Font.Name;
                    conn[44] = "";
                    conn[45] = fonts[5];
                    conn[46] = "";
                    string text = string.Concat(conn);
                    result = text;
                }
                catch (Exception ex) { Log.WriteNetLog(ex); }
                return result;
            }
        }
        //======================================================钩子流程设置========================================
        //安装钩子
        protected void InitHook()
        {
            #region
            // Each hook is created and subscribed only once, so calling InitHook again does not
            // attach duplicate handlers.
            if (MHook == null) {
                MHook = new MouseHook();
                // Both press and release go to the same handler. Either one counts as activity.
                MHook.MouseDown += new MouseEventHandler(hook_MouseUp);
                MHook.MouseUp += new MouseEventHandler(hook_MouseUp);
            }
            if (KHook == null) {
                KHook = new KeyboardHook();
                KHook.KeyDown += new KeyEventHandler(hook_KeyDown);
                KHook.KeyUp += new KeyEventHandler(hook_KeyUp);
            }
            #endregion
        }

        //启动钩子
        protected static void StartHook()
        {
            // The mouse hook runs only with EditAutoClose. The keyboard hook also runs when
            // EditCloseSeconds is above zero.
            if (Globals.Config.EditAutoClose && (MHook != null))
            {
                MHook.Start();
            }
            if ((Globals.Config.EditAutoClose || Globals.Config.EditCloseSeconds > 0) && (KHook != null))
            {
                KHook.Start();
            }
        }
        //停止钩子
        protected static void StopHook()
        {
            if (MHook != null) MHook.Stop();
            if (KHook != null) KHook.Stop();
        }
        /// <summary>
        /// //重开钩子
        /// </summary>
        public static void ReStartHook()
        {
            // Stopping first means a hook that is already running is not started a second time,
            // and the hooks that run afterwards follow the current settings.
            StopHook();
            StartHook();
        }


        #region//鼠标按下
        /// <summary>
        /// Any mouse button activity anywhere in the system stops the edit timer.
        /// </summary>
        private void hook_MouseUp(object sender, MouseEventArgs e)
        {
            closeEditTimer();
        }


        //键盘事件
        private void hook_KeyPress(object sender, KeyPressEventArgs e)
        {
            closeEditTimer();
        }
        #endregion

    }
}
