using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaRa.Code
{
    /// <summary>
    /// The service-account jobs that CefAsyncSetting.6 schedules on the window (domUiContext_0): each asks the
    /// main server and reports {isPass, msg[, items]} to the page's NameResult, as GetKFAccountList does.
    /// </summary>
    public partial class CefAsyncSetting
    {
        Control domUiContext_0 => m_ParentForm;

        void GetBaseInfo(JObject jOData) => ServerJob("GetBaseInfo", () => MainServer.GetBaseInfo(jOData));
        void GetAuthPage() => ServerJob("GetAuthPage", MainServer.GetAuthPage);
        void KfAccountBackup(JObject jOData) => ServerJob("KfAccountBackup", () => MainServer.KfAccountBackup(jOData));
        void KfAccountshowHistory(JObject jOData) => ServerJob("KfAccountshowHistory", () => MainServer.KfAccountshowHistory(jOData));

        /// <summary>Set top and remove change the account list, so it is shown again after they pass.</summary>
        void KfAccountSetTop(JObject jOData)
        {
            if (ServerJob("KfAccountSetTop", () => MainServer.KfAccountSetTop(jOData))) m_ParentForm.SetKFAccountList();
        }

        void KfAccountRemove(JObject jOData)
        {
            if (ServerJob("KfAccountRemove", () => MainServer.KfAccountRemove(jOData))) m_ParentForm.SetKFAccountList();
        }

        /// <summary>Opens the history page the server names for the account (as KfOpenLoginPage does for its login page).</summary>
        void KfOpenHistoryPage(JObject jOData) => m_ParentForm.OpenReplyUrl(MainServer.KfOpenHistoryPage(jOData));

        bool ServerJob(string name, Func<MainServerResultItem> call)
        {
            JObject data = new JObject();
            string msg = "";
            bool isPass = false;
            try
            {
                var objResult = call();
                isPass = objResult.code == 0;
                if (!isPass)
                {
                    msg = objResult.Info;
                }
                else
                {
                    data.Add("items", FormValueSetting.FormatStr(objResult.Info));
                }
            }
            catch (Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, name);
            }
            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript(name + "Result(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
            return isPass;
        }
    }
}
