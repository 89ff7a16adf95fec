// The typed-dataset plumbing ViewSqliteDS's pieces use and no piece holds (written from those pieces): each table's column
// fields and column properties, a constructor that builds its columns, the row types and the set's tables.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class ViewSqliteDS
    {
        public Chat_ALLDataTable Chat_ALL { get; private set; }

        public ViewSqliteDS()
        {
            DataSetName = "ViewSqliteDS";
            Tables.Add(Chat_ALL = new Chat_ALLDataTable());
        }

        public partial class Chat_ALLDataTable
        {
            private global::System.Data.DataColumn Mac3ma2bCOw, chatColumn01, chatColumn02, chatColumn03, chatColumn04, chatColumn05, chatColumn06, chatColumn07, chatColumn08, chatColumn09, chatColumn10, chatColumn11, chatColumn12, chatColumn13, chatColumn14, chatColumn15, chatColumn16, chatColumn17, chatColumn18, chatColumn19, chatColumn20, chatColumn21, chatColumn22, chatColumn23, chatColumn24, chatColumn25, chatColumn26, chatColumn27, chatColumn28, chatColumn29, chatColumn30, chatColumn31, chatColumn32, chatColumn33, chatColumn34, chatColumn35, chatColumn36, chatColumn37, chatColumn38, chatColumn39, chatColumn40, chatColumn41, chatColumn42, chatColumn43, chatColumn44, chatColumn45, chatColumn46, chatColumn47, chatColumn48, chatColumn49, chatColumn50, chatColumn51, chatColumn52, chatColumn53, chatColumn54, chatColumn55, chatColumn56, chatColumn57, chatColumn58, chatColumn59, chatColumn60, chatColumn61, chatColumn62, chatColumn63, chatColumn64, chatColumn65, chatColumn66, chatColumn67, chatColumn68, chatColumn69, chatColumn70, chatColumn71, chatColumn72, chatColumn73, chatColumn74, chatColumn75, chatColumn76, chatColumn77, chatColumn78, chatColumn79, nDw39ZySOSO, wWN39IoonPq;

            public Chat_ALLDataTable()
            {
                TableName = "Chat_ALL";
                InitializeColumns();
                Columns.Add(Mac3ma2bCOw = new global::System.Data.DataColumn("Mac3ma2bCOw", typeof(string)));
                Columns.Add(nDw39ZySOSO = new global::System.Data.DataColumn("PlsUpdateMsgUID", typeof(string)));
                Columns.Add(wWN39IoonPq = new global::System.Data.DataColumn("TxtFileIsExpire", typeof(string)));
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new Chat_ALLDataTable();
            protected override Type GetRowType() => typeof(Chat_ALLRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new Chat_ALLRow(builder);
        }

        public partial class Chat_ALLRow : DataRow
        {
            private readonly Chat_ALLDataTable tableChat_ALL;
            internal Chat_ALLRow(DataRowBuilder builder) : base(builder) { tableChat_ALL = (Chat_ALLDataTable)Table; }
        }
    }
}
