using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;

namespace App.Updater
{
    internal partial class AppHelpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] CollectFileNames(object a)
        {
            ArrayList fileList = new ArrayList();
            // Only top-level entries are listed; nested folders are not searched.
            string[] files = (string[])GetSubdirectories(a, GetLocalizedString(255560), SearchOption.TopDirectoryOnly);
            for (int index = 0; index < files.Length; index++)
            {
                string file = files[index];
                // A match must be exactly 11 characters longer than the folder path. For a folder
                // "C:\data" (7 characters) that means a 18-character name.
                if (file.Length != ((string)a).Length + 11)
                    continue;
                // The 8 characters starting 3 past the folder path must parse as an Int32. A
                // leading sign or surrounding whitespace still passes TryParse, so this is not a
                // strict digits-only check.
                string stamp = file.Substring(((string)a).Length + 3, 8);
                int number;
                if (!Int32.TryParse(stamp, out number))
                    continue;
                fileList.Add(file);
            }
            // With no match, callers get null, not an empty array.
            if (fileList.Count <= 0)
                return null;
            // The DataTable carries each file with its modification time so that Select can order
            // them with a sort expression instead of a hand-written comparison.
            DataTable table = new DataTable();
            table.Columns.Add(GetLocalizedString(158778), typeof(string));
            table.Columns.Add(GetLocalizedString(162514), typeof(DateTime));
            foreach (string file in fileList)
            {
                table.Rows.Add(file, GetFileModifiedTime(file));
            }
            // The empty filter keeps every row; only the sort string decides the order.
            DataRow[] sortedRows = table.Select("", GetLocalizedString(853948));
            string[] result = new string[sortedRows.Length];
            for (int index = 0; index < sortedRows.Length; index++)
            {
                result[index] = sortedRows[index][GetLocalizedString(158778)].ToString();
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpecialFolderPath()
        {
            StringBuilder pathBuilder = new StringBuilder(260);
            // 260 is the Windows MAX_PATH limit, the buffer size SHGetFolderPath expects. The
            // HRESULT is not checked, so the result is whatever the buffer holds afterwards.
            SHGetFolderPath(IntPtr.Zero, 25, IntPtr.Zero, 0, pathBuilder);
            return pathBuilder.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWindowsFolderPath()
        {
            StringBuilder pathBuilder = new StringBuilder(260);
            SHGetFolderPath(IntPtr.Zero, 23, IntPtr.Zero, 0, pathBuilder);
            return pathBuilder.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteEntries(object a)
        {
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(853962)));
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(853984)));
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(854006)));
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(854028)));
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(854066)));
            ReleaseHandle(GetFilePaths(a, GetLocalizedString(854082)));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessEntries(object a)
        {
            string[] files = (string[])a;
            for (int index = 0; index < files.Length; index++)
            {
                string file = files[index];
                // Any file whose path does not contain the marker is deleted. IndexOf(string)
                // compares using the current culture.
                if (file.IndexOf(GetLocalizedString(854110)) == -1)
                {
                    DeleteFile(file);
                }
            }
        }
        /// <summary>
        /// Sorts the string array in place by file modification time, ascending, over the inclusive
        /// range b..c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void QuickSort(object a, int b, int c)
        {
            if (b >= c) return;
            int pivotIndex = Partition(a, b, c);
            QuickSort(a, b, pivotIndex - 1);
            QuickSort(a, pivotIndex + 1, c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Partition(object a, int b, int c)
        {
            // The pivot time is read once from the element at b. Elements then move around that
            // slot until b and c meet, and that meeting index is the pivot's final position.
            DateTime pivotTime = GetFileModifiedTime(((string[])a)[b]);
            while (b < c)
            {
                // Ties with the pivot are skipped on both sides, so equal times do not cause
                // endless swapping.
                while (b < c && IsAtOrAfter(GetFileModifiedTime(((string[])a)[c]), pivotTime))
                    c--;
                if (b != c)
                {
                    Swap(ref ((string[])a)[b], ref ((string[])a)[c]);
                    b++;
                }
                while (b < c && IsAtOrBefore(GetFileModifiedTime(((string[])a)[b]), pivotTime))
                    b++;
                if (b != c)
                {
                    Swap(ref ((string[])a)[b], ref ((string[])a)[c]);
                    c--;
                }
            }
            return b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Swap(ref string a, ref string b)
        {
            string temp = a;
            a = b;
            b = temp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataGridViewColumn FindColumn(object a, object b)
        {
            DataGridViewColumnCollection columns = ((DataGridView)a).Columns;
            // Lookups try the first suffix, then the second, then the bare name. The first column
            // found wins, so the order sets precedence when several variants exist.
            if (columns[b + GetLocalizedString(616564)] != null)
            {
                return columns[b + GetLocalizedString(616564)];
            }
            if (columns[b + GetLocalizedString(854118)] != null)
            {
                return columns[b + GetLocalizedString(854118)];
            }
            // The string indexer of DataGridViewColumnCollection returns null for an unknown name
            // rather than throwing.
            if (columns[(string)b] != null)
            {
                return columns[(string)b];
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveColumnName(object a, object b)
        {
            DataGridViewColumnCollection columns = ((DataGridView)a).Columns;
            if (columns.Contains(b + GetLocalizedString(616564)))
            {
                return b + GetLocalizedString(616564);
            }
            if (columns.Contains(b + GetLocalizedString(854118)))
            {
                return b + GetLocalizedString(854118);
            }
            if (columns.Contains((string)b))
            {
                return (string)b;
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataGridViewCell FindCell(object a, object b, int c)
        {
            DataGridView grid = (DataGridView)a;
            if (grid.Columns.Contains(b + GetLocalizedString(616564)))
            {
                if (grid[b + GetLocalizedString(616564), c] != null)
                {
                    return grid[b + GetLocalizedString(616564), c];
                }
            }
            if (grid.Columns.Contains(b + GetLocalizedString(854118)))
            {
                if (grid[b + GetLocalizedString(854118), c] != null)
                {
                    return grid[b + GetLocalizedString(854118), c];
                }
            }
            if (grid.Columns.Contains((string)b))
            {
                if (grid[(string)b, c] != null)
                {
                    return grid[(string)b, c];
                }
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Encoding> GetCandidateEncodings()
        {
            // The candidates are meant to be tried in list order: UTF-8 first, then the named code
            // page, then the system ANSI default as a last resort.
            List<Encoding> encodings = new List<Encoding>();
            encodings.Add(Encoding.UTF8);
            encodings.Add(Encoding.GetEncoding(Localization3.StringTable.GetString(854172)));
            encodings.Add(Encoding.Default);
            return encodings;
        }
    }
}
