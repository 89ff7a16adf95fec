/*
 * Holds five string search fields; none has a default, so each stays null until set.
 */
namespace HistoryRecord.Model
{
    public class SearchConditon
    {
        public string SearchKey { get; set; }

        public string Refer { get; set; }

        public string IpFrom { get; set; }

        public string PageUrl { get; set; }

        public string Pingjia { get; set; }
    }
}
