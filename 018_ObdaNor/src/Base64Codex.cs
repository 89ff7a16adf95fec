/*
 * Thin wrappers over Convert's Base64 routines that return null instead of throwing on null or bad
 * input. Byte arrays encode to standard Base64. Strings are UTF-8 encoded, and then '+' becomes
 * '.' and '/' becomes '*'.
 */
using System;
using System.Text;

namespace ObdaNor
{
    public class Base64Codex
    {
        public static string Encode(byte[] data)
        {
            String result = String.Empty;

            // A null array gives null, but an empty array gives an empty string.
            if (data == null)
            {
                result = null;

                return result;
            }

            result = Convert.ToBase64String(data);

            return result;
        }

        public static string Encode(String data)
        {
            String result = String.Empty;

            try
            {
                // Null and empty strings both give an empty string, so this overload returns null
                // only if encoding throws.
                if (String.IsNullOrEmpty(data))
                {
                    result = String.Empty;
                }
                else
                {
                    result = Convert.ToBase64String(Encoding.UTF8.GetBytes(data)).Replace('+', '.').Replace('/', '*');
                }
            }
            catch
            {
                result = null;
            }

            return result;
        }

        public static byte[] Decode(String data)
        {
            Byte[] result = null;

            if (data == null)
            {
                result = null;

                return result;
            }

            try
            {
                // A bad length or a character outside the standard alphabet makes this throw, and
                // the catch below turns that into null.
                result = Convert.FromBase64String(data);
            }
            catch
            {
                result = null;
            }

            return result;
        }
    }
}
