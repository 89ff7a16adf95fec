namespace LRAnalysis
{
    /// <summary>Message prefixes the report window shows with an error.</summary>
    public static class EnumXxljsglHtml
    {
        public const string JsErrors = "页面脚本出错：";
        public const string JsErrors_OnLoadEnd = "页面加载出错：";
        public const string UpdateError = "页面报错：";
        public const string RequestHandler = "资源请求出错：";
        public const string ReadResource = "读取资源：";
        public const string Synchronization = "同步出错：";
    }
}
