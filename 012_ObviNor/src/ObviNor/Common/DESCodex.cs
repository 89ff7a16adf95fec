/*
 * Encrypts or decrypts a whole byte array in one pass with DES, using an 8-byte key and an 8-byte
 * IV held by the instance. The Key and IV setters copy into those fixed arrays, trimming or
 * zero-padding the input. Encrypt and Decrypt build a fresh provider from the fields on each call
 * and stream the data through a CryptoStream into memory. They return null for null input or on
 * any exception. The static overloads set up a throwaway instance, so calls made through them
 * share no state.
 */
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace ObviNor.Common
{
    /// <summary>
    /// 该类提供对数据 DES 加密/解密 的操作。
    /// </summary>
    public class DESCodex
    {
        /// <summary>
        /// 对称加密算法的机密密钥。
        /// </summary>
        private byte[] tkey;
        /// <summary>
        /// 获取和设置对称算法的机密密钥。
        /// </summary>
        public byte[] Key
        {
            // Returns a copy, so a caller cannot change the stored key by editing the returned
            // array.
            get { return (byte[])tkey.Clone(); }
            set
            {
                // Only the first 8 bytes are used: a 12-byte value copies 8, a 3-byte value copies
                // 3 and leaves 5 zero bytes, and null leaves the key all zeros.
                int l = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
                // Clearing first stops bytes from an earlier, longer key from staying behind a
                // shorter one.
                for (int i = 0; i < 8; i++) tkey[i] = 0;
                for (int i = 0; i < l; i++) tkey[i] = value[i];
            }
        }
        /// <summary>
        /// 算法块大小的初始化向量（长度为 8）。
        /// </summary>
        private byte[] myIV;
        /// <summary>
        /// 获取和设置对称算法的初始化向量。
        /// </summary>
        public byte[] IV
        {
            // Returns a copy for the same reason as the Key getter.
            get { return (byte[])myIV.Clone(); }
            set
            {
                // Follows the same trim-and-pad rule as Key, so the IV always stays exactly 8
                // bytes.
                int l = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
                for (int i = 0; i < 8; i++) myIV[i] = 0;
                for (int i = 0; i < l; i++) myIV[i] = value[i];
            }
        }
        /// <summary>
        /// 构造函数。
        /// </summary>
        public DESCodex()
        {
            // The setters write into these arrays and never replace them, so their length stays 8,
            // the size DES needs.
            tkey = new byte[8];
            myIV = new byte[8];
        }
        #region -- DES 加密/解密操作 --
        /// <summary>
        /// 使用对称算法对指定的字节数组进行加密，密钥和初始化向量由属性 IV 和 Key 指定。
        /// </summary>
        /// <param name="data">需要进行加密的字节数组。</param>
        /// <returns>返回字节数组。</returns>
        public byte[] Encrypt(byte[] data)
        {
            byte[] input;
            MemoryStream ms;
            CryptoStream ds;
            byte[] output;
            if (data == null)
            {
                output = null;
            }
            else
            {
                try
                {
                    DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                    dsp.Key = tkey; dsp.IV = myIV;
                    ms = new MemoryStream();
                    ds = new CryptoStream(ms, dsp.CreateEncryptor(), CryptoStreamMode.Write);
                    ds.Write(data, 0, data.Length);
                    // This writes the last padded block, and without it the output would be short.
                    // Under the provider's default PKCS7 padding, 5 input bytes become 8 and 8
                    // become 16.
                    ds.FlushFinalBlock();
                    input = ms.ToArray();
                    ms.Close();
                    output = input;
                }
                catch
                {
                    // Any failure returns null, the same result as null input, so callers cannot
                    // tell the two apart.
                    output = null;
                }
            }
            return output;
        }
        /// <summary>
        /// 使用对称算法对指定的字节数组进行解密，密钥和初始化向量由属性 IV 和 Key 指定。
        /// </summary>
        /// <param name="data">需要进行解密的字节数组。</param>
        /// <returns>返回字节数组。</returns>
        public byte[] Decrypt(byte[] data)
        {
            byte[] input;
            MemoryStream ms;
            CryptoStream ds;
            byte[] output;
            if (data == null)
            {
                output = null;
            }
            else
            {
                try
                {
                    DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                    dsp.Key = tkey; dsp.IV = myIV;
                    ms = new MemoryStream();
                    ds = new CryptoStream(ms, dsp.CreateDecryptor(), CryptoStreamMode.Write);
                    ds.Write(data, 0, data.Length);
                    // Here the padding is checked and stripped. Malformed padding throws, which
                    // the catch below turns into null.
                    ds.FlushFinalBlock();
                    input = ms.ToArray();
                    ms.Close();
                    output = input;
                }
                catch
                {
                    output = null;
                }
            }
            return output;
        }
        /// <summary>
        /// 使用对称算法对指定的字节数组进行加密。
        /// </summary>
        /// <param name="key">长度小于等于 8 的密钥。</param>
        /// <param name="iv">长度小于等于 8 的初始化向量。</param>
        /// <param name="data">需要进行加密的字节数组。</param>
        /// <returns>返回加密后的字节数组。</returns>
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex cdc = new DESCodex();
            // Going through the setters means keys of any length, or null, are trimmed or
            // zero-padded to 8 bytes.
            cdc.Key = key;
            cdc.IV = iv;
            byte[] result = cdc.Encrypt(data);
            return result;
        }
        /// <summary>
        /// 使用对称算法对指定的字节数组进行解密。
        /// </summary>
        /// <param name="key">长度小于等于 8 的密钥。</param>
        /// <param name="iv">长度小于等于 8 的初始化向量。</param>
        /// <param name="data">需要进行解密的字节数组。</param>
        /// <returns>返回解密后的字节数组。</returns>
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex cdc = new DESCodex();
            cdc.Key = key;
            cdc.IV = iv;
            byte[] result = cdc.Decrypt(data);
            return result;
        }
        #endregion
    }
}
