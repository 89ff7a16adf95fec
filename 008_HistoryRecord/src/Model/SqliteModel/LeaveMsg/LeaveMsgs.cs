namespace HistoryRecord.Model.SqliteModel.LeaveMsg
{
    /// <summary>
    /// A row of the leave-message table (columns as the queries and the page read them).
    /// </summary>
    public class LeaveMsgs
    {
        public string id { get; set; }
        public string cid { get; set; }
        public string name { get; set; }
        public int oname { get; set; }
        public string email { get; set; }
        public string lianxi { get; set; }
        public string shuoming { get; set; }
        public string ip { get; set; }
        public string frompage { get; set; }
        public System.DateTime time { get; set; }
        public string kind { get; set; }
        public string state { get; set; }
        public string note { get; set; }
        public string actnote { get; set; }
        public string bm { get; set; }
        public string serverkind { get; set; }
        public System.DateTime createtime { get; set; }
    }
}
