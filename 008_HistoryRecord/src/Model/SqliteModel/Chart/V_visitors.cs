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
        public string adminnote { get; set; }
        public System.DateTime? vtime { get; set; }
        public int visitcount { get; set; }
        public string lastoperator { get; set; }
        public string refer { get; set; }
        public string firstURl { get; set; }
        public string pageurl { get; set; }
        public string ip { get; set; }
        public string ipfrom1 { get; set; }
        public string ipfrom { get; set; }
        public string resolution { get; set; }
        public int monitor { get; set; }
        public string lng { get; set; }
        public string timezone { get; set; }
        public string os { get; set; }
        public string browser { get; set; }
        public string useragent { get; set; }
        public string explain { get; set; }
        public string searchkey { get; set; }
    }
}
