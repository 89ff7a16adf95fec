/*
 * Packs a result code, a message and optional data into a JSON object with code, errmsg and data
 * keys. Data is converted through its ToString text, which must itself be JSON.
 */
using Newtonsoft.Json.Linq;
using System;

namespace ObviNo.Codes.Model
{
    /// <summary>
    /// 设置参数，返回对象
    /// </summary>
    public class SetParaResultModel
    {
        public SetParaResultModel()
        {
            code = -1;
            errmsg ="SUCCESS";
        }
        public int code { get; set; }
        public string errmsg { get; set; }
        public object data { get; set; }
        /// <summary>
        /// 得到Json对象
        /// </summary>
        /// <returns></returns>
        public JObject GetJson()
        {
            JObject item = new JObject();
            item.Add("code", code);
            item.Add("errmsg", (string)errmsg);

            // Null data becomes an empty string rather than a JSON null.
            if (data == null)
            {
                item.Add("data", (string)"");
            }
            else
            {
                // Only a leading "[" selects array parsing; any other text goes to JObject.Parse,
                // which throws on a plain string or number.
                if (data.ToString().StartsWith("["))
                {
                    item.Add("data", JArray.Parse(data.ToString()));
                }
                else
                {
                    item.Add("data", JObject.Parse(data.ToString()));
                }
            }
            return item;
        }
    }
}
