using System.Text;

namespace LRAnalysis.Code
{
    /// <summary>
    /// The launch arguments' DES (the host client encrypts the /lrcache JSON with EnString, Main reads it with DeString),
    /// over this part's own DESCodex/Base64Codex; the key doubles as IV.
    /// </summary>
    public class TorvoNo
    {
        public static string EnString(string str, string mykey)
        {
            byte[] key = Encoding.UTF8.GetBytes(mykey);
            return Base64Codex.Encode(DESCodex.Encrypt(key, key, Encoding.UTF8.GetBytes(str)));
        }

        public static string DeString(string str, string mykey)
        {
            byte[] key = Encoding.UTF8.GetBytes(mykey);
            return Encoding.UTF8.GetString(DESCodex.Decrypt(key, key, Base64Codex.Decode(str)));
        }
    }
}
