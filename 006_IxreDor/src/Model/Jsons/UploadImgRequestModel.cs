using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    /// <summary>
    /// Base64 grows data by a third: a 3,000-byte image becomes a 4,000-character string.
    /// </summary>
    public partial class UploadImgRequestModel
    {
        /// <summary>
        /// 站点渠道
        /// </summary>
        public string siteid { get; set; }

        /// <summary>
        /// 上传图片文件后缀
        /// </summary>
        public string fileex { get; set; }

        /// <summary>
        /// 图片base64字符串
        /// </summary>
        public string imgbase64 { get; set; }
    }
}
