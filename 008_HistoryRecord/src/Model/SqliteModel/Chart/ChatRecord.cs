using System;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// A chat line of the history database (the columns the visitor archive submit reads).
    /// </summary>
    public class ChatRecord
    {
        public int Kind { get; set; }
        public string Text { get; set; }
        public DateTime Amendtime { get; set; }
        public string Operator { get; set; }
    }
}
