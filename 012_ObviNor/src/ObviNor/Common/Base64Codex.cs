using System;

namespace ObviNor.Common
{
    public class Base64Codex
    {
        /// <summary>
        /// 将指定的字节数组的值转换为它的等效 base-64 编码字符串表示形式。
        /// </summary>
        /// <param name="data">字节类型的一个数组。</param>
        /// <returns>返回 base-64 编码的字符串。</returns>
        public static string Encode(byte[] data)
        {
            string output = data == null ? null : Convert.ToBase64String(data);
            return output;
        }
        /// <summary>
        /// 将指定的字符串（它将二进制数据编码为 base-64 数字）转换为等效的 8 位无符号整数数组。
        /// </summary>
        /// <param name="data">base-64 编码的字符串。</param>
        /// <returns>返回字节类型的一个数组。</returns>
        public static byte[] Decode(string data)
        {
            byte[] output;
            if (data == null)
            {
                output = null;
            }
            else
            {
                try { output = Convert.FromBase64String(data); }
                catch { output = null; }
            }
            return output;
        }
    }
}
