/*
 * Returns an image upload's outcome: the image link, a success flag and an error text. The three
 * properties are set separately and none depends on another; success is false until set.
 */
using System.Runtime.Serialization.Json;

namespace TalleRel.Model.Jsons.UploadImage 
{
    public class UploadImgResult
    {
        private string _imgurl;
        private bool _success;
        private string _error;

        /// <summary>
        /// 图片链接
        /// </summary>
        public string imgurl 
        {
            get { return _imgurl;}
            set { _imgurl = value;}
        }

        /// <summary>
        /// 执行结果
        /// </summary>
        public bool success 
        {
            get { return _success;}
            set { _success = value;}
        }

        /// <summary>
        /// 上传失败原因
        /// </summary>
        public string error 
        {
            get { return _error;}
            set { _error = value;}
        }
    }

}
