/*
 * Parses a decrypted JSON record and rewrites the caller's kind and text in place. An Action of 0
 * sets kind to 1, an Action of 2 sets kind to 3, and any other Action leaves kind as passed in.
 * Text becomes the ExecSQL value. Any exception is swallowed, so text keeps its input when parsing
 * fails.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 腾讯TG平台内容转SWT
    /// </summary>
    public class TencentTGManage
    {
        public TencentTGManage()
        {
        }
        /// <summary>
        /// 机密单位id的公共前缀
        /// </summary>
        public const string TXTGIdentityPrefix = "LRQQA_";
        /// <summary>
        /// 转换腾讯TG平台解密后的内容为标准swt文件格式内容
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="text"></param>
        public static void ConvertContentToSWT(ref int kind, ref string text)
        {
            try {

                var data = JObject.Parse(text);
                if (data == null) {
                    return;
                }
                // A missing Action key throws here and is caught, leaving both arguments
                // untouched.
                bool downOrUpload = data["Action"].ToObject<int>() == 0;
                if (downOrUpload) {
                    kind = 1;
                }
                else {
                    bool isFile = data["Action"].ToObject<int>() == 2;
                    if (isFile) {
                        kind = 3;
                    }
                }
                // This runs after kind is set, so a missing ExecSQL key can leave kind changed
                // while text stays as passed in.
                text = data["ExecSQL"].ToString();
            }
            catch (Exception) {
            }
        }

    }
}
