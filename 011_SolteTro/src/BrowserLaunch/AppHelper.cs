using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        public static object CachedPayload;
        public static object PatternTwo;
        public static object PatternThree;
        public static object LastError;
        public static object PatternFive;
        public static object PatternSix;
        public static object OwnerHandle;
        public static object ConfigSource;
        public static object ClientLabel;
        public static object CacheKey;
        public static object InputSource;
        public static object PatternTwelve;
        public static object PatternThirteen;
        public static object RecordIdentifier;
        public static object SourceTable;
        public static object FilterCriteria;
        public static object ExpiryTime;
        public static object ContextState;
        public static object ServiceEndpoint;
        public static object AuxiliaryValue;
        public static object LogSink;
        public static object ParseResult;
        public static object DefaultValue;
        public static object ExtraValue;
        public static decimal DefaultMultiplier;
        public static object FontName;
        public static double DefaultDelay;
        public static object DefaultSuffix;
        public static object TextTwelve;
        public static object DefaultText;
        public static bool FlagOne;
        public static bool FlagTwo;
        public static bool FlagThree;
        public static bool FlagFour;
        public static char PathSeparatorChar;
        public static object EmptyText;
        public static int Position;
        public static object ActiveSession;
        public static int Counter;
        public static object Snapshot;
        public static bool FlagFive;
        public static bool CertificateSetupDone;
        public static object ReferenceHolder;
        private static object CachedHandle;
        private static System.Net.Security.RemoteCertificateValidationCallback CertificateValidationCallback;
        [DllImport("shfolder.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr p0, int p1, IntPtr p2, int p3, StringBuilder p4);
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AppHelper()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveUserDataPath()
        {
            // FlagFour chooses between a fixed resolved string and a path built from three parts.
            if (!FlagFour)
            {
                return (string)ResolveString(114028);
            }
            return (string)ConcatThree(ResolveString(344516), ReadSnInfo(GetPublicData()), ResolveString(107536));
        }
        /// <summary>
        /// Reports a failure to enter the monitor as false instead of letting the exception escape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryEnterLock(object a)
        {
            bool result;
            try
            {
                EnterMonitor(a);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Reports a failure in ExitMonitor as false instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryValidate(object a)
        {
            bool result;
            try
            {
                ExitMonitor(a);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildSummaryText(object a)
        {
            string text = string.Empty;
            // Walks every IndexedEntry value and compares it with a parsed as an int. The text
            // stays empty when no value matches.
            foreach (IndexedEntry entry in (IEnumerable)GetEnumValues(typeof(IndexedEntry)))
            {
                if ((int)entry == ParseInt(a))
                {
                    // The label adds the entry's numeric value plus one. An entry with value 0
                    // shows 1 and one with value 4 shows 5.
                    text = (string)ConcatStrings(new object[]
                    {
                        entry.ToString(),
                        ResolveString(344528),
                        (int)entry + 1,
                        ResolveString(11560)
                    });
                    break;
                }
            }
            return text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasFieldMatch(object a)
        {
            bool result = false;
            string field = string.Empty;
            string[] array = (string[])SplitText(a, new char[] { ' ' });
            // Index 17 is the eighteenth field, so a record with 17 or fewer fields never matches
            // and returns false.
            if (array.Length <= 17)
            {
                return result;
            }
            field = array[17];
            // Either of the two resolved strings appearing anywhere in the field counts as a
            // match.
            if (TextContains(field, ResolveString(344536)) || TextContains(field, ResolveString(344554)))
            {
                result = true;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable CopyRowsUpTo(int a, object b)
        {
            // Trims only when the table holds at least a rows. Otherwise the same table instance
            // is returned, not a copy, so callers may get back the object they passed in.
            if (GetCollectionCount(GetTableRows(b)) >= a)
            {
                // The clone carries the schema but no rows, so only the rows imported below end up
                // in the result. With a equal to 0 the result is an empty table.
                DataTable dataTable = (DataTable)CloneTable(b);
                DataRow[] array = (DataRow[])SelectRows(b, ResolveString(132550));
                // Rows are taken in the order SelectRows returns them. With a = 3 and 10 rows, the
                // result holds the first three selected rows.
                for (int num = 0; num < a; num++)
                {
                    ImportRow2(dataTable, array[num]);
                }
                return dataTable;
            }
            return (DataTable)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveLabel(int a)
        {
            // Only 1 to 4 have their own sources. Every other number, including 0 and negatives,
            // falls to the default.
            switch (a)
            {
            case 1:
                return (string)GetSessionToken();
            case 2:
                return (string)GetSessionId();
            case 3:
                return (string)GetSessionUser();
            case 4:
                return (string)GetSessionState();
            default:
                return (string)GetSessionKey();
            }
        }
        /// <summary>
        /// Forms are matched by control name, not by reference, so any open form with the same name
        /// as a counts. Only the first match is restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryMinimizeMatches(object a)
        {
            bool found = false;
            try
            {
                for (int num = 0; num < GetReadOnlyCount(GetOpenForms()); num++)
                {
                    // An exception on one form is swallowed so the scan can go on to the next
                    // form. The result stays false unless a restore step completes.
                    try
                    {
                        if (AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(a)))
                        {
                            // The form is brought to the front, focused and activated before its
                            // state is set back to Normal.
                            BringControlToFront(GetFormAt(GetOpenForms(), num));
                            FocusControl(GetFormAt(GetOpenForms(), num));
                            ActivateForm(GetFormAt(GetOpenForms(), num));
                            SetFormWindowState(GetFormAt(GetOpenForms(), num), FormWindowState.Normal);
                            found = true;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return found;
        }
        /// <summary>
        /// This only tests for presence. Nothing is activated or restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasMatchingItem(object a)
        {
            for (int num = 0; num < GetReadOnlyCount(GetOpenForms()); num++)
            {
                if (AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(a)))
                {
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CompareEachItem(object a, object b)
        {
            for (int num = 0; num < GetReadOnlyCount(GetOpenForms()); num++)
            {
                if (AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(a))
                    || AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(b)))
                {
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ProcessPairedItems(object a, object b)
        {
            for (int num = 0; num < GetReadOnlyCount(GetOpenForms()); num++)
            {
                if (AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(a))
                    || AreStringsEqual(GetControlName(GetFormAt(GetOpenForms(), num)), GetControlName(b)))
                {
                    BringControlToFront(GetFormAt(GetOpenForms(), num));
                    FocusControl(GetFormAt(GetOpenForms(), num));
                    ActivateForm(GetFormAt(GetOpenForms(), num));
                    SetFormWindowState(GetFormAt(GetOpenForms(), num), FormWindowState.Normal);
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendCodes(ref string a, object b, params string[] codes)
        {
            // Replacements are applied in array order, so a later code is looked up in text the
            // earlier replacements have already changed.
            foreach (string value in codes)
            {
                a = (string)ReplaceText(a, value, b);
            }
        }
    }
}
