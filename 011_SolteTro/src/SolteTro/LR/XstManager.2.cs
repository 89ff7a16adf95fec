/*
 * Thin static wrappers that take object-typed arguments, cast them to a concrete type such as
 * string, Hashtable, List<string>, a regex type, PublicData or the settings class, and make one
 * framework call or one call into XstManager or PublicData. NoInlining keeps each wrapper a
 * separate call that the JIT does not merge into its caller. No wrapper here holds state, and none
 * depends on call order except the enumerator pair. A wrong argument type raises
 * InvalidCastException, and a null target for an instance call raises NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class XstManager
    {
        /// <summary>
        /// The third argument is a length, not an end index, so ("abcdef", 1, 3) gives "bcd"; a
        /// start plus length beyond the string throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SliceText(object a, int b, int c) => ((string)a).Substring(b, c);

        /// <summary>
        /// Returns the XSTFace member of this class as an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetXstFace()
        {
            return XSTFace;
        }

        /// <summary>
        /// Hashtable.Contains checks keys only, never values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TableContains(object a, object b) => ((System.Collections.Hashtable)a).Contains(b);

        /// <summary>
        /// The Hashtable indexer returns null for a missing key instead of throwing, so a stored
        /// null and an absent key look alike; check with TableContains first when that matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TableItem(object a, object b) => ((System.Collections.Hashtable)a)[b];

        /// <summary>
        /// Only a List&lt;string&gt; passes the cast; other list types throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ListCount(object a) => ((List<string>)a).Count;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitorChannel(object a)
        {
            return GetXstVisitorChannel((string)a);
        }

        /// <summary>
        /// C# string concatenation treats null operands as empty, so (null, "x", null) gives "x".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c)
        {
            return (string)a + (string)b + (string)c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAdminUser(object a) => ((PublicData)a).IsAdmin;

        /// <summary>
        /// Passes the operator kind to PublicData.CheckPurview and returns its long result
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind k)
        {
            return PublicData.CheckPurview(k);
        }

        /// <summary>
        /// EndsWith(string) compares using the current culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TextEndsWith(object a, object b) => ((string)a).EndsWith((string)b);

        /// <summary>
        /// Argument order follows Regex.Replace: input, pattern, replacement, options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object a, object b, object c, RegexOptions d)
        {
            return Regex.Replace((string)a, (string)b, (string)c, d);
        }

        /// <summary>
        /// The separators must arrive as a string[]; with RemoveEmptyEntries, "a,,b" split on ","
        /// yields two items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitText2(object a, object b, StringSplitOptions c) => ((string)a).Split((string[])b, c);

        /// <summary>
        /// Returns -1 when absent and 0 for an empty search string; the comparison uses the current
        /// culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object a, object b) => ((string)a).IndexOf((string)b);

        /// <summary>
        /// A start equal to the string length returns an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object a, int b) => ((string)a).Substring(b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int LastIndexOfText(object a, object b) => ((string)a).LastIndexOf((string)b);

        /// <summary>
        /// Supplies exactly two format arguments, so a format string that uses {2} throws
        /// FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatText(object a, object b, object c)
        {
            return string.Format((string)a, b, c);
        }

        /// <summary>
        /// IndexOf(char) compares ordinally and returns -1 when the character is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object a, char b) => ((string)a).IndexOf(b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedInstance()
        {
            return ApiFacade.SessionProvider.kKmQzXkF81F();
        }

        /// <summary>
        /// Application.StartupPath is the folder of the running executable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduVisitorMsgInfo(int visitorMsgID)
        {
            return GetBaiduVisitorMsgIDShowInfo(visitorMsgID);
        }

        /// <summary>
        /// Returns a non-generic enumerator; MoveNext must return true before GetCurrentItem reads
        /// a match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMatchEnumerator(object a) => ((System.Text.RegularExpressions.MatchCollection)a).GetEnumerator();

        /// <summary>
        /// Current is only valid after a MoveNext call that returned true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object a) => ((IEnumerator)a).Current;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMatchGroups(object a) => ((Match)a).Groups;

        /// <summary>
        /// An unknown group name yields a Group whose Success is false rather than an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroupByName(object a, object b) => ((GroupCollection)a)[(string)b];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChartStyle(object a) => ((Properties.Settings)a).Chart_Style;

        /// <summary>
        /// Ordinal comparison; a null second argument returns false, while a null first argument
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b) => ((string)a).Equals((string)b);

        /// <summary>
        /// Index 0 is the whole match; numbered groups start at 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroupByIndex(object a, int b) => ((GroupCollection)a)[b];

        /// <summary>
        /// Calls RuntimeSupport.Bootstrap.Preload and does nothing else in this file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearAllState()
        {
            RuntimeSupport.Bootstrap.Preload();
        }
    }
}
