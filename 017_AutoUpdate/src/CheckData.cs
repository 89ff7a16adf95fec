namespace AutoUpdate
{
    public static class CheckData
    {
        /// <summary>
        /// 取 xml 文本中 &lt;tag&gt;值&lt;/tag&gt; 的值，没有则为空
        /// </summary>
        public static string GetTagValue(string xml, string tag)
        {
            string begin = "<" + tag + ">";
            int start = xml.IndexOf(begin);
            if (start < 0) return string.Empty;
            start += begin.Length;
            int end = xml.IndexOf("</" + tag + ">", start);
            return end < 0 ? string.Empty : xml.Substring(start, end - start);
        }

        public static long Check_Long(string value)
        {
            long result;
            return long.TryParse(value, out result) ? result : 0;
        }
    }
}
