// The rest of the typed dataset OperatorsDS1 (two generated pieces stand in the repo), written from the pieces and
// their callers: the tables' InitClass and enumerators, the rows, the row-event base. The Operators table's columns
// are unnamed in the pieces; its callers name only "name" (FindByname), which is its key. Serverkind's columns are
// named by no file.
using System.Collections;
using System.Data;

namespace SolteTro.LR
{
    public partial class OperatorsDS1
    {
        public OperatorsDataTable Operators { get; private set; }
        public ServerkindDataTable Serverkind { get; private set; }

        public OperatorsDS1()
        {
            DataSetName = "OperatorsDS1";
            Tables.Add(Operators = new OperatorsDataTable());
            Tables.Add(Serverkind = new ServerkindDataTable());
        }

        public partial class OperatorsDataTable
        {
            private void InitClass()
            {
                column1 = Columns.Add("name", typeof(string));
                PrimaryKey = new[] { column1 };
            }
            public IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new OperatorsDataTable();
            protected override System.Type GetRowType() => typeof(OperatorsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OperatorsRow(builder);
            public OperatorsRow FindByname(string name) => (OperatorsRow)Rows.Find(name);
        }

        public partial class ServerkindDataTable
        {
            public ServerkindDataTable() { TableName = "Serverkind"; InitClass(); }
            private void InitClass() { }
            public IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new ServerkindDataTable();
            protected override System.Type GetRowType() => typeof(ServerkindRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ServerkindRow(builder);
        }

        public partial class OperatorsRow : DataRow
        {
            internal OperatorsRow(DataRowBuilder builder) : base(builder) { }
            public string name { get => this["name"] as string; set => this["name"] = value; }
        }

        public partial class ServerkindRow : DataRow
        {
            internal ServerkindRow(DataRowBuilder builder) : base(builder) { }
        }

        public partial class ServerkindRowChangeEvent
        {
            private DataRow eventRowField;
            private static void InitializeBase(object e) { }
        }

        public partial class OperatorsRowChangeEvent
        {
            private DataRow eventRowField;
            private static void InitializeBase(object e) { }
        }
    }
}
