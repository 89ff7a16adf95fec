namespace IxmeRix.Utilitys
{
    public static class ParseTo
    {
        /// <summary>
        /// 字节数转为 B/KB/MB/GB 文本
        /// </summary>
        public static string ConverBytesToString(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double size = bytes;
            int unit = 0;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString(unit == 0 ? "0" : "0.00") + units[unit];
        }
    }
}
