// AppHelper's members that its callers call and no piece holds, written from their callers: the dialogs' default font
// (WaitingFrmCommon; the program's AppFont, as the other dialogs read it); the text, time and list wrappers of .12
// (NormalizeText lower-cases, as .2/.7/.12 compare through it); the targets of .13's WipeData (deletes the listed
// files) and ReadBlock/WriteBlock (a quicksort's partition and sort over a list's low..high range); and AppHelper.2's
// two decoding helpers that .13's IsSameValue/ResolveValue wrap (.2 stays out: its font part reads per-culture font
// settings that stand nowhere; when .2 joins, these two go).
using System;
using System.Collections;
using System.Drawing;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        internal static Font GetDefaultFont() => SolteTro.LR.Common.AppFont.DefaultFont;

        internal static DateTime GetNow() => DateTime.Now;
        internal static bool StartsWithText(object text, object prefix) => ((string)text).StartsWith((string)prefix);
        internal static bool EndsWithText(object text, object suffix) => ((string)text).EndsWith((string)suffix);
        internal static object FormatTwoArgs(object format, object first, object second) => string.Format((string)format, first, second);
        internal static object NormalizeText(object text) => ((string)text).ToLower();
        internal static object GetItemsEnumerator(object items) => ((IEnumerable)items).GetEnumerator();

        internal static void ProcessPathList(object paths)
        {
            foreach (object path in (IEnumerable)paths)
                DeleteFile(path);
        }

        internal static int PartitionRange(object items, int low, int high)
        {
            IList list = (IList)items;
            object pivot = list[high];
            int i = low - 1;
            for (int j = low; j < high; j++)
            {
                if (Comparer.Default.Compare(list[j], pivot) <= 0)
                {
                    i++;
                    object t = list[i]; list[i] = list[j]; list[j] = t;
                }
            }
            object p = list[i + 1]; list[i + 1] = list[high]; list[high] = p;
            return i + 1;
        }

        internal static void SortRange(object items, int low, int high)
        {
            if (low >= high) return;
            int p = PartitionRange(items, low, high);
            SortRange(items, low, p - 1);
            SortRange(items, p + 1, high);
        }

        private static bool IsRoundTripEqual(object a, object b)
        {
            string text = (string)UrlDecodeText(NormalizeText(a), b);
            string text2 = (string)NormalizeText(UrlEncodeText(text, b));
            return AreStringsEqual(NormalizeText(a), text2);
        }

        private static string ComposeValue(object a)
        {
            string c = (string)UrlDecodeText(a, GetEncodingByName(ResolveString(353710)));
            c = (string)UrlDecodeText(c, GetEncodingByName(ResolveString(353688)));
            return c;
        }
    }
}
