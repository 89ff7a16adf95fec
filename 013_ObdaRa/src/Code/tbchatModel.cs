using System;

namespace ObdaRa.Code
{
    /// <summary>
    /// Data record for one chat (table tbchat, see DP_tbchat); LastTime (the sync cursor) is ticks and
    /// YearMonth (the month the sync fetched it for) is datamonth.
    /// </summary>
    public class tbchatModel
    {
        public string id { get; set; } = "";
        public string appid { get; set; } = "";
        public string customerid { get; set; } = "";
        public DateTime datamonth { get; set; }
        public DateTime starttime { get; set; }
        public DateTime endtime { get; set; }
        public long visitcount { get; set; }
        public string landingpageurl { get; set; } = "";
        public long ticks { get; set; }
        public DateTime visitlastcalltime { get; set; }
        public DateTime userlastcalltime { get; set; }
        public string sourcekfid { get; set; } = "";
        public string sourcekfurlid { get; set; } = "";
        public string param1 { get; set; } = "";
        public string param2 { get; set; } = "";
        public string param3 { get; set; } = "";
        public string param4 { get; set; } = "";
        public string param5 { get; set; } = "";
        public string param6 { get; set; } = "";
        public string param7 { get; set; } = "";
        public string param8 { get; set; } = "";
        public string param9 { get; set; } = "";
        public string param10 { get; set; } = "";
        public string param11 { get; set; } = "";
        public string param12 { get; set; } = "";
        public string param13 { get; set; } = "";
        public string param14 { get; set; } = "";
        public string param15 { get; set; } = "";
        public long LastTime { get => ticks; set => ticks = value; }
        public DateTime YearMonth { get => datamonth; set => datamonth = value; }
    }
}
