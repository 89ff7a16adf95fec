/*
 * Builds diagnostic text describing each UTF-16 code unit of a string. FindProblematicPatterns
 * produces one report holding the input, its length and, for each position, the numeric code, the
 * character and its Unicode category, with notes for code 8201, code 831, non-spacing marks, and
 * code 8201 followed by a non-spacing mark. AnalyzeStringChars returns one entry per position,
 * each built from GetCharDetails. All label and format text is looked up by number in
 * Resources2.StringTable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Web;


namespace SolteTro.LR
{
    /// <summary>
    /// 分析异常字符的辅助类
    /// </summary>
    public class FenxiExceptionCharHelper
    {
        /// <summary>
        /// 查找可能导致异常的字符模式
        /// </summary>
        public static string FindProblematicPatterns(string input)
        {
            // Assigned only after the whole report is built, so any exception caught below makes
            // the method return an empty string rather than a partial report.
            string result = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    // Null and empty input both get the same fixed message instead of a report.
                    result = Resources2.StringTable.tT7Og0ed8MU(1060394);
                    return result;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Resources2.StringTable.tT7Og0ed8MU(1062498) + input);
                sb.AppendLine(Resources2.StringTable.tT7Og0ed8MU(1062516) + input.Length.ToString());

                for (int i = 0; i < input.Length; i++)
                {
                    char ch = input[i];
                    int code = ch;

                    string[] parts = new string[8];
                    parts[0] = Resources2.StringTable.tT7Og0ed8MU(5656);
                    parts[1] = i.ToString();
                    parts[2] = Resources2.StringTable.tT7Og0ed8MU(1062528);
                    // The numeric code is formatted with a format string taken from the string
                    // table.
                    parts[3] = code.ToString(Resources2.StringTable.tT7Og0ed8MU(1060684));
                    parts[4] = Resources2.StringTable.tT7Og0ed8MU(1062540);
                    parts[5] = ch.ToString();
                    parts[6] = Resources2.StringTable.tT7Og0ed8MU(150940);
                    parts[7] = char.GetUnicodeCategory(ch).ToString();
                    string line = string.Concat(parts);

                    // Only the first matching branch adds a note, so a character matching more
                    // than one check still gets a single note.
                    if (code == 8201)
                    {
                        line = line + Resources2.StringTable.tT7Og0ed8MU(1062548);
                    }
                    else if (code == 831)
                    {
                        line = line + Resources2.StringTable.tT7Og0ed8MU(1062566);
                    }
                    else if (char.GetUnicodeCategory(ch) == UnicodeCategory.NonSpacingMark)
                    {
                        line = line + Resources2.StringTable.tT7Og0ed8MU(1062590);
                    }

                    sb.AppendLine(line);

                    // The length check keeps input[i + 1] in range; a code 8201 at the last
                    // position gets no pair note.
                    if (i < input.Length - 1 && code == 8201)
                    {
                        char next = input[i + 1];
                        if (char.GetUnicodeCategory(next) == UnicodeCategory.NonSpacingMark)
                        {
                            // The pair note names the index of the code 8201 character, not the
                            // index of the mark after it.
                            sb.AppendLine(Resources2.StringTable.tT7Og0ed8MU(1062612) + i.ToString() + Resources2.StringTable.tT7Og0ed8MU(1062636));
                        }
                    }
                }

                result = sb.ToString();
            }
            catch { }

            return result;
        }
        
        /// <summary>
        /// 获取字符的详细信息
        /// </summary>
        public static string GetCharDetails(char c)
        {
            // Unlike the other two methods there is no try/catch here, so a failing format lookup
            // throws to the caller.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062668), c);
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062690), (int)c);
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062730), char.GetUnicodeCategory(c));
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062750), char.IsControl(c));
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062784), char.IsSurrogate(c));
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062822), char.IsHighSurrogate(c));
            sb.AppendFormat(Resources2.StringTable.tT7Og0ed8MU(1062868), char.IsLowSurrogate(c));
            // Ends the entry with a line break, so the entries produced by AnalyzeStringChars each
            // end on their own line.
            sb.AppendLine();
            return sb.ToString();
        }
        
        /// <summary>
        /// 逐字符分析字符串
        /// </summary>
        public static List<string> AnalyzeStringChars(string input)
        {
            List<string> result = new List<string>();
                    
            // An exception partway through leaves the entries added so far in the returned list.
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    // Empty input still yields a one-element list holding a message, so callers
                    // cannot tell it from a one-character string by Count alone.
                    result.Add(Resources2.StringTable.tT7Og0ed8MU(1061150));
                    return result;
                }
                
                for (int i = 0; i < input.Length; i++)
                {
                    char ch = input[i];
                    string info = Resources2.StringTable.tT7Og0ed8MU(1060666) + i.ToString() + Resources2.StringTable.tT7Og0ed8MU(701536) + GetCharDetails(ch);
                    result.Add(info);
                }
            }
            catch { }
            
            return result;
        }
    }
}
