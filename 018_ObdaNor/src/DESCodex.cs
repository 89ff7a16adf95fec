/*
 * DES encryption and decryption of whole byte arrays, using a key and IV that are each held in a
 * fixed 8-byte buffer. The setters copy in at most 8 bytes and zero-fill the rest, and the getters
 * hand out copies. Each Encrypt or Decrypt call builds a fresh provider from the current buffers,
 * so a change to Key or IV affects only later calls. The static overloads configure a new instance
 * for one call. Errors come back as null.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace ObdaNor
{
    public class DESCodex
    {
        /// <summary>
        /// Always 8 bytes, the DES key size. The Key setter overwrites it in place.
        /// </summary>
        private Byte[] m_Key;

        private Byte[] m_IV;

        public DESCodex()
        {
            m_Key = new Byte[8];

            m_IV = new Byte[8];
        }

        // property
        public Byte[] Key
        {
            get
            {

                // Returns a copy, so changes made by the caller never reach the stored key.
                return (Byte[])m_Key.Clone();
            }
            set
            {
                // Null counts as length 0 and zeroes every byte. A 5-byte value fills bytes 0–4
                // and zeroes 5–7, and a 12-byte value keeps only its first 8 bytes.
                int max = value != null ? value.Length : 0;

                max = (max < 8) ? max : 8;

                for (int i = 0; i < max; i++)
                {
                    m_Key[i] = value[i];
                }

                for (int i = max; i < 8; i++)
                {
                    m_Key[i] = (Byte)0;
                }
            }
        }

        // property
        public Byte[] IV
        {
            get
            {
                return (Byte[])m_IV.Clone();
            }
            set
            {
                // Follows the same truncate-or-zero-pad rule as Key.
                int max = value != null ? value.Length : 0;

                max = (max < 8) ? max : 8;

                for (int i = 0; i < max; i++)
                {
                    m_IV[i] = value[i];
                }

                for (int i = max; i < 8; i++)
                {
                    m_IV[i] = (Byte)0;
                }
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            byte[] result = null;

            if (data == null)
            {
                return null;
            }

            try
            {
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

                DES.Key = m_Key;

                DES.IV = m_IV;

                MemoryStream ms = new MemoryStream();

                CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(), CryptoStreamMode.Write);

                cs.Write(data, 0, data.Length);

                // Emits the final padded block. With the provider's default CBC mode and PKCS7
                // padding, 10 input bytes give 16 output bytes and 16 give 24.
                cs.FlushFinalBlock();

                result = (byte[])ms.ToArray();

                ms.Close();
            }
            catch
            {
            }

            // Stays null if any step above threw.
            return result;
        }

        public Byte[] Decrypt(Byte[] data)
        {
            Byte[] result = null;

            if (data == null)
            {
                return null;
            }

            try
            {
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

                DES.Key = m_Key;

                DES.IV = m_IV;

                MemoryStream ms = new MemoryStream();

                CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);

                cs.Write(data, 0, data.Length);

                // Checks and strips the padding. A wrong key or IV, or a length that is not a
                // multiple of 8, makes this throw, so the error is logged and null is returned.
                cs.FlushFinalBlock();

                result = (byte[])ms.ToArray();

                ms.Close();
            }
            catch (Exception e)
            {
                MyDebug.debug(e.ToString());
            }

            return result;
        }

        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            // A new instance, so this call shares no key or IV state with any other instance.
            DESCodex des = new DESCodex();

            des.Key = key;

            des.IV = iv;

            byte[] result = (byte[])des.Encrypt(data);

            return result;
        }

        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex des = new DESCodex();

            des.Key = key;

            des.IV = iv;

            byte[] result = (byte[])des.Decrypt(data);

            return result;
        }
    }
}
