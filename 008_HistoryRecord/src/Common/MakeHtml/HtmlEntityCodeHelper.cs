/*
 * Turns numeric character references such as &#x62B1; in a string into the characters they stand
 * for. Decode collects each candidate with a regex, converts the matched text through
 * ConvertToChar, and replaces only the matches that came back as something other than '\0'.
 * ConvertToChar chooses decimal or hex through the IsDecimal and IsHexadecimal pattern checks, in
 * that order. On failure Decode logs and returns text as it stands, and ConvertToChar logs and
 * returns '\0'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace HistoryRecord.Common.MakeHtml
{
    public class HtmlEntityCodeHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Decode(string text)
        {
            try
            {
                // Keyed by the exact matched text. Add throws on a key already present, so a
                // string holding the same reference twice goes to the catch before anything is
                // replaced.
                Dictionary<string, char> entities = new Dictionary<string, char>();
                //匹配"&#开头，后面0a-zA-Z,最后";"结束的字符
                // 例如 &#x62B1;  &#x62B1 
                string patternStr = "&#[0-9a-zA-Z]*;?";
                MatchCollection mc = Regex.Matches(text, patternStr);
                if (mc.Count > 0)
                {
                    for (int i = 0; i < mc.Count; i++)
                    {
                        entities.Add(mc[i].Value, ConvertToChar(mc[i].Value));
                    }
                    IEnumerable<KeyValuePair<string, char>> vs = entities.AsEnumerable();
                    foreach (var de in vs)
                    {
                        // '\0' is the failure marker from ConvertToChar, so such matches stay in
                        // the text as written.
                        if (de.Value != '\0')
                        {
                            text = text.Replace(string.Format("{0}", de.Key), de.Value.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug("解析提取出来的正文 错误 " + ex.ToString());
            }
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static char ConvertToChar(string text)
        {
            try
            {
                int decInt = -1;
                // Decimal is tried first, so an all-digit string such as 6231 gives 6231, never
                // hex 0x6231.
                if (IsDecimal(text))
                {
                    decInt = Convert.ToInt32(text);
                }
                else if (IsHexadecimal(text))
                {
                    // Drops a leading x or X so the hex parse sees only the digits: x62B1 becomes
                    // 62B1, which parses to 25265.
                    if (text.ToLower().StartsWith("x"))
                    {
                        text = text.Substring(1);
                    }
                    decInt = int.Parse(text, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    return '\0';
                }

                // A negative parse result, such as the one from -1234, falls through to '\0'.
                if (decInt > -1)
                {
                    return (char)decInt;
                }

                return '\0';
            }
            catch (Exception ex)
            {
                Logger.debug("解析  " + ex.ToString());
                return '\0';
            }
        }

        /// <summary>
        /// 是否16进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsHexadecimal(string str)
        {
            // Unanchored, so any four consecutive characters from the class anywhere in str are
            // enough; the optional x and semicolon never change the result.
            return Regex.IsMatch(str, @"x?([0-9a-fA-Z]{4,5});?");
        }

        /// <summary>
        /// 是否8进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsOctal(string str)
        {
            return Regex.IsMatch(str, @"0(:?[0-7]){4}?");
        }

        /// <summary>
        /// 是否2进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsBinary(string str)
        {
            return Regex.IsMatch(str, @"0b(:?(:?0|1)*)&");
        }

        /// <summary>
        /// 是否10进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsDecimal(string str)
        {
            // The lazy {4,5}? still needs four digits, so any run of four or more digits anywhere
            // in str passes, while 123 does not.
            return Regex.IsMatch(str, @"[0-9]{4,5}?");
        }
    }
}
