// The part of KYJManage (WeChat fans served through the KYJ customer-service platform) that the first commit does not
// hold, written from its callers (MainFrm, the sign-in dialogs) and its own helpers: the signed-in platform id (eid),
// the "more history" link, the display name rule, the fan's info from the platform's JSON, and the requests sent to the
// platform through the site's server (PublicData.ydlserver). Each request returns the server's answer, or "" when the
// request fails. The platform's address on that server is a hidden string, so these requests do not work here.
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zoos_Http;

namespace SolteTro.LR
{
    public partial class KYJManage
    {
        /// <summary>The platform's enterprise id, from the sign-in answer.</summary>
        public static string eid = "";

        /// <summary>The link put above a KYJ chat's history to load older messages.</summary>
        public static string show_more_chat = "<a href=\"show_more_chat\">" + GetMoreHistoryText() + "</a>";

        private static string GetMoreHistoryText() => "[str:KYJManage.show_more_chat]";

        /// <summary>The remark name when the operator set one, else the fan's WeChat name.</summary>
        public static string DisplayName(string remarkName, string weChatName)
        {
            return string.IsNullOrEmpty(remarkName) ? (weChatName ?? "") : remarkName;
        }

        /// <summary>The fan's info as the platform sends it (fields by name); the display name follows DisplayName.</summary>
        public static KYJ_Info BuildInfo(JObject jo)
        {
            KYJ_Info info = jo.ToObject<KYJ_Info>();
            info.WeChatName = (string)ReplaceWeChatSymbols(info.WeChatName ?? "");
            info.DisplayName = DisplayName(info.RemarkName, info.WeChatName);
            return info;
        }

        /// <summary>A history row as a chat line: who said it, when, and what (WeChat symbols made plain).</summary>
        public static string BuildMsg(DataRow row, KYJ_Info info)
        {
            string who = Convert.ToInt32(row["kind"]) == 1 ? (info == null ? "" : info.DisplayName) : Convert.ToString(row["operator"]);
            return string.Concat(who, " ", FormatDateTime(ParseDateTime(row["time"]), "yyyy-MM-dd HH:mm:ss"), "<br/>",
                ReplaceWeChatSymbols(Convert.ToString(row["content"])));
        }

        /// <summary>A page of history as chat lines, oldest first (the rows as the platform answered them).</summary>
        public static string BuildResultHtml(KYJ_Result_Analysis_Entity result)
        {
            StringBuilder html = new StringBuilder();
            if (result != null && result.rows != null)
                foreach (DataRow row in result.rows)
                    html.Append(BuildMsg(row, null)).Append("<br/>");
            return html.ToString();
        }

        public static string SendMsg(string fansId, string sessionId, int msgtype, string content)
        {
            return Post("sendmsg", new JObject { ["fansId"] = fansId, ["sessionId"] = sessionId, ["msgType"] = msgtype, ["content"] = content });
        }

        public static string SendPicMsg(string fansId, string sessionId, string picUrl)
        {
            return Post("sendpic", new JObject { ["fansId"] = fansId, ["sessionId"] = sessionId, ["picUrl"] = picUrl });
        }

        public static string UpdateFansInfo(string fansId, string remarkName, string mobile, string qq, string email, string address, string note)
        {
            return Post("updatefans", new JObject { ["fansId"] = fansId, ["remarkName"] = remarkName, ["mobile"] = mobile, ["qq"] = qq,
                ["email"] = email, ["address"] = address, ["note"] = note });
        }

        public static string UpdateInfo(string fansId, string key, string value)
        {
            return Post("updateinfo", new JObject { ["fansId"] = fansId, ["key"] = key, ["value"] = value });
        }

        /// <summary>Nothing is held open between requests, so signing out leaves only the id to forget.</summary>
        public static void Dispose()
        {
            eid = "";
        }

        /// <summary>Named only by the obfuscator; its one caller (DelegateToHelper) is called by nothing, so the value passes through.</summary>
        private static object yHQyBUH0IGB(object value) => value;

        private static string Post(string action, JObject data)
        {
            data["eid"] = eid;
            data["clientId"] = (string)GetClientId(PublicData.Instance);
            HttpHandler http = new HttpHandler();
            http.AddPostKey("action", action);
            http.AddPostKey("data", data.ToString(Formatting.None));
            string answer = http.GetUrl((string)GetServerAddress(PublicData.Instance) + (string)GetSharedStoreValue());
            return http.Error ? "" : answer;
        }
    }
}
