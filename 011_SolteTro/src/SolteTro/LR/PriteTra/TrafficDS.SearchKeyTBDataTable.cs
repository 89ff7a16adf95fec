/*
 * Raises typed notifications when SearchKeyTB rows are deleted. Each override first lets the base
 * DataTable run, then wraps the row and action in a SearchKeyTBRowChangeEvent for its handler, if
 * one is set.
 */
using System.Data;
using System.Diagnostics;

namespace SolteTro.LR.PriteTra
{
    public partial class TrafficDS
    {
        public partial class SearchKeyTBDataTable
        {
            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                // The base call comes first, so the standard RowDeleted event fires before the
                // typed handler.
                base.OnRowDeleted(e);
                // With no handler assigned, the typed notification is skipped.
                if (Jpdx21bOfK != null)
                {
                    Jpdx21bOfK(this, new SearchKeyTBRowChangeEvent((SearchKeyTBRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                // This runs before the row is removed, so a handler can still read its values.
                base.OnRowDeleting(e);
                if (ceXxbtGVea != null)
                {
                    ceXxbtGVea(this, new SearchKeyTBRowChangeEvent((SearchKeyTBRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveSearchKeyTBRow(SearchKeyTBRow row)
            {
                // Removal through Rows fires both overrides above for this row.
                Rows.Remove(row);
            }
        }
    }
}
