/*
 * Encrypts and decrypts strings with DES and computes MD5 hex digests. Encrypt and Decrypt use one
 * 8-character ASCII key as both the DES key and the IV, and pass ciphertext as uppercase hex; any
 * failure yields an empty string. EnString and DeString instead use the caller's key as the DES
 * key and a fixed string from GetKey as the IV. They run these through the nested DESCodex and
 * pass ciphertext as Base64 through Base64Codex. DESCodex zero-pads or truncates key and IV to 8
 * bytes, so it accepts any key length. SetMD5 and GetMD5 hash the same bytes but format the digest
 * differently.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace HistoryRecord.Common
{
    public class LREncrypt
    {
        /// <summary>
        /// 加密字符串
        /// 注意:密钥必须为8位。
        /// </summary>
        /// <param name="pToEncrypt">需要加密的字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            // Any exception, such as a key whose ASCII bytes are not exactly 8 long, is caught
            // below, and the caller gets an empty string instead.
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                //把字符串放到byte数组中
                byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);

                //建立加密对象的密钥和偏移量 
                //使得输入密码必须输入英文文本
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                // The same bytes serve as key and IV, so Decrypt must be given the identical sKey
                // to reverse the result.
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block, so the ciphertext is always a
                // whole number of 8-byte DES blocks; without it the tail of the input would be
                // missing from ms.
                cs.FlushFinalBlock();

                StringBuilder ret = new StringBuilder();
                byte[] b = ms.ToArray();

                // Each byte becomes two uppercase hex digits, e.g. 0x0A gives "0A", so 8
                // ciphertext bytes give a 16-character string; Decrypt parses this exact format.
                for (int i = 0; i < b.Length; i++)
                    ret.AppendFormat("{0:X2}", b[i]);

                return ret.ToString();
            }
            catch
            {
                // An empty return is also what a failed call looks like, so callers cannot tell an
                // error from a result by type.
                return "";
            }
        }

        /// <summary>
        /// 解密字符串
        /// 注意:密钥必须为8位。
        /// </summary>
        /// <param name="pToDecrypt">需要解密的字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string pToDecrypt, string sKey)
        {

            byte[] inputByteArray = null;
            MemoryStream ms = null;
            CryptoStream cs = null;
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                // Integer division means an odd-length input silently drops its last character; a
                // null input throws here and ends in the empty-string return.
                inputByteArray = new byte[pToDecrypt.Length / 2];
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    // Each pair of characters is parsed as one base-16 byte, e.g. "3F" gives 63; a
                    // non-hex pair throws and the method returns "".
                    int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }

                //建立加密对象的密钥和偏移量，此值重要，不能修改
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                // Key and IV must match what Encrypt used, since both come from sKey there too.
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

                ms = new MemoryStream();
                cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key or corrupted data usually fails padding checks here, which lands in
                // the catch and returns "".
                cs.FlushFinalBlock();

                // The text round-trips only when Encoding.Default is the same code page as when
                // Encrypt ran.
                return Encoding.Default.GetString(ms.ToArray());
            }
            catch
            {
                // Failures of any kind, including bad hex, wrong key length or padding errors,
                // collapse to an empty string.
                return "";
            }
        }

        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="mykey"></param>
        /// <param name="torvonokey"></param>
        /// <returns></returns>
        public static string EnString(string str, string mykey, CommonEnum.EnumTorvoNoKey torvonokey = CommonEnum.EnumTorvoNoKey.CurrentSystemKey)
        {
            Encoding encoding = Encoding.UTF8;

            // The fixed string chosen by torvonokey becomes the IV, while mykey becomes the DES
            // key in the call below.
            string key = LREncrypt.GetKey(torvonokey);
            var enKey = encoding.GetBytes(key);
            var enMyKey = encoding.GetBytes(mykey);
            var enData = encoding.GetBytes(str);

            {
                // Argument order is key, IV, data: enMyKey is the key and enKey the IV. DESCodex
                // keeps only the first 8 bytes of each and zero-pads shorter ones.
                var res = LREncrypt.DESCodex.Encrypt(enMyKey, enKey, enData);
                // The byte[] overload is used, so the output is standard Base64 without the
                // character substitution done by the string overload; a null from a failed
                // encryption becomes null here.
                return LREncrypt.Base64Codex.Encode(res);
            }
        }

        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="mykey"></param>
        /// <param name="torvonokey"></param>
        /// <returns></returns>
        public static string DeString(string str, string mykey, CommonEnum.EnumTorvoNoKey torvonokey = CommonEnum.EnumTorvoNoKey.CurrentSystemKey)
        {
            Encoding encoding = Encoding.UTF8;

            // DeString must pick the same enum value as EnString did, or the IV differs and
            // decryption fails or yields wrong text.
            string key = LREncrypt.GetKey(torvonokey);
            var enKey = encoding.GetBytes(key);
            var enMyKey = encoding.GetBytes(mykey);

            {
                // Base64Codex.Decode returns null for malformed input and DESCodex.Decrypt returns
                // null for null or undecryptable data, so a failure at either step passes null on
                // to GetString.
                var res = LREncrypt.DESCodex.Decrypt(enMyKey, enKey, LREncrypt.Base64Codex.Decode(str));
                return encoding.GetString(res);
            }
        }

        /// <summary>
        /// 按照枚举类型获取Key
        /// </summary>
        /// <param name="pointkey"></param>
        /// <returns></returns>
        private static string GetKey(CommonEnum.EnumTorvoNoKey pointkey)
        {
            // Each enum value maps to a fixed 8-character ASCII string, which is exactly one DES
            // block once it is turned into bytes.
            string key = "";
            switch (pointkey)
            {
                case CommonEnum.EnumTorvoNoKey.OldSwtKey:
                    key = "bngjpcsk";
                    break;

                case CommonEnum.EnumTorvoNoKey.KyjKey:
                // KyjKey and CurrentSystemKey share one string, and the default branch uses the
                // same one, so any unlisted enum value behaves like CurrentSystemKey.
                case CommonEnum.EnumTorvoNoKey.CurrentSystemKey:
                    key = "87654321";
                    break;

                case CommonEnum.EnumTorvoNoKey.ArchivesServer:
                    key = "locrelay";
                    break;

                default:
                    key = "87654321";
                    break;
            }
            return key;
        }

        /// <summary>
        /// 为字符串进行MD5加密
        /// </summary>
        /// <param name="source">要转码的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string SetMD5(string source)
        {
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();

                byte[] buffer = md5.ComputeHash(Encoding.Default.GetBytes(source));
                // BitConverter writes "AB-CD-..." and removing the dashes leaves 32 uppercase hex
                // characters for the 16-byte digest.
                string newS = BitConverter.ToString(buffer).Replace("-", "");

                return newS;
            }
            catch (Exception)
            {
                // On error a fixed message string is returned in place of a hash, so callers
                // comparing hashes would see a mismatch rather than an exception.
                return "写入文件账号密码信息加密出错";
            }
        }

        /// <summary>
        /// 对字符串进行md5加密(程序图标验证)
        /// </summary>
        /// <param name="myString">要加密的字符串</param>
        /// <returns>字符串的MD5加密的值</returns>
        public static string GetMD5(string myString)
        {
            //创建MD5对象
            MD5 md5 = new MD5CryptoServiceProvider();
            //将字符串转换为字节码
            byte[] fromData = Encoding.Default.GetBytes(myString);
            //加密，返回byte[]
            byte[] targetData = md5.ComputeHash(fromData);
            //初始化
            string byte2String = null;
            //把数组的每个值转换为字符赋值
            for (int i = 0; i < targetData.Length; i++)
            {
                // The "x" format does not zero-pad, so byte 0x0A becomes "a" and bytes 0x0A,0xFF
                // give "aff"; results can be shorter than 32 characters and do not match SetMD5
                // output even when compared case-insensitively.
                byte2String += targetData[i].ToString("x");
            }
            //返回
            return byte2String;
        }


        /// <summary>
        /// ベース64用の処理クラスです。
        /// </summary>
        public class Base64Codex
        {
            /// <summary>
            /// データ文字列をベース64の文字列へ変換します。
            /// </summary>
            /// <param name="data">データ文字列</param>
            /// <returns>ベース64の文字列</returns>
            public static string Encode(byte[] data)
            {
                // A null input gives null rather than an empty string, unlike the string overload
                // below.
                if (data == null)
                {
                    return null;
                }

                string result = null;

                result = Convert.ToBase64String(data);

                return result;
            }

            /// <summary>
            /// データ文字列をベース64の文字列へ変換します。
            /// </summary>
            /// <param name="data">データ文字列</param>
            /// <returns>ベース64の文字列</returns>
            public static string Encode(string data)
            {
                string result = null;

                try
                {
                    // Null and empty both encode to an empty string rather than null.
                    if (string.IsNullOrEmpty(data)) { result = string.Empty; return result; }

                    // '+' and '/' are replaced with '.' and '*', so this output is not standard
                    // Base64, and Decode below does not reverse the mapping; map the characters
                    // back before decoding.
                    result = Encode(Encoding.UTF8.GetBytes(data)).Replace('+', '.').Replace('/', '*');
                }
                catch
                {
                    result = null;
                }

                return result;
            }

            /// <summary>
            /// ベース64の文字列からバイト配列へ変換します。
            /// </summary>
            /// <param name="data">ベース64の文字列</param>
            /// <returns>バイト配列</returns>
            public static byte[] Decode(string data)
            {
                if (data == null)
                {
                    return null;
                }

                byte[] result = null;

                try
                {
                    // Any malformed input, such as a bad length or characters outside the standard
                    // alphabet, is caught and reported as null.
                    result = Convert.FromBase64String(data);
                }
                catch
                {
                    result = null;
                }

                return result;
            }
        }

        /// <summary>
        /// DES符号化処理クラスです。
        /// </summary>
        public class DESCodex
        {
            /// <summary>
            /// Key and IV are always exactly 8 bytes, all zero until a setter runs.
            /// </summary>
            private byte[] m_Key;
            private byte[] m_IV;
            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            public DESCodex()
            {
                m_Key = new byte[8];
                m_IV = new byte[8];
            }
            /// <summary>
            /// 符号化に使用する共通キーを取得する、または設定します。
            /// </summary>
            public byte[] Key
            {
                get
                {
                    // A copy is returned so a caller cannot change the stored key through the
                    // returned array.
                    return (byte[])m_Key.Clone();
                }
                set
                {
                    // Null gives length 0, leaving an all-zero key; longer input is cut to 8
                    // bytes. For example, "abc" gives 61 62 63 00 00 00 00 00.
                    int l = (value != null) ? ((value.Length >= 8) ? 8 : value.Length) : 0;
                    int i = 0;

                    // Clearing first ensures bytes from a previous longer key do not survive when
                    // a shorter one is set.
                    for (i = 0; i < 8; i++)
                    {
                        m_Key[i] = 0;
                    }

                    for (i = 0; i < l; i++)
                    {
                        m_Key[i] = value[i];
                    }
                }
            }
            /// <summary>
            /// 初期ベクトルを取得する、または設定します。
            /// </summary>
            public byte[] IV
            {
                get
                {
                    return (byte[])m_IV.Clone();
                }
                set
                {
                    // Same rule as the Key setter: null gives zeros, short input is zero-padded,
                    // and anything past 8 bytes is ignored.
                    int l = (value != null) ? ((value.Length >= 8) ? 8 : value.Length) : 0;
                    int i = 0;

                    for (i = 0; i < 8; i++)
                    {
                        m_IV[i] = 0;
                    }

                    for (i = 0; i < l; i++)
                    {
                        m_IV[i] = value[i];
                    }
                }
            }
            /// <summary>
            /// 指定されたバイト配列を符号化します。
            /// </summary>
            /// <param name="data">符号化する対象のバイト配列</param>
            /// <returns>符号化したバイト配列</returns>
            public byte[] Encrypt(byte[] data)
            {
                byte[] result = null;
                if (data == null)
                {
                    return null;
                }

                try
                {
                    DESCryptoServiceProvider dess = new System.Security.Cryptography.DESCryptoServiceProvider();

                    // The provider may reject the stored key, for instance an all-zero one; that
                    // exception is swallowed and null is returned.
                    dess.Key = m_Key;
                    dess.IV = m_IV;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, dess.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(data, 0, data.Length);
                            cs.FlushFinalBlock();

                            // ms is read while still open, after FlushFinalBlock has written the
                            // final padded block.
                            result = ms.ToArray();
                        }
                    }
                }
                catch
                {
                }

                // Null means either null input or a failure inside the try; the two cases cannot
                // be told apart.
                return result;
            }

            /// <summary>
            /// 指定されたバイト配列の符号を解きます。
            /// </summary>
            /// <param name="data">符号を解く対象の符号化されたバイト配列</param>
            /// <returns>符号の解けたバイト配列</returns>
            public byte[] Decrypt(byte[] data)
            {
                byte[] result = null;
                if (data == null) { return null; }
                try
                {
                    DESCryptoServiceProvider dess = new DESCryptoServiceProvider();

                    dess.Key = m_Key;
                    dess.IV = m_IV;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, dess.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(data, 0, data.Length);
                            // Padding is checked when the final block is flushed, so a wrong key
                            // or IV typically throws here and the method returns null.
                            cs.FlushFinalBlock();

                            result = ms.ToArray();
                        }
                    }
                }
                catch
                {
                }

                return result;
            }
            /// <summary>
            /// 指定されたバイト配列を符号化します。
            /// </summary>
            /// <param name="key">符号化に使用するキー</param>
            /// <param name="iv">符号化に使用する初期ベクトル</param>
            /// <param name="data">符号化するバイト配列</param>
            /// <returns>符号化されたバイト配列</returns>
            public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
            {
                // A fresh instance per call means the static helpers share no key state between
                // calls.
                DESCodex dc = new DESCodex();
                byte[] result = null;

                dc.Key = key;
                dc.IV = iv;
                result = dc.Encrypt(data);
                return result;
            }
            /// <summary>
            /// 指定されたバイト配列の符号を解きます。
            /// </summary>
            /// <param name="key">符号を解くために使用するキー</param>
            /// <param name="iv">符号を解くために使用する初期ベクトル</param>
            /// <param name="data">符号を解くバイト配列</param>
            /// <returns>符号の解けたバイト配列</returns>
            public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
            {
                byte[] result = null;

                // The key and IV pass through the same pad-or-truncate setters, so they must match
                // the bytes given to Encrypt after that rule is applied.
                DESCodex dc = new DESCodex();

                dc.Key = key;
                dc.IV = iv;
                result = dc.Decrypt(data);

                return result;
            }
        }
    }
}
