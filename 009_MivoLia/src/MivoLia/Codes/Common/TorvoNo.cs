/*
 * Reversible text encryption: EnString turns a string and key into base64 text through DESCodex
 * and Base64Codex, and DeString undoes it. Both add the same fixed secret, so text decrypts only
 * with the mykey it was encrypted with.
 */
using System.Text;

namespace MivoLia.Codes.Common
{
    public class TorvoNo
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="mykey"></param>
        /// <returns></returns>
        public static string EnString(string str, string mykey)
        {
            string newstring = "";
            // keys holds the UTF-8 bytes of the plaintext, not of the key; mykeys holds the key.
            byte[] keys = Encoding.UTF8.GetBytes(str);
            byte[] mykeys = Encoding.UTF8.GetBytes(mykey);
            byte[] security = Encoding.UTF8.GetBytes("<ENCRYPTION_SECRET>");
            // The secret is the second argument to DESCodex.Encrypt. The resulting bytes become
            // base64 so they can travel as a string.
            newstring = Base64Codex.Encode(DESCodex.Encrypt(mykeys, security, keys));
            return newstring;
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="mykey"></param>
        /// <returns></returns>
        public static string DeString(string str, string mykey)
        {
            byte[] mykeys = Encoding.UTF8.GetBytes(mykey);
            byte[] security = Encoding.UTF8.GetBytes("<ENCRYPTION_SECRET>");
            // Runs EnString's steps in reverse: base64 decode, then DESCodex.Decrypt with the same
            // key and secret, then UTF-8 decode.
            string newstring = Encoding.UTF8.GetString(DESCodex.Decrypt(mykeys, security, Base64Codex.Decode(str)));
            return newstring;
        }
    }
}
