/*
 * Holds one column's settings for the history main table as settable properties, with isShow
 * giving a read-only view of visible.
 */
namespace HistoryRecord.Model
{
    public class HistoryMainTableColumn
    {
        public bool unresize { get; set; }
        public bool hide { get; set; }
        public string formatter { get; set; }
        public string align { get; set; }
        public int width { get; set; }
        public string field { get; set; }
        public string title { get; set; }
        public int order { get; set; }
        /// <summary>
        /// Only this flag feeds isShow; hide is kept separately and never changes it.
        /// </summary>
        public bool visible { get; set; }
        public bool sort { get; set; }
        public string type { get; set; }
        /// <summary>The export header's name for visible.</summary>
        public bool isShow => visible;

        public HistoryMainTableColumn()
        {
            unresize = false;
        }
    }
}
