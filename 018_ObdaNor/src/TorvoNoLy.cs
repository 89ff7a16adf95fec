/*
 * Converts strings to Base64 ciphertext and back. The text is UTF-8 encoded, encrypted by DESCodex
 * with the UTF-8 bytes of mykey as key and a fixed UTF-8 string as IV, then Base64 encoded.
 * Decoding runs these steps in reverse. Each encrypt and decrypt pair works together only when
 * both use the same fixed string.
 */
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace ObdaNor
{
    public class TorvoNoLy
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EnString(string str, string mykey, bool isaccount = false)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] bytes2 = Encoding.UTF8.GetBytes(mykey);
            // isaccount chooses which fixed string serves as the IV. DeString uses only the false
            // branch's string, so it reverses EnString output produced with isaccount false.
            byte[] bytes3 = Encoding.UTF8.GetBytes(isaccount ? "BRIRETRO.LR.NEW#*!~" : "BRIRETRO.FEEDBACK.NEW#*()!~");
            string text = Base64Codex.Encode(DESCodex.Encrypt(bytes2, bytes3, bytes));
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EnBrariRelsString(string str, string mykey)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] bytes2 = Encoding.UTF8.GetBytes(mykey);
            byte[] bytes3 = Encoding.UTF8.GetBytes("BRIRETRO.BRARIRELS.NEW#*!~");
            string text = Base64Codex.Encode(DESCodex.Encrypt(bytes2, bytes3, bytes));
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DeBrariRelsString(string str, string mykey)
        {
            byte[] bytes2 = Encoding.UTF8.GetBytes(mykey);
            // Same fixed string as EnBrariRelsString, which this method reverses.
            byte[] bytes3 = Encoding.UTF8.GetBytes("BRIRETRO.BRARIRELS.NEW#*!~");
            // Runs Base64 decoding, then decryption, then UTF-8 decoding, the inverse order of
            // EnBrariRelsString.
            string @string = Encoding.UTF8.GetString(DESCodex.Decrypt(bytes2, bytes3, Base64Codex.Decode(str)));
            return @string;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DeString(string str, string mykey)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(mykey);
            byte[] bytes3 = Encoding.UTF8.GetBytes("BRIRETRO.FEEDBACK.NEW#*()!~");
            string @string = Encoding.UTF8.GetString(DESCodex.Decrypt(bytes, bytes3, Base64Codex.Decode(str)));
            return @string;
        }
    }
}
