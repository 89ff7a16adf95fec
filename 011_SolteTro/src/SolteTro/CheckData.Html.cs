// The HTML pieces CheckData builds for the chat window and the visitor panes (messages, tracks, visitor info), and
// the text checks beside them; the first commit calls them and holds none. Written from their callers, as plain
// HTML: the program's own templates are hidden strings, so this markup is the plainest working form.
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace SolteTro
{
    public partial class CheckData
    {
        static readonly Regex UrlRegex = new Regex(@"https?://[^\s""'<>|]+", RegexOptions.IgnoreCase);
        static string Enc(object text) => HttpUtility.HtmlEncode(Convert.ToString(text));
        static string Time(object time) => Check_DateTime(time).ToString("HH:mm:ss");

        /// <summary>One chat message: kind 1 visitor, 2 robot, 3 operator, other kinds system.</summary>
        public static string MakeChatHtml(int kind, object time, object msg, object name, object guest) =>
            "<div class=\"msg k" + kind + "\"><span class=\"name\">" + Enc(kind == 1 && name == null ? guest : name) + "</span> <span class=\"time\">" +
            Time(time) + "</span><div class=\"content\">" + Convert.ToString(msg) + "</div></div>";
        public static string MakeChatHtml_Weibo(int kind, object time, object msg, object name, object guest) => MakeChatHtml(kind, time, msg, name, guest);
        public static string MakeChatHtmlWithPopStyle(int kind, object time, object msg, object name, object guest, string style) =>
            "<div class=\"pop " + Enc(style) + "\">" + MakeChatHtml(kind, time, msg, name, guest) + "</div>";
        public static string MakeBaiduNMDataChatHtml(int kind, object time, object name, string url, object data) =>
            MakeChatHtml(kind, time, "<a href=\"" + Enc(url) + "\" target=\"_blank\">" + Enc(data) + "</a>", name, null);
        public static string MakeBaiduNMDataChatHtmlWithPopStyle(int kind, object time, object name, string url, object data) =>
            "<div class=\"pop\">" + MakeBaiduNMDataChatHtml(kind, time, name, url, data) + "</div>";
        public static string MakePopStyleSystemNoticeHtmlForChatMain(string title, string content) =>
            "<div class=\"pop notice\"><b>" + Enc(title) + "</b><div>" + content + "</div></div>";
        public static string MakeTipInfoHtml(string title, string content) => "<div class=\"tip\"><b>" + Enc(title) + "</b> " + content + "</div>";
        public static string MakeVisitorAudioHtml(string url, string name, string guest, Enum audioType, DateTime time, string text) =>
            MakeChatHtml(1, time, "<audio controls src=\"" + Enc(url) + "\"></audio>" + Enc(text), name, guest);
        public static string MakeServiceAudioHtml(string url, string name, DateTime time, Enum audioType) =>
            MakeChatHtml(3, time, "<audio controls src=\"" + Enc(url) + "\"></audio>", name, null);

        /// <summary>Lines of the text as list items.</summary>
        public static string ConvertToLi(string text) =>
            string.Concat((text ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => "<li>" + Enc(l) + "</li>"));
        public static string MakeInfoHtml(string title, string source, string url, string forSimple) =>
            "<div class=\"info\"><b>" + Enc(title) + "</b> " + Enc(source) + (string.IsNullOrEmpty(url) ? "" : " <a href=\"" + Enc(url) + "\" target=\"_blank\">" + Enc(forSimple ?? url) + "</a>") + "</div>";
        public static string MakeSessionInfoHtml(string ctid, string start, string ip, string client = "") =>
            "<ul class=\"session\"><li>" + Enc(ctid) + "</li><li>" + Enc(start) + "</li><li>" + Enc(ip) + "</li><li>" + Enc(client) + "</li></ul>";
        public static string MakeYiAiTaoInfoHtml(string text) => "<ul class=\"yat\">" + ConvertToLi(text) + "</ul>";
        public static string MakeYKTInfoHtml(string text, bool timepm, string extra = "") => "<ul class=\"ykt\">" + ConvertToLi(text) + "</ul>" + Enc(extra);
        public static string MakeYuYue(string text) => "<div class=\"yuyue\">" + Enc(text) + "</div>";
        static string FieldsHtml(object info) => info == null ? "" :
            "<ul>" + string.Concat(info.GetType().GetFields().Select(f => "<li>" + f.Name + ": " + Enc(f.GetValue(info)) + "</li>")) + "</ul>";
        public static string MakeQuickAppInfo(LR.QuickAppUserInfo info) => FieldsHtml(info);
        public static string MakeWkbtinyAppInfo(LR.WkbtinyAppUserInfo info) => FieldsHtml(info);
        public static string MakeBdAppInfo(LR.BdAppUserInfo info) => FieldsHtml(info);

        /// <summary>The visitor's pages (their URLs in order) as a list with the time on the page.</summary>
        public static string MakeTrackHtml(string track, DateTime thetime, DateTime thetime0, string text)
        {
            var sb = new StringBuilder("<ol class=\"track\">");
            foreach (Match m in UrlRegex.Matches(track ?? "")) sb.Append("<li><a href=\"" + Enc(m.Value) + "\" target=\"_blank\">" + Enc(m.Value) + "</a></li>");
            return sb.Append("</ol><div>" + Enc(text) + " " + (thetime - thetime0).ToString(@"hh\:mm\:ss") + "</div>").ToString();
        }
        public static string GetFirstUrl(string text) { Match m = UrlRegex.Match(text ?? ""); return m.Success ? m.Value : ""; }
        public static string GetLastUrl(string text) { var ms = UrlRegex.Matches(text ?? ""); return ms.Count > 0 ? ms[ms.Count - 1].Value : ""; }
        /// <summary>The text after the last URL of a track (its page title).</summary>
        public static string GetLastTrackTitle(string text)
        {
            string url = GetLastUrl(text);
            return url == "" ? "" : text.Substring(text.LastIndexOf(url, StringComparison.Ordinal) + url.Length).Trim(' ', '|', '\r', '\n');
        }

        static readonly string[][] Engines = { new[] { "baidu.", "wd", "word" }, new[] { "sogou.", "query", "keyword" }, new[] { "so.com", "q" },
            new[] { "sm.cn", "q" }, new[] { "google.", "q" }, new[] { "bing.", "q" }, new[] { "toutiao.", "keyword" } };
        /// <summary>The search engine of a referrer ("" for none known).</summary>
        public static string GetSearchEngine(string url)
        {
            string host = Getdomain(url);
            var e = Engines.FirstOrDefault(x => host.Contains(x[0]));
            return e == null ? "" : e[0].Trim('.');
        }
        /// <summary>The search words of a referrer.</summary>
        public static string GetSearchKey(string url)
        {
            string host = Getdomain(url);
            var e = Engines.FirstOrDefault(x => host.Contains(x[0]));
            return e == null ? "" : e.Skip(1).Select(k => GetUrlParam(url, k)).FirstOrDefault(v => v != "") ?? "";
        }
        public static string CheckYoukuToDoutiaoSource(string referrer) => GetSearchEngine(referrer);

        public static string GetAMarkUrl(string html) { Match m = Regex.Match(html ?? "", "href\\s*=\\s*[\"']([^\"']*)", RegexOptions.IgnoreCase); return m.Success ? m.Groups[1].Value : ""; }
        public static string GetAMarkTitle(string html) { Match m = Regex.Match(html ?? "", "<a[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline); return m.Success ? RemoveHtml(m.Groups[1].Value) : RemoveHtml(html); }

        public static string ReplaceHtmlOnerror(string html) => Regex.Replace(html ?? "", "\\s+onerror\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+)", "", RegexOptions.IgnoreCase);
        public static string CleanHtmlFormat(string html) => Regex.Replace(html ?? "", "\\s+(style|class)\\s*=\\s*(\"[^\"]*\"|'[^']*')", "", RegexOptions.IgnoreCase);
        public static string CleanMsgHtmlOnlyLeftContent(string html) => RemoveHtml(html);
        // WeChat's face and symbol codes map to images in a table no file holds: the text stays as it is.
        public static string ReplaceWXFace(string text) => text;
        public static string ReplaceWXSymbol(string text) => text;
        public static string ReplacePhoneNumber(string text, string replacement) => Regex.Replace(text ?? "", "1\\d{10}", replacement ?? "");
        public static string CheckFaceUrl(string url) => url ?? "";
        public static bool CheckIsVoiceMsg(string message) => message != null && message.IndexOf("<audio", StringComparison.OrdinalIgnoreCase) >= 0;
        public static bool CheckIsVideoMsg(string message) => message != null && message.IndexOf("<video", StringComparison.OrdinalIgnoreCase) >= 0;
        /// <summary>A phone, QQ or e-mail address in a visitor's message.</summary>
        public static bool IsVisitorMsgContainsContactInfo(string message) =>
            message != null && Regex.IsMatch(message, "1\\d{10}|[1-9]\\d{5,10}|[\\w.-]+@[\\w-]+\\.[\\w.]+");
        public static string GetPhoneCallBackMsg(string message) { Match m = Regex.Match(message ?? "", "1\\d{10}|0\\d{2,3}-?\\d{7,8}"); return m.Success ? m.Value : ""; }
        public static string GetLeaveMessage(string message) => RemoveHtml(message);
        public static string GetUserAgent(string text) => text ?? "";
        public static string buildguestname(string name, string number, string extra) => string.Concat(name, number, extra);
        /// <summary>The visitor id when it is one (letters, digits, _ and -), else "" (MainFrm.26/.31 read it as the id).</summary>
        public static string CheckUserID(string userId) => !string.IsNullOrEmpty(userId) && Regex.IsMatch(userId, "^[\\w-]+$") ? userId : "";
        public static string CheckUserDataTxt(string text) => RemoveHtml(text).Trim();
        public static bool CheckIsThirdMiniApp(DataRow row) => false;

        // The forms the history reports and the other windows call.
        public static string MakeChatHtml(int kind, object time, object msg, object name, object guest, bool offlinemsg) =>
            MakeChatHtml(kind, time, msg, name, guest) + (offlinemsg ? "<div class=\"offline\"></div>" : "");
        public static string MakeChatHtml(int kind, object time, object msg, object name, object guest, bool isHistory, object a, object b, object c, object d) =>
            MakeChatHtml(kind, time, msg, name, guest);
        public static string MakeSessionInfoHtml(string[] items, bool timepm, string a, string b, string c) =>
            "<ul class=\"session\">" + string.Concat((items ?? new string[0]).Select(i => "<li>" + Enc(i) + "</li>")) + "</ul>" + Enc(a) + Enc(b) + Enc(c);
        public static string MakeTrackHtml(string[] items, DateTime thetime, DateTime thetime0, string text) =>
            MakeTrackHtml(string.Join("\n", items ?? new string[0]), thetime, thetime0, text);
        public static string MakeInfoHtml(string[] items, string title, string source, string url) =>
            MakeInfoHtml(title, source, url, null) + "<ul>" + string.Concat((items ?? new string[0]).Select(i => "<li>" + Enc(i) + "</li>")) + "</ul>";
        public static string MakeServiceAudioHtml(string url, string name, DateTime time, Enum audioType, bool isPopStyle) =>
            isPopStyle ? "<div class=\"pop\">" + MakeServiceAudioHtml(url, name, time, audioType) + "</div>" : MakeServiceAudioHtml(url, name, time, audioType);
        public static string MakeVisitorAudioHtml(string url, string name, string guest, Enum audioType, DateTime time, string text, bool isPopStyle, string extra) =>
            (isPopStyle ? "<div class=\"pop\">" : "<div>") + MakeVisitorAudioHtml(url, name, guest, audioType, time, text) + Enc(extra) + "</div>";
        /// <summary>The text holds a character above U+FFF0 (the specials block), which the local database does not keep.</summary>
        public static bool above65520(string text) => text != null && text.Any(ch => ch > 65520);
        /// <summary>Drops line breaks and list-item tags left at the end of the text.</summary>
        public static string ClearEndLIBR(string text) => Regex.Replace(text ?? "", "(\\s|<br\\s*/?>|</?li>)+$", "", RegexOptions.IgnoreCase);
        public static string CheckUserData(string text) => CheckUserDataTxt(text);

        static readonly Regex ImgSrc = new Regex("<img[^>]*\\ssrc\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase);
        /// <summary>The first image address in the HTML ("" when it has none).</summary>
        public static string GetHtmlImageUrl(string html) { Match m = ImgSrc.Match(html ?? ""); return m.Success ? m.Groups[1].Value : ""; }
        /// <summary>The image addresses in the HTML, without the chat faces (smileys).</summary>
        public static System.Collections.Generic.List<string> GetHtmlImageUrlListNoFaceUrl(string html) =>
            ImgSrc.Matches(html ?? "").Cast<Match>().Select(m => m.Groups[1].Value).Where(u => u.IndexOf("face", StringComparison.OrdinalIgnoreCase) < 0).ToList();

        // The remaining pieces the wrappers of CheckData.cs/.2.cs call.
        public static string MakePopStyleTrackHtml(string[] items, DateTime thetime, DateTime thetime0, string text) =>
            "<div class=\"pop\">" + MakeTrackHtml(items, thetime, thetime0, text) + "</div>";
        public static string BuildNotice(string text) => "<div class=\"notice\">" + text + "</div>";
        /// <summary>The Baidu address the main window opens a visitor's link through (MainFrm.7): the rewrite rule is in no
        /// file, so there is none ("" leaves the link as it is, as the caller allows).</summary>
        public static string CreateBaiduURL(string url) => "";
        /// <summary>The URL a link really points to: decoded, with http:// when it names no scheme.</summary>
        public static string Acturl(string url)
        {
            string u = HttpUtility.UrlDecode(url ?? "").Trim();
            return u == "" || u.Contains("://") ? u : "http://" + u;
        }
        /// <summary>The info items whose text contains the filter (all of them when the filter is empty), as list items.</summary>
        static string MakeInfoFilterStr(string[] items, string filter, string separator) =>
            string.Join(separator ?? "", (items ?? new string[0]).Where(i => string.IsNullOrEmpty(filter) || (i ?? "").Contains(filter)));
        static string GetConnType(string text) => (text ?? "").Trim();
        static string colorDepthTostring(int colorDepth) => colorDepth + " bit";
        /// <summary>A time-zone offset in minutes as GMT+h:mm.</summary>
        static string TimeZonetoString(object minutes)
        {
            int m = Check_Int(minutes);
            return "GMT" + (m < 0 ? "-" : "+") + (Math.Abs(m) / 60) + (Math.Abs(m) % 60 == 0 ? "" : ":" + (Math.Abs(m) % 60).ToString("00"));
        }
        static string GetTuoGuanRobotSystemMsgText(string text) => RemoveHtml(text);
        static string FormatMargin(string text) => (text ?? "").Trim();
    }
}
