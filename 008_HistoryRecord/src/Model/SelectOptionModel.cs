/*
 * Holds one option: display text, an integer value and a selected flag.
 */
namespace HistoryRecord.Model
{
    public class SelectOptionModel
    {
        public string text { get; set; }

        public int value { get; set; }

        public bool selected { get; set; }
    }
}
