// Typed dataset of the malicious-visitor (attack) records of the local database, written from its callers: table Attack, its nine columns Field1..Field9 as the screen binds them (filled by position: id, ip, cid, alert text, url, kind, time, created, updated), keyed by Field1 (the id); tb_gongji and AttackRecord are its names in the code.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class AttackDS : DataSet
    {
        public tb_gongjiDataTable tb_gongji { get; private set; }
        public tb_gongjiDataTable AttackRecord => tb_gongji;

        public AttackDS()
        {
            DataSetName = "AttackDS";
            Tables.Add(tb_gongji = new tb_gongjiDataTable());
        }

        public partial class tb_gongjiDataTable : DataTable, System.Collections.IEnumerable
        {
            public tb_gongjiDataTable()
            {
                TableName = "Attack";
                Columns.Add("Field1", typeof(long));
                Columns.Add("Field2", typeof(string));
                Columns.Add("Field3", typeof(string));
                Columns.Add("Field4", typeof(string));
                Columns.Add("Field5", typeof(string));
                Columns.Add("Field6", typeof(string));
                Columns.Add("Field7", typeof(string));
                Columns.Add("Field8", typeof(string));
                Columns.Add("Field9", typeof(string));
                PrimaryKey = new[] { Columns["Field1"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new tb_gongjiDataTable();
            protected override Type GetRowType() => typeof(tb_gongjiRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tb_gongjiRow(builder);
            public tb_gongjiRow this[int index] => (tb_gongjiRow)Rows[index];
            public tb_gongjiRow Newtb_gongjiRow() => (tb_gongjiRow)NewRow();
            public void Addtb_gongjiRow(tb_gongjiRow row) => Rows.Add(row);
            public tb_gongjiRow FindByid(long id) => (tb_gongjiRow)Rows.Find(id);
        }

        public partial class tb_gongjiRow : DataRow
        {
            internal tb_gongjiRow(DataRowBuilder builder) : base(builder) { }
            public long Field1 { get => (long)this["Field1"]; set => this["Field1"] = value; }
            public string Field2 { get => this["Field2"] as string; set => this["Field2"] = value; }
            public string Field3 { get => this["Field3"] as string; set => this["Field3"] = value; }
            public string Field4 { get => this["Field4"] as string; set => this["Field4"] = value; }
            public string Field5 { get => this["Field5"] as string; set => this["Field5"] = value; }
            public string Field6 { get => this["Field6"] as string; set => this["Field6"] = value; }
            public string Field7 { get => this["Field7"] as string; set => this["Field7"] = value; }
            public string Field8 { get => this["Field8"] as string; set => this["Field8"] = value; }
            public string Field9 { get => this["Field9"] as string; set => this["Field9"] = value; }
        }
    }
}
