/*
 * Wraps SQL-like keywords found in a string in HTML comment markers, optionally URL-decoding the
 * string first. On an exception it logs and returns the text after any decoding.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace HistoryRecord.Common.MakeHtml
{
    public static class SwtAntiInjectionUtil
    {
        static string[] INJ_ARGS = { "'", "--", "exec", "execute", "insert", "select", "truncate" };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string TextConvert(string text, bool needUrlDecode)
        {
            try
            {
                if (needUrlDecode) text = HttpUtility.UrlDecode(text);

                // Joining with \b|\b puts word boundaries only between the alternatives, so the
                // first term has no leading boundary and the last has no trailing one. Matching is
                // case-sensitive, so SELECT is not caught.
                Regex regExp = new Regex(string.Join(@"\b|\b", INJ_ARGS));
                MatchCollection matchCollection = regExp.Matches(text);

                string value = text;
                if (matchCollection.Count > 0)
                {
                    List<string> mString = new List<string>();
                    foreach (Match match in matchCollection)
                    {
                        if (!string.IsNullOrEmpty(match.Value) && !mString.Contains(match.Value)) mString.Add(match.Value);
                    }

                    foreach (string str in mString)
                    {
                        // Plain Replace ignores word boundaries, so once select has matched, the
                        // select inside selected is wrapped as well.
                        value = value.Replace(str, "<!--" + str + "-->");
                    }
                }

                return value;
            }
            catch (Exception ex)
            {
                Logger.debug("解析提取出来的正文 错误 " + ex.ToString());
                return text;
            }
        }
    }
}
