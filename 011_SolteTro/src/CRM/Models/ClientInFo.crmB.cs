// The client record's fields under the names the client editor (ClientInFoEdit) reads them.
using Newtonsoft.Json;

namespace CRM.Models
{
    public partial class ClientInFo
    {
        [JsonIgnore] public string PersonInChargeId { get => PersonInChargeID; set => PersonInChargeID = value; }
        [JsonIgnore] public string SourceId { get => SourceID; set => SourceID = value; }
        [JsonIgnore] public string CategoryId { get => CategoryID; set => CategoryID = value; }
        [JsonIgnore] public string CreateUserId { get => CreateUserID; set => CreateUserID = value; }
    }
}
