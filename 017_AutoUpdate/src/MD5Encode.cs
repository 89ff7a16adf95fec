using System;
using System.IO;
using System.Security.Cryptography;

namespace AutoUpdate
{
    public static class MD5Encode
    {
        /// <summary>
        /// 文件的 MD5（Base64），文件不存在时为空
        /// </summary>
        public static string FileToMD5(string path)
        {
            if (!File.Exists(path)) return string.Empty;
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
                return Convert.ToBase64String(md5.ComputeHash(stream));
        }
    }
}
