/*
 * Plain data holder carrying one string value, firstmsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    public class SetFristMessageModel
    {
        public string firstmsg { get; set; }
    }
}
