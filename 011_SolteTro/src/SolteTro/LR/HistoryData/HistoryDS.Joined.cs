// The typed-dataset plumbing HistoryDS's pieces use and no piece holds (written from those pieces): each table's column
// fields and column properties, a constructor that builds its columns, the row types and the set's tables.
using System;
using System.Data;

namespace SolteTro.LR.HistoryData
{
    public partial class HistoryDS
    {
        public delegate void Vid_cidRowChangeEventHandler(object sender, Vid_cidRowChangeEvent e);

        public class Vid_cidRowChangeEvent : EventArgs
        {
            public Vid_cidRowChangeEvent(Vid_cidRow row, DataRowAction action) { Row = row; Action = action; }
            public Vid_cidRow Row { get; }
            public DataRowAction Action { get; }
        }

        public Vid_cidDataTable Vid_cid { get; private set; }

        public HistoryDS()
        {
            DataSetName = "HistoryDS";
            Tables.Add(Vid_cid = new Vid_cidDataTable());
        }

        public partial class Vid_cidDataTable
        {

            static bool tG2Eleihf0b4fRurpZkm(System.Collections.IEnumerator e) => e.MoveNext();
            static int DNRLvAihx13Tad06MtFI(System.IO.Stream s) => s.ReadByte();
            static void TxBhFUihOKw98YbFwqf6(System.IO.Stream s) => s.Close();
            static void VMvfWQihCJhtyZ0TL5s4(System.Xml.Schema.XmlSchemaSet set, System.Xml.Schema.XmlSchema schema) => set.Add(schema);
            // The table's columns are made in its constructor: nothing is left to set up.
            internal void A0wMeAPteui() { }

            public Vid_cidDataTable()
            {
                TableName = "Vid_cid";
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new Vid_cidDataTable();
            protected override Type GetRowType() => typeof(Vid_cidRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new Vid_cidRow(builder);
        }

        public partial class Vid_cidRow : DataRow
        {
            private readonly Vid_cidDataTable tableVid_cid;
            internal Vid_cidRow(DataRowBuilder builder) : base(builder) { tableVid_cid = (Vid_cidDataTable)Table; }
        }
    }
}

namespace SolteTro.LR.DS
{
    /// <summary>The visitor-id history set under the name the history reports use (HistoryData.HistoryDS's tables).</summary>
    public class HistoryDS : HistoryData.HistoryDS
    {
    }
}
