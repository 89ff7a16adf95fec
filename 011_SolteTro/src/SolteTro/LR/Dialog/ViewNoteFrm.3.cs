/*
 * Builds the filter and pattern strings used by the note-viewing form from the values passed in,
 * appending one clause or template piece per input or flag that applies. BuildNoteFilterString
 * handles each non-empty input in a fixed order. It puts a looked-up connector before every clause
 * except the first. BuildPatternFromFlags and BuildOptionsPattern test seven bit flags, from 1 to
 * 64. Each set flag picks a template that JoinTemplateValues applies to every value. A closing
 * text is added when the result ends with a given suffix. All four methods catch every exception
 * and return whatever string was built up to that point.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : Form
    {
        /// <summary>
        /// Combines up to six optional inputs into one filter string, in this order: first, second,
        /// pair, third, condition, keyword. An empty-string argument contributes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildNoteFilterString(string firstValue, string secondValue, string pairValue, string thirdValue, string keyword, string condition)
        {
            // Starts empty so the connector test "filter != \"\"" is false for the first clause
            // that gets added, whichever input that is.
            string filter = "";
            try
            {
                if (firstValue != "")
                {
                    // No connector check is needed here, because this is the first clause and
                    // filter is still empty.
                    filter = (string)ConcatFourStrings(filter, LookupString(458664), ToLikePattern(firstValue), LookupString(11612));
                }
                if (secondValue != "")
                {
                    filter = string.Concat(new string[]
                    {
                        filter,
                        (string)(filter != "" ? LookupString(458700) : ""),
                        (string)LookupString(458714),
                        (string)ToLikePattern(secondValue),
                        (string)LookupString(11612)
                    });
                }
                if (pairValue != "")
                {
                    // Because RemoveEmptyEntries drops blank pieces, "x;;y" still yields two
                    // parts. "x" and "x;y;z" do not, so they add nothing.
                    string[] parts = (string[])SplitText(pairValue, new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2)
                    {
                        // The text of the parts never enters the filter. Each part only chooses
                        // between two fixed clauses, depending on how CheckValue compares it with
                        // GetLastValue or GetFetchValue.
                        if (CheckValue(parts[0], GetLastValue()))
                        {
                            filter = (string)ConcatThreeStrings(filter, filter != "" ? LookupString(458700) : "", LookupString(458740));
                        }
                        else
                        {
                            filter = (string)ConcatThreeStrings(filter, filter != "" ? LookupString(458700) : "", LookupString(458764));
                        }
                        if (CheckValue(parts[1], GetFetchValue()))
                        {
                            filter = (string)ConcatThreeStrings(filter, filter != "" ? LookupString(458700) : "", LookupString(458790));
                        }
                        else
                        {
                            filter = (string)ConcatThreeStrings(filter, filter != "" ? LookupString(458700) : "", LookupString(458824));
                        }
                    }
                }
                if (thirdValue != "")
                {
                    filter = string.Concat(new string[]
                    {
                        filter,
                        (string)(filter != "" ? LookupString(458700) : ""),
                        (string)LookupString(458858),
                        (string)ToLikePattern(thirdValue),
                        (string)LookupString(11612)
                    });
                }
                // The condition is skipped when it is empty or equals the looked-up text. Unlike
                // the other inputs, it is appended as given, without passing through
                // ToLikePattern.
                if (condition != "" && condition != (string)LookupString(6962))
                {
                    filter = (string)ConcatFourStrings(filter, filter != "" ? LookupString(458700) : "", LookupString(458896), condition);
                }
                if (keyword != "")
                {
                    // The keyword is converted once and then placed five times, between six
                    // looked-up fragments, as a single clause.
                    keyword = (string)ToLikePattern(keyword);
                    filter = string.Concat(new string[]
                    {
                        filter,
                        (string)(filter != "" ? LookupString(458700) : ""),
                        (string)LookupString(458914),
                        keyword,
                        (string)LookupString(458952),
                        keyword,
                        (string)LookupString(458994),
                        keyword,
                        (string)LookupString(459034),
                        keyword,
                        (string)LookupString(459078),
                        keyword,
                        (string)LookupString(196858)
                    });
                }
            }
            catch
            {
            }
            // If an exception occurs partway through, this returns only the clauses appended
            // before it.
            return filter;
        }

        /// <summary>
        /// Returns "" for null or empty values and for any flags value of zero or below, including
        /// negative numbers whose bits would otherwise match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildPatternFromFlags(int flags, string[] values)
        {
            string pattern = "";
            try
            {
                if (values == null || values.Length == 0 || flags <= 0)
                {
                    return "";
                }
                string template;
                // The flags are tested from bit 1 up to bit 64, so template output always follows
                // that bit order. For example, flags 5 appends the bit-1 template for all values,
                // then the bit-4 template for all values.
                if ((flags & 1) > 0)
                {
                    template = (string)LookupString(459120);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 2) > 0)
                {
                    template = (string)LookupString(459180);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 4) > 0)
                {
                    template = (string)LookupString(459242);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 8) > 0)
                {
                    template = (string)LookupString(459306);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 16) > 0)
                {
                    template = (string)LookupString(459366);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 32) > 0)
                {
                    template = (string)LookupString(459434);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 64) > 0)
                {
                    template = (string)LookupString(459490);
                    pattern += JoinTemplateValues(template, values);
                }
                // The closing text is added only when the combined pattern ends with the looked-up
                // suffix. A pattern of "" gets nothing added unless EndsWithText treats an empty
                // string as matching.
                if (EndsWithText(pattern, LookupString(459558)))
                {
                    pattern += (string)LookupString(201752);
                }
            }
            catch
            {
            }
            return pattern;
        }

        /// <summary>
        /// For each value in turn, appends a looked-up separator and then the template formatted
        /// with that value. Values ["a","b"] therefore give separator + T(a) + separator + T(b),
        /// with the separator also at the very start. An empty array returns "". A null array makes
        /// the foreach throw, which is caught, and "" is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string JoinTemplateValues(string template, string[] values)
        {
            string joined = "";
            try
            {
                foreach (string value in values)
                {
                    joined = (string)ConcatThreeStrings(joined, LookupString(62676), FormatWithArgument(template, value));
                }
            }
            catch
            {
            }
            return joined;
        }

        /// <summary>
        /// Works like BuildPatternFromFlags but uses its own templates and closing text, and it
        /// does not reject flags of zero or below. Zero sets no bits, so it returns "". A negative
        /// value such as -1 has all seven tested bits set, so every template is applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildOptionsPattern(int flags, string[] values)
        {
            string pattern = "";
            try
            {
                // Only the values are checked here, because this method does not return early on
                // the flags value.
                if (values == null || values.Length == 0)
                {
                    return "";
                }
                string template;
                if ((flags & 1) > 0)
                {
                    template = (string)LookupString(459568);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 2) > 0)
                {
                    template = (string)LookupString(459618);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 4) > 0)
                {
                    template = (string)LookupString(459670);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 8) > 0)
                {
                    template = (string)LookupString(459724);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 16) > 0)
                {
                    template = (string)LookupString(459774);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 32) > 0)
                {
                    template = (string)LookupString(459832);
                    pattern += JoinTemplateValues(template, values);
                }
                if ((flags & 64) > 0)
                {
                    template = (string)LookupString(459878);
                    pattern += JoinTemplateValues(template, values);
                }
                // As in BuildPatternFromFlags, the suffix check runs on the fully combined
                // pattern, after all the set flags have been applied.
                if (EndsWithText(pattern, LookupString(459936)))
                {
                    pattern += (string)LookupString(459944);
                }
            }
            catch
            {
            }
            return pattern;
        }
    }
}
