using Net.HtmlUI;
using VellaRex.Codes.Bal;

namespace VellaRex
{
    public partial class frmMain : HtmlUIForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 加载起始页，注册页面调用的对象与函数
        /// </summary>
        public frmMain() : base("embedded://www/index.html", false)
        {
            InitializeComponent();

            GlobalObject.Add("CefAsyncHost", new CefAsyncHost(this));
            GlobalObject.Add("CefAsyncHome", new CefAsyncHome(this));
            GlobalObject.Add("CefAsynSettings", new CefAsynSettings(this));
            GlobalObject.Add("CefAsyncFans", new CefAsyncFans(this));
            GlobalObject.Add("CefAsyncFollowUp", new CefAsyncFollowUp(this));
            GlobalObject.Add("CefAsyncPushcomment", new CefAsyncPushcomment(this));
            GlobalObject.Add("CefAsyncPushcommentnew", new CefAsyncPushcommentnew(this));

            GlobalObject.AddFunction("CopentyCont").Execute += CopentyCont;
            GlobalObject.AddFunction("SendOpenFunction").Execute += SendOpenFunction;
            GlobalObject.AddFunction("GetConmmpanyBisOpen").Execute += GetConmmpanyBisOpen;
            GlobalObject.AddFunction("CheckCompany").Execute += CheckCompany;

            ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
        }
    }
}
