// Typed dataset of the attack (malicious visit) rules, written from its callers: tb_gongji keyed by id.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class AttackDS : DataSet
    {
        public tb_gongjiDataTable tb_gongji { get; private set; }

        public AttackDS()
        {
            DataSetName = "AttackDS";
            Tables.Add(tb_gongji = new tb_gongjiDataTable());
        }

        public partial class tb_gongjiDataTable : DataTable, System.Collections.IEnumerable
        {
            public tb_gongjiDataTable()
            {
                TableName = "tb_gongji";
                Columns.Add("id", typeof(int));
                Columns.Add("cid", typeof(string));
                Columns.Add("ip", typeof(string));
                Columns.Add("kind", typeof(string));
                Columns.Add("alert", typeof(string));
                Columns.Add("url", typeof(string));
                PrimaryKey = new[] { Columns["id"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new tb_gongjiDataTable();
            protected override Type GetRowType() => typeof(tb_gongjiRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tb_gongjiRow(builder);
            public tb_gongjiRow this[int index] => (tb_gongjiRow)Rows[index];
            public tb_gongjiRow Newtb_gongjiRow() => (tb_gongjiRow)NewRow();
            public void Addtb_gongjiRow(tb_gongjiRow row) => Rows.Add(row);
            public tb_gongjiRow FindByid(int id) => (tb_gongjiRow)Rows.Find(new object[] { id });
        }

        public partial class tb_gongjiRow : DataRow
        {
            internal tb_gongjiRow(DataRowBuilder builder) : base(builder) { }
            public int id { get => (int)this["id"]; set => this["id"] = value; }
            public string cid { get => this["cid"] as string; set => this["cid"] = value; }
            public string ip { get => this["ip"] as string; set => this["ip"] = value; }
            public string kind { get => this["kind"] as string; set => this["kind"] = value; }
            public string alert { get => this["alert"] as string; set => this["alert"] = value; }
            public string url { get => this["url"] as string; set => this["url"] = value; }
        }
    }
}
