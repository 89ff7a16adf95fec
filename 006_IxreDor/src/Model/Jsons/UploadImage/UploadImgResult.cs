using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons.UploadImage
{
    /// <summary>
    /// A reply without a success key deserializes as false, so it reads as a failure.
    /// </summary>
    public partial class UploadImgResult
    {
        /// <summary>
        /// 上传返回都图片URL
        /// </summary>
        public string imgurl { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }
        /// <summary>
        /// 上传失败时的错误信息
        /// </summary>
        public string error { get; set; }
    }
}
