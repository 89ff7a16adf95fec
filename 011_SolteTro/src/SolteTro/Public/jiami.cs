// The program's text encryption with a key (SolteTro.Public.jiami), which the sign-in (saved password, domain), the
// site login and other dialogs call and no file holds; written from its callers: DES, the key's first 8 bytes
// (padded), Base64 text. Decrypt gives "" for text it cannot decrypt.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SolteTro.Public
{
    public static class jiami
    {
        static DES Des(string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(((key ?? "") + "00000000").Substring(0, 8));
            DES des = DES.Create();
            des.Key = k;
            des.IV = k;
            return des;
        }

        public static string Encrypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            using (DES des = Des(key))
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string Decrypt(string text, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text ?? "");
                using (DES des = Des(key))
                    return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception) { return ""; }
        }
    }
}
