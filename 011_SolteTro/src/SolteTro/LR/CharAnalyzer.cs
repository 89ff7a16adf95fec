/*
 * Builds a readable per-character report of a string, and separately lists position-tagged issues
 * about non-spacing marks: a mark at index 0, a mark right after code 8201, or a mark whose run of
 * marks has no accepted base character before it. AnalyzeEfficiently and CheckProblematicPatterns
 * are independent static entry points that share no state. CheckProblematicPatterns calls
 * IsValidCharacter to decide whether the character in front of a run of marks counts as a base.
 * Both entry points swallow any exception: the report then comes back empty, and the issue list
 * keeps whatever it had gathered.
 */
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace SolteTro.LR
{
    public class CharAnalyzer
    {
        /// <summary>
        /// Returns a multi-line report: a header block with the input and its length, then one line
        /// per UTF-16 char. If anything throws, the catch leaves result at its initial empty
        /// string.
        /// </summary>
        public static string AnalyzeEfficiently(string input)
        {
            // Null and empty input return an empty string before any report text is built.
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            string result = string.Empty;

            try
            {
                // 2000 is only the starting capacity, and the builder grows past it for long
                // inputs.
                StringBuilder sb = new StringBuilder(2000);
                sb.AppendLine("\u6587\u672C\u5206\u6790\u8BDD\u690D\u6C38\u542F\u52A8\u5DE5\u548F\u914D\u97F5");
                sb.AppendLine("----------------------------------------");
                sb.AppendLine("\u5B57\u7B26\uFF1A" + input);
                sb.AppendLine("\u957F\u5EA6\uFF1A" + input.Length.ToString());
                sb.AppendLine();

                // 按 Unicode 类别编号取名称
                string[] names = new string[30];
                names[0] = "NULL";
                names[1] = "Backspace";
                names[2] = "Tab";
                names[3] = "LF";
                names[4] = "VT";
                names[5] = "FF";
                names[6] = "CR";
                names[7] = "SO";
                names[8] = "SI";
                names[9] = "DLE";
                names[10] = "DC1";
                names[11] = "DC2";
                names[12] = "DC3";
                names[13] = "DC4";
                names[14] = "NAK";
                names[15] = "SYN";
                names[16] = "ETB";
                names[17] = "CAN";
                names[18] = "EM";
                names[19] = "Sub";
                names[20] = "Escape";
                names[21] = "FS";
                names[22] = "GS";
                names[23] = "RS";
                names[24] = "US";
                names[25] = "Space";
                names[26] = "Sc";
                names[27] = "Sk";
                names[28] = "So";
                names[29] = "Cn";

                for (int i = 0; i < input.Length; i++)
                {
                    char c = input[i];
                    int asciiValue_i = (int)c;
                    int category = (int)char.GetUnicodeCategory(c);
                    // The numeric UnicodeCategory value indexes the 30-entry table, and any value
                    // of 30 or more falls back to "Unknown".
                    string categoryName = category < names.Length ? names[category] : "Unknown";

                    // Each line starts with the char index between bracket characters, then the
                    // visible form, then the code in hex, then the table name.
                    sb.Append("\u3010");
                    sb.Append(i.ToString());
                    sb.Append("\u3011");

                    // Printable chars are written as they are, and control chars are turned into
                    // escape text so the report stays on one line per char.
                    if (!char.IsControl(c))  // 非控制字符
                    {
                        sb.Append(c.ToString());
                    }
                    else  // 控制字符
                    {
                        switch (c)
                        {
                            case '\0':
                                sb.Append("\\0");
                                break;
                            case '\t':
                                sb.Append("\\t");
                                break;
                            case '\n':
                                sb.Append("\\n");
                                break;
                            case '\r':
                                sb.Append("\\r");
                                break;
                            // Any other control char becomes \x plus at least two lowercase hex
                            // digits, so char 27 is written as \x1b.
                            default:
                                sb.Append("\\x");
                                sb.Append(asciiValue_i.ToString("x2"));
                                break;
                        }
                    }

                    sb.Append("\u300C");
                    // The "x2" format pads only up to two digits, so 65 gives "41" and 831 gives
                    // "33f".
                    sb.Append(asciiValue_i.ToString("x2"));
                    sb.Append("\u300D");
                    sb.Append(categoryName);

                    // These two codes get their own tags, and the name-based tag is checked only
                    // when neither code matches.
                    if (asciiValue_i == 8201)
                    {
                        sb.Append(" [ZWSP]");
                    }
                    else if (asciiValue_i == 831)
                    {
                        sb.Append(" [U+033F]");
                    }
                    else if (categoryName == names[5])
                    {
                        sb.Append(" [组合字符]");
                    }

                    sb.AppendLine();
                }

                // The result is only assigned once every char has been written, so a failure
                // partway through returns the empty string and not a partial report.
                result = sb.ToString();
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// 检查组合字符（非间距标记）的异常位置：首位、紧跟 ZWSP、或前面没有正常字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<string> CheckProblematicPatterns(string input)
        {
            // Each issue string holds the index in brackets, a label, the char code in hex and a
            // fail marker.
            List<string> issues = new List<string>();

            try
            {
                if (string.IsNullOrEmpty(input))
                    return issues;

                for (int i = 0; i < input.Length; i++)
                {
                    char c = input[i];
                    int code = (int)c;

                    // 检查 ZWSP 后跟组合字符
                    if (code == 8201 && i < input.Length - 1)
                    {
                        // The bounds check above keeps i + 1 in range when code 8201 is the last
                        // char.
                        char next = input[i + 1];
                        if (char.GetUnicodeCategory(next) == UnicodeCategory.NonSpacingMark)
                        {
                            issues.Add("\u3010" + i + "\u3011" + "ZWSP_\u7A7A\u683C_" + ((int)next).ToString("x2") + "\u3010_Fail\u3011");
                        }
                    }

                    // A mark can produce a second issue at the same index besides the one for code
                    // 8201 above, because the checks are independent.
                    if (char.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    {
                        if (i == 0)
                        {
                            issues.Add("\u3010" + i + "\u3011" + "\u9996\u4F4D_\u7A7A\u683C_" + code.ToString("x2") + "\u3010_Fail\u3011");
                            // A mark at index 0 has nothing before it, so the backward scan is
                            // skipped.
                            continue;
                        }

                        bool foundNonSpaceBefore = false;
                        // The scan walks back over a run of marks and stops at the first char that
                        // is not a mark. For "a" followed by two marks, index 2 skips index 1 and
                        // finds the letter at index 0, so no issue is added.
                        for (int j = i - 1; j >= 0; j--)//跳过前面的组合字符
                        {
                            char prevChar = input[j];
                            if (char.GetUnicodeCategory(prevChar) != UnicodeCategory.NonSpacingMark)
                            {
                                if (IsValidCharacter(prevChar))
                                {
                                    foundNonSpaceBefore = true;
                                }
                                // The loop stops at the first char that is not a mark, even when
                                // that char is rejected, so only the nearest such char decides the
                                // outcome.
                                break;
                            }
                        }

                        // This is reached when the nearest char that is not a mark fails
                        // IsValidCharacter, or when every earlier char is itself a mark.
                        if (!foundNonSpaceBefore)
                        {
                            issues.Add("\u3010" + i + "\u3011" + "\u6B8B\u7559_\u7A7A\u683C_" + code.ToString("x2") + "\u3010_Fail\u3011");
                        }
                    }
                }
            }
            catch
            {
            }

            // If an exception was swallowed, the issues gathered up to that point are still
            // returned.
            return issues;
        }

        /// <summary>
        /// \u5426\u5B9A\u63A7\u5236\u5B57\u7B26\uFF0C\u5373\uFF1A\u5DF2\u77E5\u6B63\u5E38\u5B57\u7B26\u7C7B\u578B
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private static bool IsValidCharacter(char a)
        {
            // Accepts letters, decimal, letter and other numbers, open, close and other
            // punctuation, and math, currency, modifier and other symbols. Every other category,
            // such as marks, separators, controls, format and dash punctuation, falls through to
            // false.
            try
            {
                UnicodeCategory category = char.GetUnicodeCategory(a);
                switch (category)
                {
                    case UnicodeCategory.UppercaseLetter:           // Lu - \u5927\u5199\u5B57\u6BCD
                    case UnicodeCategory.LowercaseLetter:           // Ll - \u5C0F\u5199\u5B57\u6BCD
                    case UnicodeCategory.TitlecaseLetter:           // Lt - \u9996\u5B57\u6BCD\u5927\u5199
                    case UnicodeCategory.ModifierLetter:            // Lm - \u4FEE\u9970\u5B57\u6BCD
                    case UnicodeCategory.OtherLetter:               // Lo - \u5176\u4ED6\u5B57\u6BCD\uFF08\u4EE5\u53CA\u5927\u90E8\u5206\u6C49\u5B57\uFF09
                    case UnicodeCategory.DecimalDigitNumber:        // Nd - \u5341\u8FDB\u5236\u6570\u5B57
                    case UnicodeCategory.LetterNumber:              // Nl - \u5B57\u6BCD\u6570\u5B57
                    case UnicodeCategory.OtherNumber:               // No - \u5176\u4ED6\u6570\u5B57
                    case UnicodeCategory.OpenPunctuation:           // Ps - \u5DE6\u62EC\u53F7
                    case UnicodeCategory.ClosePunctuation:          // Pe - \u53F3\u62EC\u53F7
                    case UnicodeCategory.OtherPunctuation:          // Po - \u5176\u4ED6\u6807\u70B9
                    case UnicodeCategory.MathSymbol:                // Sm - \u6570\u5B66\u7B26\u53F7
                    case UnicodeCategory.CurrencySymbol:            // Sc - \u8D27\u5E01\u7B26\u53F7
                    case UnicodeCategory.ModifierSymbol:            // Sk - \u4FEE\u9970\u7B26\u53F7
                    case UnicodeCategory.OtherSymbol:               // So - \u5176\u4ED6\u7B26\u53F7

                        return true;     // \u6B63\u5E38\u5B57\u7B26
                }
            }
            catch
            {
                // If the category lookup throws, the char is treated as accepted.
                return true;      // \u5F02\u5E38\u65F6\uFF0C\u8BA4\u53EF\u64CD\u4F5C
            }

            return false;     // \u9700\u7981\u63A7\u8303\u56F4
        }
    }
}
