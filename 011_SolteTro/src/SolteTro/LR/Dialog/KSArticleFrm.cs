/*
 * Shows a maximized form whose WebBrowser loads a local HTML page, and exposes the form to that
 * page's script so the page can call SendArticle, Cancel and QueryArticle. When the page finishes
 * loading, the cached card list is turned into JSON and handed to the page's initCants function.
 * SendArticle takes the page's JSON and the current session's visitor row, builds a send request,
 * queues a send task and a record task on the main form's TaskList, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Diagnostics;
using System.Runtime.InteropServices;
using mshtml;
using System.Web.Services;
using LiveReception;
using System.Web.Services.Protocols;
using SolteTro.LR.Dialog;
using System.Drawing;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// WebBrowser.ObjectForScripting only accepts a COM-visible object, so this attribute is what
    /// lets page script reach the public methods through window.external.
    /// </summary>
    [ComVisible(true)]
    public class KSArticleFrm : Form
    {
        MainFrm frmmain;
        private IContainer components = null;
        private WebBrowser browse;
        public KSArticleFrm(Form frm)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            // frmmain is null when the passed form is not a MainFrm, and SendArticle then fails at
            // TaskList inside its empty catch.
            frmmain =frm as MainFrm;
            // Pushing the data from DocumentCompleted means the page's initCants function exists
            // by the time InvokeScript runs.
            this.browse.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
        }
        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            InitKSArticle("","","","");
        }
        /// <summary>
        /// Serializes the card cache wrapped in a ResultHolder and passes it as one JSON string
        /// argument to the page's initCants function; any failure is only written to debug output.
        /// </summary>
        private void InitKSArticle(string content,string nick,string maxid,string openid)
        {
            try
            {
                var source = QuDaoCardsCache.GetDataAllByKSCard();
                var result = new ResultHolder<ModKwaiKfCardItem[]>(source.ToArray());
                string script = JsonConvert.SerializeObject(result);
                browse.Document.InvokeScript("initCants", new object[] { script });
            }
            catch (Exception ex)
            {
                
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
        private void KSArticleFrm_Load(object sender, EventArgs e)
        {
            // This must be set before Navigate so the page's script can call this form from the
            // start.
            this.browse.ObjectForScripting = this;
            this.browse.Navigate(Application.StartupPath + @"\css\html\ksarticle.html");
        }
        public void SendArticle(string data)
        {
            string obj = "";
            HttpRequestPM httppm;
            bool success;
            try
            {
                DataRow dr = VisitorInfoCacheManage.GetVisitorCacheDataBySid(PublicData.Instance.currentsessionid);
                if (dr == null)
                {
                    return;
                }
                // Expects data like {"msgtype":10000,"content":"{\"title\":\"a\"}"}, where content
                // is JSON text that is parsed a second time.
                JObject jo = (JObject)JObject.Parse(data);
                int v = jo["msgtype"].Value<int>();
                string message = jo["content"].ToString();
                JObject content = JObject.Parse(message);
                httppm = new HttpRequestPM();
                httppm.sid = PublicData.Instance.currentsessionid;
                httppm.cmd = "kuaishousendarticle";
                KuaiShouAppSendMsgRequest request = new KuaiShouAppSendMsgRequest();
                request.content = content.ToString(Newtonsoft.Json.Formatting.None);
                request.oname = Properties.Settings.Default.loginname;
                request.openid = CheckData.Check_String(dr["appopenid"]);
                request.to_openid = CheckData.Check_String(dr["openid"]);
                request.msgtype = v;
                httppm.otherdata = request;
                httppm.isneeddealresponsetime = true;
                // A task is queued only if the list does not already contain an equal one.
                success = frmmain.TaskList.Contains(httppm);
                if (!success)
                {
                    frmmain.TaskList.Add(httppm);
                }
                // Only msgtype 10000 gets a record payload, prefixed with "kuaishouarticle:". Any
                // other type leaves obj as an empty string.
                if (v == 10000)
                {
                    obj = "kuaishouarticle:" + content.ToString(Newtonsoft.Json.Formatting.None);
                }
                // The record task reuses httppm with a new cmd, and its otherdata set to the
                // record text.
                httppm.cmd = "kuaishousendmsgrecord";
                httppm.otherdata = obj;
                httppm.isneeddealresponsetime = true;
                success = frmmain.TaskList.Contains(httppm);
                if (!success)
                {
                    frmmain.TaskList.Add(httppm);
                }
                // The form closes only on this path. A missing visitor row or any exception leaves
                // it open.
                this.Close();
            }
            catch { }
        }
        public void Cancel()
        {
            this.Close();
        }
        public void QueryArticle(string data)
        {
            // Each of content, nick, maxid and openid must be present. A missing key makes
            // ToString throw, and this method does not catch it.
            JObject jo = (JObject)JObject.Parse(data);
            InitKSArticle(jo["content"].ToString(), jo["nick"].ToString(),jo["maxid"].ToString(),jo["openid"].ToString());
            
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Wires the Load handler here, so the page is navigated to only when the form loads.
        /// </summary>
        private void InitializeComponent() {
            this.browse = new WebBrowser();
            this.SuspendLayout();
            //
            // browse
            //
            this.browse.Dock = DockStyle.Fill;
            this.browse.Location = new Point(0, 0);
            this.browse.MinimumSize = new Size(20, 20);
            this.browse.Name = "browse";
            this.browse.Size = new Size(882, 555);
            this.browse.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(8f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(882, 555);
            this.Controls.Add(this.browse);
            this.Name = "KSArticleFrm";
            this.Text = "快手文章";
            this.Load += new EventHandler(KSArticleFrm_Load);
            this.ResumeLayout(false);
        }
    }
}
