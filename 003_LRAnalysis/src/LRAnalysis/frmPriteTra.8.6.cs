using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LRAnalysis.Code;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;
using Newtonsoft.Json;
using Chromium.Remote.Event;
using Chromium;
using Net.HtmlUI;
using Chromium.Event;
using System.Xml.Serialization;
using System.Web;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        //数据对象通过方法传值
        private void JSObject_Search(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Byte 8 separates items and byte 27 separates the two groups in the saved condition;
            // the page must save in the same format, or the split below finds the wrong number of
            // groups.
            byte[] sep = new byte[1];
            sep[0] = 8;
            var itemSplit = Encoding.Default.GetString(sep);
            sep[0] = 27;
            var groupSplit = Encoding.Default.GetString(sep);

            List<int> listKind = new List<int>();
            Dictionary<int, string> talkTypes = new Dictionary<int, string>();
            List<int> listTalkType = new List<int>();

            if (!string.IsNullOrEmpty(Properties.Settings.Default.SearchCondition))
            {
                // A saved value must hold exactly one group separator (kinds, then talk types);
                // any other shape leaves both lists empty instead of falling back to the defaults.
                var re = Properties.Settings.Default.SearchCondition.Split(groupSplit.ToCharArray());
                if (re.Length == 2)
                {
                    foreach (var k in re[0].Split(itemSplit.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                    {
                        int kid = 0;
                        // Only kinds 1 through 16 are kept, each once; a bad or repeated entry is
                        // dropped without notice.
                        if (int.TryParse(k, out kid) && kid > 0 && kid < 17 && !listKind.Contains(kid))
                        {
                            listKind.Add(kid);
                        }
                    }

                    var talks = re[1].Split(itemSplit.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (talks.Length > 0)
                    {
                        foreach (var k in talks)
                        {
                            int tid = 0;
                            // An entry that does not parse is still added, as 0, so a talk type
                            // with id 0 would show as checked.
                            int.TryParse(k, out tid);
                            listTalkType.Add(tid);
                        }
                    }
                }
            }
            else
            {
                // With no saved condition, kinds 1 through 10 start selected and no talk type is
                // checked.
                listKind.Add(1);
                listKind.Add(2);
                listKind.Add(3);
                listKind.Add(4);
                listKind.Add(5);
                listKind.Add(6);
                listKind.Add(7);
                listKind.Add(8);
                listKind.Add(9);
                listKind.Add(10);
            }

            if (LRAnalysis.Code.PublicClass.chatkinds.Length > 0)
            {
                // chatkinds is a list of "id,name" pairs joined by '|', for example "3,Web|4,App"
                // gives {3:"Web", 4:"App"}. A pair with no name is skipped, an id that does not
                // parse becomes 0, and the first entry wins for a repeated id.
                var kinds = LRAnalysis.Code.PublicClass.chatkinds.Split(new char[] { '|' });
                if (kinds.Length > 0)
                {
                    foreach (var ns in kinds)
                    {
                        var parts = ns.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 2)
                        {
                            int id = 0;
                            int.TryParse(parts[0], out id);
                            var name = parts[1].Trim();
                            if (!talkTypes.ContainsKey(id))
                            {
                                talkTypes.Add(id, name);
                            }
                        }
                    }
                }
            }

            // Names are written as single-quoted JS strings so a quote inside a name cannot end
            // the object literal early.
            var r2 = string.Join(",", talkTypes.Select(p => "{id:" + p.Key + ",name:" + JsonConvert.ToString(p.Value, '\'') + ",checked:" + (listTalkType.Contains(p.Key) ? "true" : "false") + "}"));
            // listkind goes to the page as one sorted comma string, for example '1,2,10', not as
            // an array.
            var r3 = "{listtalkType:[" + r2 + "],listkind:'"
                     + string.Join(",", listKind.OrderBy(p => p).Select(p => "" + p + ""))
                     + "'}";

            if (this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync") != null)
            {
                this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync").ExecuteJavaScriptAsync("返回数据回来了(" + r3 + ").");
            }
        }

        private void JSObject_SaveLog(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string log = "";
            if (e.Arguments.Length > 0)
            {
                log = e.Arguments[0].ToString();
            }
            // The page's argument is stored as it is; an empty or missing argument clears the
            // condition, and the next Search then uses the default kinds.
            Properties.Settings.Default.SearchCondition = log;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        #region 强化底层

        private void SendToQQChromium_Back()
        {
            // Used when the sibling window is not found: the flag is cleared and the page
            // refreshes itself instead.
            QQChromium = false;
            this.ExecuteJavascript("AllRefresh();");
        }

        /// <summary>
        /// 发送数据到 QQ客服从系统
        /// </summary>
        /// <param name="btime"></param>
        /// <param name="etime"></param>
        private void SendToQQChromium(DateTime btime, DateTime etime)
        {
            int hwnd = 0;
            if (PublicClass.LRApplicationName.Length > 0)
            {
                hwnd = FindWindow(null, PublicClass.LRApplicationName);
            }

            if (hwnd == 0)
            {
                SendToQQChromium_Back();
            }
            else
            {
                // The range is sent as tick counts, for example "source_changeTime:<begin>,<end>",
                // which the receiving window has to parse.
                var param = "source_changeTime:" + btime.Ticks + "," + etime.Ticks;
                byte[] tt = System.Text.Encoding.UTF8.GetBytes(param);
                Int32 lenth2 = tt.Length;
                COPYDATASTRUCT lParam;
                lParam.dwData = (IntPtr)100;
                lParam.lpData = param;
                // cbData counts one byte more than the UTF-8 text, to take in a terminating null.
                lParam.cbData = lenth2 + 1;
                SendMessage(hwnd, WM_COPYDATA, 0, ref lParam);
            }

            // The loading display is hidden on both paths, found or not.
            this.ExecuteJavascript("HideLoading();");
        }

        private void UpdateProgress(int percent, string message)
        {
            // percent is clamped to 0..100 before it reaches the page.
            if (percent < 0) percent = 0;
            if (percent > 100) percent = 100;
            this.ExecuteJavascript("UpdateDaoJiShi(" + percent + ", " + JsonConvert.ToString(message, '\'') + ",'','',false);");
        }

#if LRA_REPEAT
        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endif
        #endregion

        #region Windows Form Designer generated code

#if LRA_REPEAT
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.StartSMSengine = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // StartSMSengine
            // 
            this.StartSMSengine.WorkerSupportsCancellation = true;
            this.StartSMSengine.DoWork += new System.ComponentModel.DoWorkEventHandler(this.StartSMSengine_DoWork);
            this.StartSMSengine.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.StartSMSengine_RunWorkerCompleted);
            // 
            // frmPriteTra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 872);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1327, 738);
            this.Name = "frmPriteTra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChromiumUI";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.ResumeLayout(false);

        }
#endif
        #endregion

        #region 批量

        private void HandleTestJs(string tx)
        {
            if (this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync") != null)
            {
                this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync").ExecuteJavaScriptAsync("常用语(" + tx + ")");
            }
        }

        private void SmartInit()
        {
            try
            {
                PublicClass.ResetParameter();
                // Loading runs on the calling thread; only the browser call is marshalled to the
                // UI thread.
                this.Invoke(new Action(() =>
                {
                    // Keys and values are URL-encoded, so commas and '=' in them cannot break the
                    // "k=v,k=v" list, and the result can sit in a single-quoted JS string.
                    var LRSource = string.Join(",", PublicClass.SourceParameter.Select(p => "" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + ""));
                    var LRLandPage = string.Join(",", PublicClass.LandPageParameter.Select(p => "" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + ""));

                    var js = "{itLRSource:'" + LRSource + "',itLRLandPage:'" + LRLandPage + "'}";

                    if (this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync") != null)
                    {
                        this.Browser.GetBrowser().GetFrame("NetCore_AlertMsgAsync").ExecuteJavaScriptAsync("myInitFunction(" + js + ").");
                    }
                }));
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }

}
