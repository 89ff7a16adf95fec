/*
 * Holds three request strings as given; nothing here parses or validates them.
 */
namespace HistoryRecord.Model.Jsons.HistoryFrm
{
    public class HttpGetHiddenTel_json_input
    {
        public string endtick { get; set; }
        public string tel_id { get; set; }
        public string type { get; set; }
    }
}
