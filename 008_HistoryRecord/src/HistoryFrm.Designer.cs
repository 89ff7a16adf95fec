using Chromium;
using Chromium.Remote;
using HistoryRecord.Common;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI;
using System.Threading;
using System.Threading.Tasks;

namespace HistoryRecord
{
    /// <summary>
    /// The form's constructor, its fields and the registration of the page-callable handlers.
    /// </summary>
    public partial class HistoryFrm : HtmlUIForm
    {
        private readonly IDal _iDal;
        private CfrV8Context _renderProcess;
        private CancellationTokenSource _cancelTokenSource;
        private Task _revisitTask;
        private bool _receiveError;

        public HistoryFrm(IDal iDal) : base("http://" + PublicData.Instance.HtmlPage, false)
        {
            _iDal = iDal;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(1280, 760);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Name = "HistoryFrm";
            Text = "HistoryRecord";
            Load += RegisterPageHandlers;
            ResumeLayout(false);
        }

        public CfxBrowser GetBrowser() => Chromium.GetBrowser();

        /// <summary>Logs a handler's failure with the handler's name.</summary>
        private void ShowErrorMsg(string where, System.Exception ex) => Logger.debug(where, ex);

        /// <summary>
        /// Joins the form's own handlers and the page-callable objects to the page when the form loads.
        /// </summary>
        private void RegisterPageHandlers(object sender, System.EventArgs e)
        {
            GlobalObject.AddFunction("StopRevisit").Execute += StopRevisit;
            GlobalObject.AddFunction("OpenBrowser").Execute += AppBindingHost_AppFuncInvoked;
            GlobalObject.AddFunction("HttpGetHiddenTel").Execute += HttpGetHiddenTel;
            GlobalObject.Add("LeaveMsgBLL", new BusinessLogic.LeaveMsg.LeaveMsgBLL(this, _iDal));
            new BusinessLogic.SetCustomerTypeBLL(this, _iDal);
            GlobalObject.Add("UtilityBLL", new UtilityBLL(this, _iDal));
            GlobalObject.Add("BaiduNMBLL", new BLL.BaiduNM.BaiduNMBLL(this, _iDal));
            GlobalObject.Add("LeaveMsgSearchBLL", new BLL.LeaveMsg.LeaveMsgSearchBLL(this, _iDal));
            GlobalObject.Add("CustomerReportBLL", new BusinessLogic.HistoryRecord.CustomerReportBLL(this, _iDal));
            GlobalObject.Add("DeleteHistoryBLL", new BusinessLogic.HistoryRecord.DeleteHistoryBLL(this, _iDal));
            GlobalObject.Add("SetChatCategoryBLL", new BusinessLogic.HistoryRecord.SetChatCategoryBLL(this, _iDal));
            GlobalObject.Add("SetCommonReportBLL", new BusinessLogic.HistoryRecord.SetCommonReportBLL(this, _iDal));
            GlobalObject.Add("SetCutomerInfoBLL", new BusinessLogic.HistoryRecord.SetCutomerInfoBLL(this, _iDal));
            GlobalObject.Add("SetDisplayColumnBLL", new BusinessLogic.SetDisplayColumnBLL(this, _iDal));
            GlobalObject.Add("ExportFrmBLL", new BusinessLogic.ExportFrmBLL(this, _iDal));
            GlobalObject.Add("HistoryDetailInfoBLL", new BusinessLogic.HistoryRecord.HistoryDetailInfoBLL(this, _iDal));
            GlobalObject.Add("VisitorArchivesBLL", new BusinessLogic.HistoryRecord.VisitorArchivesBLL(this, _iDal));
        }
    }
}

namespace HistoryRecord
{
    public partial class HistoryFrm
    {
        /// <summary>
        /// The page view PublicClass.ExecuteJS runs functions on: a function name or call runs in
        /// the main frame, or on an element of the page.
        /// </summary>
        internal PageView WebView => new PageView(this);

        internal class PageView
        {
            private readonly HistoryFrm form;
            public PageView(HistoryFrm form) { this.form = form; }
            public void ExecuteFunction(string function) => form.ExecuteJavascript(function.Contains("(") ? function : function + "()");
            public PageView Document => this;
            private string element;
            public PageView GetElementById(string id) => new PageView(form) { element = id };
            public void InvokeMember(string function) =>
                form.ExecuteJavascript("document.getElementById('" + element + "')." + (function.Contains("(") ? function : function + "()"));
        }
    }
}
