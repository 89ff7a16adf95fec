// Typed dataset of the consume-keyword dialog (ConsumeKeyWordFrm), written from its callers: one table, "List" (the
// name the handlers index), which the pieces also reach as DataTable1 and T_Z_ConsumeKeyWord; ID numbers the rows from
// 0 (the edit handler reads a row's ID as its index), KeyWord holds one keyword as "stars|text".
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class ConsumeKeyWordDS : DataSet
    {
        public DataTable1DataTable DataTable1 { get; }
        public DataTable1DataTable T_Z_ConsumeKeyWord => DataTable1;

        public ConsumeKeyWordDS()
        {
            DataSetName = "ConsumeKeyWordDS";
            Tables.Add(DataTable1 = new DataTable1DataTable());
        }

        public class DataTable1DataTable : DataTable
        {
            public DataTable1DataTable()
            {
                TableName = "List";
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 0;
                Columns.Add("KeyWord", typeof(string));
                PrimaryKey = new[] { id };
            }

            public DataTable1Row NewDataTable1Row() => (DataTable1Row)NewRow();
            public void AddDataTable1Row(DataTable1Row row) => Rows.Add(row);
            public DataTable1Row FindByID(int id) => (DataTable1Row)Rows.Find(id);
            protected override DataTable CreateInstance() => new DataTable1DataTable();
            protected override Type GetRowType() => typeof(DataTable1Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable1Row(builder);
        }

        public class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder builder) : base(builder) { }
            public string KeyWord { get => this["KeyWord"] as string; set => this["KeyWord"] = value; }
        }
    }
}
