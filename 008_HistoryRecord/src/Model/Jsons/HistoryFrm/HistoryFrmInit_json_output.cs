/*
 * Carries the values of one history page result as plain settable properties: paging counters, the
 * column list and row list, string flags, sort settings and scroll offset. Nothing here computes
 * or checks them, and both lists stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace HistoryRecord.Model.Jsons.HistoryFrm
{
    public class HistoryFrmInit_json_output
    {
        public int selectedRow { get; set; }
        public int Pageindex { get; set; }
        public int PageCount { get; set; }
        public int IndependentVisitors { get; set; }
        public int DataCount { get; set; }
        public int totalcount { get; set; }
        public List<HistoryMainTableColumn> main_column { get; set; }
        public List<Model.Dtos.V_visitorsOutputDto> main_data { get; set; }
        public string can_export { get; set; }
        public string can_viewphone { get; set; }
        public string report_category { get; set; }
        public string sort_field { get; set; }
        public string sort_type { get; set; }
        public int scrollLeft { get; set; }
        public string site_id { get; set; }
        public int pagesize { get; set; }
    }

}
