/*
 * Data holder for an id, content text and siteid.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    public class SetIGuessLikeInfoModel
    {
        public int id { get; set; }

        public string content { get; set; }

        public string siteid { get; set; }

        /// <summary>
        /// Kept as an untyped JArray, so its elements are not bound to a class.
        /// </summary>
        public JArray msgdata { get;set; }
    }
}
