// Typed dataset of the canned replies that the program loads at sign-in, shows in the chat window and edits in
// SetCannFrm, written from its callers: table Cann (a tree by parentid), keyed by id.
using System;
using System.Data;
using System.Runtime.Serialization;

namespace SolteTro.LR.DS
{
    [Serializable]
    public class CannDS : DataSet
    {
        public CannDataTable Cann => (CannDataTable)Tables["Cann"];

        public CannDS() { DataSetName = "CannDS"; Tables.Add(new CannDataTable()); }

        protected CannDS(SerializationInfo info, StreamingContext context) : this() { GetSerializationData(info, context); }

        public class CannDataTable : DataTable, System.Collections.IEnumerable
        {
            public CannDataTable() : base("Cann")
            {
                DataColumn id = Columns.Add("id", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("title", typeof(string));
                Columns.Add("code", typeof(string));
                Columns.Add("html", typeof(string));
                Columns.Add("parentid", typeof(int));
                Columns.Add("Keys", typeof(int));
                Columns.Add("Modifiers", typeof(int));
                Columns.Add("level", typeof(int));
                PrimaryKey = new[] { id };
            }

            public CannRow this[int index] => (CannRow)Rows[index];
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            public CannRow FindByid(int id) => (CannRow)Rows.Find(id);
            public CannRow NewCannRow() => (CannRow)NewRow();
            public void AddCannRow(CannRow row) => Rows.Add(row);
            protected override Type GetRowType() => typeof(CannRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CannRow(builder);
            protected override DataTable CreateInstance() => new CannDataTable();
        }

        public class CannRow : DataRow
        {
            internal CannRow(DataRowBuilder builder) : base(builder) { }
            public int id { get => (int)this["id"]; set => this["id"] = value; }
            public string title { get => this["title"] as string; set => this["title"] = value; }
            public string code { get => this["code"] as string; set => this["code"] = value; }
            public string html { get => this["html"] as string; set => this["html"] = value; }
            public int parentid { get => (int)this["parentid"]; set => this["parentid"] = value; }
            public int Keys { get => (int)this["Keys"]; set => this["Keys"] = value; }
            public int Modifiers { get => (int)this["Modifiers"]; set => this["Modifiers"] = value; }
            public int level { get => (int)this["level"]; set => this["level"] = value; }
        }
    }
}
