// Typed dataset of the visitors' cached history pages, written from its callers: DataTable1 keyed by cid, then PAGE_1..PAGE_4 and Html.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class HistoryCacheDS : DataSet
    {
        public DataTable1DataTable DataTable1 { get; private set; }
        public DataTable1DataTable HistoryCache => DataTable1;

        public HistoryCacheDS()
        {
            DataSetName = "HistoryCacheDS";
            Tables.Add(DataTable1 = new DataTable1DataTable());
        }

        public partial class DataTable1DataTable : DataTable, System.Collections.IEnumerable
        {
            public DataTable1DataTable()
            {
                TableName = "DataTable1";
                Columns.Add("cid", typeof(string));
                Columns.Add("PAGE_1", typeof(string));
                Columns.Add("PAGE_2", typeof(string));
                Columns.Add("PAGE_3", typeof(string));
                Columns.Add("PAGE_4", typeof(string));
                Columns.Add("Html", typeof(string));
                PrimaryKey = new[] { Columns["cid"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable1DataTable();
            protected override Type GetRowType() => typeof(DataTable1Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable1Row(builder);
            public DataTable1Row this[int index] => (DataTable1Row)Rows[index];
            public DataTable1Row NewDataTable1Row() => (DataTable1Row)NewRow();
            public void AddDataTable1Row(DataTable1Row row) => Rows.Add(row);
            public DataTable1Row AddDataTable1Row(string cid, string PAGE_1, string PAGE_2, string PAGE_3, string PAGE_4, string Html) => (DataTable1Row)Rows.Add(cid, PAGE_1, PAGE_2, PAGE_3, PAGE_4, Html);
            public DataTable1Row FindBycid(string cid) => (DataTable1Row)Rows.Find(new object[] { cid });
        }

        public partial class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder builder) : base(builder) { }
            public string cid { get => this["cid"] as string; set => this["cid"] = value; }
            public string PAGE_1 { get => this["PAGE_1"] as string; set => this["PAGE_1"] = value; }
            public string PAGE_2 { get => this["PAGE_2"] as string; set => this["PAGE_2"] = value; }
            public string PAGE_3 { get => this["PAGE_3"] as string; set => this["PAGE_3"] = value; }
            public string PAGE_4 { get => this["PAGE_4"] as string; set => this["PAGE_4"] = value; }
            public string Html { get => this["Html"] as string; set => this["Html"] = value; }
        }
    }
}
