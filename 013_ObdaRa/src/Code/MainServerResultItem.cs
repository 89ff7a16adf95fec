using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaRa.Code
{
    /// <summary>
    /// Reply of the main server, {"code":0,"info":...}; code 0 is success. The callers name the same two
    /// fields as code/info, Code/Info/Message, result/data and State/ResultData; other reply fields
    /// (err_code, err_msg …) are read through the indexer.
    /// </summary>
    public class MainServerResultItem
    {
        public int code { get; set; } = -1;
        public object info { get; set; }
        [JsonExtensionData] public IDictionary<string, JToken> Extra { get; set; }

        [JsonIgnore] public int Code { get => code; set => code = value; }
        [JsonIgnore] public int result => code;
        [JsonIgnore] public bool State => code == 0;
        [JsonIgnore] public string Info { get => info?.ToString(); set => info = value; }
        [JsonIgnore] public string Message => Info;
        [JsonIgnore] public object data => info;
        [JsonIgnore] public object ResultData => info;

        public JToken this[string key]
        {
            get
            {
                if (key == "code") return code;
                if (key == "info") return info == null ? null : JToken.FromObject(info);
                return Extra != null && Extra.TryGetValue(key, out var v) ? v : null;
            }
        }

        public static explicit operator MainServerResultItem(JObject o) => o.ToObject<MainServerResultItem>();
        public static implicit operator JArray(MainServerResultItem r) => r.info as JArray ?? LrExtend.ToJArray(r.Info, true);
        public override string ToString() => JsonConvert.SerializeObject(this);
    }
}
