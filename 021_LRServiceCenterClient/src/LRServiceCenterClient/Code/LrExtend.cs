using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// JSON and value conversions used across the client.
    /// </summary>
    public static class LrExtend
    {
        /// <summary>
        /// Parses a JSON object; with emptyOnError a text that is no object gives an empty one.
        /// </summary>
        public static JObject ToJObject(string json, bool emptyOnError)
        {
            try { return JObject.Parse(json); }
            catch { if (emptyOnError) return new JObject(); throw; }
        }

        public static JArray ToJArray(string json, bool emptyOnError)
        {
            try { return JArray.Parse(json); }
            catch { if (emptyOnError) return new JArray(); throw; }
        }

        /// <summary>
        /// Null gives "", anything else its text (a JSON object or array its JSON).
        /// </summary>
        public static string ToObjectString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        public static bool ToBool(object value)
        {
            string text = ToObjectString(value).Trim();
            return bool.TryParse(text, out bool b) ? b : text == "1";
        }

        public static int ToInt(object value)
        {
            return int.Parse(ToObjectString(value).Trim());
        }

        public static int ToIntZero(object value)
        {
            return int.TryParse(ToObjectString(value).Trim(), out int i) ? i : 0;
        }

        public static bool IsEmpty(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotEmpty(string value)
        {
            return !IsEmpty(value);
        }

        public static string ToCamelCaseJsonString<T>(T value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
        }

        public static string ToJsonStrWithDeraultWay(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
