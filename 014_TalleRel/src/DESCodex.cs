/*
 * Encrypts and decrypts byte arrays with DES in the provider's default mode and padding, using an
 * 8-byte key and IV held by the instance. The Key and IV setters copy at most eight bytes and fill
 * the rest with zeros. The getters return copies, so callers cannot change the stored arrays. Each
 * Encrypt or Decrypt call builds a new provider from the current key and IV. The static overloads
 * set both values on a fresh instance, then call the matching instance method.
 */
using System.IO;
using System.Security.Cryptography;

public class DESCodex
{
	// Fields
	private byte[] rgbKey;

	private byte[] rgbIV;

	public DESCodex()
	{
		rgbKey = new byte[8];
		rgbIV = new byte[8];
	}

	public byte[] Key
	{
		get
		{
			return (byte[])rgbKey.Clone();
		}
		set
		{
			// Example: a 12-byte value keeps its first 8 bytes, a 3-byte value zero-fills bytes 3
			// to 7, and null zeroes all eight.
			int length = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
			int i;
			for (i = 0; i < length; i++)
			{
				rgbKey[i] = value[i];
			}
			for (i = length; i < 8; i++)
			{
				rgbKey[i] = 0;
			}
		}
	}

	public byte[] IV
	{
		get
		{
			return (byte[])rgbIV.Clone();
		}
		set
		{
			// Same truncate-or-pad rule as Key.
			int length = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
			int i;
			for (i = 0; i < length; i++)
			{
				rgbIV[i] = value[i];
			}
			for (i = length; i < 8; i++)
			{
				rgbIV[i] = 0;
			}
		}
	}

	// Encrypt
	public byte[] Encrypt(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		MemoryStream memoryStream = null;
		CryptoStream cryptoStream = null;
		byte[] array = null;
		try
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			dESCryptoServiceProvider.Key = rgbKey;
			dESCryptoServiceProvider.IV = rgbIV;
			memoryStream = new MemoryStream();
			cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(data, 0, data.Length);
			// Writes the final padded block; without it the last partial block would be missing
			// from the output.
			cryptoStream.FlushFinalBlock();
			array = memoryStream.ToArray();
			memoryStream.Close();
		}
		catch
		{
		}
		return array;
	}

	// Decrypt
	public byte[] Decrypt(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		MemoryStream memoryStream = null;
		CryptoStream cryptoStream = null;
		byte[] array = null;
		try
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			dESCryptoServiceProvider.Key = rgbKey;
			dESCryptoServiceProvider.IV = rgbIV;
			memoryStream = new MemoryStream();
			cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(data, 0, data.Length);
			cryptoStream.FlushFinalBlock();
			array = memoryStream.ToArray();
			memoryStream.Close();
		}
		catch
		{
		}
		// Null when any step throws, such as a wrong key or damaged ciphertext.
		return array;
	}

	// Encrypt (static)
	public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
	{
		DESCodex dESCodex = new DESCodex();
		dESCodex.Key = key;
		dESCodex.IV = iv;
		return dESCodex.Encrypt(data);
	}

	// Decrypt (static)
	public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
	{
		DESCodex dESCodex = new DESCodex();
		dESCodex.Key = key;
		dESCodex.IV = iv;
		return dESCodex.Decrypt(data);
	}
}
