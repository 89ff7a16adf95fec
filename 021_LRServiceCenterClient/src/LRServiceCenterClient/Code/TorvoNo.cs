using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// DES (first 8 bytes of the key) + Base64 used for the launch parameter and WM_COPYDATA payloads.
    /// </summary>
    public class TorvoNo
    {
        private static byte[] Run(byte[] data, string key, bool encrypt)
        {
            var des = new DESCryptoServiceProvider { Key = Bytes8(key), IV = Bytes8("<ENCRYPTION_SECRET>") };
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encrypt ? des.CreateEncryptor() : des.CreateDecryptor(), CryptoStreamMode.Write))
                    cs.Write(data, 0, data.Length);
                return ms.ToArray();
            }
        }

        private static byte[] Bytes8(string text)
        {
            byte[] b = new byte[8];
            byte[] t = Encoding.UTF8.GetBytes(text);
            Array.Copy(t, b, Math.Min(8, t.Length));
            return b;
        }

        public static string EnString(string str, string mykey)
        {
            return Convert.ToBase64String(Run(Encoding.UTF8.GetBytes(str), mykey, true));
        }

        public static string DeString(string str, string mykey)
        {
            return Encoding.UTF8.GetString(Run(Convert.FromBase64String(str), mykey, false));
        }
    }
}
