/*
 * Wraps calls to the quick-app server as static methods. Each method appends a fixed action path
 * to PublicData.Instance.InitData.QuickApp_Server_URL, posts a JSON body through
 * HttpUtil.SendHttpPost and returns the reply. Most methods serialize a typed request model with
 * Json.NET and parse the reply into SetParaResultModel or UploadImgResult. GetParameter,
 * GetStatisticData and OpenClient return the raw reply text, and the four rule and black-menu
 * setters post a caller-built JSON string unchanged. The base URL is read again on every call, so
 * no state is kept between calls. Failures inside the try blocks are logged to ErrorLog and become
 * null or an empty string; GetStatisticData has no such block.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxreDor.Model;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.GetParameter;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.SetParameter;
using TalleRel.Model.Jsons.UpdateCustomerArchive;
using IxreDor.Model.Jsons.UploadImage;
using System;

namespace IxreDor.Common
{
    /// <summary>
    /// Holds only static members, so there is nothing to construct or dispose, and callers use the
    /// class name directly.
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// 调用服务器,更新客户信息
        /// </summary>
        /// <param name="archive"></param>
        /// <returns></returns>
        public static SetParaResultModel UpdateArchive(UpdateCustomerArchiveModel archive)
        {
            try
            {
                // The path is appended to the configured base exactly as written, with its leading
                // slash. A missing InitData or URL fails here, inside the try, so it is logged and
                // reported like a network error.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/LR_QF_APP_Customer/setCustInfo.action";
                // The whole archive model becomes the request body. The server receives whatever
                // property names Json.NET produces for UpdateCustomerArchiveModel.
                string request = JsonConvert.SerializeObject(archive);
                string res = HttpUtil.SendHttpPost(url, request);
                // A reply that is not valid JSON makes DeserializeObject throw. The catch below
                // turns that into null, the same result a failed post gives.
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                // Every failure in this method is logged with its exception and reported as null.
                // Callers therefore cannot tell a transport error from a parse error and should
                // treat null as "no answer".
                ErrorLog.AddDebug("用友服务外网通讯出错.", ex);
                return null;
            }
        }

        /// <summary>
        /// 调用服务器,设置服务器参数配置
        /// </summary>
        /// <param name="setCompanyInfoRequestBody"></param>
        /// <returns></returns>
        public static SetParaResultModel SetParameter(SetParameterRquestModel setCompanyInfoRequestBody)
        {
            try
            {
                // Same post-and-parse pattern as UpdateArchive. Only the action path and the
                // request type differ.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cb/setSysPara.action";
                string request = JsonConvert.SerializeObject(setCompanyInfoRequestBody);
                string res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }

        /// <summary>
        /// 调用服务器，获取服务器参数配置
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="paraNameArray"></param>
        /// <returns></returns>
        public static string GetParameter(string siteid, string[] paraNameArray)
        {
            try
            {
                // Unlike the setters, this method builds its own request model from the two
                // arguments instead of taking one from the caller.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cb/getSys.action";
                GetParameterRequestModel request = new GetParameterRequestModel();
                request.siteid = siteid;
                // The whole array of names goes in one request, so several parameters are fetched
                // in a single round trip.
                request.keys = paraNameArray;
                string requestBody = JsonConvert.SerializeObject(request);
                string res = HttpUtil.SendHttpPost(url, requestBody);
                // The reply is returned unparsed, leaving its JSON shape for the caller to read.
                return res;
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the empty-string return below.
                ErrorLog.AddDebug("调用服务器通信出错,无法获取服务器连接.", ex);
            }
            // Reached only after a caught failure, since a successful post returns earlier. An
            // empty result therefore means either a failure or a server reply that was itself
            // empty.
            return "";
        }

        /// <summary>
        /// 调服务器，上传图片
        /// </summary>
        /// <param name="fileex"></param>
        /// <param name="siteid"></param>
        /// <param name="imgBase64"></param>
        /// <returns></returns>
        public static UploadImgResult UploadImg(string fileex, string siteid, string imgBase64)
        {
            try
            {
                // Starts as an empty string, so res has a value before the post assigns the server
                // reply.
                var res = string.Empty;
                if (true)
                {
                    string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/LR_QF_APP_OUT_CS_T_SETTING_CS/updateImg.action";
                    // The body carries the shop id, the file extension and an image the caller has
                    // already base64-encoded. No encoding, extension check or size check happens
                    // here.
                    UploadImgRequestModel request = new UploadImgRequestModel()
                    {
                        siteid = siteid, //关联常设商铺id
                        fileex = fileex, //图片文件文件后缀
                        imgbase64 = imgBase64 //图片base64码
                    };
                    // The whole request, including the base64 image text, is serialized into one
                    // string, so the request body is larger than the image file.
                    string requestBody = JsonConvert.SerializeObject(request);
                    res = HttpUtil.SendHttpPost(url, requestBody);
                }
                // The reply is parsed into UploadImgResult rather than SetParaResultModel, so
                // upload results are read through a different model from the setters.
                var result2 = JsonConvert.DeserializeObject<UploadImgResult>(res);
                return result2;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("调服务器-上传图片通信出错.", ex);
            }
            // Reached only after the catch has logged a failure, so null means the upload reply
            // could not be obtained or parsed.
            return null;
        }

        /// <summary>
        /// 调服务器，获取统计信息
        /// </summary>
        /// <returns></returns>
        public static string GetStatisticData(string siteid, string btime, string etime)
        {
            // This method has no try/catch. An exception from reading the URL or from
            // HttpUtil.SendHttpPost reaches the caller instead of becoming an empty string.
            var url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/LR_QF_APP_Customer/statistical.action";
            // The body is built as a JObject rather than a model class. Its keys are fixed here
            // and do not follow a property name.
            var request = new JObject();
            // The site id is sent under the key shop_id. For siteid "S1", btime "b" and etime "e",
            // the posted text is {"shop_id":"S1","btime":"b","etime":"e"}. The time strings are
            // passed through unchanged, in whatever format the caller supplies.
            request.Add("shop_id", siteid);
            request.Add("btime", btime);
            request.Add("etime", etime);
            // The raw reply text is returned; parsing the statistics is left to the caller.
            var res = HttpUtil.SendHttpPost(url, JsonConvert.SerializeObject(request));
            return res;
        }

        /// <summary>
        /// 加载功能模块
        /// </summary>
        /// <param name="openClientRequestBody"></param>
        /// <returns></returns>
        public static string OpenClient(OpenClientModel openClientRequestBody)
        {
            try
            {
                // Serialization and URL building both sit inside the try, so a failure in either
                // is logged and yields an empty string.
                var request = JsonConvert.SerializeObject(openClientRequestBody);
                var url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/LR_QF_APP_Customer/openClient.action";
                var result = HttpUtil.SendHttpPost(url, request);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                // Failure is signalled by an empty string rather than null, matching GetParameter.
                return "";
            }
        }
        /// <summary>
        /// 新增图标
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetParameterIcon(SetIconInfoModel setIconInfoBody)
        {
            try
            {
                // Adding, deleting and updating icons all use the service_m_app_opertion
                // controller and a SetIconInfoModel body. Only the action name chooses the
                // operation.
                var request = JsonConvert.SerializeObject(setIconInfoBody);
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/service_m_app_opertion/save.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        ///删除图标
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetParameterDeleIcon(SetIconInfoModel setIconInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setIconInfoBody);
                // Delete differs from the add call above only in this action path.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/service_m_app_opertion/deleteFuncIcon.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 更新图标
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel UpdateParameterIcon(SetIconInfoModel setIconInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setIconInfoBody);
                // Update uses updateFuncIcon with the same model type as add and delete.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/service_m_app_opertion/updateFuncIcon.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 自动应答
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetParameterReply(SetIReplyInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // Setting a reply posts to autoCr.action, while deleting and updating both post to
                // doWork.action below.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cr/autoCr.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 删除应答
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetDeleteReplyInfoServer(SetIReplyInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // For the same model this method sends exactly the same request as
                // UpdateParameterReply, same URL and same serialized body. Any distinction between
                // delete and update has to be carried inside the model the caller fills in.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cr/doWork.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 更新应答
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel UpdateParameterReply(SetIReplyInfoModel setIconInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setIconInfoBody);
                // Same endpoint and body type as SetDeleteReplyInfoServer.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cr/doWork.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置拉单规则
        /// </summary>
        /// <param name="infobody"></param>
        /// <returns></returns>
        public static SetParaResultModel AddCustomsMassInfo(string infobody)
        {
            try
            {
                // infobody is posted as given, not serialized. Passing a string through
                // JsonConvert.SerializeObject would wrap it in quotes, so the caller must supply
                // finished JSON text.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/customsdaemon/setAllotRules.action";
                var res = HttpUtil.SendHttpPost(url, infobody);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置周拉单规则
        /// </summary>
        /// <param name="infobody"></param>
        /// <returns></returns>
        public static SetParaResultModel AddCustomsWeekMassInfo(string infobody)
        {
            try
            {
                // Weekly rules use the customsdaemonweek controller. Setting a rule goes to
                // setIsDeclaredRule, and the update below goes to setIsDeclaredInfo.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/customsdaemonweek/setIsDeclaredRule.action";
                var res = HttpUtil.SendHttpPost(url, infobody);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 修改周拉单规则
        /// </summary>
        /// <param name="infobody"></param>
        /// <returns></returns>
        public static SetParaResultModel UpdateCustomsWeekMass(string infobody)
        {
            try
            {
                // Takes a caller-built JSON string like AddCustomsWeekMassInfo; only the action
                // name differs.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/customsdaemonweek/setIsDeclaredInfo.action";
                var res = HttpUtil.SendHttpPost(url, infobody);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 删除红包
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetDeleteRedPacketInfoServer(SetIRedPacketInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // Deleting red packets goes to cr/doRobotWork, while setting them goes to
                // SysRobot/addRobot. Both serialize a SetIRedPacketInfoModel.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/cr/doRobotWork.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 红包设置
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetParameterRed(SetIRedPacketInfoModel setRobotInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setRobotInfoBody);
                // Same model type as the delete call above, but a different controller path.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/SysRobot/addRobot.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 新增黑菜单项
        /// </summary>
        /// <param name="infobody"></param>
        /// <returns></returns>
        public static SetParaResultModel AddBlackMenuInfo(string infobody)
        {
            try
            {
                // Adding black-menu items takes a caller-built JSON string, whereas deleting them
                // below serializes a SetIBlackInfoModel.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/MM_App_Config_Black/setBlackLists.action";
                var res = HttpUtil.SendHttpPost(url, infobody);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }


        /// <summary>
        /// 设置-删除黑菜单
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetDeleteBlackInfoServer(SetIBlackInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // Like the other setters, the parsed SetParaResultModel is returned as is. Whether
                // the server accepted the deletion is for the caller to read from it.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/LR_QF_APP_OUT_CR_CONFIG_BLACK/operationBlack.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置-删除猜你喜欢菜单
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetDeleteGuessLikeInfoServer(SetIGuessLikeInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // Both guess-you-like methods use the same URL and the same model type. For equal
                // input they send identical requests, so the operation is set by the model's
                // contents.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/9108/guess.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
        /// <summary>
        /// 应用设置-猜你喜欢
        /// </summary>
        /// <returns></returns>
        public static SetParaResultModel SetParameterGuess(SetIGuessLikeInfoModel setReplyInfoBody)
        {
            try
            {
                var request = JsonConvert.SerializeObject(setReplyInfoBody);
                // Identical request path to SetDeleteGuessLikeInfoServer; only the method name
                // differs for the caller.
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "/quickclient/9108/guess.action";
                var res = HttpUtil.SendHttpPost(url, request);
                var result = JsonConvert.DeserializeObject<SetParaResultModel>(res);
                return result;
            }
            catch (Exception ex)
            {
                // As in every parsing method here, the exception is logged and the caller receives
                // null.
                ErrorLog.AddDebug("用友服务-外网通讯出错.", ex);
                return null;
            }
        }
    }
}
