/*
 * Defines the columns of a chat-history table inside a typed DataSet. Its InitClass method builds
 * the table's schema by creating each column, storing it in a field and adding it to the table,
 * then sets a default value for Date.
 */
namespace SolteTro.LR.HistoryData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ViewDSSqlite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Chat_ALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Creates eleven columns and adds each to the table as soon as it is built. The order
            /// of the Add calls fixes each column's ordinal, so reordering them shifts every
            /// index-based access.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitClass() {
                // Date is added first, so it has ordinal 0, and the column after it follows at 1,
                // and so on up to NowTime at 10.
                this.columnDate = new global::System.Data.DataColumn("Date", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate);
                this.columnDitail = new global::System.Data.DataColumn("Ditail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDitail);
                this.columnUser = new global::System.Data.DataColumn("User", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUser);
                this.columnType = new global::System.Data.DataColumn("Type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnMSG = new global::System.Data.DataColumn("MSG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMSG);
                this.columnRead = new global::System.Data.DataColumn("Read", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRead);
                this.columnSaveFlag = new global::System.Data.DataColumn("SaveFlag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaveFlag);
                this.columnID = new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                // INC, at ordinal 8, is the only column typed as decimal. Every other column holds
                // text, including ID and NowTime.
                this.columnINC = new global::System.Data.DataColumn("INC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINC);
                this.columnViewFlag = new global::System.Data.DataColumn("ViewFlag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnViewFlag);
                this.columnNowTime = new global::System.Data.DataColumn("NowTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNowTime);
                // DateTime.Now is read once, when the table is initialized, and converted to the
                // column's string type. Rows added later without a Date all share that same
                // moment.
                this.columnDate.DefaultValue = global::System.DateTime.Now;
            }
        }
    }
    
    #pragma warning restore 1591
}
