/*
 * Pairs report identifiers and a name with option and column lists; each column has a name, an
 * integer order, text and a visibility value.
 */
using System.Collections.Generic;

namespace HistoryRecord.Model.Jsons
{
    public class SetDisplayColumn_json_output
    {
        public int subCategory { get; set; }
        public int ReportId { get; set; }
        public string ReportName { get; set; }
        public List<SelectOptionModel> SelectOptionModelList { get; set; }
        public List<DisplayColumn> ColumnList { get; set; }

        /// <summary>
        /// Neither list is created here, so both stay null until assigned.
        /// </summary>
        public SetDisplayColumn_json_output()
        {            
        }
    }
    public class DisplayColumn
    {
        public string name { get; set; }
        public int order { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Visibility is held as a string, not a bool.
        /// </summary>
        public string visible { get; set; }
        public DisplayColumn()
        {
        }
    }
}
