/*
 * Internal type with ten string properties and an empty constructor, so every property is null
 * until assigned. No JSON attributes are applied, so property names are used exactly as written.
 */
using Newtonsoft.Json;

namespace HistoryRecord.Model.Jsons
{
    internal class SetCustomerColor_json_input
    {     
        public string xst_id { get; set; }
        public string sid { get; set; }
        public string cid { get; set; }
        public string vtime { get; set; }
        public string chat_kind { get; set; }
        public string color_kind { get; set; }
        public string color_name { get; set; }
        public string visitorsource { get; set; }
        public string sguid { get; set; }
        public string sgsid { get; set; }       
        public SetCustomerColor_json_input()
        {
        }
    }
}
