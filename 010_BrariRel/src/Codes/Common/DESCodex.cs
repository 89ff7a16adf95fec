/*
 * Encrypts and decrypts byte arrays with DES, using an 8-byte key and IV held by each instance.
 * The Key and IV setters turn any input into exactly 8 bytes, so Encrypt and Decrypt can pass the
 * fields straight to the provider. The static overloads create a new instance, set both values
 * through those setters, and delegate to it. Both directions return null for null input or when
 * the provider throws.
 */
using System.IO;
using System.Security.Cryptography;

namespace BrariRel.Codes.Common
{
    public class DESCodex
    {
        /// <summary>
        /// Always 8 bytes, zero-filled by the constructor and overwritten in place by the Key
        /// setter.
        /// </summary>
        private byte[] m_Key;
        private byte[] m_IV;

        public DESCodex()
        {
            this.m_Key = new byte[8];
            this.m_IV = new byte[8];
        }

        public byte[] Key
        {
            get
            {
                // Returns a copy so callers cannot change the stored key.
                return (byte[])this.m_Key.Clone();
            }
            set
            {
                // Copies at most 8 bytes and zero-fills the rest: a 5-byte value fills positions
                // 0–4 and zeroes 5–7, a 12-byte value keeps only its first 8, and null zeroes all
                // 8.
                int num = (value == null) ? 0 : ((value.Length >= 8) ? 8 : value.Length);
                for (int i = 0; i < num; i++)
                {
                    this.m_Key[i] = value[i];
                }
                for (int i = num; i < 8; i++)
                {
                    this.m_Key[i] = 0;
                }
            }
        }

        public byte[] IV
        {
            get
            {
                return (byte[])this.m_IV.Clone();
            }
            set
            {
                // Same normalization as the Key setter.
                int num = (value == null) ? 0 : ((value.Length >= 8) ? 8 : value.Length);
                for (int num2 = 0; num2 < num; num2++)
                {
                    this.m_IV[num2] = value[num2];
                }
                for (int num2 = num; num2 < 8; num2++)
                {
                    this.m_IV[num2] = 0;
                }
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] result = null;
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Key = this.m_Key;
                des.IV = this.m_IV;
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                // Writes the padded final block, without which the last partial block would be
                // lost; output rounds up to the next multiple of 8, so both 10 and 8 input bytes
                // give 16.
                cryptoStream.FlushFinalBlock();
                result = memoryStream.ToArray();
                memoryStream.Close();
            }
            catch
            {
            }
            return result;
        }

        public byte[] Decrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] result = null;
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Key = this.m_Key;
                des.IV = this.m_IV;
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                // Checks and strips the padding; a wrong key, a wrong IV or corrupted input throws
                // here, leaving result null.
                cryptoStream.FlushFinalBlock();
                result = memoryStream.ToArray();
                memoryStream.Close();
            }
            catch
            {
            }
            return result;
        }

        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex dESCodex = new DESCodex();
            dESCodex.Key = key;
            dESCodex.IV = iv;
            return dESCodex.Encrypt(data);
        }

        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex dESCodex = new DESCodex();
            dESCodex.Key = key;
            dESCodex.IV = iv;
            return dESCodex.Decrypt(data);
        }
    }
}
