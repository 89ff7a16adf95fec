/*
 * Reads, saves and deletes bind records on a remote service center, and issues a fresh GUID with a
 * matching QR code image. The bind methods post JSON through HttpUtil to URLs built from
 * SystemPara.SercenterUrl, read the reply's "Success" flag, and return a new JSON string holding
 * Success and Msg. They catch exceptions and put the message in Msg instead of throwing.
 * GetGuidAndQRCode depends on GetQrCodeBase64. That method first refreshes the shared token in
 * PublicData.Instance through GetAccessToken when the token is empty or past EffecTiveTime, then
 * requests the image.
 */
using TalleRel.Common;
using TalleRel.Model.Jsons.UploadImage;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalleRel.Dal
{
    public class DaoSetBindInfor
    {
        /// <summary>
        /// 读取绑定信息
        /// </summary>
        public static string InitBindInfoFrm(string para)
        {
            bool success = false;
            string msg = "";
            JObject result = new JObject();
            // Starts as an empty object, so the returned "data" key exists even when the call
            // throws. Once the reply parses, it holds the whole server reply, including when
            // Success is false.
            JObject data = new JObject();
            string res;
            JArray proSettingsArr = null;
            try
            {
                string _fullUrl = SystemPara.SercenterUrl + "/GetBindInfoJson/" + SystemPara.Siteid;
                res = HttpUtil.SendHttpPost(_fullUrl, para);
                // An empty reply is turned into an exception, so it reaches the catch block and
                // its text becomes Msg.
                if (res.Length > 0)
                {
                    data = JObject.Parse(res);

                    // A reply without a "Success" key makes ToString fail on null. That failure is
                    // caught like any other error.
                    bool isSuccess = Convert.ToBoolean(data["Success"].ToString());
                    if (isSuccess)
                    {
                        proSettingsArr = (JArray)JArray.Parse(data["trcomproSetting"].ToString());
                        // Replaces the settings array with a copy sorted by ComproSettingname,
                        // descending; for example, names "A", "C", "B" come back as "C", "B", "A".
                        data["trcomproSetting"] = new JArray(proSettingsArr.OrderByDescending((t) => { return (string)t["ComproSettingname"]; }));
                        success = true;
                    }
                    else
                        msg = Convert.ToString(data["Msg"]);
                }
                else
                    throw new Exception("服务器信息获取失败,请检查配置是否正确");
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                MyDebug.debug("InitBindInfoFrm", ee);
            }
            // The result always has the same three keys, whether the call succeeded, failed or
            // threw.
            result.Add("Success", success);
            result.Add("Msg", msg);
            result.Add("data", data);
            return result.ToString(); ;
        }

        /// <summary>
        /// 保存绑定信息修改
        /// </summary>
        public static string SetBindInfo(string para)
        {
            bool success = false;
            string msg = "";

            JObject result = new JObject();

            try
            {
                JObject o = (JObject)JObject.Parse(para);
                string url = o["imgurl"].ToString();

                // A data-URL image is uploaded first, and its returned path replaces the value
                // sent on. Only the JPEG data-URL prefix is stripped, leaving the base64 payload
                // for upload.
                if (url.Contains("base64"))
                {
                    string _imgData = url.Replace("data:image/jpeg;base64,", "");
                    UploadImgResult jresult = (UploadImgResult)ServiceHelper.UploadImg("/UploadImg", SystemPara.Siteid, _imgData);

                    if (jresult.success)
                    {
                        url = "http://" + SystemPara.SercenterUrl + "/Resource/" + SystemPara.Siteid + "/" + jresult.imgurl;
                    }
                    else
                        throw new Exception("图片上传服务器异常");
                }

                string imgLocalPath = o["imgLocalPath"].ToString();
                string _fullurl = "";
                // imgLocalPath only picks the endpoint and is not forwarded. imgurl is removed and
                // added again so the posted JSON carries the final URL.
                o.Remove("imgLocalPath");
                o.Remove("imgurl");
                o.Add("imgurl", url);

                // The value "0" sends the record to the UploadImg endpoint with siteid in the
                // query string; any other value sends it to SaveBindInfoJson. A missing
                // imgLocalPath key throws and ends up in Msg.
                if (imgLocalPath == "0")
                    _fullurl = SystemPara.SercenterUrl + "/UploadImg?siteid=" + SystemPara.Siteid;
                else
                    _fullurl = SystemPara.SercenterUrl + "/SaveBindInfoJson/" + SystemPara.Siteid;
                string _response = HttpUtil.SendHttpPost(_fullurl, o.ToString());

                if (_response.Length > 0)
                {
                    JObject jresult = JObject.Parse(_response);

                    bool isSuccess = Convert.ToBoolean(jresult["Success"].ToString());
                    if (isSuccess)
                    {
                        success = true;
                    }
                    else
                        msg = Convert.ToString(jresult["Msg"]);
                }
                else
                    throw new Exception("服务器信息获取失败,请检查配置是否正确");
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                MyDebug.debug("SetBindInfo", ee);
            }

            // Unlike InitBindInfoFrm, no "data" key is returned, only the outcome.
            result.Add("Success", success);
            result.Add("Msg", msg);

            return result.ToString(); ;
        }

        /// <summary>
        /// 删除绑定信息
        /// </summary>
        public static string DeleteBindInfo(string para)
        {
            bool success = false;
            string msg = "";
            JObject result = new JObject();
            string res;
            try
            {
                // This URL carries no site id; the caller's JSON is forwarded unchanged.
                string _fullUrl = SystemPara.SercenterUrl + "/DeleteBindInfoJson";
                res = HttpUtil.SendHttpPost(_fullUrl, para);
                if (res.Length > 0)
                {
                    JObject jresult = JObject.Parse(res);

                    bool isSuccess = Convert.ToBoolean(jresult["Success"].ToString());
                    if (isSuccess)
                    {
                        success = true;
                    }
                    else
                        msg = Convert.ToString(jresult["Msg"]);
                }
                else
                    throw new Exception("删除失败");
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                MyDebug.debug("DeleteBindInfo", ee);
            }
            result.Add("Success", success);
            result.Add("Msg", msg);
            return result.ToString(); ;
        }

        /// <summary>
        /// 获取GuidCode
        /// </summary>
        public static string GetGuidAndQRCode()
        {
            JObject result = new JObject();
            bool success = false;
            string msg = "";

            try
            {
                // The "n" format gives 32 hex digits with no hyphens.
                Guid guid = Guid.NewGuid();
                string _guid = guid.ToString("n");
                string _qrcode = GetQrCodeBase64(_guid);

                // GetQrCodeBase64 logs and swallows its own errors, so an empty string is the only
                // sign of failure here.
                if (_qrcode.Length <= 0)
                    throw new Exception("生成二维码出错");
                result.Add("guid", _guid);
                result.Add("qrcode", _qrcode);
                success = true;
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                MyDebug.debug("GetGuidAndQRCode.", ee);
            }

            // "guid" and "qrcode" are present only on success, ahead of Msg and Success.
            result.Add("Msg", msg);
            result.Add("Success", success);
            return result.ToString(); ;
        }

        /// <summary>
        /// Returns a JPEG data URL. It returns "" when scene is empty, when no image stream comes
        /// back, or when any step throws.
        /// </summary>
        private static string GetQrCodeBase64(string scene)
        {
            string qrcode = "";
            try
            {
                if (scene.Length <= 0)
                {
                    qrcode = "";
                }
                else
                {
                    // If GetAccessToken fails, it leaves the old token in place and the request
                    // below still goes out with it.
                    if (PublicData.Instance.StraccessToken == "" || DateTime.Now >= PublicData.Instance.EffecTiveTime)
                        GetAccessToken();

                    string url = "https://qrcode.example/getcode?access_token=" + PublicData.Instance.StraccessToken;
                    JObject para = new JObject();
                    // The scene value travels in the body under the key "access_token", while the
                    // token itself goes in the query string.
                    para.Add("access_token", scene);
                    System.IO.Stream imageStream = HttpUtil.PostMoths(url, para.ToString(Newtonsoft.Json.Formatting.None));
                    if (imageStream == null)
                        return "";

                    // The reply is decoded as an image and re-encoded as JPEG so that it matches
                    // the "image/jpeg" prefix added below.
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(imageStream);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // The buffer is sized to the whole stream, and the position is rewound because
                    // Save leaves it at the end.
                    byte[] bytes = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(bytes, 0, (int)ms.Length);
                    ms.Close();
                    qrcode = "data:image/jpeg;base64," + Convert.ToBase64String(bytes);
                }
            }
            catch (Exception ee)
            {
                MyDebug.debug("获取小程序GCode图片流", ee);
            }
            return qrcode;
        }

        /// <summary>
        /// Fetches the token for this site from the service center and stores it with its expiry in
        /// PublicData.Instance. On an empty reply, a false Success or any exception, it logs the
        /// problem and returns, leaving the stored values as they were.
        /// </summary>
        public static void GetAccessToken()
        {
            string _resultAccess;
            string url;
            bool success = false;
            try
            {
                //先获取公众的access——token
                url = SystemPara.SercenterUrl + "/GetAccesstoken";
                JObject _para = new JObject();
                _para.Add("siteid", SystemPara.Siteid);
                _resultAccess = HttpUtil.SendHttpPost(url, _para.ToString());
                if (_resultAccess.Length <= 0)
                    throw new Exception("获取公众号信息失败，请检查配置界面是否有配置无误");
                JObject prSubRefunddetailKckou = (JObject)JObject.Parse(_resultAccess);
                success = Convert.ToBoolean(prSubRefunddetailKckou["Success"].ToString());

                if (!success)
                {
                    MyDebug.debug("服务器错误！无法更新公众号access_token请联系服务商" + prSubRefunddetailKckou["Msg"].ToString());
                    return;
                }

                // The token is stored before the expiry is parsed. If parsing EffecTiveTime
                // throws, the new token stays but the old expiry remains.
                PublicData.Instance.StraccessToken = prSubRefunddetailKckou["stracctoken"].ToString();
                PublicData.Instance.EffecTiveTime = Convert.ToDateTime(prSubRefunddetailKckou["EffecTiveTime"].ToString());
            }
            catch (Exception ee)
            {
                MyDebug.debug("GetAccessToken", ee);
                return;
            }
        }
    }
}
