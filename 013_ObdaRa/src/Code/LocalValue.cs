namespace ObdaRa.Code
{
    /// <summary>Reply state and the messages/log positions of the account and customer jobs.</summary>
    public static class LocalValue
    {
        public const int c_OK_STATE = 1;
        public const string c_ServerA5060 = "服务器处理异常，请稍后再试";
        public const string c_ERR_BD_USE = "没有可查询的账号";
        public const string c_ErrorF0117 = "CreateKFAccountUrl";
        public const string c_ErrorF0121 = "GetCustomerList";
    }

    /// <summary>Values for the page's reply objects: null text becomes "".</summary>
    public static class FormValueSetting
    {
        public static bool FormatBool(bool value) => value;
        public static string FormatStr(string value) => value ?? "";
    }

    public static class StrHelper
    {
        /// <summary>True when the text is neither blank nor equal to the given empty value.</summary>
        public static bool HasText(string s, string emptyValue = null) => !string.IsNullOrWhiteSpace(s) && s != emptyValue;
    }

    /// <summary>The accounts stored for this user (Config.Accounts), each with "Account".</summary>
    public static class DBUserHelper
    {
        public static Newtonsoft.Json.Linq.JArray GetDBJSONData() => AsApplication.Config.Accounts;
    }

    /// <summary>The greeting entries (开场白) of the main server, each with "id".</summary>
    public static class XWebSocket
    {
        public static Newtonsoft.Json.Linq.JArray GetKaiChangBaiInfo() => MainServer.GetKaiChangBai();
    }

    /// <summary>Runs page function `function(data, tag)`.</summary>
    public delegate void ChromiumHtmlInvoker(string function, string data, string tag);

    public enum EnumContextMenuType
    {
        ShowDevTool = 26500
    }
}
