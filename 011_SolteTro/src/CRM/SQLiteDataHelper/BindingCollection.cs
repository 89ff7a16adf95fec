// The list the CRM grids bind to (written from its callers: each binds a query's records to a DataGridView).
using System.Collections.Generic;
using System.ComponentModel;

namespace CRM.SQLiteDataHelper
{
    /// <summary>A query's records as a bindable list; a query that read nothing (null) binds an empty one.</summary>
    public partial class BindingCollection<T> : BindingList<T>
    {
        public BindingCollection() { }

        public BindingCollection(IList<T> list) : base(list ?? new List<T>()) { }
    }
}
