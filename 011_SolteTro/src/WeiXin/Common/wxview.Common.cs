// WeChat helpers WeiXinHistoryMessageView calls that no file holds, written from its callers. The account's QR codes
// and the message posts belong to the WeChat account server, which cannot be had: the cache holds no codes and a
// post or file upload sends nothing and answers empty. The message page and the minute text are the client's own.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using WeiXin.Models;

namespace WeiXin.Common
{
    public static class CacheQrcodeManager
    {
        public static List<QrcodeInFo> GetCacheQrcodeInFo(string weiXinCode) => new List<QrcodeInFo>();
    }

    public static class HttpHelper
    {
        public static string HttpPost(string url, string postData, bool isUseGlobalDefaultWebProxy) => string.Empty;
        /// <summary>Uploads the files (name to path) to the media server.</summary>
        public static string HttpPostFile(string url, Dictionary<string, string> files, bool isUseGlobalDefaultWebProxy) => string.Empty;
    }

    public static class DateTimeExtend
    {
        /// <summary>Minutes as hours and minutes, e.g. 75 gives "01:15".</summary>
        public static string MinuteToString(double minute) => TimeSpan.FromMinutes(minute).ToString(@"hh\:mm");

        /// <summary>Hours as a number with up to two decimals, e.g. 1.5 gives "1.5".</summary>
        public static string HourToString(double hour) => hour.ToString("0.##");
    }

    public static partial class ViewMessageShow
    {
        /// <summary>The messages of one session as HTML paragraphs, each headed by its time.</summary>
        public static string CreateMessageHtml(string weiXinCode, List<Message> messages, string chatName)
        {
            var html = new StringBuilder();
            foreach (Message m in messages)
                html.Append("<p><span>").Append(WebUtility.HtmlEncode(chatName)).Append(' ').Append(m.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))
                    .Append("</span><br/>").Append(WebUtility.HtmlEncode(m.Content)).Append("</p>");
            return html.ToString();
        }
    }
}
