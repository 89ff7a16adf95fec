/*
 * Encrypts and decrypts byte arrays with DES, using a key and IV held by the instance. Key and IV
 * are kept as 8-byte arrays that are filled by copying or zero-padding whatever the caller
 * supplies. Each Encrypt or Decrypt call builds a fresh DESCryptoServiceProvider from them and
 * pushes the data through a CryptoStream into memory. The static overloads create a throwaway
 * instance, set its Key and IV, and delegate to the instance methods. Null input and failures
 * return null rather than throwing.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace LRSystemConfig
{
    public class DESCodex
    {
        /// <summary>
        /// Allocated once at 8 bytes and only overwritten in place, so the length DES needs holds
        /// on every call.
        /// </summary>
        private byte[] m_Key;
        private byte[] m_IV;

        public DESCodex()
        {
            m_Key = new byte[8];
            m_IV  = new byte[8];
        }

        /// <summary>
        /// 加密密钥
        /// </summary>
        public byte[] Key
        {
            get
            {
                // Returns a copy, so changing the returned array leaves the stored key unchanged.
                return (byte[])m_Key.Clone();
            }
            set
            {
                // Copies at most 8 bytes and zeroes the rest: a 5-byte value fills positions 0-4
                // and clears 5-7, a 12-byte value keeps its first 8, and null clears all 8.
                int count = (value == null) ? 0 : ((value.Length < 8) ? value.Length : 8);
                for (int i = 0; i < count; i++)
                    m_Key[i] = value[i];
                for (int i = count; i < 8; i++)
                    m_Key[i] = 0;
            }
        }

        /// <summary>
        /// 初始化向量
        /// </summary>
        public byte[] IV
        {
            get
            {
                return (byte[])m_IV.Clone();
            }
            set
            {
                // Same copy-and-pad rule as Key.
                int count = (value == null) ? 0 : ((value.Length < 8) ? value.Length : 8);
                for (int i = 0; i < count; i++)
                    m_IV[i] = value[i];
                for (int i = count; i < 8; i++)
                    m_IV[i] = 0;
            }
        }

        /// <summary>
        /// 加密字节数组，返回byte[]，不进行base64编码
        /// </summary>
        /// <param name="data">待加密数据</param>
        /// <returns>byte[]，加密后的数据，出错后返回null</returns>
        public  byte[] Encrypt(byte[] data)
        {
            if (data == null)
                return null;
            
            byte[] res = null;

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                CryptoStream cs = null;
                des.Key = m_Key;
                des.IV  = m_IV;

                MemoryStream mStream = new MemoryStream();
                
                cs = new CryptoStream(mStream, des.CreateEncryptor(), CryptoStreamMode.Write);  
                
                cs.Write(data, 0, data.Length);
                // Writes the last block with padding; under the default PKCS7 padding a 10-byte
                // input yields 16 bytes and a 16-byte input yields 24.
                cs.FlushFinalBlock();
                
                res = mStream.ToArray();
                
                mStream.Close();
            }
            catch { }

            return res;
        }

        public  byte[] Decrypt(byte[] data)
        {
            if (data == null)
                return null;
            
            byte[] res = null;

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                CryptoStream cs = null;
                des.Key = m_Key;
                des.IV = m_IV;

                MemoryStream mStream = new MemoryStream();
                
                cs = new CryptoStream(mStream, des.CreateDecryptor(), CryptoStreamMode.Write);
                
                cs.Write(data, 0, data.Length);
                // Strips the padding; a wrong key, wrong IV or damaged data usually fails the
                // padding check here and throws, which leads to a null result.
                cs.FlushFinalBlock();

                res =mStream.ToArray();
                
                mStream.Close();
            }
            catch (Exception e)
            {
                // The exception text is passed to MyDeBug.debug, and the method still returns
                // null.
                MyDeBug.debug(e.ToString());
            }

            return res;
        }

        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            byte[] res;

            DESCodex codex = new DESCodex();

            codex.Key = key;
            codex.IV = iv;
            res = codex.Encrypt(data);

            return res;
        }

        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            byte[] res;

            DESCodex codex = new DESCodex();

            codex.Key = key;
            codex.IV = iv;
            res = codex.Decrypt(data);

            return res;
        }
    }
}
