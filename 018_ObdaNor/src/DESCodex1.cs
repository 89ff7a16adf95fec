/*
 * Encrypts and decrypts byte arrays with DES using an 8-byte key and IV held by each instance. The
 * Key and IV setters copy caller data into fixed buffers, and the instance Encrypt and Decrypt
 * methods hand those buffers to a new DES provider on each call. The static overloads build a
 * throwaway instance, set its key and IV, and delegate to the instance methods. A null return
 * means the input was null or the operation threw.
 */
using System.Security.Cryptography;
using System.IO;
using System.Runtime.CompilerServices;

namespace ObdaNor
{
    public class DESCodex1
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DESCodex1()
        {
            // Both buffers are created once at 8 bytes, the DES key and block size. The setters
            // overwrite them in place, so their length stays 8 for the object's lifetime.
            this.m_Key = new byte[8];
            this.m_IV = new byte[8];
        }

        // Fields
        private byte[] m_IV;
        private byte[] m_Key;

        // Properties
        public byte[] Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns a copy, so a caller that edits the result does not change the key used
                // by Encrypt and Decrypt.
                return ((byte[])this.m_Key.Clone());
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Copies at most 8 bytes and zero-fills the rest. A 5-byte value keeps bytes 0–4
                // and sets 5–7 to zero, a 12-byte value keeps only its first 8 bytes, and null
                // gives all zeros.
                int length = (value == null) ? 0 : ((value.Length >= 8) ? 8 : value.Length);
                for (int i = 0; i < length; i++)
                {
                    this.m_Key[i] = value[i];
                }
                for (int i = length; i < 8; i++)
                {
                    this.m_Key[i] = 0;
                }
            }
        }

        public byte[] IV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((byte[])this.m_IV.Clone());
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same normalization as Key, so the IV is always 8 bytes, either truncated or
                // zero-padded.
                int length = (value == null) ? 0 : ((value.Length >= 8) ? 8 : value.Length);
                for (int i = 0; i < length; i++)
                {
                    this.m_IV[i] = value[i];
                }
                for (int i = length; i < 8; i++)
                {
                    this.m_IV[i] = 0;
                }
            }
        }

        // Methods
        // 手动加密数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Encrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] array = null;
            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            try
            {
                // The provider's defaults are CBC mode and PKCS7 padding, so output is a whole
                // number of 8-byte blocks. For example, 10 input bytes give 16, and 16 input bytes
                // give 24 because a full padding block is added.
                DESCryptoServiceProvider sCryptoServiceProvider = new DESCryptoServiceProvider();
                sCryptoServiceProvider.Key = this.m_Key;
                sCryptoServiceProvider.IV = this.m_IV;
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream(memoryStream, sCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                // Writes the final padded block; without this call the last block would never
                // reach memoryStream.
                cryptoStream.FlushFinalBlock();
                array = memoryStream.ToArray();
                memoryStream.Close();
            }
            catch
            {
            }
            // Any exception from the provider or the streams leaves array null, so callers cannot
            // tell a failure from a null input.
            return array;
        }

        // 手动解密数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Decrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] array = null;
            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            try
            {
                DESCryptoServiceProvider sCryptoServiceProvider = new DESCryptoServiceProvider();
                sCryptoServiceProvider.Key = this.m_Key;
                sCryptoServiceProvider.IV = this.m_IV;
                memoryStream = new MemoryStream();
                // Uses a decryptor built from the same key and IV, so it reverses Encrypt only
                // when both match the values used to encrypt.
                cryptoStream = new CryptoStream(memoryStream, sCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                // Checks and strips the padding. Input whose length is not a multiple of 8, or a
                // mismatched key, usually throws here, and the catch turns that into a null
                // result.
                cryptoStream.FlushFinalBlock();
                array = memoryStream.ToArray();
                memoryStream.Close();
            }
            catch
            {
            }
            return array;
        }

        // 数据加密
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            // A fresh instance per call means the key and IV go through the same 8-byte truncation
            // and padding, and no state is shared between calls.
            DESCodex1 dESCodex1 = new DESCodex1();
            dESCodex1.Key = key;
            dESCodex1.IV = iv;
            byte[] array2 = dESCodex1.Encrypt(data);
            return array2;
        }

        // 数据解密
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex1 dESCodex1 = new DESCodex1();
            dESCodex1.Key = key;
            dESCodex1.IV = iv;
            byte[] array2 = dESCodex1.Decrypt(data);
            return array2;
        }
    }
}
