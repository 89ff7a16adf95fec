/*
 * Thin static forwarders that take loosely typed object arguments, cast them to string, char
 * array, StringBuilder or PublicData, and pass each one to a single library or application call.
 * Reference results come back boxed as object. Every method is marked NoInlining, so each call
 * keeps its own stack frame. A wrong argument type fails at the cast, with an
 * InvalidCastException, before the callee runs.
 */
using System;
using System.Web;
using System.Text;
using System.Windows.Forms;


namespace SolteTro.LR
{
    public partial class TXAdvertTGManager
    {
        /// <summary>
        /// b is the start index and c the length, so "abcdef", 2, 3 yields "cde"; a range past the
        /// end throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExtractSubstring(object a, int b, int c) => ((string)a).Substring(b, c);
        /// <summary>
        /// The string overload of LastIndexOf compares culture-sensitively and returns -1 when b
        /// does not occur.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int LastIndexOfText(object a, object b) => ((string)a).LastIndexOf((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeUrlValue(object a)
        {
            // UrlDecode turns "+" into a space and %XX escapes into characters, so "a+b%21"
            // becomes "a b!".
            return HttpUtility.UrlDecode(((string)a));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitByChars(object a, object b) => ((string)a).Split(((char[])b));
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object a, object b)
        {
            // The string == operator compares by ordinal value, and two nulls are equal.
            return ((string)a) == ((string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FetchSharedState()
        {
            return ApiFacade.SessionProvider.GetSharedState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUrlParameter(object a, object b)
        {
            return CheckData.GetUrlParam(((string)a), ((string)b));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAdminUser(object a) => ((PublicData)a).IsAdmin;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k)
        {
            return PublicData.CheckPurview(k);
        }

        /// <summary>
        /// Returns the same builder that was passed in, so callers can chain further appends on the
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendText(object a, object b) => ((System.Text.StringBuilder)a).Append(((string)b));
        /// <summary>
        /// The string overload of EndsWith is culture-sensitive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object a, object b) => ((string)a).EndsWith(((string)b));
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExecuteDeferredWork()
        {
            RuntimeSupport.Bootstrap.Preload();
        }
    }
}
