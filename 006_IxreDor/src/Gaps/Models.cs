// Models this part's callers use that no file holds; members from their callers.
namespace IxreDor.Model.Jsons.CustomsMass
{
    public partial class CustomsMassModel
    {
    }

    public class CustomsDetailMassModel
    {
    }
}

namespace IxreDor.Model
{
    /// <summary>标签（图标）设置的请求体</summary>
    public class SetIconInfoModel
    {
        public string siteid { get; set; }
        public string tagname { get; set; }
        public int tagid { get; set; }
    }
}
