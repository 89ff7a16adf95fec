/*
 * Encrypts and decrypts byte arrays with DES, using an 8-byte key and IV held in the instance. The
 * setters copy up to 8 bytes and zero the rest. Each Encrypt or Decrypt call builds a fresh
 * provider from the key and IV and streams the data through it into memory. Null input or any
 * exception gives null. The static overloads set up a throwaway instance and delegate to it.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public class DESCodex
{
    /// <summary>
    /// Fixed at 8 bytes; the setters overwrite these arrays in place rather than replacing them.
    /// </summary>
    private byte[] m_Key;
    private byte[] m_IV;
    public DESCodex()
    {
        m_Key = new Byte[8];
        m_IV = new Byte[8];
    }

    public byte[] Key
    {
        get
        {
            // Returns a copy, so callers cannot alter the stored key through the returned array.
            return (byte[])(m_Key.Clone());
        }

        set
        {
            // Example: a 5-byte value fills bytes 0–4 and zeros 5–7; a 12-byte value keeps bytes
            // 0–7; null leaves KeyLength at 0 and zeros all eight.
            int KeyLength = 0;
            if (value != null)
                if (value.Length >= 8)
                    KeyLength = 8;
                else
                    KeyLength = value.Length;
            int i;
            for (i = 0; i < KeyLength; i++)
            {
                m_Key[i] = value[i];
            }
            for (int j = i; j < 8; j++)
            {
                m_Key[j] = 0;
            }
        }
    }

    public byte[] IV
    {
        get
        {
            return (byte[])(m_IV.Clone());
        }

        set
        {
            int IVLength = 0;
            if (value != null)
                if (value.Length >= 8)
                    IVLength = 8;
                else
                    IVLength = value.Length;
            int i;
            for (i = 0; i < IVLength; i++)
            {
                m_IV[i] = value[i];
            }
            for (int j = i; j < 8; j++)
            {
                m_IV[j] = 0;
            }
        }
    }
    public byte[] Encrypt(byte[] data)
    {
        byte[] retdata;
        if (data != null)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Key = m_Key;
                des.IV = m_IV;
                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, des.CreateEncryptor(), CryptoStreamMode.Write);
                csEncrypt.Write(data, 0, data.Length);
                // Writes the final padded block; with the provider's default padding, 5 input
                // bytes give 8 output bytes and 8 give 16.
                csEncrypt.FlushFinalBlock();
                retdata = msEncrypt.ToArray();
                msEncrypt.Close();
                return retdata;
            }
            catch
            {
            }
        }
        else
        {
            return null;
        }

        // Reached only after an exception was caught, so failure looks the same as null input.
        return null;
    }

    public byte[] Decrypt(byte[] data)
    {
        byte[] rdata;
        if (data != null)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                des.Key = m_Key;
                des.IV = m_IV;
                MemoryStream msDecrypt = new MemoryStream();
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, des.CreateDecryptor(),
                        CryptoStreamMode.Write);
                csDecrypt.Write(data, 0, data.Length);
                // Padding is checked here, so a wrong key or IV or corrupt data usually throws,
                // and Decrypt then returns null.
                csDecrypt.FlushFinalBlock();
                rdata = msDecrypt.ToArray();
                msDecrypt.Close();
                return rdata;
            }
            catch
            {
            }
        }
        else
        {
            return null;
        }

        return null;
    }


    public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
    {
        DESCodex d = new DESCodex();
        d.Key = key;
        d.IV = iv;
        byte[] retvlue = (byte[])d.Encrypt(data);
        return retvlue;
    }
    public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
    {
        DESCodex d = new DESCodex();
        // Order does not matter, since the two setters write separate arrays.
        d.IV = iv;
        d.Key = key;
        byte[] retvlue = (byte[])d.Decrypt(data);
        return retvlue;
    }
}
