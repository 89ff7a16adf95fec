using System.ComponentModel;
using MivoLia.Codes;
using MivoLia.Codes.Bal;
using Net.HtmlUI;

namespace MivoLia
{
    public partial class frmMain : HtmlUIForm
    {
        private IContainer components = null;

        /// <summary>
        /// 加载主页面，注册页面调用的对象与函数
        /// </summary>
        public frmMain() : base("embedded://www/index.html", false)
        {
            InitializeComponent();

            GlobalObject.Add("CefAsyncHost", new CefAsyncHost(this));
            GlobalObject.Add("CefAsyncHome", new CefAsyncHome(this));
            GlobalObject.Add("CefAsyncData", new CefAsyncData(this));
            GlobalObject.Add("CefAsyncTalk", new CefAsyncTalk(this));
            GlobalObject.Add("CefAsyncHistory", new CefAsyncHistory(this));
            GlobalObject.Add("CefAsyncClient", new CefAsyncClient(this));
            GlobalObject.Add("CefAsyncVideo", new CefAsyncVideo(this));
            GlobalObject.Add("CefAsyncVideoCollect", new CefAsyncVideoCollect(this));
            GlobalObject.Add("CefAsyncCard", new CefAsyncCard(this));
            GlobalObject.Add("CefAsyncKeyword", new CefAsyncKeyword(this));
            GlobalObject.Add("CefAsyncScreenword", new CefAsyncScreenword(this));
            GlobalObject.Add("CefAsyncPrologue", new CefAsyncPrologue(this));
            GlobalObject.Add("CefAsyncReturnVisit", new CefAsyncReturnVisit(this));
            GlobalObject.Add("CefAsyncStatistics", new CefAsyncStatistics(this));
            GlobalObject.Add("CefAsyncSettings", new CefAsyncSettings(this));

            GlobalObject.AddFunction("CopentyCont").Execute += CopentyCont;
            GlobalObject.AddFunction("SelectLocalImageFile").Execute += SelectLocalImageFile;
            GlobalObject.AddFunction("GetDyQRCodeback").Execute += GetDyQRCodeback;
            GlobalObject.AddFunction("CheckCompany").Execute += CheckCompany;
            GlobalObject.AddFunction("SendOpenFunction").Execute += SendOpenFunction;
            GlobalObject.AddFunction("GetConmmpanyBisOpen").Execute += GetConmmpanyBisOpen;

            ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
        }
    }
}
