// Typed dataset of the chat kinds, written from its callers: chatkindtb keyed by id (numbered on add), name, icon index (its third column).
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class ChatKindDS : DataSet
    {
        public chatkindtbDataTable chatkindtb { get; private set; }

        public ChatKindDS()
        {
            DataSetName = "ChatKindDS";
            Tables.Add(chatkindtb = new chatkindtbDataTable());
        }

        public partial class chatkindtbDataTable : DataTable, System.Collections.IEnumerable
        {
            public chatkindtbDataTable()
            {
                TableName = "chatkindtb";
                DataColumn id = Columns.Add("id", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("name", typeof(string));
                Columns.Add("iconindex", typeof(string));
                PrimaryKey = new[] { Columns["id"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new chatkindtbDataTable();
            protected override Type GetRowType() => typeof(chatkindtbRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new chatkindtbRow(builder);
            public chatkindtbRow this[int index] => (chatkindtbRow)Rows[index];
            public chatkindtbRow NewchatkindtbRow() => (chatkindtbRow)NewRow();
            public void AddchatkindtbRow(chatkindtbRow row) => Rows.Add(row);
            public chatkindtbRow FindByid(int id) => (chatkindtbRow)Rows.Find(new object[] { id });
        }

        public partial class chatkindtbRow : DataRow
        {
            internal chatkindtbRow(DataRowBuilder builder) : base(builder) { }
            public int id { get => (int)this["id"]; set => this["id"] = value; }
            public string name { get => this["name"] as string; set => this["name"] = value; }
            public string iconindex { get => this["iconindex"] as string; set => this["iconindex"] = value; }
        }
    }
}
