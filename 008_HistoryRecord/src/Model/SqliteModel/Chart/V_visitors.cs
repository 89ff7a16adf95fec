namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// A row of the v_visitors view (the columns the queries and the Dto mapping read).
    /// </summary>
    public class V_visitors
    {
        public int id { get; set; }
        public string cid { get; set; }
        public string cname { get; set; }
    }
}
