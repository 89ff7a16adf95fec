// Typed dataset of the site's consume keywords, written from its callers: KeywordTB.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class KeyWordDS : DataSet
    {
        public KeywordTBDataTable KeywordTB { get; private set; }

        public KeyWordDS()
        {
            DataSetName = "KeyWordDS";
            Tables.Add(KeywordTB = new KeywordTBDataTable());
        }

        public partial class KeywordTBDataTable : DataTable, System.Collections.IEnumerable
        {
            public KeywordTBDataTable()
            {
                TableName = "KeywordTB";
                Columns.Add("keyword", typeof(string));
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new KeywordTBDataTable();
            protected override Type GetRowType() => typeof(KeywordTBRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new KeywordTBRow(builder);
            public KeywordTBRow this[int index] => (KeywordTBRow)Rows[index];
            public KeywordTBRow NewKeywordTBRow() => (KeywordTBRow)NewRow();
            public void AddKeywordTBRow(KeywordTBRow row) => Rows.Add(row);
        }

        public partial class KeywordTBRow : DataRow
        {
            internal KeywordTBRow(DataRowBuilder builder) : base(builder) { }
            public string keyword { get => this["keyword"] as string; set => this["keyword"] = value; }
        }
    }
}
