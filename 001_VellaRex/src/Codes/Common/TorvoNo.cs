/*
 * Encrypts and decrypts strings with DES through DESCodex and carries the ciphertext as Base64
 * text. Each call takes a caller-supplied key plus a second key that GetKey picks from an
 * EnumTorvoNoKey value. EnString and DeString only round-trip when both get the same mykey and key
 * type.
 */
using System.Text;

namespace VellaRex.Codes.Common
{
    public class TorvoNo
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="str">要加密的Str</param>
        /// <param name="mykey">自定义加密Key</param>
        /// <param name="torvonokey">点击秘钥类型,默认程序Key</param>
        /// <returns></returns>
        public static string EnString(string str, string mykey, EnumTorvoNoKey torvonokey= EnumTorvoNoKey.CurrentSystemKey)
        {
            byte[] key;
            byte[] key1;
            byte[] key2;
            string strEncStr;

            // The plaintext goes in as UTF-8 bytes, which is why DeString reads the decrypted
            // bytes back as UTF-8.
            key = Encoding.UTF8.GetBytes(str);
            key1 = Encoding.UTF8.GetBytes(mykey);
            key2 = Encoding.UTF8.GetBytes(TorvoNo.GetKey(torvonokey));
            // The argument order is custom key, selected key, data; DeString passes the same order
            // to Decrypt.
            strEncStr = Base64Codex.Encode(DESCodex.Encrypt(key1, key2, key));

            return strEncStr;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="str">待解密的str</param>
        /// <param name="mykey">自定义解密Key</param>
        /// <param name="torvonokey">点击秘钥类型,默认程序Key</param>
        /// <returns></returns>
        public static string DeString(string str, string mykey, EnumTorvoNoKey torvonokey = EnumTorvoNoKey.CurrentSystemKey)
        {
            byte[] key;
            byte[] key2;
            string strEncStr;

            key = Encoding.UTF8.GetBytes(mykey);
            key2 = Encoding.UTF8.GetBytes(TorvoNo.GetKey(torvonokey));
            // This undoes EnString step by step: Base64 back to bytes, DES decrypt, then UTF-8 to
            // text.
            strEncStr = Encoding.UTF8.GetString(DESCodex.Decrypt(key, key2, Base64Codex.Decode(str)));

            return strEncStr;
        }

        /// <summary>
        /// 自定义key
        /// </summary>
        /// <param name="pointkey"></param>
        /// <returns></returns>
        private static string GetKey(EnumTorvoNoKey pointkey)
        {
            // This initial value is kept for any enum value other than the two checked below.
            string KEY = "PLACEHOLDER_DEFAULT_KEY";

            if (pointkey== EnumTorvoNoKey.CurrentSystemKey)
            {
                KEY = "PLACEHOLDER_DEFAULT_KEY";
            }

            if (pointkey== EnumTorvoNoKey.ArchivesServer)
            {
                KEY = "PLACEHOLDER_ARCHIVES_KEY";
            }

            return KEY;
        }
    }
}
