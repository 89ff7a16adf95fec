/*
 * Wraps the server's .ashx handlers as static calls. Each method serializes its input to JSON,
 * using either JsonConvert or JObject.ToString. It then appends a handler name to
 * SystemPara.ServerAddress, posts the text through HttpUtil.SendHttpPost, and returns the reply as
 * a typed model, a JObject or the raw string. The methods share no state beyond that constant base
 * address, so they can be called in any order. Failure handling differs by method: SetParameter
 * and UploadImg return null, GetParameter and OpenChat return an empty string, and SetFirstMsg,
 * Getcard and SetUpCard pass the exception on to the caller.
 */
using TalleRel.Model.Jsons;
using TalleRel.Model.Jsons.GetParameter;
using TalleRel.Model.Jsons.SetParameter;
using TalleRel.Model.Jsons.UploadImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace TalleRel.Common
{
    public class ServiceHelper
    {

        public static SetParaResultModel SetParameter(Model.Jsons.SetCompanyInfo.SetParameterRquestModel setCompanyInfoRequestBody)
        {
            try
            {
                string json = JsonConvert.SerializeObject(setCompanyInfoRequestBody);
                string uri = SystemPara.ServerAddress + "setParameter.ashx";
                string result = HttpUtil.SendHttpPost(uri, json);
                // A failed post, a non-JSON reply or a deserialization error all end in the catch
                // below, so a null result does not tell the caller which step failed.
                SetParaResultModel model = JsonConvert.DeserializeObject<SetParaResultModel>(result);
                return model;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="paraNameArray"></param>
        /// <returns></returns>
        public static string GetParameter(string siteid, string[] paraNameArray)
        {
            try
            {
                GetParameterRequestModel requestModel = new GetParameterRequestModel();
                requestModel.keys = paraNameArray;
                requestModel.siteid=  siteid ;
                string json = JsonConvert.SerializeObject(requestModel);
                string url = SystemPara.ServerAddress + "getParameter.ashx";
                string result = HttpUtil.SendHttpPost(url, json);
                // The reply is returned unparsed, so the caller must decode the keyed values
                // itself; an empty string means some step threw.
                return result;
            }
            catch (Exception)
            {

                return "";
            }

        }

        public static UploadImgResult UploadImg(string fileex, string siteid, string imgBase64)
        {
            try
            {
                string result = string.Empty;
                UploadImgRequestModel body;
                body = new UploadImgRequestModel();
                body.fileex = fileex;
                body.siteid = siteid;
                body.imgbase64 = imgBase64;
                string json = JsonConvert.SerializeObject(body);
                string url = SystemPara.ServerAddress + "uploadImg.ashx";
                // This is the only call in this class that passes a third argument, 10000, to
                // SendHttpPost.
                result = HttpUtil.SendHttpPost(url, json, 10000);
                UploadImgResult uploadResult = JsonConvert.DeserializeObject<UploadImgResult>(result);
                return uploadResult;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 设置初次留言的时间
        /// </summary>
        /// <param name="jo"></param>
        public static SetParaResultModel SetFirstMsg(Newtonsoft.Json.Linq.JObject jo)
        {
            try
            {
                string url = SystemPara.ServerAddress + "firstMsg.ashx";

                // JObject.ToString uses Newtonsoft's indented formatting, so the JObject-based
                // calls send multi-line JSON, unlike the compact output of
                // JsonConvert.SerializeObject used elsewhere.
                string json = jo.ToString();
                string result = HttpUtil.SendHttpPost(url, json);

                SetParaResultModel model = JsonConvert.DeserializeObject<SetParaResultModel>(result);
                return model;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so unlike SetParameter the caller
                // sees the actual failure rather than a null result.
                throw;
            }
        }
        /// <summary>
        /// 接口名称：获取名片或二维码
        /// </summary>
        /// <param name="jo"></param>
        public static JObject Getcard(Newtonsoft.Json.Linq.JObject jo)
        {
            try
            {
                string url = SystemPara.ServerAddress + "getCard.ashx ";

                string json = jo.ToString();
                string result = HttpUtil.SendHttpPost(url, json);
                // JObject.Parse throws if the reply is not a JSON object, and that exception is
                // rethrown to the caller rather than turned into null.
                return JObject.Parse(result);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 上传头像
        /// </summary>
        /// <param name="jo"></param>
        public static SetParaResultModel SetUpCard(Newtonsoft.Json.Linq.JObject jo)
        {
            try
            {
                string url = SystemPara.ServerAddress + "uploadCard.ashx";

                string json = jo.ToString();
                string result = HttpUtil.SendHttpPost(url, json);

                SetParaResultModel model = JsonConvert.DeserializeObject<SetParaResultModel>(result);
                return model;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 发送聊天记录到公众号
        /// </summary>
        /// <param name="openChatRequestBody"></param>
        public static string OpenChat(OpenChatModel openChatRequestBody)
        {
            try
            {
             string resutl= String.Empty;
                string json = JsonConvert.SerializeObject(openChatRequestBody);
                string url = SystemPara.ServerAddress + "openChat.ashx";
                resutl = HttpUtil.SendHttpPost(url, json);
                // As with GetParameter, the raw reply is returned, and an empty string means the
                // request or serialization threw.
                return resutl;
            }
            catch (Exception)
            {
                return "";
            }
        }

    }
}
