// Typed dataset of the chat words synced from the server, written from its callers: Chatwords.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class TMPODS : DataSet
    {
        public ChatwordsDataTable Chatwords { get; private set; }

        public TMPODS()
        {
            DataSetName = "TMPODS";
            Tables.Add(Chatwords = new ChatwordsDataTable());
        }

        public partial class ChatwordsDataTable : DataTable, System.Collections.IEnumerable
        {
            public ChatwordsDataTable()
            {
                TableName = "Chatwords";
                Columns.Add("sessionid", typeof(string));
                Columns.Add("words", typeof(string));
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new ChatwordsDataTable();
            protected override Type GetRowType() => typeof(ChatwordsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ChatwordsRow(builder);
            public ChatwordsRow this[int index] => (ChatwordsRow)Rows[index];
            public ChatwordsRow NewChatwordsRow() => (ChatwordsRow)NewRow();
            public void AddChatwordsRow(ChatwordsRow row) => Rows.Add(row);
        }

        public partial class ChatwordsRow : DataRow
        {
            internal ChatwordsRow(DataRowBuilder builder) : base(builder) { }
            public string sessionid { get => this["sessionid"] as string; set => this["sessionid"] = value; }
            public string words { get => this["words"] as string; set => this["words"] = value; }
        }
    }
}
