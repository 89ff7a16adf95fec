using System.Web;
using Newtonsoft.Json.Linq;
using ObdaRa.Code;

namespace ObdaRa
{
    /// <summary>The window's service-account jobs the page schedules through AppSetting.Form_0 (CefAsyncSetting.6).</summary>
    public partial class frmMain
    {
        /// <summary>
        /// Records the client's CorpId and authorisation end the page hands over. Config.IsAuth is not set here:
        /// authorisation stays the server's to give (IsAuthOK).
        /// </summary>
        public void SetAuthInfo(JObject info)
        {
            AsApplication.Config.CorpId = LrExtend.ToObjectString(info["CorpId"]);
            AsApplication.Config.AuthMaxTime = LrExtend.ToDateTime(info["AuthMaxTime"]);
        }

        /// <summary>The window id of the host client that this window's messages go to.</summary>
        public void SetAppId(string appId) => AsApplication.Config.SendAppid = appId;

        /// <summary>Keeps the page's token as the login key; the user's serial number and machine code come with user or, without it, from the main server.</summary>
        public void GetUserInfo(string token, JObject user)
        {
            AppSetting.userInfo_0.LoginKey = token;
            if (user == null)
            {
                var reply = MainServer.GetUserInfo(new JObject { ["token"] = token });
                if (reply.code != 0)
                {
                    Alert(reply.Info);
                    return;
                }
                user = LrExtend.ToJObject(reply.Info, true);
            }
            AppSetting.userInfo_0.SerialNumber = LrExtend.ToObjectString(user["SerialNumber"]);
            AppSetting.userInfo_0.MachineCode = LrExtend.ToObjectString(user["MachineCode"]);
        }

        /// <summary>Opens the server's link for adding a service account.</summary>
        public void AddKfAccCallback(JObject data) => OpenReplyUrl(MainServer.CreateKFAccountUrl(data));

        /// <summary>Opens the server's login link of a service account.</summary>
        public void KfOpenLoginPage(JObject data) => OpenReplyUrl(MainServer.GetKFAccountUrl(data));

        /// <summary>Sends the user's count of today to the main server; a refusal is shown, the list and the server's answer only when asked.</summary>
        public void UpadteKfAccountSusCount(string serialNumber, string machineCode, string loginKey, int todayCount, bool isRefreshList, bool isShowResult)
        {
            var reply = MainServer.UpadteKfAccountSusCount(new JObject
            {
                ["SerialNumber"] = serialNumber,
                ["MachineCode"] = machineCode,
                ["LoginKey"] = loginKey,
                ["todayCount"] = todayCount
            });
            if (reply.code != 0)
            {
                Alert(reply.Info);
                return;
            }
            if (isRefreshList) SetKFAccountList();
            if (isShowResult) Alert(reply.Info);
        }

        /// <summary>Opens the reply's info.url in the browser; a refusal is shown to the user.</summary>
        public void OpenReplyUrl(MainServerResultItem reply)
        {
            if (reply.code == 0)
            {
                NetUtil.OpenBrowser((string)reply["info"]["url"]);
            }
            else
            {
                Alert(reply.Info);
            }
        }

        void Alert(string msg) => this.Chromium.ExecuteJavascript("DALDELIO.Alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');");
    }
}
