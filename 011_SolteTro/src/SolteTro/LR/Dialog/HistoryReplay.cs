// The history records' replay panel (RecordsSqliteFrm's and RENTEVAN_RecordsSqlite's replayView), which no file holds.
// The replay itself is played from the server's replay service, which is not in the repo: this stand-in keeps the
// record's replay keys its callers set (time range, record, cid, sid, replay data) and the ReplaySuccess event they
// subscribe to, which nothing raises here.
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class HistoryReplay : UserControl
    {
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public int RecordId { get; set; }
        public string CID { get; set; }
        public string SID { get; set; }
        public string YiAiTao { get; set; }
        public event EventHandler ReplaySuccess;
    }
}
