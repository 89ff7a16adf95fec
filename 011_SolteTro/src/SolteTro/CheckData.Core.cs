// Core of CheckData: the conversions and lookups its wrappers (CheckData.cs, CheckData.2.cs) and the rest of the
// program call, which the first commit does not hold. Written from the callers.
using System;
using System.Text.RegularExpressions;

namespace SolteTro
{
    public partial class CheckData
    {
        public static int Check_Int(object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString().Trim(), out result) ? result : 0;
        }

        public static long Check_Long(object value)
        {
            long result;
            return value != null && long.TryParse(value.ToString().Trim(), out result) ? result : 0L;
        }

        /// <summary>Inner text of the first &lt;tag&gt;...&lt;/tag&gt; in the text, or "" when there is none.</summary>
        public static string GetTagValue(string text, string tag)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(tag)) return "";
            Match m = Regex.Match(text, "<" + Regex.Escape(tag) + ">(.*?)</" + Regex.Escape(tag) + ">", RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>
        /// Server address for a 3-character server prefix of a site folder. The addresses are not in the
        /// first commit (they are hidden strings), so no prefix is known and "" is returned.
        /// </summary>
        public static string ChecKServerUrl(string prefix)
        {
            return "";
        }
    }
}
