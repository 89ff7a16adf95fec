/*
 * Converts strings to and from Base64 DES ciphertext. Text and key are UTF-8 encoded, and the IV
 * is a fixed string chosen by ivtye. DESCodex keeps only the first 8 bytes of key and IV and
 * zero-pads shorter ones.
 */
using System.Text;

public partial class TorvoNo
{
    //解密
    public static string DeString(string str, string mykey, int ivtye = 0)
    {
        byte[] key1, key2;
        string ret;
        key1 = Encoding.UTF8.GetBytes(mykey);
        // Any ivtye other than 0 selects the second IV, and EnString makes the same choice, so
        // both calls need the same ivtye to round-trip.
        key2 = ivtye == 0 ? Encoding.UTF8.GetBytes("IV_PLACEHOLDER_1") : Encoding.UTF8.GetBytes("IV_PLACEHOLDER_2");
        ret = Encoding.UTF8.GetString(DESCodex.Decrypt(key1, key2, Base64Codex.Decode(str)));
        return ret;
    }

    //加密
    public static string EnString(string str, string mykey, int ivtye = 0)
    {
        byte[] key1;
        byte[] key2;
        byte[] my = Encoding.UTF8.GetBytes(str);

        key1 = Encoding.UTF8.GetBytes(mykey);
        key2 = ivtye == 0 ? Encoding.UTF8.GetBytes("IV_PLACEHOLDER_1") : Encoding.UTF8.GetBytes("IV_PLACEHOLDER_2");
        var ret = Base64Codex.Encode(DESCodex.Encrypt(key1, key2, my));
        return ret;
    }

    //加密
    public static string EnString2(string str, string mykey, int ivtye = 1)
    {
        byte[] my, key1, key2;
        my = Encoding.UTF8.GetBytes(str);
        key1 = Encoding.UTF8.GetBytes(mykey);
        key2 = Encoding.UTF8.GetBytes("IV_PLACEHOLDER_3");
        var ret = Base64Codex.Encode(DESCodex.Encrypt(key1, key2, my));
        return ret;
    }
}
