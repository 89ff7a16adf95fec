/*
 * Wraps Convert's Base64 methods so neither direction throws: a null argument yields null, and
 * Decode also returns null for text that is not valid Base64, so null is the only failure signal.
 */
#define release
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ObdaRa.Code
{
    public class Base64Codex
    {
        public static string Encode(byte[] data)
        {
            bool num = (data == null);
            string result = null;
            if (num)
            {
                result = null;
            }
            else
            {
                result = Convert.ToBase64String(data);
            }
            return result;
        }
        public static byte[] Decode(string data)
        {
            bool num = ((object)data == null);
            byte[] result = null;
            if (num)
            {
                result = null;
            }
            else
            {
                // Any exception from the parse, such as bad characters or a wrong length, is
                // caught and turned into null.
                try
                {
                    result = Convert.FromBase64String(data);
                }
                catch
                {
                    result = null;
                }
            }
            return result;
        }
    }
}
