// Weibo fans' chats (WeiboManage), which no file holds, written from MainFrm's calls. The requests go to Weibo through
// the site's server, whose commands and fields are hidden strings, and Weibo's face table is a hidden resource: the
// platform side is a STAND-IN (no visitor counts as a Weibo fan, requests send nothing and answer ""); the text work
// the chat window does on a message before sending (tags stripped, HTML kept or dropped) is done here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;

namespace SolteTro.LR
{
    public static class WeiboManage
    {
        /// <summary>The "reply to comment {0}" prefix put before a reply in the editor (a hidden string).</summary>
        public static string ReplyCommentTip = "[str:WeiboManage.ReplyCommentTip]{0}";

        public static bool IsWeiboVisitor(DataRow row) => false;
        public static string GetProfileInfo(DataRow row) => "";
        public static string GetWeiboHistroyMsg(string a, string b, string c, string d, string e, string g) => "";
        public static string GetWeiboHistroyData(string id, DateTime chatTime) => "";
        public static string SendMsg(string a, string b, string c, string d, string e, string g) => "";
        public static string SendArticleMsg(string a, string b, string c, string d) => "";
        public static string SendChangeNameMsg(string a, string b, string c, string d, string e, string g) => "";
        public static string SendChangeTalkTypeMsg(string a, string b, string c, string d, string e) => "";
        public static string SendChangeTypeMsg(string a, string b, string c, string d, string e, string g) => "";
        public static string SendComment(string a, string b, string c, string d, string e, string g, string h, string i) => "";
        public static string SendCreateComment(string a, string b, string c, string d, string e, string g, string h, string i) => "";
        public static string SendDeleteComment(string a, string b, string c, string d, string e, string g, string h) => "";
        public static string DealAfterDeleteComment(string a, string b, string c) => "";
        public static string SetRecvCSInfo(string a, string b, string c, DateTime recvCSTime, string d) => "";

        /// <summary>Face images become Weibo's face codes and back; the table is hidden, so the text stays as it is.</summary>
        public static string ReplaceWBFace(string html) => html;
        public static string RestoreWBFace(string html) => html;
        /// <summary>The chat window's own face images (not Weibo's) are dropped.</summary>
        public static string ClearLRFace(string html) => Regex.Replace(html ?? "", "<img[^>]*/face/[^>]*>", "", RegexOptions.IgnoreCase);
        public static bool IsSendFace(string html) => Regex.IsMatch(html ?? "", "<img[^>]*/face/", RegexOptions.IgnoreCase);

        /// <summary>The text without tags (line breaks kept); a length above 0 cuts it to that many characters.</summary>
        public static string ReplaceHtmlTag(string html, int length)
        {
            string text = Regex.Replace(html ?? "", "<br\\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            text = HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Trim();
            return length > 0 && text.Length > length ? text.Substring(0, length) : text;
        }

        /// <summary>The HTML without any tag but images.</summary>
        public static string ReplaceHtmlTagExceptImg(string html)
        {
            return Regex.Replace(html ?? "", "<(?!img\\b)[^>]*>", "", RegexOptions.IgnoreCase);
        }

        /// <summary>A message can go when it has text.</summary>
        public static bool CheckDataLength(string kind, string data) => !string.IsNullOrEmpty(data);

        /// <summary>The operator's message as the chat window shows it: who, when and the message data.</summary>
        public static string BuildTmpOperatorMsg(int msgtype, string data, string operatorName, DateTime time)
        {
            return string.Concat(HttpUtility.HtmlEncode(operatorName), " ", time.ToString("yyyy-MM-dd HH:mm:ss"), "<br/>", data);
        }

        /// <summary>A reply cut into what Weibo sends separately: text and images, in order.</summary>
        public static List<MsgModelInfo> GetSendToVisitorMsgListByContent(string html)
        {
            List<MsgModelInfo> list = new List<MsgModelInfo>();
            int last = 0;
            foreach (Match m in Regex.Matches(html ?? "", "<img[^>]*src\\s*=\\s*[\"']?([^\"'\\s>]+)[^>]*>", RegexOptions.IgnoreCase))
            {
                AddText(list, html.Substring(last, m.Index - last));
                list.Add(new MsgModelInfo { MsgType = "image", MsgContent = m.Groups[1].Value });
                last = m.Index + m.Length;
            }
            AddText(list, (html ?? "").Substring(last));
            return list;
        }

        private static void AddText(List<MsgModelInfo> list, string html)
        {
            string text = ReplaceHtmlTag(html, 0);
            if (text.Length > 0)
                list.Add(new MsgModelInfo { MsgType = "text", MsgContent = text });
        }
    }
}
