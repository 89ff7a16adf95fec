/*
 * A request with a site id and an array of keys, paired with a result holding a success flag,
 * error text and a list.
 */
using System.Collections.Generic;

namespace TalleRel.Model.Jsons.GetParameter
{
    public class GetParameterRequestModel
    {
        public string siteid { get; set; }
        public string[] keys { get; set; }
    }
    public class GetParameterResult
    {
        public bool success { get; set; }
        public string error { get; set; }
        public List<SetFristMessageModel> list { get; set; }
    }
}
