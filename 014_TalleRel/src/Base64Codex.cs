/*
 * Wraps Convert to turn bytes into Base64 text and back, returning null for null input.
 */
using System;

public class Base64Codex
{
	// Encode
	public static string Encode(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		return Convert.ToBase64String(data);
	}

	// Decode
	public static byte[] Decode(string data)
	{
		if (data == null)
		{
			return null;
		}
		byte[] result;
		try
		{
			result = Convert.FromBase64String(data);
		}
		catch
		{
			// Malformed input gives null.
			result = null;
		}
		return result;
	}
}
