/*
 * Turns strings into Base64 text encrypted with DES, and back again. Strings, key and IV become
 * UTF-8 bytes before they reach DESCodex, which keeps only the first eight bytes of each. Without
 * an explicit IV, the IV comes from a string returned by GetLocalizedString(14548). Each decrypt
 * overload reverses the encrypt calls that used the same key bytes and IV.
 */
using System.Text;

namespace TalleRel.Common
{
    public partial class TorvoNo
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EnString(string str, string mykey, bool isaccount = false)
        {
            byte[] input;
            byte[] s;
            byte[] isaccount1;
            string str1;
            input = (byte[])GetUtf8Encoding().GetBytes(str);
            // The key is limited to eight UTF-8 bytes, not characters. "abc" gives three bytes
            // plus five zeros, and a ten-letter ASCII key uses only its first eight letters; "é"
            // takes two bytes.
            s = (byte[])GetUtf8Encoding().GetBytes(mykey);
            isaccount1 = (byte[])GetUtf8Encoding().GetBytes(isaccount ? GetLocalizedString(14548) : GetLocalizedString(14548));
            str1 = (string)ToBase64String(EncryptWithDes(s, isaccount1, input));
            return str1;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EnString(string str, string mykey, string MYIV, bool isaccount = false)
        {
            byte[] input;
            byte[] s;
            byte[] isaccount1;
            string str1;
            input = (byte[])GetUtf8Encoding().GetBytes(str);
            s = (byte[])GetUtf8Encoding().GetBytes(mykey);
            isaccount1 = (byte[])GetUtf8Encoding().GetBytes(
                isaccount ? GetLocalizedString(14548) : MYIV);
            str1 = (string)ToBase64String(EncryptWithDes(s, isaccount1, input));
            return str1;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DeString(string str, string mykey)
        {
            byte[] input;
            byte[] s;
            string isaccount;
            s = (byte[])GetUtf8Encoding().GetBytes(mykey);
            byte[] iv = (byte[])GetUtf8Encoding().GetBytes(GetLocalizedString(14548));
            input = (byte[])FromBase64String(str);

            // When decryption fails, DESCodex returns null, and Encoding.GetString throws
            // ArgumentNullException on null, so a failure surfaces as an exception here rather
            // than as a null string.
            isaccount = (string)GetUtf8String(GetUtf8Encoding(), DecryptWithDes(s, iv, input));

            return isaccount;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DeString(string str, string mykey, string MYIV)
        {
            byte[] input;
            byte[] s;
            string isaccount;
            byte[] key = (byte[])GetUtf8Encoding().GetBytes(mykey);
            s = (byte[])GetUtf8Encoding().GetBytes(MYIV);
            input = (byte[])FromBase64String(str);
            isaccount = (string)GetUtf8String(GetUtf8Encoding(), DecryptWithDes(key, s, input));
            return isaccount;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TorvoNo() =>
            InitializeInstance(this);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Text.Encoding GetUtf8Encoding() => System.Text.Encoding.UTF8;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] GetEncodedBytes(System.Text.Encoding e, string m) => e.GetBytes(m);

        /// <summary>
        /// Supplies the string used as the default IV by the overloads that take none.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLocalizedString(int e) => App.Hashing.CryptoHelper.DecryptString(e);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] EncryptWithDes(byte[] e, byte[] m, byte[] o) => DESCodex.Encrypt(e, m, o);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ToBase64String(byte[] e) => Base64Codex.Encode(e);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] FromBase64String(string e) => Base64Codex.Decode(e);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] DecryptWithDes(byte[] e, byte[] m, byte[] o) => DESCodex.Decrypt(e, m, o);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetUtf8String(System.Text.Encoding e, byte[] m) => e.GetString(m);
    }
}
