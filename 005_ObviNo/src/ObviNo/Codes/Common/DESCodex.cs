/*
 * Encrypts and decrypts byte arrays with DES using an 8-byte key and IV held by the instance; the
 * static helpers build a throwaway instance, set both, and run one operation. The setters
 * normalize input to exactly 8 bytes, and the getters return copies so callers cannot alter the
 * stored arrays. Both operations stream data through a CryptoStream into memory and yield null on
 * null input or any failure.
 */
using System.IO;
using System.Security.Cryptography;

namespace ObviNo.Codes.Common
{
    public class DESCodex
    {
        private byte[] m_Key;
        private byte[] m_IV;

        public DESCodex()
        {
            m_Key = new byte[8];
            m_IV = new byte[8];
        }

        public byte[] Key
        {
            get
            {
                return (byte[])m_Key.Clone();
            }
            set
            {
                // Clearing first means a shorter or null value leaves zeros in the remaining
                // bytes, e.g. a 5-byte value gives those 5 bytes then 3 zeros; bytes past the
                // eighth are ignored.
                for (int i = 0; i < 8; i++)
                {
                    m_Key[i] = 0;
                }

                int len = (value == null ? 0 : (value.Length >= 8 ? 8 : value.Length));

                for (int i = 0; i < len; i++)
                {
                    m_Key[i] = value[i];
                }
            }
        }

        public byte[] IV
        {
            get
            {
                return (byte[])m_IV.Clone();
            }
            set
            {
                // Same 8-byte normalization as Key: zero-fill, then copy at most 8 bytes.
                for (int i = 0; i < 8; i++)
                {
                    m_IV[i] = 0;
                }

                int len = (value == null ? 0 : (value.Length >= 8 ? 8 : value.Length));

                for (int i = 0; i < len; i++)
                {
                    m_IV[i] = value[i];
                }
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                byte[] result = null;

                try
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Key = m_Key;
                    des.IV = m_IV;

                    using (MemoryStream ms = new MemoryStream())
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        // FlushFinalBlock writes the padded last block, so ToArray must come after
                        // it; with the default PKCS7 padding, 10 input bytes come out as 16.
                        cs.FlushFinalBlock();

                        result = ms.ToArray();
                    }
                }
                catch { }

                // Any exception in setup or encryption is swallowed, so null here means failure.
                return result;
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                byte[] result = null;

                try
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Key = m_Key;
                    des.IV = m_IV;

                    using (MemoryStream ms = new MemoryStream())
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        // Padding is checked and stripped when the final block is flushed, so a
                        // wrong key, IV or corrupted data can throw here and the method returns
                        // null.
                        cs.FlushFinalBlock();

                        result = ms.ToArray();
                    }
                }
                catch { }

                return result;
            }
        }

        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex cry = new DESCodex();
            cry.Key = key;
            cry.IV = iv;

            byte[] result = cry.Encrypt(data);

            return result;
        }

        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex cry = new DESCodex();
            cry.Key = key;
            cry.IV = iv;

            byte[] result = cry.Decrypt(data);

            return result;
        }
    }
}
