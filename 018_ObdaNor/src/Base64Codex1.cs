/*
 * Wraps Convert's Base64 methods so that a null input gives null back and a malformed string
 * decodes to null instead of throwing.
 */
using System;

namespace ObdaNor
{
    public class Base64Codex1
    {
        /// <summary>
        /// Encodes the specified octets.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string Encode(byte[] data)
        {
            if (data == null) return null;
            string sm = Convert.ToBase64String(data);
            return sm;
        }

        /// <summary>
        /// Decodes the specified string.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public static byte[] Decode(string data)
        {
            if (data == null) return null;
            byte[] decodedBytes = null;
            try
            {
                // FromBase64String throws a FormatException on a bad length or bad characters; the
                // catch turns that into null, so callers cannot tell null input from malformed
                // input.
                decodedBytes = Convert.FromBase64String(data);
            }
            catch
            {
                decodedBytes = null;
            }
            return decodedBytes;
        }
    }
}
