/*
 * Sends every remote call in this class the same way: it turns the request into a JSON string,
 * appends an endpoint name to SystemPara.ServerAddress, posts it through HttpUtil.SendHttpPost and
 * then reads the reply. Only the first two steps differ between methods: some serialize a typed
 * model and others post a caller-built JObject as it is. Failure handling also differs.
 * SetParameter and UploadImg return null, GetParameter and OpenChat return an empty string, and
 * SetFirstMsg, Getcard and SetUpCard rethrow. No state is kept between calls apart from the
 * constant base address.
 */
using TalleRel.Model.Jsons.GetParameter;
using TalleRel.Model.Jsons;
using TalleRel.Model.Jsons.OpenPage;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.SetCompanyMsgTemplate;
using TalleRel.Model.Jsons.SetCompanyName;
using TalleRel.Model.Jsons.SetCompanyNotice;
using TalleRel.Model.Jsons.SetHomeHeadTHotline;
using TalleRel.Model.Jsons.SetHomeHeadThLinkphone;
using TalleRel.Model.Jsons.SetHomeHeadThNamePic;
using TalleRel.Model.Jsons.SetHomeHeadThRemark;
using TalleRel.Model.Jsons.SetHomeHeadThSwiperArray;
using TalleRel.Model.Jsons.SetHomeHeadThType;
using TalleRel.Model.Jsons.SetHomeInfoImage;
using TalleRel.Model.Jsons.SetHomeInfoImageUrl;
using TalleRel.Model.Jsons.SetHomeMsgTT;
using TalleRel.Model.Jsons.SetHomeProductOneImageUrl;
using TalleRel.Model.Jsons.SetHomeProductOneName;
using TalleRel.Model.Jsons.SetHomeProductThree;
using TalleRel.Model.Jsons.SetParameter;
using TalleRel.Model.Jsons.UploadImage;
using TalleRel.Model.Messagess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web;

namespace TalleRel.Common
{
    /// <summary>
    /// All members are static and hold no fields, so calls can be made in any order.
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// Callers must check for null, because any exception here yields null, whether from
        /// serialization, the HTTP post or a reply that is not valid JSON.
        /// </summary>
        public static SetParaResultModel SetParameter(SetParameterRquestModel setCompanyInfoRequestBody)
        {
            try
            {
                string StrJsonPara = JsonConvert.SerializeObject(setCompanyInfoRequestBody);
                string TouyonUrl = SystemPara.ServerAddress + "SetParameter";//头条的这个接口地址
                string StrJsonResult = HttpUtil.SendHttpPost(TouyonUrl, StrJsonPara);
                SetParaResultModel setParaResultModel = JsonConvert.DeserializeObject<SetParaResultModel>(StrJsonResult);
                return setParaResultModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The reply is returned as raw text and is not deserialized. An empty string means an
        /// exception was caught, so a caller cannot tell a failed call from an empty reply.
        /// </summary>
        public static string GetParameter(String siteid, string[] paraNameArray)
        {
            try
            {
                GetParameterRequestModel getParameterRequestModel = new GetParameterRequestModel();
                {
                    // The keys array is passed by reference into the model, so it is serialized
                    // with whatever it holds at that moment.
                    getParameterRequestModel.keys = paraNameArray;
                    getParameterRequestModel.siteid = siteid;
                }
                string StrJsonPara = JsonConvert.SerializeObject(getParameterRequestModel);
                string TouyonUrl = SystemPara.ServerAddress + "GetParameter";
                string StrJsonResult = HttpUtil.SendHttpPost(TouyonUrl, StrJsonPara);
                return StrJsonResult;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //service图片上传  //仅上传图片
        public static UploadImgResult UploadImg(string fileex, string siteid, string imgBase64)
        {
            // Declared outside the try block, but it is only assigned and read inside it.
            string SendMessageUrl = "";
            try
            {
                var path = string.Empty;
                UploadImgRequestModel requestModel = new UploadImgRequestModel()
                {
                    fileex = fileex,
                    siteid = siteid,
                    imgbase64 = imgBase64,
                };
                string JsonString = JsonConvert.SerializeObject(requestModel);
                SendMessageUrl = SystemPara.ServerAddress + "upload";
                // This is the only call in the class that passes a third argument, 10000, to
                // SendHttpPost.
                string JsonResultString = HttpUtil.SendHttpPost(SendMessageUrl, JsonString, 10000);
                var r = JsonConvert.DeserializeObject<UploadImgResult>(JsonResultString);
                return r;
            }
            catch (Exception)
            {
                // An upload failure of any kind shows up to the caller as a null result.
                return null;
            }
        }

        /// <summary>
        /// Posts the caller's JObject unchanged to the same SetParameter endpoint. Unlike
        /// SetParameter, any exception reaches the caller.
        /// </summary>
        public static SetParaResultModel SetFirstMsg(JObject jo)
        {
            try
            {
                string StrJsonPara = (jo).ToString();
                string SendMessageUrl = SystemPara.ServerAddress + "SetParameter";
                string StrJsonResult = HttpUtil.SendHttpPost(SendMessageUrl, StrJsonPara);
                SetParaResultModel setParaResultModel = JsonConvert.DeserializeObject<SetParaResultModel>(StrJsonResult);
                return setParaResultModel;
            }
            catch (Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // this catch block changes nothing about the failure.
                throw;
            }
        }

        /// <summary>
        /// JObject.Parse throws if the reply is not a JSON object, for example an array or plain
        /// text, and that exception reaches the caller.
        /// </summary>
        public static JObject Getcard(JObject jo)
        {
            try
            {
                string StrJsonPara = (jo).ToString();
                string SendMessageUrl = SystemPara.ServerAddress + "getparameter";
                string StrJsonResult = HttpUtil.SendHttpPost(SendMessageUrl, StrJsonPara);
                JObject setParaResultModel = JObject.Parse(StrJsonResult);
                return setParaResultModel;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Works the same way as SetFirstMsg but posts to a lower-case endpoint path.
        /// </summary>
        public static SetParaResultModel SetUpCard(JObject jo)
        {
            try
            {
                string StrJsonPara = (jo).ToString();
                string SendMessageUrl = SystemPara.ServerAddress + "setparameter";
                string StrJsonResult = HttpUtil.SendHttpPost(SendMessageUrl, StrJsonPara);
                SetParaResultModel setParaResultModel = JsonConvert.DeserializeObject<SetParaResultModel>(StrJsonResult);
                return setParaResultModel;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //取web云分享地址 openchat
        public static string OpenChat(OpenChatModel openChatRequestBody)
        {
            try
            {
                string StrJsonPara = JsonConvert.SerializeObject(openChatRequestBody);
                string SendMessageUrl = SystemPara.ServerAddress + "openchat";
                string StrJsonResult = HttpUtil.SendHttpPost(SendMessageUrl, StrJsonPara);
                // The reply is returned unparsed. The empty string in the catch block stands for
                // any failure.
                return StrJsonResult;
            }
            catch (Exception)
            {
                return "";
            }

        }

    }
}
