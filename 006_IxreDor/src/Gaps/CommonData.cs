namespace IxreDor.Common
{
    /// <summary>
    /// 与终端应用程序（主客户端）之间的消息字段名和常量（written from AppSendParaUtil and frmMain.WndProc）
    /// </summary>
    public static class CommonData
    {
        public const string action = "action";
        public const string text = "text";
        public const string websiteid = "websiteid";
        public const string loginname = "loginname";
        public const string clienttype = "clienttype";
        public const string type = "type";
        public const string msgtype = "msgtype";
        public const string msgtext = "msgtext";
        public const string sendid = "sendid";
        public const string callbackfunction = "callbackfunction";
        public const string SendToLRAppPara = "SendToLRAppPara";
        /// <summary>消息体密钥：接收方 frmMain.WndProc 以 "LRH5" 解开</summary>
        public const string TorvoNoHTMLJSON = "LRH5";
        public const int WM_COPYDATA = 0x004A;
    }

    public static class TordeLioCommonData
    {
        public const string SendSystemMessage1006 = "SendSystemMessage1006";
    }

    /// <summary>远程服务地址设置：指向本机</summary>
    public static class PublicConfig
    {
        public static string RESTfulSiteIP = "localhost";
    }
}
