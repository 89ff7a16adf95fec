// The site-settings calls of SettingsManage that the first commit does not hold, written from its callers: the
// settings page's worker (worker_DoDowork: `action` picks the call, `hasper` goes back with the answer) and the
// program's own calls (bind names, settings by key, the customer domains, the history server's address). Each call
// posts its name and arguments as JSON to the site server's settings handler and returns the JSON answer; the
// handler's path is a hidden string (a marker), so the calls fail here and answer {"ErrorCode":-1,...}.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class SettingsManage
    {
        /// <summary>The call the settings page asked for (the worker's switch).</summary>
        public string action = "";
        /// <summary>Whether the operator may change settings, handed back with every answer.</summary>
        public bool hasper;

        private const string SettingsPath = "[str:SettingsManage.SettingsPath]";

        public bool UpdateBindNames(object names) => Succeeded(Request("UpdateBindNames", names));
        public bool DeleteBindNames(object names) => Succeeded(Request("DeleteBindNames", names));
        public JObject GetSettings(object keys) => Request("GetSettings", keys);
        public JObject GetOwnerDomains() => Request("GetOwnerDomains");
        public JObject GetContack(object isEditList) => Request("GetContack", isEditList);
        public JObject LRCAsyn_CustomerRecvDomain_GetData() => Request("LRCAsyn_CustomerRecvDomain_GetData");

        /// <summary>The history server's address; "" when the server gives none (callers then use the site server).</summary>
        public static string GetHistoryURL() => (string)new SettingsManage().Request("GetHistoryURL")["url"] ?? "";

        private JObject BaiduAutoReplyConfigData(object a0) => Request("BaiduAutoReplyConfigData", a0);
        private JObject BaiduNMCommonConfigData(object a0) => Request("BaiduNMCommonConfigData", a0);
        private JObject BaiduNMData(object a0) => Request("BaiduNMData", a0);
        private JObject BaiduNMItemTypeInfoData(object a0) => Request("BaiduNMItemTypeInfoData", a0);
        private JObject BaiduXYLCommonConfigData(object a0) => Request("BaiduXYLCommonConfigData", a0);
        private JObject BaiduXYLSecurityData_Get() => Request("BaiduXYLSecurityData_Get");
        private JObject BaiduXYLSecurityData_Set(object a0) => Request("BaiduXYLSecurityData_Set", a0);
        private JObject BindAdminBind(object a0, object a1, object a2) => Request("BindAdminBind", a0, a1, a2);
        private JObject BindAdminSendCode(object a0) => Request("BindAdminSendCode", a0);
        private JObject CreateQrcode() => Request("CreateQrcode");
        private JObject DelWechat(object a0) => Request("DelWechat", a0);
        private JObject EndALL(object a0) => Request("EndALL", a0);
        private JObject ExportKeyword(object a0, object a1) => Request("ExportKeyword", a0, a1);
        private JObject GetAuthData(object a0) => Request("GetAuthData", a0);
        private JObject GetBindState(object a0) => Request("GetBindState", a0);
        private JObject GetDaySummary(object a0) => Request("GetDaySummary", a0);
        private JObject GetDefaultSettings(object a0) => Request("GetDefaultSettings", a0);
        private JObject GetLKBAuthData() => Request("GetLKBAuthData");
        private JObject GetLandingPageInfo() => Request("GetLandingPageInfo");
        private JObject GetNickname() => Request("GetNickname");
        private JObject GetOperators() => Request("GetOperators");
        private JObject GetPageTitle() => Request("GetPageTitle");
        private JObject GetPicture(object a0, object a1) => Request("GetPicture", a0, a1);
        private JObject GetTest() => Request("GetTest");
        private JObject Getflowing(object a0) => Request("Getflowing", a0);
        private JObject LRCAsyn_AuthDataInfo_GetData(object a0) => Request("LRCAsyn_AuthDataInfo_GetData", a0);
        private JObject LRCAsyn_AuthDataInfo_SaveData(object a0, object a1) => Request("LRCAsyn_AuthDataInfo_SaveData", a0, a1);
        private JObject LRCAsyn_Auth_GetData(object a0) => Request("LRCAsyn_Auth_GetData", a0);
        private JObject LRCAsyn_CustomerRecvDomain_AddData(object a0) => Request("LRCAsyn_CustomerRecvDomain_AddData", a0);
        private JObject LRCAsyn_CustomerRecvDomain_DeleteData(object a0) => Request("LRCAsyn_CustomerRecvDomain_DeleteData", a0);
        private JObject LRCAsyn_CustomerRecvDomain_UpdateData(object a0) => Request("LRCAsyn_CustomerRecvDomain_UpdateData", a0);
        private JObject LRCAsyn_GetPCData(object a0) => Request("LRCAsyn_GetPCData", a0);
        private JObject LRCAsyn_SaveDomainsData(object a0, object a1) => Request("LRCAsyn_SaveDomainsData", a0, a1);
        private JObject LoginSendCode(object a0, object a1, object a2) => Request("LoginSendCode", a0, a1, a2);
        private JObject LoginVerify(object a0, object a1, object a2, object a3) => Request("LoginVerify", a0, a1, a2, a3);
        private JObject ManualChooseBlockIP_GetData(object a0) => Request("ManualChooseBlockIP_GetData", a0);
        private JObject OAuthDelBind(object a0) => Request("OAuthDelBind", a0);
        private JObject OAuthEditBind(object a0) => Request("OAuthEditBind", a0);
        private JObject OAuthGetBindLogs() => Request("OAuthGetBindLogs");
        private JObject OAuthGetBinds() => Request("OAuthGetBinds");
        private JObject OAuthSetAdmin(object a0) => Request("OAuthSetAdmin", a0);
        private JObject SaveBindDomain(object a0) => Request("SaveBindDomain", a0);
        private JObject SavePageTitle(object a0) => Request("SavePageTitle", a0);
        internal JObject SaveSettings(object a0) => Request("SaveSettings", a0);
        private JObject SaveSettingsDomain(object a0) => Request("SaveSettingsDomain", a0);
        private JObject SetLandingPageInfo(object a0) => Request("SetLandingPageInfo", a0);
        private JObject SoGouAutoReplyConfigData(object a0) => Request("SoGouAutoReplyConfigData", a0);
        private JObject SoGouCommonConfigData(object a0) => Request("SoGouCommonConfigData", a0);
        private JObject SoGouSecurityData_Get() => Request("SoGouSecurityData_Get");
        private JObject SoGouSecurityData_Set(object a0) => Request("SoGouSecurityData_Set", a0);
        private JObject SubmitSettings(object a0) => Request("SubmitSettings", a0);
        private JObject UCTGAutoReplyConfigData(object a0) => Request("UCTGAutoReplyConfigData", a0);
        private JObject UCTGCommonConfigData(object a0) => Request("UCTGCommonConfigData", a0);
        private JObject UCTGSecurityData_Get() => Request("UCTGSecurityData_Get");
        private JObject UCTGSecurityData_Set(object a0) => Request("UCTGSecurityData_Set", a0);
        private JObject UploadImage(object a0, object a1) => Request("UploadImage", a0, a1);
        private JObject WXSefetyCodeGetBindLogs() => Request("WXSefetyCodeGetBindLogs");
        private JObject WXSefetyCodeGetBinds() => Request("WXSefetyCodeGetBinds");
        private JObject WXSefetyCodeUnBind(object a0) => Request("WXSefetyCodeUnBind", a0);

        private static bool Succeeded(JObject answer) => answer.Value<int?>("ErrorCode") == 0;

        private JObject Request(string name, params object[] args)
        {
            try
            {
                JObject body = new JObject { ["action"] = name, ["websiteid"] = Properties.Settings.Default.websiteid,
                    ["args"] = JArray.FromObject(args) };
                string answer = HttpUtil.SendHttpPost(PublicData.Instance.serverurl + SettingsPath, body.ToString(Formatting.None),
                    PublicData.IsUseGlobalProxyValue, true);
                return JObject.Parse(answer);
            }
            catch (Exception ex)
            {
                return new JObject { ["ErrorCode"] = -1, ["Message"] = ex.Message };
            }
        }

        /// <summary>The permission check and the signed-in operator, under the names the worker uses.</summary>
        private static class CommonUtil
        {
            public static long CheckPermission(Enum kind) => PublicData.CheckPurview(kind);
            public static object WriteErrorLog(Exception ex)
            {
                DebugLogger.debug(ex);
                return new JObject { ["ErrorCode"] = -1, ["Message"] = ex.Message };
            }
        }

        private static class ApplicationObject
        {
            public static PublicData CurrentUser => PublicData.Instance;
        }
    }
}
