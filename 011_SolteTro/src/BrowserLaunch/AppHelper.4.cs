using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SolteTro.LR;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveName(object value)
        {
            string converted = string.Empty;
            if (value != null)
            {
                // The converted value is taken from the raw input before normalization, so the
                // fallback below returns the unnormalized translation, not one derived from the
                // lookup key.
                converted = (string)TranslateValue(value);
                value = NormalizeValue(value);
            }
            string key = (string)value;
            if (key != null)
            {
                // The table is built once on first use and cached in a static field, so later
                // calls skip construction. Every key must be distinct, because Dictionary.Add
                // throws ArgumentException on a duplicate and the cache would stay unset.
                if (ActionCodeMap.sl == null)
                {
                    // The capacity matches the 18 entries added, so the table never resizes while
                    // it is filled.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(18);
                    dictionary.Add((string)ResolveString(355448), 0);
                    dictionary.Add((string)ResolveString(355462), 1);
                    dictionary.Add((string)ResolveString(127336), 2);
                    dictionary.Add((string)ResolveString(355478), 3);
                    dictionary.Add((string)ResolveString(57524), 4);
                    dictionary.Add((string)ResolveString(57546), 5);
                    dictionary.Add((string)ResolveString(355494), 6);
                    dictionary.Add((string)ResolveString(355508), 7);
                    dictionary.Add((string)ResolveString(355522), 8);
                    dictionary.Add((string)ResolveString(355536), 9);
                    dictionary.Add((string)ResolveString(355550), 10);
                    dictionary.Add((string)ResolveString(127324), 11);
                    dictionary.Add((string)ResolveString(0), 12);
                    dictionary.Add((string)ResolveString(355564), 13);
                    dictionary.Add((string)ResolveString(355588), 14);
                    dictionary.Add((string)ResolveString(355606), 15);
                    dictionary.Add((string)ResolveString(355620), 16);
                    dictionary.Add((string)ResolveString(355634), 17);
                    ActionCodeMap.sl = dictionary;
                }
                int num;
                if (ActionCodeMap.sl.TryGetValue(key, out num))
                {
                    // Indices 1, 6, 12, 13 and 14 return the same code as the final default, so a
                    // known key in that group is indistinguishable from an unknown key.
                    switch (num)
                    {
                        case 0:
                        case 2:
                            return (string)ResolveString(127336);
                        case 1:
                        case 6:
                        case 12:
                        case 13:
                        case 14:
                            return (string)ResolveString(355642);
                        case 3:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                            return (string)ResolveString(355658);
                        case 4:
                        case 15:
                            return (string)ResolveString(57524);
                        case 5:
                        case 16:
                        case 17:
                            return (string)ResolveString(355674);
                    }
                }
            }
            // The converted value is returned only when both the normalized key and the
            // translation are non-empty. Otherwise, including for a null input, the default code
            // is returned.
            if (!IsTextEmpty(value) && !IsTextEmpty(converted))
            {
                return converted;
            }
            return (string)ResolveString(355642);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveCategory(object value)
        {
            if (value != null)
            {
                value = NormalizeValue(value);
            }
            string key = (string)value;
            if (key != null)
            {
                // This uses its own cache field, separate from the one in ResolveName, even though
                // the keys are the same, so each table is built independently.
                if (ActionCodeMap.sm == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(18);
                    dictionary.Add((string)ResolveString(355448), 0);
                    dictionary.Add((string)ResolveString(355462), 1);
                    dictionary.Add((string)ResolveString(127336), 2);
                    dictionary.Add((string)ResolveString(355478), 3);
                    dictionary.Add((string)ResolveString(57524), 4);
                    dictionary.Add((string)ResolveString(57546), 5);
                    dictionary.Add((string)ResolveString(355494), 6);
                    dictionary.Add((string)ResolveString(355508), 7);
                    dictionary.Add((string)ResolveString(355522), 8);
                    dictionary.Add((string)ResolveString(355536), 9);
                    dictionary.Add((string)ResolveString(355550), 10);
                    dictionary.Add((string)ResolveString(127324), 11);
                    dictionary.Add((string)ResolveString(0), 12);
                    dictionary.Add((string)ResolveString(355564), 13);
                    dictionary.Add((string)ResolveString(355588), 14);
                    dictionary.Add((string)ResolveString(355606), 15);
                    dictionary.Add((string)ResolveString(355620), 16);
                    dictionary.Add((string)ResolveString(355634), 17);
                    ActionCodeMap.sm = dictionary;
                }
                int num;
                if (ActionCodeMap.sm.TryGetValue(key, out num))
                {
                    // Indices 1, 6, 12, 13 and 14 have no case here, so they fall through to the
                    // same default code returned for unknown keys.
                    switch (num)
                    {
                        case 0:
                        case 2:
                            return (string)ResolveString(127336);
                        case 3:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                            return (string)ResolveString(355658);
                        case 4:
                        case 15:
                            return (string)ResolveString(57524);
                        case 5:
                        case 16:
                        case 17:
                            return (string)ResolveString(355674);
                    }
                }
            }
            return (string)ResolveString(355642);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveTerm(object value)
        {
            if (value != null)
            {
                value = NormalizeValue(value);
            }
            string key = (string)value;
            if (key != null)
            {
                // This table has 21 keys, including some that the other two tables do not have.
                // Index numbers here do not correspond to those in ResolveName or ResolveCategory.
                if (ActionCodeMap.so == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(21);
                    dictionary.Add((string)ResolveString(0), 0);
                    dictionary.Add((string)ResolveString(355462), 1);
                    dictionary.Add((string)ResolveString(355494), 2);
                    dictionary.Add((string)ResolveString(355564), 3);
                    dictionary.Add((string)ResolveString(355588), 4);
                    dictionary.Add((string)ResolveString(127324), 5);
                    dictionary.Add((string)ResolveString(127336), 6);
                    dictionary.Add((string)ResolveString(355448), 7);
                    dictionary.Add((string)ResolveString(57524), 8);
                    dictionary.Add((string)ResolveString(355620), 9);
                    dictionary.Add((string)ResolveString(57546), 10);
                    dictionary.Add((string)ResolveString(355634), 11);
                    dictionary.Add((string)ResolveString(355688), 12);
                    dictionary.Add((string)ResolveString(355522), 13);
                    dictionary.Add((string)ResolveString(355536), 14);
                    dictionary.Add((string)ResolveString(355550), 15);
                    dictionary.Add((string)ResolveString(355508), 16);
                    dictionary.Add((string)ResolveString(355696), 17);
                    dictionary.Add((string)ResolveString(355712), 18);
                    dictionary.Add((string)ResolveString(355606), 19);
                    dictionary.Add((string)ResolveString(355738), 20);
                    ActionCodeMap.so = dictionary;
                }
                int num;
                if (ActionCodeMap.so.TryGetValue(key, out num))
                {
                    switch (num)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 12:
                            return (string)ResolveString(0);
                        case 5:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            return (string)ResolveString(127324);
                        case 6:
                        case 7:
                            return (string)ResolveString(127336);
                        case 8:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            return (string)ResolveString(57524);
                        case 9:
                        case 10:
                        case 11:
                            return (string)ResolveString(57546);
                    }
                }
            }
            // When the key is not recognised and the context value is non-empty, the result comes
            // from the first cell of the first row of the public data table. That table must then
            // have at least one row and one column.
            if (!IsTextEmpty(GetContextValue(GetContext())))
            {
                return GetCellAt(GetRowAt(GetTableRows(GetDataTable(GetPublicData())), 0), 0).ToString();
            }
            // This default differs from the one used by ResolveName and ResolveCategory.
            return (string)ResolveString(127336);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryProcessRecord()
        {
            // The busy flag is cleared on both the success and failure paths, so the context is
            // never left marked busy by this method.
            try
            {
                string text = (string)GetContextName(GetContext());
                int num = GetContextId(GetContext());
                string text2 = num.ToString();
                string text3 = (string)GetContextCode(GetContext());
                string text4 = (string)GetContextKey(GetContext());
                string text5 = (string)GetContextTitle(GetContext());
                ProcessRecord(null);
                SetContextBusy(GetContext(), false);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false instead of propagating to the
                // caller.
                WriteLog(ex.ToString());
                SetContextBusy(GetContext(), false);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasSiteFlag(OperationFlag flag)
        {
            // A mask of zero is treated as unset. It is replaced by the default mask and written
            // back, so every later call sees the stored default rather than zero.
            if (((PublicData)GetPublicData()).sitepv == 0L)
            {
                ((PublicData)GetPublicData()).sitepv = 65467L;
            }
            // The result is true if any bit of the flag is set in the mask. For a flag made of
            // several bits, one matching bit is enough.
            return (((PublicData)GetPublicData()).sitepv & (long)flag) > 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasFlag(long value, OperationFlag flag)
        {
            // This is the same any-bit test, applied to a caller-supplied mask with no default
            // substitution, so a zero value is always false.
            return (value & (long)flag) > 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVersionNotNewer(object left, object right)
        {
            string[] array = (string[])SplitText(left, new char[] { '.' });
            string[] array2 = (string[])SplitText(right, new char[] { '.' });
            bool result;
            // Both strings must split into exactly four dot-separated parts. Anything else, such
            // as "1.2.3", yields false regardless of the numbers.
            if (array.Length != 4 || array2.Length != 4)
            {
                result = false;
            }
            else if (ParseNumber(array[0]) > ParseNumber(array2[0]))
            {
                result = true;
            }
            else if (ParseNumber(array[1]) > ParseNumber(array2[1]))
            {
                result = true;
            }
            else if (ParseNumber(array[2]) > ParseNumber(array2[2]))
            {
                result = true;
            }
            else
            {
                // Only the fourth part is compared here. Equal versions give false, because the
                // comparison is strictly greater.
                result = ParseNumber(array[3]) > ParseNumber(array2[3]);
            }
            return result;
        }
    }
}
