/*
 * Converts face keywords in chat text into HTML img tags that point to PNG files under
 * Images/emoji.
 */
using System.Collections.Generic;

namespace IxreDor.Common
{
    public class EmojiHelper
    {
        //表情列表
        private static Dictionary<string, string> dicEmoji = new Dictionary<string, string>() {
            {"hi", "hi"},
            {"keai", "keai"},
            {"touxiao", "touxiao"},
            {"bingdong", "bingdong"},
            {"weiqu", "bu_wei_qu"},
            {"bishi", "bishi"},
            {"bizui", "bzui"},
            {"meme", "daxiao"},
            {"se", "se"},
            {"wenhao", "guzhang_wenhao"},
            {"daxiao", "haha2"},
            {"kuqi", "ku"},
            {"yeah", "neng"},
            {"mihu", "susulove"},
            {"han", "zhong_hanxiao"},
            {"lantouxiao", "ahah"},
            {"lansexiaolian", "ohoh"},
            {"emoji18", "emoji18"},
        };

        /// <summary>
        /// 表情符
        /// </summary>
        public static string GetEmojiString(object sourceStr)
        {
            // Concatenating with "" turns null into an empty string, so null or empty input
            // returns "" before any cast.
            if (string.IsNullOrEmpty(@"" + sourceStr))
            {
                return "";
            }
            foreach (KeyValuePair<string, string> strKey in dicEmoji)
            {
                string img = string.Format(@"<img class='chat-emoji' src='Images/emoji/{0}.png' />", strKey.Value);
                // Each key is replaced in turn on the result of the previous replacement, with
                // ordinal, case-sensitive matching. For example, "hi" becomes an img tag with src
                // Images/emoji/hi.png. A non-string argument throws InvalidCastException here.
                sourceStr = ((string)sourceStr).Replace(strKey.Key, img);
            }
            return sourceStr as string;
        }
    }
}
