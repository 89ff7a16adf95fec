/*
 * Partial data class; this part holds an integer id and string fields, with ctime kept as text
 * rather than a date.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    public partial class SetIBlackInfoModel
    {
        public int id { get; set; }

        public string cid { get; set; }

        public string siteid { get; set; }

        public string ctime { get; set; }

        public string deflag { get; set; }

        public string remark { get; set; }
    }
}
