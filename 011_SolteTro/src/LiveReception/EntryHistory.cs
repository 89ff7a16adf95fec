/*
 * Keeps an ordered history of colored records in a list that is created on first access, drops the
 * oldest record once the list grows past its limit, and lets callers undo the newest record or
 * clear everything. Dispose empties and drops the list; any later access creates a fresh empty
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace LiveReception
{
    partial class EntryHistory : IDisposable
    {
        private static readonly int MaxEntries;
        private List<App.Records.ColoredRecord> entries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static EntryHistory()
        {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
            MaxEntries = 1000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryHistory()
        {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
            JLvhaFD6eMqIjioLYGrE(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (entries == null)
            {
                return;
            }

            // Clearing before dropping empties the list even for callers still holding it from
            // GetEntries.
            entries.Clear();
            entries = null;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<App.Records.ColoredRecord> GetEntries()
        {
            // The list is created lazily with room for 100 records, so the history also works
            // again after Dispose.
            if (entries == null)
                entries = new List<App.Records.ColoredRecord>(100);
            return entries;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount() => GetEntries().Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Accounts.Account kind, Color color, object data)
        {
            App.Records.ColoredRecord entry = new App.Records.ColoredRecord(kind, color, data);

            // The check runs before adding, so the list settles at 1001 records: at 1001, one is
            // removed and one is added.
            if (GetEntries().Count > MaxEntries)
            {
                GetEntries().RemoveAt(0);
            }

            GetEntries().Add(entry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveLast()
        {
            // An empty history returns false instead of throwing.
            if (GetEntries().Count <= 0)
            {
                return false;
            }

            GetEntries().RemoveAt(GetEntries().Count - 1);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() => GetEntries().Clear();
    }
}
