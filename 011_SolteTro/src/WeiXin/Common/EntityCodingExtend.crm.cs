// The record coding the CRM and WeChat screens call (EntityCodingExtend), which stands in no file: a record or list
// becomes its JSON text for a backup file or a request, and JSON text fills a record or list back.
using Newtonsoft.Json;

namespace WeiXin.Common
{
    public static class EntityCodingExtend
    {
        public static string ToEncode(object entity) => JsonConvert.SerializeObject(entity);

        public static void ToDecode(object entity, string text) => JsonConvert.PopulateObject(text, entity);
    }
}
