// What SettingManage calls and no file holds, written from its callers: the HTTP client is 011's (by reference),
// the post/header names and values of the settings service are this part's constants.
extern alias SolteTro;
global using HttpHandler = SolteTro::Zoos_Http.HttpHandler;

namespace IxreDor.Common
{
    /// <summary>设置服务的参数名、回应头名和取值</summary>
    public static class Str
    {
        public const string _ParamName_SiteCode = "SiteCode";
        public const string _KeyValue_X_DataFormat = "X-DataFormat";
        public const string _ParamValue_TxtMode = "txt";
        public const string _ParamValue_Gzip = "gzip";
    }

    public partial class PublicClass
    {
        /// <summary>分布式访问（启动参数 iscdn）</summary>
        public static bool CDNMode => cdnhttp;
    }
}

namespace IxreDor
{
    public partial class SystemPara
    {
        /// <summary>加载配置的动作名</summary>
        public const string _Action_LoadConfig = "LoadConfig";
    }
}
