// A contact's name and remarks as edited in the history window (PublicData.HistoryItemCache), keyed by company id.
// No file held it; written from its callers (Dialog/RecordsSqlite*).
namespace SolteTro.LR
{
    public class HistoryItem
    {
        public string companyid;
        public string Name;
        public string Remarks;
        public string cid;
        public string cname;
        public string adminnote;
    }
}
