using System;

namespace HistoryRecord.Model.Dtos
{
    /// <summary>
    /// The visit-report columns the export's HTML builders (ExportFrmBLL.3/.4) read; plain
    /// properties, filled where the query's columns carry these names.
    /// </summary>
    public partial class V_visitorsOutputDto
    {
        public DateTime firsttime { get; set; }
        public DateTime lasttime { get; set; }
        public DateTime lastTime { get; set; }
        public int isDeleted { get; set; }
        public string alt { get; set; }
        public string categoryi { get; set; }
        public string fireware { get; set; }
        public string forindex { get; set; }
        public string fpType { get; set; }
        public string fromre { get; set; }
        public string history { get; set; }
        public string info { get; set; }
        public string lang { get; set; }
        public string mobile { get; set; }
        public string osOut { get; set; }
        public string pt { get; set; }
        public string saveip { get; set; }
        public string ssizeh { get; set; }
        public string ssizew { get; set; }
        public string step { get; set; }
        public string version { get; set; }
        public string date { get; set; }
        public string visitorName { get; set; }
    }
}
