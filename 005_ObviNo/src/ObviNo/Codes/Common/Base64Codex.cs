/*
 * Converts byte arrays to and from Base64 text with the framework's Convert class, passing null
 * through as null.
 */
using System;

namespace ObviNo.Codes.Common
{
    public class Base64Codex
    {
        public static string Encode(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                return Convert.ToBase64String(data);
            }
        }

        public static byte[] Decode(string data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                byte[] result = null;
                // Malformed input, such as a bad length or a character outside the Base64
                // alphabet, makes FromBase64String throw; the caller gets null instead.
                try
                {
                    result = Convert.FromBase64String(data);
                }
                catch (Exception)
                {
                    result = null;
                }
                return result;
            }
        }
    }
}
