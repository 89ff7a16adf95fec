/*
 * Provides DES encryption and decryption of byte arrays, and Base64 conversion between bytes and
 * strings. A DESCodex instance holds an 8-byte key and an 8-byte IV that every Encrypt or Decrypt
 * call on it uses. The static overloads build a fresh instance per call, so they share no state.
 * Base64Codex is stateless, and its methods report null input or failure by returning null rather
 * than throwing.
 */
using System;

using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace LRAnalysis.Code
{
    /// <summary>
    /// DES编码加密类
    /// </summary>
    public class DESCodex
    {
        /// <summary>
        /// Both arrays stay exactly 8 bytes for the object's lifetime; the setters overwrite them
        /// in place and never replace them.
        /// </summary>
        private byte[] m_Key;
        private byte[] m_IV;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DESCodex()
        {
            m_Key = new byte[8];
            m_IV = new byte[8];
        }

        /// <summary>
        /// 密钥设置或获取
        /// </summary>
        public byte[] Key
        {
            // Returns a copy, so callers cannot change the stored key through the returned array.
            get { return (byte[])m_Key.Clone(); }
            set
            {
                // Copies at most 8 bytes and zero-fills the rest. For example, a 5-byte value
                // fills bytes 0-4 and zeroes bytes 5-7, and a 12-byte value keeps only its first 8
                // bytes. Null zeroes all 8 bytes.
                int sLength = value == null ? 0: (value.Length < 8 ? value.Length: 8);
                for (int i = 0; i < sLength; i++)
                    m_Key[i] = value[i];
                for (int i = sLength; i < 8; i++)
                    m_Key[i] = 0;
            }
        }

        /// <summary>
        /// 初始值设置或获取
        /// </summary>
        public byte[] IV
        {
            get { return (byte[])m_IV.Clone(); }
            set
            {
                // Same normalisation as the key: truncated or zero-padded to exactly 8 bytes.
                int sLength = value == null ? 0: (value.Length < 8 ? value.Length: 8);
                for (int i = 0; i < sLength; i++)
                    m_IV[i] = value[i];
                for (int i = sLength; i < 8; i++)
                    m_IV[i] = 0;
            }
        }

        /// <summary>
        /// 使用密钥和初始值对数据进行加密
        /// </summary>
        /// <param name="data">要加密的数据</param>
        /// <returns>加密后的数据</returns>
        public byte[] Encrypt(byte[] data)
        {
            byte[] rData;
            bool bInvalid = data == null;
            if (bInvalid)
            {
                rData = null;
                return null;
            }
            try
            {
                // A new provider per call uses the platform defaults of CBC mode with PKCS7
                // padding.
                DESCryptoServiceProvider provider
                    = new DESCryptoServiceProvider();
                provider.Key = m_Key;
                provider.IV = m_IV;
                MemoryStream stream = new MemoryStream();
                CryptoStream enStream = new CryptoStream(stream,
                    provider.CreateEncryptor(), CryptoStreamMode.Write);
                enStream.Write(data, 0, data.Length);
                // Writes the final padded block; without it the last partial block would be
                // missing. With PKCS7 the output is the input length rounded up to the next
                // multiple of 8, so 10 bytes become 16 and 8 bytes also become 16.
                enStream.FlushFinalBlock();
                rData = stream.ToArray();
                stream.Close();
            }
            catch
            {
                // Any exception yields null, the same result as null input, so callers cannot tell
                // the two cases apart.
                rData = null;
            }
            return rData;
        }

        /// <summary>
        /// 使用密钥和初始值对数据进行解密
        /// </summary>
        /// <param name="data">要解密的数据</param>
        /// <returns>解密后的数据</returns>
        public byte[] Decrypt(byte[] data)
        {
            byte[] rData;
            bool bInvalid = data == null;
            if (bInvalid)
            {
                rData = null;
                return null;
            }
            try
            {
                DESCryptoServiceProvider provider
                    = new DESCryptoServiceProvider();
                provider.Key = m_Key;
                provider.IV = m_IV;
                MemoryStream stream = new MemoryStream();
                CryptoStream enStream = new CryptoStream(stream,
                    provider.CreateDecryptor(), CryptoStreamMode.Write);
                enStream.Write(data, 0, data.Length);
                // Checks and strips the padding. If the key, IV or data do not match, the
                // exception raised here is caught below and the method returns null.
                enStream.FlushFinalBlock();
                rData = stream.ToArray();
                stream.Close();
            }
            catch
            {
                rData = null;
            }
            return rData;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="key">密钥</param>
        /// <param name="iv">初始值</param>
        /// <param name="data">要加密的数据</param>
        /// <returns>加密后的数据</returns>
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            // Key and IV pass through the property setters, so arrays of any length (or null) are
            // normalised to 8 bytes before use.
            DESCodex cryp = new DESCodex();
            cryp.Key = key;
            cryp.IV = iv;
            return cryp.Encrypt(data);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="key">密钥</param>
        /// <param name="iv">初始值</param>
        /// <param name="data">要解密的数据</param>
        /// <returns>解密后的数据</returns>
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            // Mirrors the static Encrypt; the same key and IV must be supplied to recover the
            // data.
            DESCodex cryp = new DESCodex();
            cryp.Key = key;
            cryp.IV = iv;
            return cryp.Decrypt(data);
        }
    }

    /// <summary>
    /// Base64字符串编码解码类
    /// </summary>
    public class Base64Codex
    {
        /// <summary>
        /// 对字节数组进行Base64编码
        /// </summary>
        /// <param name="data">要转化为字符串的字节数组</param>
        /// <returns>数据的字符串形式</returns>
        public static string Encode(byte[] data)
        {
            string str;
            bool bInvalid = data == null;
            if (bInvalid)
            {
                str = null;
                return null;
            }
            // Standard Base64 with '=' padding; an empty array gives an empty string.
            str = Convert.ToBase64String(data);
            return str;
        }

        /// <summary>
        /// 对字符串进行Base64编码
        /// </summary>
        /// <param name="data">要转化为Base64字符串的字符串</param>
        /// <returns>转化后的Base64字符串</returns>
        public static string Encode(string data)
        {
            string str;
            try
            {
                // Null and empty both return an empty string, unlike the byte-array overload,
                // which returns null for null.
                bool isNull = string.IsNullOrEmpty(data);
                if (isNull)
                {
                    str = string.Empty;
                    return str;
                }
                // The text is encoded as UTF-8, then '+' becomes '.' and '/' becomes '*'. For
                // example, "~~~" encodes to "fn5+", which is returned as "fn5.".
                str = Encode(Encoding.UTF8.GetBytes(data))
                    .Replace('+', '.').Replace('/', '*');
            }
            catch
            {
                str = null;
            }
            return str;
        }

        /// <summary>
        /// 对Base64字符串进行解码
        /// </summary>
        /// <param name="data">要解码的Base64字符串</param>
        /// <returns>解码后的字符数组</returns>
        public static byte[] Decode(string data)
        {
            bool bInvalid = data == null;
            if (bInvalid)
            {
                return null;
            }
            byte[] s;
            try
            {
                // Accepts only standard Base64 characters; malformed input throws here and is
                // returned as null.
                s = Convert.FromBase64String(data);
            }
            catch
            {
                s = null;
            }
            return s;
        }
    }
}
