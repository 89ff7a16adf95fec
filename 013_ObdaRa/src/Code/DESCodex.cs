/*
 * Wraps DES encryption and decryption around an 8-byte key and an 8-byte IV held by each instance.
 * The Key and IV setters normalise any input to exactly 8 bytes. The instance Encrypt and Decrypt
 * methods push the whole input through a CryptoStream into memory and return the result. The
 * static overloads build a throwaway instance, set both values, then call the matching instance
 * method.
 */
using System.Linq;
using System.IO;
using System.Security.Cryptography;

namespace ObdaRa.Code
{
    /// <summary>
    /// DES对称加解密算法
    /// </summary>
    public class DESCodex
    {
        /// <summary>
        /// Always exactly 8 bytes; the constructor allocates it and the setter overwrites it in
        /// place, never replacing the array.
        /// </summary>
        private byte[] m_Key;
        private byte[] m_IV;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DESCodex()
        {
            m_Key = new byte[8];
            m_IV = new byte[8];
        }

        /// <summary>
        /// 私钥
        /// </summary>
        public byte[] Key
        {
            // Returns a copy, so a caller that edits the returned array cannot change the key this
            // instance uses.
            get { return m_Key.Clone() as byte[]; }
            // Truncates or zero-pads to 8 bytes: a 12-byte value keeps its first 8 bytes, and a
            // 5-byte value fills bytes 0 to 4 and zeroes bytes 5 to 7.
            set
            {
                //长度检查
                int len = (value == null) ? 0 : ((value.Length < 8) ? value.Length : 8);

                //初始化KEY数组
                for (int i = 0, j = len; i < j; i++)
                    m_Key[i] = value[i];
                // Clears leftover bytes from any earlier assignment; with null, len is 0, so every
                // byte is cleared.
                for (int i = len; i < 8; i++)
                    m_Key[i] = 0;
            }
        }

        /// <summary>
        /// 初始化向量
        /// </summary>
        public byte[] IV
        {
            get { return m_IV.Clone() as byte[]; }
            set
            {
                //长度检查
                int len = (value == null) ? 0 : ((value.Length < 8) ? value.Length : 8);

                //初始化IV数组
                for (int i = 0, j = len; i < j; i++)
                    m_IV[i] = value[i];
                for (int i = len; i < 8; i++)
                    m_IV[i] = 0;
            }
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="data">待加密的数据</param>
        /// <returns>加密后的数据</returns>
        public byte[] Encrypt(byte[] data)
        {
            byte[] buffer = null;
            if (data != null)
            {
                try
                {
                    // DES defaults to CBC mode with PKCS7 padding, so the output is a multiple of
                    // 8 bytes; for example, 13 input bytes give 16, and 16 give 24.
                    DESCryptoServiceProvider s = new DESCryptoServiceProvider();
                    s.Key = m_Key;
                    s.IV = m_IV;
                    using (MemoryStream m = new MemoryStream())
                    {
                        CryptoStream baseCryptoStream = new CryptoStream(m, s.CreateEncryptor(), CryptoStreamMode.Write);
                        baseCryptoStream.Write(data, 0, data.Length);
                        // Emits the padded last block; without this the final partial or padding
                        // block would be missing from m.
                        baseCryptoStream.FlushFinalBlock();
                        // Read only after FlushFinalBlock, so the array holds the complete
                        // ciphertext.
                        buffer = m.ToArray();
                        m.Close();
                    }
                }
                catch
                {}
            }
            else
                buffer = null;

            //返回结果
            return buffer;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="data">待解密的数据</param>
        /// <returns>解密后的数据</returns>
        public byte[] Decrypt(byte[] data)
        {
            // Stays null when data is null or when decryption throws, such as on a wrong key or
            // bad padding; the empty catch turns those failures into a null return.
            byte[] buffer = null;
            if (data != null)
            {
                try
                {
                    DESCryptoServiceProvider s = new DESCryptoServiceProvider();
                    s.Key = m_Key;
                    s.IV = m_IV;
                    using (MemoryStream m = new MemoryStream())
                    {
                        CryptoStream baseCryptoStream = new CryptoStream(m, s.CreateDecryptor(), CryptoStreamMode.Write);
                        baseCryptoStream.Write(data, 0, data.Length);
                        // Checks and strips the padding here, so a corrupt or mismatched input
                        // throws at this call and ends in a null return.
                        baseCryptoStream.FlushFinalBlock();
                        buffer = m.ToArray();
                        m.Close();
                    }
                }
                catch
                {}
            }
            else
                buffer = null;

            //返回结果
            return buffer;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="key">KEY</param>
        /// <param name="iv">向量</param>
        /// <param name="data">待加密的数据</param>
        /// <returns>加密后的数据</returns>
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            //构造类
            DESCodex DES = new DESCodex();

            //设置密钥和加密向量
            DES.IV = iv;
            // Order relative to the IV assignment does not matter, since the two arrays are
            // independent.
            DES.Key = key;

            //加解密数据
            return DES.Encrypt(data);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="key">KEY</param>
        /// <param name="iv">向量</param>
        /// <param name="data">待解密的数据</param>
        /// <returns>解密后的数据</returns>
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            //构造类
            DESCodex DES = new DESCodex();

            //设置密钥和加密向量
            DES.IV = iv;
            DES.Key = key;

            //加解密数据
            return DES.Decrypt(data);
        }

    }
}
