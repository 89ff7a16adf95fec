/*
 * Converts between byte arrays, strings and base64 text through static wrappers around Convert.
 * The string encoder base64-encodes the UTF-8 bytes through the byte overload, then swaps '+' for
 * '.' and '/' for '*'; Decode accepts only standard base64 and does not undo that swap.
 */
using System;
using System.Text;

namespace LRSystemConfig
{
    /// <summary>
    /// base64编码工具类
    /// </summary>
    public class Base64Codex
    {
        /// <summary>
        /// 编码二进制数组到base64
        /// </summary>
        /// <param name="data">要编码的二进制数组</param>
        /// <returns>base64字符串</returns>
        public static string Encode(byte[] data)
        {
            if (data == null)
                return null;                
            else
                return Convert.ToBase64String(data);
        }

        /// <summary>
        /// 编码字符串到base64
        /// </summary>
        /// <param name="data">要编码的字符串</param>
        /// <returns>base64字符串</returns>
        public static string Encode(string data)
        {
            string res;

            try
            {
                // Null and empty both give String.Empty; "hi" becomes UTF-8 bytes 68 69 and
                // encodes to "aGk=", which has nothing to swap. Any exception makes the result
                // null.
                if (!String.IsNullOrEmpty(data))
                    res = Encode(Encoding.UTF8.GetBytes(data)).Replace('+', '.').Replace('/', '*');
                else
                    res = String.Empty;
            }
            catch { res = null; }

            return res;
        }

        /// <summary>
        /// 解码base64为二进制数组
        /// </summary>
        /// <param name="data">base64字符串</param>
        /// <returns>byte[]</returns>
        public static byte[] Decode(string data)
        {
            if (data == null)
                return null;
            else
                try
                {
                    // Malformed input, including a string holding '.' or '*', throws here and
                    // comes back as null.
                    return Convert.FromBase64String(data);
                }
                catch { return null; }
        }
    }

}
