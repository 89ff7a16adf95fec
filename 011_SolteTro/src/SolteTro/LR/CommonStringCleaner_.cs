/*
 * Cleans text for display in a C1FlexGrid cell by running it through three character passes in a
 * fixed order. First, a thin space (U+2009) directly followed by a combining mark is resolved
 * according to the static thinSpaceMode setting. Next, combining marks with no letter, digit,
 * symbol or punctuation before them are dropped. Last, control, zero-width, bidi and BOM-type
 * characters are removed, and four kinds of narrow or wide space become ASCII spaces. Each pass is
 * a private method reached through an internal wrapper, and on any exception it returns its input
 * unchanged.
 */
using System.Globalization;
using SolteTro.LR;

namespace SolteTro.LR
{
    /// <summary>
    /// C1FlexGrid に表示する文字列を整理する
    /// - 結合文字の前の細いスペースの扱い
    /// - 孤立した結合文字の除去
    /// - 制御文字・ゼロ幅文字・BOM の除去と特殊スペースの置換
    /// </summary>
    public partial class CommonStringCleaner
    {
        /// <summary>
        /// Chooses what ResolveThinSpaceBeforeMark keeps of a thin-space-plus-mark pair, by
        /// comparing it with resource strings 10860, 38702 and 38820; null keeps the space. The
        /// static constructor sets it to resource string 38820.
        /// </summary>
        private static string thinSpaceMode;
        /// <summary>
        /// When false, IsInvisibleChar treats every UTF-16 surrogate unit as removable. The static
        /// constructor sets it to false, and nothing in this class sets it to true.
        /// </summary>
        private static bool keepSurrogates;

        /// <summary>
        /// Null or empty input gives string.Empty rather than null, so callers always get a string
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string CleanForC1FlexGrid(string input)
        {
            if (IsNullOrEmptyText(input))
                return string.Empty;

            var s = string.Empty;

            // Each pass is skipped once the text becomes empty. The outer catch returns s with
            // whatever passes finished before the throw.
            try
            {
                // Resolving U+2009 must run before NormalizeSpaces. That pass turns U+2009 into '
                // ', after which the thin-space step would no longer find it and the orphan step
                // would drop the mark after it.
                s = input;

                /* 結合文字の前の細いスペース */
                if (!IsNullOrEmptyText(s))
                    s = (string) CollapseWhitespace(s);

                /* 孤立した結合文字 */
                if (!IsNullOrEmptyText(s))
                    s = (string) TrimTrailingWhitespace(s);

                /* 不可視文字・特殊スペース */
                if (!IsNullOrEmptyText(s))
                    s = (string) NormalizeSpaces(s);
            }
            catch { }

            return s;
        }

        // ============================================================
        // 結合文字の前の細いスペース（U+2009）
        // ============================================================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ResolveThinSpaceBeforeMark(object a)
        {
            try
            {
                // Fewer than two characters cannot hold a space-and-mark pair, so the string is
                // returned as is.
                if (IsNullOrEmptyText(a) || GetLength(a) < 2)
                    return (string) a;

                var sb = new System.Text.StringBuilder();
                var i = 0;

                // The index moves by one for ordinary characters and by two when a U+2009 and the
                // mark after it are handled as a pair.
                while (i < GetLength(a))
                {
                    char c = GetCharAt(a, i);

                    // A thin space in the last position has no following character to check, so it
                    // is copied unchanged.
                    if (c != '\u2009' || i + 1 >= GetLength(a))
                    {
                        AppendChar(sb, c);
                        i++;
                        continue;
                    }

                    char next = GetCharAt(a, i + 1);

                    // A thin space followed by a non-mark is kept, and only i advances, so the
                    // next character is examined normally.
                    if (!IsSeparator(next))
                    {
                        AppendChar(sb, c);
                        i++;
                        continue;
                    }

                    var mode = thinSpaceMode;

                    // The branches are tested in order, so the first resource string equal to the
                    // mode decides. A mode matching resource 38820 and neither earlier string
                    // appends nothing, dropping both characters. Any other non-null mode keeps
                    // only the space.
                    if (mode == null)
                    {
                        /* スペースのみ残す */
                        AppendChar(sb, c);
                    }
                    else if (IsSameText(mode, GetResourceString(10860)))
                    {
                        /* 結合文字のみ残す */
                        AppendChar(sb, next);
                    }
                    else if (IsSameText(mode, GetResourceString(38702)))
                    {
                        /* スペースのみ残す */
                        AppendChar(sb, c);
                    }
                    else if (!IsSameText(mode, GetResourceString(38820)))
                    {
                        /* スペースのみ残す */
                        AppendChar(sb, c);
                    }

                    // Both the space and the mark are consumed, whichever of them was appended.
                    i += 2;
                }

                return sb.ToString();
            }
            catch
            {
                // Any exception, including a failed cast of a non-string argument, returns the
                // argument unchanged.
                return (string) a;
            }
        }

        // ============================================================
        // 孤立した結合文字の除去
        // ============================================================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string RemoveOrphanMarks(object a)
        {
            try
            {
                // Null or empty input is returned as is.
                if (IsNullOrEmptyText(a))
                    return (string) a;

                var sb = new System.Text.StringBuilder();

                for (var i = 0; i < GetLength(a); i++)
                {
                    var c = GetCharAt(a, i);

                    // Only characters in a mark category (Mn, Mc, Me) can be dropped; every other
                    // character is copied.
                    if (IsSeparator(c))
                    {
                        var orphan = true;

                        for (var j = i - 1; j >= 0; j--)
                        {
                            // Once anything has been appended, the earlier character is read from
                            // the builder; before that, it is read from the input.
                            char prev = GetBuilderLength(sb) > 0
                                ? GetBuilderCharAt(sb, j)
                                : GetCharAt(a, j);

                            // Letters, digits, symbols, punctuation and surrogate units all count
                            // as a base that lets the marks after it stay.
                            if (IsWordChar(prev))
                            {
                                orphan = false;
                                break;
                            }

                            if (!IsSeparator(prev))
                                break;
                        }

                        // Orphan marks are skipped, not replaced, so the output can be shorter
                        // than the input.
                        if (orphan)
                            continue;
                    }

                    AppendChar(sb, c);
                }

                return sb.ToString();
            }
            catch
            {
                return (string) a;
            }
        }

        /* 不可視文字の除去・特殊スペースの置換 */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ReplaceSpecialSpaces(object a)
        {
            // Any exception makes the pass return its input unchanged.
            try
            {
                if (IsNullOrEmptyText(a))
                    return (string) a;

                var sb = new System.Text.StringBuilder();
                var s = (string) a;

                for (var i = 0; i < GetLength(s); i++)
                {
                    char c = GetCharAt(s, i);

                    // Removable characters are dropped outright and nothing is written in their
                    // place.
                    if (IsIgnorableSpace(c))
                        continue;

                    // The block-element and dingbat ranges pass IsSpecialSpace, but MapToSpace
                    // returns them unchanged, so only U+2009, U+200A, U+205F and U+3000 actually
                    // become ' '.
                    if (IsSpecialSpace(c))
                        AppendChar(sb, ToPlainSpace(c));
                    else
                        AppendChar(sb, c);
                }

                return sb.ToString();
            }
            catch
            {
                return (string) a;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsCombiningMark(char a)
        {
            try
            {
                // char.GetUnicodeCategory works on a single UTF-16 unit, so a mark outside the BMP
                // reports Surrogate and is not seen as a mark.
                var cat = GetCharCategory(a);
                return cat == UnicodeCategory.NonSpacingMark
                    || cat == UnicodeCategory.SpacingCombiningMark
                    || cat == UnicodeCategory.EnclosingMark;
            }
            catch { return false; }
        }

        /// <summary>
        /// Letters, numbers, symbols and punctuation, plus Surrogate, count as a base. Marks,
        /// separators, control, format and private-use characters do not, and unlisted categories
        /// such as OtherNotAssigned fall through to false. An exception returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsBaseCategory(char a)
        {
            try
            {
                var cat = GetCharCategory(a);

                switch (cat)
                {
                    case UnicodeCategory.UppercaseLetter:
                    case UnicodeCategory.LowercaseLetter:
                    case UnicodeCategory.TitlecaseLetter:
                    case UnicodeCategory.ModifierLetter:
                    case UnicodeCategory.OtherLetter:
                    case UnicodeCategory.DecimalDigitNumber:
                    case UnicodeCategory.LetterNumber:
                    case UnicodeCategory.OtherNumber:
                    case UnicodeCategory.Surrogate:
                        return true;

                    case UnicodeCategory.MathSymbol:
                    case UnicodeCategory.CurrencySymbol:
                    case UnicodeCategory.ModifierSymbol:
                    case UnicodeCategory.OtherSymbol:
                        return true;

                    case UnicodeCategory.ConnectorPunctuation:
                    case UnicodeCategory.DashPunctuation:
                    case UnicodeCategory.OpenPunctuation:
                    case UnicodeCategory.ClosePunctuation:
                    case UnicodeCategory.InitialQuotePunctuation:
                    case UnicodeCategory.FinalQuotePunctuation:
                    case UnicodeCategory.OtherPunctuation:
                        return true;

                    case UnicodeCategory.NonSpacingMark:
                    case UnicodeCategory.SpacingCombiningMark:
                    case UnicodeCategory.EnclosingMark:
                    case UnicodeCategory.SpaceSeparator:
                    case UnicodeCategory.LineSeparator:
                    case UnicodeCategory.ParagraphSeparator:
                    case UnicodeCategory.Control:
                    case UnicodeCategory.Format:
                    case UnicodeCategory.PrivateUse:
                        return false;
                }

                return false;
            }
            catch { return true; }
        }

        /// <summary>
        /// Control characters come first, then surrogates when keepSurrogates is false. Each half
        /// of a pair is tested alone, so an emoji stored as two surrogate units is removed
        /// entirely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsInvisibleChar(char a)
        {
            try
            {
                var code = (int) a;

                /* 制御文字 */
                if (IsControlChar(a))
                    return true;

                /* サロゲート */
                if (!keepSurrogates && IsSurrogateChar(a))
                    return true;

                // Zero-width space, non-joiner and joiner, the left-to-right and right-to-left
                // marks, and U+202A to U+202E are removable.
                switch (code)
                {
                    /* ZWSP / ZWNJ / ZWJ / LRM / RLM */
                    case 0x200B:
                    case 0x200C:
                    case 0x200D:
                    case 0x200E:
                    case 0x200F:
                    /* 双方向制御 */
                    case 0x202A:
                    case 0x202B:
                    case 0x202C:
                    case 0x202D:
                    case 0x202E:
                        return true;

                    /* BOM */
                    case 0xFEFF:
                    // U+FFFE and U+FFFF are removed along with the byte order mark U+FEFF.
                    case 0xFFFE:
                    case 0xFFFF:
                        return true;
                }

                return false;
            }
            catch { return false; }
        }


        // ============================================================
        // 基礎判定
        // ============================================================

        /// <summary>
        /// 特殊スペース判定
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsSpaceLikeChar(char a)
        {
            // Four space code points match, plus the whole block-elements range U+2580 to U+259F
            // and the dingbats range U+2700 to U+27BF.
            try
            {
                var code = (int) a;

                /* 細いスペース */
                if (code == 0x2009)
                    return true;

                /* ヘアスペース */
                if (code == 0x200A)
                    return true;

                /* 中間数式スペース */
                if (code == 0x205F)
                    return true;

                /* 全角スペース */
                if (code == 0x3000)
                    return true;

                /* ブロック要素 */
                if (code >= 0x2580 && code <= 0x259F)
                    return true;

                /* 装飾記号 */
                if (code >= 0x2700 && code <= 0x27BF)
                    return true;

                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Only the four space code points map to ' '; every other character, including the block
        /// and dingbat ranges, is returned as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static char MapToSpace(char a)
        {
            try
            {
                var code = (int) a;

                switch (code)
                {
                    case 0x2009:          /* 細いスペース */
                    case 0x200A:          /* ヘアスペース */
                    case 0x205F:          /* 中間数式スペース */
                    case 0x3000:          /* 全角スペース */
                        return ' ';

                    default:
                        return a;
                }
            }
            catch
            {
                return a;
            }
        }

        // ============================================================
        // 初期化
        // ============================================================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonStringCleaner()
        {
            // EnsureInitialized runs before HL5HVMnCCI7RRZP6WcF1 is called with this instance.
            EnsureInitialized();
            HL5HVMnCCI7RRZP6WcF1(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static CommonStringCleaner()
        {
            EnsureInitialized();
            // This is set after EnsureInitialized runs, so the default mode is resource string
            // 38820. Under it, ResolveThinSpaceBeforeMark drops a thin space and its mark unless
            // an earlier branch's resource string equals it.
            thinSpaceMode = (string) GetResourceString(38820);
            // With this value every surrogate unit counts as removable in the final pass.
            keepSurrogates = false;
        }

        // ============================================================
        // 参照ラッパー
        // ============================================================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyText(object a)
            => string.IsNullOrEmpty((string) a);

        /// <summary>
        /// Reaches the thin-space-before-mark pass that CleanForC1FlexGrid runs first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CollapseWhitespace(object a)
            => ResolveThinSpaceBeforeMark(a);

        /// <summary>
        /// Reaches the orphan-mark pass, which removes leading marks rather than trailing
        /// whitespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimTrailingWhitespace(object a)
            => RemoveOrphanMarks(a);

        /// <summary>
        /// Reaches the final removal and space-replacement pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NormalizeSpaces(object a)
            => ReplaceSpecialSpaces(a);

        /// <summary>
        /// Casts to string, so a non-string argument throws InvalidCastException, which the calling
        /// pass catches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object a) => ((string) a).Length;

        /// <summary>
        /// An out-of-range index throws, and the calling pass then returns its input unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object a, int b) => ((string) a)[b];

        /// <summary>
        /// True only for combining marks, so the passes treat a "separator" as a mark that follows
        /// a base.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSeparator(char a)
        {
            return IsCombiningMark(a);
        }

        /// <summary>
        /// Callers cast the returned object to string before comparing or storing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int a)
            => Resources2.StringTable.tT7Og0ed8MU(a);

        /// <summary>
                /// Equals
                /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSameText(object a, object b) => (string) a == (string) b;

        // ============================================================
        // StringBuilder ヘルパー
        // ============================================================

        /// <summary>
                /// Append
                /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendChar(object a, char b) => ((System.Text.StringBuilder) a).Append(b);

        /// <summary>
        /// Lets RemoveOrphanMarks decide whether to read earlier characters from the builder or the
        /// input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object a) => ((System.Text.StringBuilder) a).Length;

        /// <summary>
        /// Reads from the builder built so far by RemoveOrphanMarks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char GetBuilderCharAt(object a, int b) => ((System.Text.StringBuilder) a)[b];

        /// <summary>
        /// Decides whether marks following this character may stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsWordChar(char a) => IsBaseCategory(a);

        /// <summary>
        /// Characters for which this is true are dropped in ReplaceSpecialSpaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsIgnorableSpace(char a) => IsInvisibleChar(a);

        /// <summary>
        /// True for the four space code points and the two symbol ranges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSpecialSpace(char a) => IsSpaceLikeChar(a);

        /// <summary>
        /// Maps the four space code points to ' ' and returns all other characters unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char ToPlainSpace(char a) => MapToSpace(a);

        /// <summary>
        /// Category lookup is per UTF-16 unit, not per code point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static UnicodeCategory GetCharCategory(char a)
            => char.GetUnicodeCategory(a);

        /// <summary>
        /// char.IsControl covers U+0000 to U+001F and U+007F to U+009F, including tab and newline,
        /// so line breaks are removed too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsControlChar(char a)
            => char.IsControl(a);

        /// <summary>
        /// True for any high or low surrogate unit, whether or not it is part of a valid pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSurrogateChar(char a)
            => char.IsSurrogate(a);

        /// <summary>
        /// Both constructors call this before doing anything else; the static constructor calls it
        /// before its resource lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            Bootstrap.Bootstrapper.TQsyR6iz6waTR();
        }
    }
}
