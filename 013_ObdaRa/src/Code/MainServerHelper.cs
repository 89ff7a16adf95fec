using Newtonsoft.Json.Linq;

namespace ObdaRa.Code
{
    /// <summary>The account calls of the main server under the names some callers use (see MainServer).</summary>
    public static class MainServerHelper
    {
        public static string ClientToken => AsApplication.Config.SiteID;
        public static string DataServer => AsApplication.Config.MainServerHost;
        public static MainServerResultItem GetKFAccounts() => MainServer.GetKFAccountList();
        public static MainServerResultItem DeleteKFAccount(JObject data) => MainServer.DelKFAccount(data);
        public static MainServerResultItem GetKFAccountUrl(JObject data) => MainServer.GetKFAccountUrl(data);
    }

    /// <summary>The sync calls of the main server.</summary>
    public static class MainServerApi
    {
        public static MainServerResultItem GetAllUserChatTaskData(JObject data) => MainServer.SyncDataCustomerDB(data);
        public static MainServerResultItem GetAllTaskChatData(JObject data) => MainServer.SyncDataChatDB(data);
    }

    public static class MainServerAPI
    {
        public static object GetPostResult(JObject data) => MainServer.CreateKFAccountUrl(data);
    }

    /// <summary>The customer and greeting calls of the main server under the names some callers use.</summary>
    public static class WxCustomerService
    {
        public static MainServerResultItem UpDateCustomerInfo(JObject data) => MainServer.UpdateCustomerInfo(data);
    }

    public static class LrChatService
    {
        public static MainServerResultItem NodeSkip() => MainServer.GetKaiChangBai();
    }

    /// <summary>The service-account links shown (Config.AccountUrls), each with "tag".</summary>
    public static class WechatService
    {
        public static JArray GetShowCustomerQrCode() => AsApplication.Config.AccountUrls;
    }
}
