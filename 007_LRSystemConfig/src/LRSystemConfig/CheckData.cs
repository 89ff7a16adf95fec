/*
 * Static helpers that turn loosely typed objects into bool, long, int, uint, string or DateTime,
 * falling back to false, 0, an empty string or DateTime.MinValue when the value is null, empty or
 * unparsable. Beside these sit a reversible Base64 variant that swaps '+' and '/' for '.' and '*',
 * a SQLite escaping routine, fixed-format date printing, and a pair of converters between dotted
 * IPv4 text and a long. DISKID builds a machine identifier from WMI, first from network adapter
 * MAC addresses and then from disk serial numbers. The class holds no state, so its methods can be
 * called independently and in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;

namespace LRSystemConfig
{
    class CheckData
    {
        /// <summary>
        /// 檢查數據是否為Boolean類型
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static bool Check_Bool(object _o)
        {
            bool bResult = false;
            try
            {
                // Null and values whose ToString is empty yield false without parsing.
                if (_o == null || string.IsNullOrEmpty(_o.ToString()))
                    return bResult;

                // A boxed bool is unboxed directly; anything else goes through Boolean.Parse on
                // its text, which accepts "True" or "false" in any case, so "1" or "yes" throws
                // and ends as false in the catch.
                if (_o.GetType() == typeof(System.Boolean))
                    bResult = (bool)_o;
                else
                    bResult = Boolean.Parse(_o.ToString());
            }
            catch (Exception e)
            {
                // _o cannot be null here because null returned early, so the diagnostic line can
                // call GetType and ToString.
                System.Diagnostics.Debug.WriteLine("Check_Bool:" + e.ToString() + "," + _o.GetType().ToString() + "," + _o.ToString());
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// 檢查數據是否為Long
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static long Check_Long(object _o)
        {
            long iResult = 0;
            try
            {
                // A boxed long is unboxed directly, while a boxed int must go through its text,
                // because unboxing an int as long throws; for example boxed int 5 becomes "5" and
                // then 5.
                if (_o == null || string.IsNullOrEmpty(_o.ToString()))
                    iResult = 0;
                else if (_o.GetType() == typeof(System.Int64))
                    iResult = (long)_o;
                else
                    iResult = long.Parse(_o.ToString());
            }
            catch (Exception e)
            {
                // long.Parse throws on text such as "abc", "1.5" or a value past long.MaxValue,
                // and every such case returns 0.
                System.Diagnostics.Debug.WriteLine("Check_Long:" + e.ToString() + "," + _o.GetType().ToString() + "," + _o.ToString());
                iResult = 0;
            }
            return iResult;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Base64Encode(object data)
        {
            string Result = "";
            try
            {
                // The cast requires a string; any other type throws InvalidCastException, which
                // the catch passes on to the caller, as it does for any other failure.
                string text = (string)data;
                if (string.IsNullOrEmpty(text))
                {
                    Result = string.Empty;
                }
                else
                {
                    //如果產生出的字串中含有「+」、「/」等符號，
                    //這是因為base64g字元的不安全所導致的(在URL中會造成問題)。
                    //要解決這個問題，需要將「+」換成「.」、將「/」換成「*」，
                    //如此才安全使用在URL中。
                    byte[] bt = System.Text.Encoding.UTF8.GetBytes(text); //將data轉成byte[]
                    string _64bit = Convert.ToBase64String(bt); //將byte[]轉成64位
                    // Example: "~~~" encodes to "fn5+" and comes out as "fn5."; '=' padding is
                    // left unchanged, and since '.' and '*' are not Base64 characters,
                    // Base64Decode can reverse the swap without ambiguity.
                    Result = _64bit.Replace("+", ".").Replace("/", "*");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        /// <summary>
        //64_解密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Base64Decode(object data)
        {
            string Result = "";
            try
            {
                // Like Base64Encode, a non-string argument throws InvalidCastException to the
                // caller.
                string text = (string)data;
                if (string.IsNullOrEmpty(text))
                {
                    Result = string.Empty;
                }
                else
                {
                    //如果產生出的字串中含有「+」、「/」等符號，
                    //這是因為base64g字元的不安全所導致的(在URL中會造成問題)。
                    //編碼時已將「+」換成「.」、將「/」換成「*」，
                    //解碼前需換回原本的符號。
                    text = text.Replace(".", "+").Replace("*", "/"); //將data中的*.取代回base64的符號
                    // Text that is not valid Base64 after restoring the symbols makes
                    // FromBase64String throw FormatException, which is passed on; "fn5." becomes
                    // "fn5+" and decodes back to "~~~".
                    byte[] outputb = Convert.FromBase64String(text);
                    Result = System.Text.Encoding.UTF8.GetString(outputb); //轉回字串
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        /// <summary>
        /// 檢查數據是否為字符串
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static string Check_String(object _o)
        {
            string sResult = "";
            try
            {
                // Null and empty text both give "", so callers never receive null.
                if (_o == null || string.IsNullOrEmpty(_o.ToString()))
                    sResult = "";
                else
                    sResult = _o.ToString();
            }
            catch (Exception e)
            {
                MyDeBug.debug("CheckData-Check_String" + e.ToString());
                sResult = _o.ToString();
            }
            return sResult;
        }

        /// <summary>
        /// 檢查數據是否為Int，為空或無法轉換時返回0
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static int Check_Int(object _o)
        {
            string temp = "";
            int output = 0;
            try
            {
                // temp stays "" for null, so the following check maps null to 0 without touching
                // _o.
                if (_o == null)
                    output = 0;
                else
                    temp = _o.ToString();
                if (string.IsNullOrEmpty(temp))
                    output = 0;
                else if (_o.GetType() == typeof(System.Int32))
                {
                    // Only a boxed int is unboxed; other types are parsed from their text, so
                    // boxed long 5 gives 5, "3.5" gives 0 and "2147483648" overflows TryParse and
                    // gives 0.
                    output = (int)(_o);
                }
                else if (int.TryParse(_o.ToString(), out output))
                {
                }
                else output = 0;

            }
            catch (Exception e)
            {
                MyDeBug.debug("CheckData-Check_Int" + e.ToString());
                output = 0;
            }
            return output;
        }

        /// <summary>
        /// sqlite逸出特殊字符 
        /// 防止Sql注入攻击的逸出要注意以下字符： 
        /// 单个引号('):需要逸出成两个单引号('')。注意是两个连续的不带空格的单引号 
        /// 右中括弧([):需要逸出成 /[ 
        /// 左中括弧(]):需要逸出成 /] 
        /// 右小括弧():需要逸出成 /( 
        /// &:需要逸出成 /& 
        ///  % :百分号(%):需要逸出成 /% 
        ///  / :斜杠(/):需要逸出成 // 
        ///  _ :下划线(_):需要逸出成 /_
        /// </summary>
        /// <param name="keyWord">待逸出的关键字</param>
        public static string sqliteEscape(object keyWord)
        {
            // keyWord must be a string; the cast throws for other types and a null argument makes
            // the first Replace throw, neither being caught.
            string word = (string)keyWord;
            // The slash is doubled first so that the slashes inserted by the later replacements
            // are not doubled again; for example "a/b_c" becomes "a//b/_c".
            word = word.Replace("/", "//");
            // A single quote is doubled rather than prefixed, so "it's" becomes "it''s".
            word = word.Replace("'", "''");
            word = word.Replace("[", "/[");
            word = word.Replace("]", "/]");
            word = word.Replace("%", "/%");
            word = word.Replace("&", "/&");
            word = word.Replace("_", "/_");
            word = word.Replace("(", "/(");
            word = word.Replace(")", "/)");
            return word;
        }

        /// <summary>
        /// 日期轉字符串 yyyy-MM-dd HH:mm:ss
        /// 
        /// </summary>
        /// <param name="t">日期</param>
        /// <param name="kind">格式类型 local本機格式，long日期长时间格式，date日期格式，time 时间格式,month 月日</param>
        /// <returns></returns>
        public static string DateTime_ToString(DateTime t, Object kind)
        {

            string output = "";
            // kind must be a string or null; another type throws InvalidCastException, and null or
            // an unknown name uses the default "long" layout.
            string kindName = (string)kind;
            if (kindName == "local")
            {
                // Only "local" depends on the machine's current culture; every other branch uses
                // invariant formatting so the output is the same on every machine.
                output = t.ToString(DateTimeFormatInfo.CurrentInfo);
            }
            else if (kindName == "long")
            {
                output = t.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
            else if (kindName == "date")
            {
                output = t.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            }
            else if (kindName == "time")
            {
                output = t.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
            else if (kindName == "month")
            {
                // "month" keeps the time as well, so 2 March at 14:05:09 prints "03-02 14:05:09".
                output = t.ToString("MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
            else
            {
                output = t.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
            return output;
        }

        /// <summary>
        /// 检查数据是否为DataTime类型
        /// 返回DateTime.MinValue表示数据为空或异常
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static DateTime Check_DateTime(object _o)
        {
            DateTime t = new DateTime(), tempResult = new DateTime();
            try
            {
                // DateTime.MinValue is the result for null, empty text and any parse failure, so
                // callers compare against it to detect bad input.
                if (_o == null || string.IsNullOrEmpty(_o.ToString()))
                    tempResult = DateTime.MinValue;
                else if (_o.GetType() == typeof(System.DateTime))
                    tempResult = (DateTime)_o;
                else
                {
                    // ParseExact must match one of these layouts exactly under the invariant
                    // culture; layouts without a year take the current year, and time-only layouts
                    // such as "H:m:s" take the current date.
                    t = DateTime.ParseExact(_o.ToString(), new string[] {
                        "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd H:m:s"
                        ,"yyyy/M/d H:m:s","yyyy-M-d H:m:s",
                        "MM-dd HH:mm:ss", "M-d H:m:s", "MM-dd HH:mm:ss",
                        "yyyy-MM-dd","yyyy-M-d", "HH:mm:ss", "H:m:s",
                        "M/d/yyyy HH:mm:ss tt","M/d/yyyy H:m:s tt"
                    }, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
                    // The fallback to DateTime.Parse runs only when the exact parse yields
                    // DateTime.MinValue; text that matches no layout makes ParseExact throw, and
                    // the catch returns MinValue.
                    if (t != DateTime.MinValue)
                        tempResult = t;
                    else
                        tempResult = DateTime.Parse(_o.ToString(), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine("Check_DateTime:" + e.ToString() + "," + _o.GetType().ToString() + "," + _o.ToString());
                tempResult = DateTime.MinValue;
            }
            return tempResult;
        }

        /// <summary>
        /// ip由string類型轉化爲數字類型的int32
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static long IpToInt(object ip)
        {
            try
            {
                char[] separator = new char[] { '.' };
                // A non-string argument throws on the cast and is caught, returning 0.
                string[] items = ((string)ip).Split(separator);
                return long.Parse(items[0]) << 24
                    | long.Parse(items[1]) << 16
                    | long.Parse(items[2]) << 8
                    | long.Parse(items[3]);
            }
            catch
            {
                return 0;
            }                    
        }


        /// <summary>
        /// 检查数据是否为UInt类型, 为负数或0时均返回0
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static uint Check_UInt(object _o)
        {
            string temp = "";
            uint output = 0;
            try
            {
                if (_o == null)
                    output = 0;
                else
                    temp = _o.ToString();
                if (string.IsNullOrEmpty(temp))
                    output = 0;
                else if (_o.GetType() == typeof(System.UInt32))
                {
                    // Only a boxed uint is unboxed; other values are parsed from text, so "-1" or
                    // a boxed negative int fails TryParse and gives 0, and "4294967296" overflows
                    // and gives 0.
                    output = (uint)(_o);
                }
                else if (uint.TryParse(_o.ToString(), out output))
                {
                }
                else output = 0;
            }
            catch (Exception e)
            {
                MyDeBug.debug("CheckData-Check_UInt" + e.ToString());
                output = 0;
            }
            return output;
        }

        /// <summary>
        /// 将一个整数转化为ip地址
        /// </summary>
        /// <param name="ipInt"></param>
        /// <returns></returns>
        public static string IntToIp(long ipInt)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append((ipInt >> 24) & 0xFF).Append(".");
                sb.Append((ipInt >> 16) & 0xFF).Append(".");
                sb.Append((ipInt >> 8) & 0xFF).Append(".");
                sb.Append(ipInt & 0xFF);
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取Mac地址，取不到時返回硬碟序號
        /// </summary>
        public static string DISKID
        {
            get
            {
                // The result starts with a comma and each MAC is followed by one, for example
                // ",00:11:22:33:44:55,", so "," alone means no adapter qualified.
                string id = ",";
                bool ipEnabled = false;
                try
                {
                    ManagementClass network = new ManagementClass("Win32_NetworkAdapterConfiguration");
                    ManagementObjectCollection nu = network.GetInstances();
                    foreach (ManagementObject nuo in nu)
                    {
                        // Only adapters with IP enabled contribute a MAC address; others are
                        // skipped.
                        ipEnabled = (bool)nuo["IPEnabled"];
                        if (ipEnabled)
                        {
                            id += nuo["MacAddress"].ToString() + ",";
                        }
                        nuo.Dispose(); //不如此会导致程序运行一定时间后报“远程过程因为已不存在而呼叫失败”错误
                    }
                    // If no MAC was collected, or WMI threw partway through, any partial list is
                    // discarded and the disk serial lookup runs instead.
                    if (id != ",")
                    {
                        return id;
                    }
                }
                catch
                {                    
                }

                try
                {
                    //SELECT * FROM Win32_PhysicalMedia不能改为
                    //SELECT SerialNumber FROM Win32_PhysicalMedia有些机器报错;
                    ManagementObjectSearcher search = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                    string ssNumber = "";
                    // The first non-empty trimmed serial ends the loop; if every serial is blank,
                    // the last blank value is returned, and a null SerialNumber throws on
                    // ToString, which returns "".
                    foreach (ManagementObject item in search.Get())
                    {
                        ssNumber = item["SerialNumber"].ToString().Trim();
                        if (ssNumber != "")
                        {
                            break;
                        }
                    }
                    return ssNumber;
                }
                catch
                {
                    return "";
                }
                
            }            
        }

        /// <summary>
        /// 判斷name是否為不限制長度的共享設定項
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool JudgeNoLimitLengthSetting(object name)
        {
            bool noLimitLengthSetting = false;
            // Six fixed setting names are treated as unlimited in length; the list is rebuilt on
            // every call.
            List<string> UserDomainLists = new List<string>();
            UserDomainLists.Add("mrrUserDomainList_share");
            UserDomainLists.Add("opm_molUserDomainList_share");
            UserDomainLists.Add("opm_mlnUserDomainList_share");
            UserDomainLists.Add("opm_mrgUserDomainList_share");
            UserDomainLists.Add("opm_mogUserDomainList_share");
            UserDomainLists.Add("block_headerlist_share");
            foreach (string item in UserDomainLists)
            {
                // string.Equals(object) is true only when name is a string with identical,
                // case-sensitive content, so null or a non-string always gives false.
                if(item.Equals(name))
                {
                    noLimitLengthSetting = true;
                    break;
                }
            }
            return noLimitLengthSetting;
        }

    }
}
