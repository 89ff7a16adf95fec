/*
 * Carries one image upload request: the site id, the file suffix and the image content as Base64
 * text.
 */
using System.Runtime.Serialization.Json;
namespace TalleRel.Model.Jsons
{
    public class UploadImgRequestModel
    {
        private string _siteid;

        /// <summary>
        /// 企业唯一值
        /// </summary>
        public string siteid
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        /// <summary>
        /// 文件名称后缀 .png .jpg
        /// </summary>
        public string fileex
        {
            get { return _fileex; }
            // The suffix is stored as given, with no check against .png or .jpg here.
            set { _fileex = value; }
        }

        /// <summary>
        /// Base64
        /// </summary>
        public string imgbase64
        {
            get { return _imgbase64; }
            // The Base64 text is never decoded in this class, so malformed input is not caught
            // here.
            set { _imgbase64 = value; }
        }
        private string _fileex;
        private string _imgbase64;

}

}
