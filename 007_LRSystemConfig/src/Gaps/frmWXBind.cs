// The constructor and state of frmWXBind (the WeChat QR bind window) that its handlers use but neither version
// declares (written from its callers: FrmJSAPI_Para opens it with the phone, the account SN and the settings
// window to tell when bound).
namespace LRSystemConfig
{
    public partial class frmWXBind
    {
        private System.ComponentModel.IContainer components = null;
        public bool Success;
        private readonly frmMain frm;
        private readonly string Phone, SN;

        public frmWXBind(string phone, string sn, frmMain frm)
        {
            InitializeComponent();
            this.Phone = phone; this.SN = sn; this.frm = frm;
            GlobalObject.AddFunction("BindSuccess").Execute += JSBindSuccess;
            GlobalObject.AddFunction("BindRetry").Execute += JSBindRetry;
            GlobalObject.AddFunction("BindCancel").Execute += JSBindCancel;
            RequestHandler.OnResourceResponse += RequestHandler_OnResourceResponse;
            ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
            LoadUrl(GetInitUrl(phone, sn));
        }
    }
}
