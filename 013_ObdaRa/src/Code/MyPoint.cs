using System;
using System.Security.Cryptography;
using System.Text;

namespace ObdaRa.Code
{
    /// <summary>
    /// Payload codecs. Window-message text (MainExe*) travels as it is: the second argument names the
    /// charset or marker of the message, not a key. Server and archive payloads (EnString, Archive*) are
    /// DES with the first 8 bytes of the key, Base64 text.
    /// </summary>
    public static class MyPoint
    {
        public static string MainExeEnString(string text, string marker) => text;
        public static string MainExeDeString(string text, string marker) => text;

        public static string EnString(string text, string key) => ArchiveEnString(text, key);
        public static string ArchiveEnString(string text, string key) =>
            Convert.ToBase64String(Crypt(key, true, Encoding.UTF8.GetBytes(text ?? "")));
        public static string ArchiveDeString(string text, string key) =>
            Encoding.UTF8.GetString(Crypt(key, false, Convert.FromBase64String(text ?? "")));

        static byte[] Crypt(string key, bool encrypt, byte[] data)
        {
            byte[] k = new byte[8];
            Array.Copy(Encoding.UTF8.GetBytes(key ?? ""), k, Math.Min(8, Encoding.UTF8.GetByteCount(key ?? "")));
            using (var des = new DESCryptoServiceProvider { Key = k, IV = k })
            using (var t = encrypt ? des.CreateEncryptor() : des.CreateDecryptor())
                return t.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
