// frmMain's missing designer field and constructor (start page, page objects and page functions), and the members
// AsycDataBLL calls on it (loading form, script calls with a result, request header), written from their callers.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxreDor.BusinessLogic;
using IxreDor.Common;

namespace IxreDor
{
    public partial class frmMain
    {
        private IContainer components = null;

        /// <summary>同步时的加载窗体</summary>
        public static FrmLoading _load;

        /// <summary>页面脚本调用（带返回值）</summary>
        public ScriptSocket JSSocket { get; }

        public string httpheader = "";

        public frmMain()
            : base("res://html/index.html")
        {
            InitializeComponent();
            PublicClass.frmCurrent = this;
            // 页面函数的 sender 是浏览器，其 Tag 为要回话的框架（GetChatBLL.GetChatWithPaging）
            Chromium.Tag = Chromium.Browser.MainFrame;
            _load = new FrmLoading();
            JSSocket = new ScriptSocket(this);

            PublicData.Instance._SystemBackgroundThread = new ProcessingTasksThread { pForm = this };
            PublicData.Instance._SystemBackgroundThread.StartThread();

            this.GlobalObject.Add("AsycDataBLL", new AsycDataBLL(this));
            this.GlobalObject.Add("SetCompanyFristMsg", new SetCompanyFristMsg(this));
            this.GlobalObject.Add("AutoReply", new AutoReply(this));
            this.GlobalObject.Add("SetDoctorInstruction", new SetDoctorInstruction(this));
            this.GlobalObject.Add("IconBLL", new IconBLL(this));
            this.GlobalObject.Add("JsFrmMainObject", new JsFrmMainObject(this));
            this.GlobalObject.Add("RedPacketReply", new RedPacketReply(this));
            this.GlobalObject.Add("RemarkBLL", new RemarkBLL(this));
            this.GlobalObject.Add("SetEnvironmentPictures", new SetEnvironmentPictures(this));
            this.GlobalObject.Add("ArchiveBLL", new ArchiveBLL(this));
            this.GlobalObject.Add("SetBindInfoBLL", new SetBindInfoBLL(this));
            this.GlobalObject.Add("Setting", new Setting(this));
            this.GlobalObject.Add("ClientVisitBLL", new ClientVisitBLL(this));
            this.GlobalObject.Add("GetChatBLL", new GetChatBLL(this));
            this.GlobalObject.Add("SetCompanyInfo", new SetCompanyInfo(this));

            this.GlobalObject.AddFunction("GetAuthMaxTime").Execute += GetAuthMaxTime;
            this.GlobalObject.AddFunction("IsDebug").Execute += IsDebug;
            this.GlobalObject.AddFunction("ShowDevTools").Execute += ShowDevTools;
            this.GlobalObject.AddFunction("SaveEchartsImage").Execute += SaveEchartsImage;
            this.GlobalObject.AddFunction("SendOpenFunction").Execute += SendOpenFunction;
            this.ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
        }

        /// <summary>页面函数调用：name(参数)</summary>
        public void JsCall(string name, string arg) => ExecuteJavascript(name + "(" + Newtonsoft.Json.JsonConvert.SerializeObject(arg) + ")");

        /// <summary>页面回调：name(json)</summary>
        public void ExcuteCallback(string name, string json) => ExecuteJavascript(name + "(" + json + ")");
        public void ExecuteScript(string name, string json) => ExcuteCallback(name, json);

        /// <summary>主页面视图：GetBrowser().GetFrame(name).ExecuteJavascript(code)</summary>
        public WebView GetMainWebView() => new WebView(this, "");

        public class WebView
        {
            private readonly frmMain form;
            private readonly string frame;
            public WebView(frmMain form, string frame) { this.form = form; this.frame = frame; }
            public WebView GetBrowser() => this;
            public WebView GetFrame(string name) => new WebView(form, name);
            public void ExecuteJavascript(string code) => form.ExecuteJavascript(code, frame);
        }

        public class ScriptSocket
        {
            private readonly frmMain form;
            public ScriptSocket(frmMain form) { this.form = form; }

            public Task<object> ExecuteJavascriptWithResultAsync(string code)
            {
                var tcs = new TaskCompletionSource<object>();
                form.EvaluateJavascript(code, (value, ex) => tcs.TrySetResult(value?.Value));
                return tcs.Task;
            }
        }
    }

    /// <summary>加载窗体：提示文字和进度条</summary>
    public class FrmLoading : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        public ProgressBar progressBar1 = new ProgressBar { Dock = DockStyle.Bottom };

        public FrmLoading()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(360, 80);
            Controls.Add(label);
            Controls.Add(progressBar1);
        }

        private void Run(Action action)
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke(action); else action();
        }

        public void Message(string text) => Run(() => { label.Text = text; Show(); });
        public void ChangeStatuLabel(string text) => Run(() => label.Text = text);
        public void CloseLoad() => Run(Hide);
    }
}
