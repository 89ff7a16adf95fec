/*
 * Uploads a base64 image data URI taken from the "img" field of a JSON string and returns a JSON
 * string holding success, error and img fields. Any exception is logged and swallowed, so a result
 * object is still returned.
 */
using TalleRel.Common;
using TalleRel.Model.Jsons.UploadImage;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace SolmeRel.Dal
{
    class DaoTemplate
    {
        public static string Base64ShiftUrl(object para)
        {
            bool flag = false;
            JObject jobject = new JObject();
            // Nothing assigns error, so it is always empty and failure shows only as success
            // false.
            string error = "";
            string imgUrl = "";
            try
            {
                JObject jobject2 = JObject.Parse((string)para);
                string text = jobject2["img"].ToString();
                if (text.Contains("data:image/jpg;base64") || text.Contains("data:image/png;base64") || text.Contains("data:image/gif;base64") || text.Contains("data:image/jpeg;base64,"))
                {
                    int num = text.IndexOf(",");
                    // The first match wins, in the order jpeg, png, gif, else jpg;
                    // "data:image/gif;base64,..." gives ".gif".
                    string text3 = (text.Contains("data:image/jpeg;base64,") ? ".jpeg" : (text.Contains("data:image/png;base64") ? ".png" : (text.Contains("data:image/gif;base64") ? ".gif" : ".jpg")));
                    // Only the text after the first comma, the base64 payload, is sent.
                    UploadImgResult uploadImgResult = ServiceHelper.UploadImg(text3, SystemPara.Siteid, text.Substring(num + 1));
                    jobject2["img"] = "https://imageservice.example/api/".Replace("api", "cimg") + uploadImgResult.imgurl;
                    imgUrl = "https://imageservice.example/api/" + uploadImgResult.imgurl;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("Base64ShiftUrl Error", ex);
            }
            jobject.Add("success", flag);
            jobject.Add("error", error);
            jobject.Add("img", imgUrl);
            return jobject.ToString();
        }
    }
}
