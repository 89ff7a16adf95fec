/*
 * Hosts a maximized WebBrowser that shows XHS\article.html from the application folder, with the
 * form itself exposed to page script so the page can call QueryArticle, SendArticle and Cancel.
 * When the page finishes loading, the cached card, liuzi and jyk lists are serialized to JSON and
 * passed to the page's Loaddata2FB function. SendArticle reads the current session's visitor,
 * builds one HttpRequestPM, and adds it to the main form's TaskList. It then switches that same
 * task to cmd sendmsg with prefixed text and closes the dialog.
 */
using System;
using System.Windows.Forms;
using SolteTro.LR;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public partial class XHSArticleFrm : Form
    {
        private MainFrm mainfrm;


        public XHSArticleFrm(Form frm)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            // The as cast leaves mainfrm null when the caller is not a MainFrm, and SendArticle
            // then fails inside its try block.
            mainfrm = frm as MainFrm;
            webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
        }

        private void XHSArticleFrm_Load(object sender, EventArgs e)
        {
            // Set before Navigate so page script can reach this form's public methods through
            // window.external; the class-level ComVisible attribute is required for that.
            webBrowser1.ObjectForScripting = this;
            webBrowser1.Navigate(Application.StartupPath + "\\XHS\\article.html");
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            LoadData2Web("", "", "", "");
        }


        /// <summary>
        /// 加载数据到手慧界面
        /// </summary>
        private void LoadData2Web(string cardid, string liuziid, string jykid, string cmd)
        {
            try
            {
                List<ModXiaoHSCardItem> listcard = QuDaoCardsCache.GetDataAllByCard();
                List<CardItem> listliuzi = QuDaoCardsCache.GetDataAllByLiuZi();
                List<FeedItem> listjyk = QuDaoCardsCache.GetDataAllByJyk();
                var initdata = new
                {
                    card_qtxx = listcard.ToArray(),
                    mLifeCycleList = listliuzi.ToArray(),
                    jykItemList = listjyk.ToArray()
                };
                string json = JsonConvert.SerializeObject(initdata);
                // The JSON goes to the page as a single string argument, and any script or
                // serialization error is swallowed by the empty catch.
                webBrowser1.Document.InvokeScript("Loaddata2FB", new object[] { json });
            }
            catch (Exception ex)
            { }
        }


        //手慧返回界面
        public void QueryArticle(string data)
        {
            // The JObject indexer yields null for a missing key, so each of the four fields must
            // be present or ToString throws, uncaught here.
            var dataObj = (JObject)JObject.Parse(data);
            var cardid = dataObj["cardid"].ToString();
            var liuziid = dataObj["liuzi"].ToString();
            var jykid = dataObj["jyk"].ToString();
            var cmd = dataObj["cmd"].ToString();
            LoadData2Web(cardid, liuziid, jykid, cmd);
        }

        /// <summary>
        /// 发送文章
        /// </summary>
        /// <param name="data"></param>
        public void SendArticle(string data)
        {
            string sendtext = "";
            try
            {
                var visitor = VisitorInfoCacheManage.GetVisitorCacheDataBySid(PublicData.Instance.currentsessionid);
                // With no visitor cached for the current session, nothing is queued and the dialog
                // stays open.
                if (visitor == null)
                    return;
                var dataObj = (JObject)JObject.Parse(data);
                var msgtype = dataObj["msgtype"].Value<int>();
                var id = dataObj["id"].ToString();
                var content = dataObj["content"].ToString();
                HttpRequestPM task = new HttpRequestPM();
                task.sid = PublicData.Instance.currentsessionid;
                JObject contentobj = (JObject)JObject.Parse(content);
                task.cmd = "liveapi/xiaoh/SendMsg";
                var reqitem = new XiaoHSAppSendMsgRequest();
                // reqitem.content is fixed as a string here, before the 3001 branch rewrites
                // contentobj, so only sendtext sees the nested form.
                reqitem.content = contentobj.ToString(Formatting.None);
                reqitem.oname = Settings.Default.loginname;
                reqitem.userid = CheckData.Check_String(visitor["vusercode"]);
                reqitem.to_userid = CheckData.Check_String(visitor["userid"]);
                reqitem.MessageType = msgtype;
                task.otherdata = reqitem;
                task.isneeddealresponsetime = true;
                // For cards, the inner data string is parsed into an object, so content
                // {"data":"{\"a\":1}"} becomes sendtext card:{"data":{"a":1}}; a msgtype other
                // than 3001, 3003 or 3005 leaves sendtext empty.
                if (msgtype == 3001)
                {
                    string innerdata = contentobj["data"].Value<string>();
                    contentobj["data"] = JObject.Parse(innerdata);
                    sendtext = "card:" + contentobj.ToString(Formatting.None);
                    reqitem.cardid = id;
                }
                else if (msgtype == 3003)
                {
                    sendtext = "liuzi:" + contentobj.ToString(Formatting.None);
                    reqitem.FlowId = id;
                }
                else if (msgtype == 3005)
                {
                    sendtext = "jyk:" + contentobj.ToString(Formatting.None);
                    reqitem.ParticipantId = id;
                }
                if (!mainfrm.TaskList.Contains(task))
                    mainfrm.TaskList.Add(task);
                // The same task instance is reused, so its cmd and otherdata change after it has
                // been added to the list.
                task.cmd = "sendmsg";
                task.otherdata = sendtext;
                task.isneeddealresponsetime = true;
                if (!mainfrm.TaskList.Contains(task))
                    mainfrm.TaskList.Add(task);
                // Closing happens only on success; an exception in the block leaves the dialog
                // open.
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }


        public void Cancel()
        {
            this.Close();
        }
    }
}
