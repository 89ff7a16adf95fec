/*
 * Wraps the framework's Base64 conversion so that null input gives null both ways, and malformed
 * Base64 text decodes to null instead of throwing.
 */
using System;

public class Base64Codex
{
    public static string Encode(byte[] data)
    {
        if (data == null) return null;
        return Convert.ToBase64String(data);
    }

    public static byte[] Decode(string data)
    {
        if (data == null) return null;
        try
        {
            return Convert.FromBase64String(data);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
