// The text helpers ViewNoteFrm's note download reads the server's fields with (no file holds them; written from that
// caller): a field comes URL-encoded (TrimID; the other version of that download, ViewNote, URL-decodes the same
// fields), or Base64-encoded when PublicData.IsUrlBase64 is set, and other operators' numbers are hidden from those
// without the full right, as CustomMadeMethod.HideOtherChatNum does for the chat texts.
using System;
using System.Text;
using System.Web;
using SolteTro.LR.CustomMade;

namespace SolteTro.LR
{
    public static class PublicUtil
    {
        public static string TrimID(string text) => HttpUtility.UrlDecode(text ?? "");
        public static string FromBase64(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
        public static string SubSpcStr(string text) => CustomMadeMethod.HideOtherChatNum(text);
    }
}
