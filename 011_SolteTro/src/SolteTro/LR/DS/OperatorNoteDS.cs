// Typed dataset of the operators' notes, written from its caller SendNoteFrm: table OperatorNote with the seven fields
// of a note line as its grid binds them (Field1..Field7; Field6 is the note's time).
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class OperatorNoteDS : DataSet
    {
        public DataTable1DataTable DataTable1 { get; private set; }

        public OperatorNoteDS()
        {
            DataSetName = "OperatorNoteDS";
            Tables.Add(DataTable1 = new DataTable1DataTable());
        }

        public partial class DataTable1DataTable : DataTable, System.Collections.IEnumerable
        {
            public DataTable1DataTable()
            {
                TableName = "OperatorNote";
                for (int i = 1; i <= 7; i++) Columns.Add("Field" + i, i == 6 ? typeof(DateTime) : typeof(string));
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable1DataTable();
            protected override Type GetRowType() => typeof(DataTable1Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable1Row(builder);
            public DataTable1Row this[int index] => (DataTable1Row)Rows[index];
            public DataTable1Row NewDataTable1Row() => (DataTable1Row)NewRow();
            public void AddDataTable1Row(DataTable1Row row) => Rows.Add(row);
        }

        public partial class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder builder) : base(builder) { }
        }
    }
}
