/*
 * Reads and updates a visitor's archive record on a remote HTTP service. GetArchive and
 * UpdateArchive take the raw request string and call HttpGetVisitorArchives or
 * HttpUpdateVisitorArchives, retrying once on failure, then build a JObject reply. Both HTTP
 * helpers build their JSON from SystemPara settings plus the request fields. They pass it through
 * TorvoNo.EnBrariRelsString, wrap it in a {type, data} envelope and POST it to
 * SwtArchivesServerurl + "/visitor". A reply counts as good only when its "error" field equals
 * "99".
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using ObviNor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviNor.Model.Archive;
namespace ObviNor.Dal
{
    /// <summary>
    /// Stateless: all members are static and read shared settings from SystemPara.
    /// </summary>
    public class DaoArchive
    {

        /// <summary>
        ///     根据关键字与值，获取对应客户阵营资料  
        /// </summary>
        /// <param name="requestPara"></param>
        /// <returns></returns>

        public static JObject GetArchive(string requestPara)
        {
            // A failure is only logged, so callers get this object partly filled or empty rather
            // than an exception.
            JObject jObjOp = new JObject();

            // Nothing assigns these two, so the reply always carries empty strings for keyWordName
            // and keyWordValue.
            string keyWordName = String.Empty;//获取参数
            string keyWordValue = String.Empty;//获取参数
            try
            {

                string visitorID = "";
                // The whole request string is sent as the visitor id. An empty result, whether
                // from failure or an empty body, triggers exactly one retry.
                visitorID = HttpGetVisitorArchives(requestPara);
                if (string.IsNullOrEmpty(visitorID))
                {
                    visitorID = HttpGetVisitorArchives(requestPara);
                }
                // The decoded body goes in as a plain JSON string, not a parsed object.
                jObjOp.Add("archive", (JToken)visitorID);
                jObjOp.Add("keyWordName", (JToken)keyWordName);
                jObjOp.Add("keyWordValue", (JToken)keyWordValue);
                // For example, an operator list of ["a","b"] gives "a,b". A null list gives "".
                jObjOp.Add("visitorTypes", (JToken)(SystemPara.OperatorList != null ? string.Join(",", SystemPara.OperatorList.ToArray()) : ""));
                return jObjOp;
            }
            catch (Exception ex)
            {
                MyDebug.debug("LR_error_GetArchive", ex);
            }
            return jObjOp;
        }

        /// <summary>
        ///    更新客户阵营档案
        /// </summary>
        /// <param name="requestPara"></param>
        /// <returns></returns>
        public static JObject UpdateArchive(string requestPara)
        {
            JObject jObjOp = new JObject();
            bool success = false;
            string err_msg = String.Empty;//获取参数
            try
            {
                // If deserialization throws, the catch returns an empty object with no errcode.
                UpdateVisitorArchivesRequest updateClientArchives = JsonConvert.DeserializeObject<UpdateVisitorArchivesRequest>(requestPara);

                // One retry only. Both attempts reuse the same deserialized model.
                success = HttpUpdateVisitorArchives(updateClientArchives);
                if (!success)
                {
                    success = HttpUpdateVisitorArchives(updateClientArchives);
                }
                // The descriptive fields appear only on success. Inside this block every ternary
                // takes its success branch, so errmsg is always empty here.
                if (success)
                {
                    jObjOp.Add("id", success ? updateClientArchives.id : "");
                    jObjOp.Add("name", success ? updateClientArchives.name : "");
                    jObjOp.Add("remark", success ? updateClientArchives.remark : "");
                    jObjOp.Add("errmsg", success ? err_msg : "");
                    jObjOp.Add("tag", success ? updateClientArchives.tag : "");
                }
                // The reply uses "0" for success and "99" for failure, while the remote service
                // signals success with "99".
                jObjOp.Add("errcode", success ? "0" : "99");
                return jObjOp;
            }
            catch (Exception ex)
            {
                MyDebug.debug("LR_error_UpdateArchive", ex);
            }
            return jObjOp;
        }

        //http通讯根据访客ID获取联系人档案信息  
        public static string HttpGetVisitorArchives(string visitor_id)
        {
            // Stays empty unless the response passes every check below.
            string retbody = String.Empty;
            string msg = String.Empty;
            string url = String.Empty;
            JObject jObjOp = new JObject();
            string httpresult = String.Empty;
            JObject jsonData = null;

            try
            {
                // The outer envelope holds the type tag and the transformed inner payload. The
                // inner JSON is serialized without indentation before the transform.
                JObject requestData = new JObject();
                requestData.Add("type", "visitors");

                jObjOp.Add("myuser", SystemPara.UserName);
                jObjOp.Add("sn", SystemPara.SN);//添加SN参数
                jObjOp.Add("siteid", SystemPara.Siteid);//添加siteid参数
                jObjOp.Add("id", visitor_id);
                jObjOp.Add("optype", "0");
                string keyWordJson = JsonConvert.SerializeObject(jObjOp, Newtonsoft.Json.Formatting.None);
                // "visitors" is the second argument here. The update path passes "archives"
                // instead.
                string requestContent = TorvoNo.EnBrariRelsString(keyWordJson, "visitors");
                requestData.Add("data", requestContent);
                url = SystemPara.SwtArchivesServerurl + "/visitor";
                string postData = JsonConvert.SerializeObject(requestData, Newtonsoft.Json.Formatting.None);
                // HttpUtil.HttpPost's result is inspected below. A null or empty result only sets
                // msg.
                httpresult = HttpUtil.HttpPost(url, postData);

                if (string.IsNullOrEmpty(httpresult))
                {
                    msg = "返回数据为空";
                }
                else
                {
                    // Text that is not valid JSON makes JObject.Parse throw, so control goes to
                    // the catch block rather than setting msg.
                    jsonData = JObject.Parse(httpresult);
                    // A missing "error" key and any "error" value other than "99" are both
                    // failures.
                    if (jsonData == null || !jsonData.ContainsKey("error"))
                    {
                        msg = "返回数据格式错误";
                    }
                    else if (jsonData["error"].ToString() != "99")
                    {
                        msg = "error";
                    }
                    else
                    {
                        // The data field is decoded with Siteid as its second argument, not with
                        // the "visitors" tag used when encoding.
                        retbody = (string)TorvoNo.DeBrariRelsString(jsonData["data"].ToString(), SystemPara.Siteid);
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    // Only the failure paths log, with msg appended to the label.
                    MyDebug.debug("LR_error_HttpGetVisitorArchives" + msg);
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("LR_error_HttpGetVisitorArchives", ex);
            }
            return retbody;
        }

        //http通讯更新访客档案
        public static bool HttpUpdateVisitorArchives(UpdateVisitorArchivesRequest getModel)
        {
            // Stays false on every path except a reply whose "error" equals "99".
            bool success = false;
            string msg = "";
            string url = "";
            JObject jObjOp = new JObject();
            string httpresult = String.Empty;
            try
            {
                JObject requestData = new JObject();
                requestData.Add("type", "archives");

                string visitype = String.Empty;
                // Maps the visitor type's colour name to its colorIndex. For example, visitortype
                // "red" matching an entry {colorName "red", colorIndex "2"} sends "2". With no
                // match, or an empty list, an empty string is sent.
                if (SystemPara.CustomerTypeList.Count > 0)
                {
                    if (SystemPara.CustomerTypeList.Where(e => e.colorName == getModel.visitortype).FirstOrDefault() != null)
                    {
                        visitype = SystemPara.CustomerTypeList.Where(e => e.colorName == getModel.visitortype).FirstOrDefault().colorIndex;
                    }
                    else
                    {
                        visitype = "";
                    }
                }


                //添加数据生成JSON
                jObjOp.Add("optype", "0");
                // Every model field is copied as is. Only visitortype is replaced by the mapped
                // index.
                jObjOp.Add("myuser", SystemPara.UserName);
                jObjOp.Add("sn", SystemPara.SN);
                jObjOp.Add("siteid", SystemPara.Siteid);
                // A null model from UpdateArchive's deserialization throws here, is caught, and
                // yields false.
                jObjOp.Add("id", getModel.visitorid);
                jObjOp.Add("name", getModel.name);
                jObjOp.Add("mobile", getModel.mobile);
                jObjOp.Add("wxcode", getModel.wxcode);
                jObjOp.Add("guishu_operator", getModel.guishuoperator);
                jObjOp.Add("remark", getModel.remark);
                jObjOp.Add("qq", getModel.qq);
                jObjOp.Add("email", getModel.email);
                jObjOp.Add("tag", getModel.tag);
                jObjOp.Add("age", getModel.age);
                jObjOp.Add("address", getModel.address);
                jObjOp.Add("sex", getModel.sex);
                jObjOp.Add("visitortype", visitype);
                jObjOp.Add("user", SystemPara.UserName);
                string keyWordJson = JsonConvert.SerializeObject(jObjOp, Newtonsoft.Json.Formatting.None);
                // The payload type tag "archives" is passed both to the transform and in the
                // envelope.
                string requestContent = TorvoNo.EnBrariRelsString(keyWordJson, "archives");
                requestData.Add("data", requestContent);

                url = SystemPara.SwtArchivesServerurl + "/visitor";
                string postData = JsonConvert.SerializeObject(requestData, Newtonsoft.Json.Formatting.None);
                // The response checks match the read path, except that no data is decoded.
                httpresult = HttpUtil.HttpPost(url, postData);

                if (string.IsNullOrEmpty(httpresult))
                {
                    msg = "返回数据为空";
                }
                else
                {
                    // Invalid JSON throws into the catch block, so the result stays false.
                    JObject jsonData = JObject.Parse(httpresult);
                    if (jsonData == null || !jsonData.ContainsKey("error"))
                    {
                        msg = "返回数据格式错误";
                    }
                    else if (jsonData["error"].ToString() != "99")
                    {
                        msg = "error";
                    }
                    else
                    {
                        // A successful reply's body is not read further.
                        success = true;
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MyDebug.debug("LR_error_HttpGetVisitorArchives" + msg);
                }
            }
            catch (Exception ex)
            {
                msg = (string)ex.Message;
                MyDebug.debug("LR_error_HttpUpdateClientArchives", ex);
            }
            return success;
        }

    }


}
