/*
 * Builds a plain-text report on a string, one UTF-16 code unit at a time. GenerateAnalysisReport
 * writes a banner, then the text and its length, then one line per code unit with its position, a
 * visible or named form, its hex code, its Unicode category and flags. It ends with the list
 * returned by CharAnalyzer.CheckProblematicPatterns. GetSpecialCharDescription supplies the
 * bracketed names for code units that the printable test rejects. Everything is assembled in one
 * StringBuilder and returned as a single string.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace SolteTro.LR
{
    /// <summary>
    /// Holds no fields, so one instance can produce any number of reports and calls do not affect
    /// each other.
    /// </summary>
    public class CharacterAnalyzerTool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateAnalysisReport(string input)
        {
            // Replaced by the finished report only at the end of the try block, so this starting
            // value matters only if building fails.
            string report = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(input))
                    report = "No text to analyze.";

                StringBuilder result = new StringBuilder();
                result.AppendLine("==================================================");
                result.AppendLine("Character Analysis Report");
                result.AppendLine("==================================================");
                result.AppendLine();

                // Null and empty input both stop here, with just the banner and one line, and skip
                // the character loop and the problem check.
                if (string.IsNullOrEmpty(input))
                {
                    result.AppendLine("Input is empty.");
                    return result.ToString();
                }

                // Basic information about the text
                result.AppendLine("Basic Information");
                result.AppendLine("--------------------------------------------------");
                result.AppendLine("Text: " + input);
                result.AppendLine("Length: " + input.Length.ToString());
                result.AppendLine();

                // One line per character
                result.AppendLine("Character Details");
                result.AppendLine("Pos  Character      Code    Category              Flags");

                int i = 0;
                // Walks UTF-16 code units, not code points, so a character outside the Basic
                // Multilingual Plane gives two lines, each flagged as a surrogate, and positions
                // count units.
                while (i < input.Length)
                {
                    char c = input[i];
                    int code = c;
                    UnicodeCategory category = char.GetUnicodeCategory(c);
                    StringBuilder line = new StringBuilder();

                    line.Append("Pos ");
                    line.Append(i.ToString().PadLeft(3));
                    line.Append(": ");

                    // Rejects C0 controls (0–31) and DEL plus C1 (127–159). For example, tab (9)
                    // shows as [TAB], while 0x85 shows as [UNKNOWN] because
                    // GetSpecialCharDescription names only 0–31 and 127. Surrogate halves are at
                    // least 160, so they pass and are quoted as they are.
                    bool printable = c >= ' ' && (c < 127 || c >= 160);
                    if (printable)
                    {
                        line.Append("'");
                        line.Append(c.ToString());
                        line.Append("'");
                    }
                    else
                    {
                        line.Append("[");
                        line.Append(GetSpecialCharDescription(c));
                        line.Append("]");
                    }
                    line.Append("  ");

                    line.Append("U+");
                    // X4 gives uppercase hex with at least four digits, which every char value
                    // fits, so 'A' prints as U+0041.
                    line.Append(code.ToString("X4").PadLeft(4));
                    line.Append("  ");
                    line.Append("Category: ");
                    line.Append(category.ToString().PadRight(20));
                    line.Append("  ");

                    // The flags are independent and can build up on one line; a line that matches
                    // none ends with the spaces after the padded category.
                    if (char.IsControl(c))
                        line.Append("[CONTROL] ");

                    if (char.IsSurrogate(c))
                        line.Append("[SURROGATE] ");

                    if (category == UnicodeCategory.NonSpacingMark)
                        line.Append("[COMBINING MARK] ");

                    // Decimal 8201 is U+2009, and 831 below is U+033F; the latter is also a
                    // nonspacing mark, so it gets the combining-mark flag as well.
                    if (code == 8201)
                        line.Append("[THIN SPACE] ");

                    if (code == 831)
                        line.Append("[DOUBLE OVERLINE] ");

                    result.AppendLine(line.ToString());
                    i++;
                }

                result.AppendLine();
                result.AppendLine("Problem Check");
                result.AppendLine("--------------------------------------------------");

                // Check for various problematic patterns
                List<string> problemList = CharAnalyzer.CheckProblematicPatterns(input);
                // Problems are numbered from 1 in list order; an empty list gives the single
                // no-problems line.
                if (problemList.Count == 0)
                {
                    result.AppendLine("No problems found.");
                }
                else
                {
                    result.AppendLine("Found " + problemList.Count.ToString() + " problem(s):");
                    for (int j = 0; j < problemList.Count; j++)
                    {
                        result.AppendLine("  " + (j + 1).ToString() + ". " + problemList[j]);
                    }
                }

                result.AppendLine();
                result.AppendLine("==================================================");
                report = result.ToString();
            }
            catch
            {
            }
            // Any exception thrown while building is swallowed by the empty catch, so for
            // non-empty input the caller then gets an empty string instead of a partial report.
            return report;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSpecialCharDescription(char c)
        {
            // Names the C0 controls 0–31 and DEL; every other value, including the C1 range
            // 128–159 that the printable test also sends here, returns UNKNOWN.
            switch (c)
            {
                case '\0': return "NULL";
                case (char)1: return "SOH (start of heading)";
                case (char)2: return "STX (start of text)";
                case (char)3: return "ETX (end of text)";
                case (char)4: return "EOT (end of transmission)";
                case (char)5: return "ENQ (enquiry)";
                case (char)6: return "ACK (acknowledge)";
                case '\a': return "BEL (bell)";
                case '\b': return "BS (backspace)";
                case '\t': return "TAB";
                case '\n': return "LF (line feed)";
                case '\v': return "VT (vertical tab)";
                case '\f': return "FF (form feed)";
                case '\r': return "CR (carriage return)";
                case (char)14: return "SO (shift out)";
                case (char)15: return "SI (shift in)";
                case (char)16: return "DLE (data link escape)";
                case (char)17: return "DC1 (device control 1)";
                case (char)18: return "DC2 (device control 2)";
                case (char)19: return "DC3 (device control 3)";
                case (char)20: return "DC4 (device control 4)";
                case (char)21: return "NAK (negative acknowledge)";
                case (char)22: return "SYN (synchronous idle)";
                case (char)23: return "ETB (end of transmission block)";
                case (char)24: return "CAN (cancel)";
                case (char)25: return "EM (end of medium)";
                case (char)26: return "SUB (substitute)";
                case (char)27: return "ESC (escape)";
                case (char)28: return "FS (file separator)";
                case (char)29: return "GS (group separator)";
                case (char)30: return "RS (record separator)";
                case (char)31: return "US (unit separator)";
                case (char)127: return "DEL (delete)";
                default: return "UNKNOWN";
            }
        }
    }
}
