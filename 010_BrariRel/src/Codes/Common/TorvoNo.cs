/*
 * Converts strings to Base64 DES ciphertext and back by encoding the text, key and IV as UTF-8 and
 * passing them to DESCodex, which keeps only the first 8 bytes of the key and IV.
 */
using System.Text;

namespace BrariRel.Codes.Common
{
    public class TorvoNo
    {
        public static string EnString(string str, string mykey, string miv = "")
        {
            byte[] array2 = Encoding.UTF8.GetBytes(str);
            byte[] array3 = Encoding.UTF8.GetBytes(mykey);
            byte[] array = Encoding.UTF8.GetBytes(LrExtend.IsNotEmpty(miv) ? miv : ResourceLookup.kgbOBx7BanbFa22Hp9.ol99ukmDA(5192));
            return Base64Codex.Encode(DESCodex.Encrypt(array3, array, array2));
        }

        public static string DeString(string str, string mykey)
        {
            byte[] array = Encoding.UTF8.GetBytes(mykey);
            // Always uses the looked-up IV, so only strings encrypted with miv left empty decode
            // correctly here.
            byte[] array2 = Encoding.UTF8.GetBytes(ResourceLookup.kgbOBx7BanbFa22Hp9.ol99ukmDA(5192));
            return Encoding.UTF8.GetString(DESCodex.Decrypt(array, array2, Base64Codex.Decode(str)));
        }
    }
}
