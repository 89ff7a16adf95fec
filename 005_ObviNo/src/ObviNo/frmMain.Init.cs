using ObviNo.Codes.Bal;
using Net.HtmlUI;

namespace ObviNo
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// 主窗体：注册页面调用的业务对象和函数，加载首页
        /// </summary>
        public frmMain() : base("embedded://Page/index.html")
        {
            InitializeComponent();
            GlobalObject.Add("JsFrmMainObject", new JsFrmMainObject(this));
            GlobalObject.Add("TemplataBLL", new TemplataBLL(this));
            GlobalObject.Add("MenuBLL", new MenuBLL(this));
            GlobalObject.Add("HighMassBLL", new HighMassBLL(this));
            GlobalObject.Add("QuickReplyMsgBLL", new QuickReplyMsgBLL(this));
            GlobalObject.Add("WXBindInfoBLL", new WXBindInfoBLL(this));
            GlobalObject.Add("FansBLL", new SolviDor.Codes.Bal.FansBLL(this));
            GlobalObject.Add("JsBridge", new WebBridge.JsBridge(this));
            GlobalObject.Add("WeChatJsBridge", new WeChatBridge2.WeChatJsBridge(this));
            GlobalObject.Add("JsBridgeObject", new Bridge.JsBridgeObject(this));
            GlobalObject.Add("ChatScriptBridge", new ChatHtmlBridge.ChatScriptBridge(this));
            GlobalObject.AddFunction("CopentyCont").Execute += CopentyCont;
            GlobalObject.AddFunction("GetAuthMaxTime").Execute += GetAuthMaxTime;
            RequestHandler.OnResourceResponse += RequestHandler_OnResourceResponse;
            ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
        }
    }
}
