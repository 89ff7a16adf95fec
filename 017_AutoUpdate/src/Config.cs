using System.Configuration;

namespace AutoUpdate
{
    /// <summary>
    /// 更新程序的配置：主程序名与绿色版地址来自 AutoUpdate.exe.config，模式与日志由启动时设置
    /// </summary>
    public static class Config
    {
        public static string AppName = ConfigurationManager.AppSettings["AppName"] ?? "SolteTro.exe";
        public static string GreenURL = ConfigurationManager.AppSettings["GreenURL"] ?? "";
        public static int UpdateMode = 0;
        public static string UpdateLog = string.Empty;
    }
}
