// The client record's values under the names the client list reads them (its export and its detail window):
// the row number in the list shown, the source's, category's and labels' titles, the Baidu callback address
// (BaiduLingYinUrl) and the client kind (ClientCate); the categories' and sources' keys and titles under the names
// the advanced client list reads them.
using System.Linq;
using Newtonsoft.Json;
using CRM.Manage.DataManage;

namespace CRM.Models
{
    public partial class ClientInFo
    {
        [JsonIgnore] public int RowIndex { get; set; }
        [JsonIgnore] public string BaiduLingYinCallBackUrl { get => BaiduLingYinUrl; set => BaiduLingYinUrl = value; }
        [JsonIgnore] public string Kind { get => ClientCate; set => ClientCate = value; }
        [JsonIgnore] public string Source => string.IsNullOrEmpty(SourceID) ? string.Empty : CacheDataMange.SourceInFoManageModel.GetByID(SourceID)?.Title ?? string.Empty;
        [JsonIgnore] public string Category => string.IsNullOrEmpty(CategoryID) ? string.Empty : CacheDataMange.CategoryInFoManageModel.GetByID(CategoryID)?.Title ?? string.Empty;

        /// <summary>The titles of the client's labels, comma-separated.</summary>
        [JsonIgnore]
        public string Labels
        {
            get
            {
                using (var db = new SQLiteCRMDbContext())
                {
                    var ids = db.ClientLabelInFoModel.Get().Where(l => l.ClientID == ID).Select(l => l.LabelID).ToList();
                    return string.Join(",", db.ClientLabelConfigModel.Get().Where(c => ids.Contains(c.ID)).Select(c => c.Title));
                }
            }
        }
    }

    public partial class CategoryInFo
    {
        [JsonIgnore] public string CategoryInFoID { get => ID; set => ID = value; }
        [JsonIgnore] public string CategoryInFoText { get => Title; set => Title = value; }
    }

    public partial class SourceInFo
    {
        [JsonIgnore] public string SourceInFoID { get => ID; set => ID = value; }
        [JsonIgnore] public string SourceInFoText { get => Title; set => Title = value; }
    }
}
