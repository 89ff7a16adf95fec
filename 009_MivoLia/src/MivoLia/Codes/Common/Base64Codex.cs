/*
 * Converts byte arrays and UTF-8 text to Base64 strings, and Base64 strings back to bytes,
 * returning null or empty results instead of throwing on null or malformed input.
 */
using System;
using System.Text;

namespace MivoLia.Codes.Common
{
    public class Base64Codex
    {
        public static string Encode(byte[] data)
        {
            string r = null;
            if(data!=null)
                r = System.Convert.ToBase64String(data);
            return r;
        }
        public static string Encode(string data)
        {
            string r = null;
            try
            {
                // Null or empty text gives an empty string; other text is UTF-8 encoded and
                // Base64ed, then '+' becomes '.' and '/' becomes '*', so output such as "ab+/"
                // becomes "ab.*".
                if(string.IsNullOrEmpty(data))
                    r = string.Empty;
                else
                    r = Codes.Common.Base64Codex.Encode(Encoding.UTF8.GetBytes(data)).Replace('+', '.').Replace('/', '*');
            }
            catch
            {
                r = null;
            }
            return r;
        }
        public static byte[] Decode(string data)
        {
            byte[] r = null;
            try
            {
                // FromBase64String throws on null or malformed text, and the catch turns that into
                // null.
                r = System.Convert.FromBase64String(data);
            }
            catch
            {
                r = null;
            }
            return r;
        }
    }
}
