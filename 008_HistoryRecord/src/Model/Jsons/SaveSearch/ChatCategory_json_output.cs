/*
 * Carries a chat category as an integer id paired with a display name.
 */
namespace HistoryRecord.Model.Jsons.SaveSearch
{
    public class ChatCategory_json_output
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
