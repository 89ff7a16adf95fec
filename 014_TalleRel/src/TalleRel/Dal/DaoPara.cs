/*
 * Three static methods read or write site parameters through ServiceHelper, using the site id from
 * SystemPara, and each returns a JSON string holding "success" and "error". SavePara parses a JSON
 * object with "key" and "value" into a one-item settings list and sends it with SetParameter.
 * GetPara asks GetParameter for a single key, parses the returned JSON and copies its "para" token
 * into the result. BisJoinPublicityPage writes the raw argument under the fixed key
 * "join_publicity_page" by the same set path. Each method catches exceptions, so success stays
 * false on any failure.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;


namespace TalleRel.Dal
{
    /// <summary>
    /// 数据接口
    /// </summary>
    public class DaoPara
    {
        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="para">{"key":"参数键","value":"参数值"}</param>
        public static string SavePara(string para)
        {
            // Starts false so that any exception thrown before the service result is copied
            // reports failure.
            bool bSuccess = false;
            string errorMessage = "";
            JObject jobjectResult = new JObject();
            try
            {
                /***********************************************保存参数***********************************************/           
                TalleRel.Model.Jsons.SetCompanyInfo.SetParameterRquestModel obj = new Model.Jsons.SetCompanyInfo.SetParameterRquestModel();

                // Malformed JSON makes Parse throw; a missing "key" or "value" gives a null token
                // whose ToString throws, so both cases end in the catch. Example:
                // {"key":"a","value":"b"} becomes one setting a = b.
                JObject jsonSco = (JObject)JObject.Parse(para);
                List<TalleRel.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue> settings = new List<Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue>();
                //调用信息列表
                settings.Add(new Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue()
                {
                    key = jsonSco["key"].ToString(),
                    value = jsonSco["value"].ToString()
                });

                
                obj.settings = settings;
                obj.siteid = TalleRel.Common.SystemPara.Siteid;

                // The request carries only the one setting built above.
                Model.Jsons.SetParameter.SetParaResultModel result = TalleRel.Common.ServiceHelper.SetParameter(obj);
                
                bSuccess = result.success;
                errorMessage = result.error;
            }
            catch (Exception ex)
            {
                // Only the message is kept; success stays false.
                errorMessage = ex.Message;
            }

            //结果
            jobjectResult.Add("success",bSuccess);
            jobjectResult.Add("error", errorMessage);

            //参数集
            return jobjectResult.ToString();
        }

        /// <summary>
        /// 获取参数(租户版)
        /// </summary>
        /// <param name="para">参数键key</param>
        public static string GetPara(string para)
        {
            bool bSuccess = false;
            string errorMessage = "";
            JObject jobjectResult = new JObject();
            // bool.Parse accepts the token text "True" or "False" in any case; any other text, or
            // a missing "success" or "error" field, throws into the catch.
            try
            {
                //获取参数键key列表
                string[] aryKey = new string[]{para};
                    
                //获取站点参数
                string resultStr = TalleRel.Common.ServiceHelper.GetParameter(TalleRel.Common.SystemPara.Siteid, aryKey);

                //解析结果
                JObject jsonRes = (JObject)JObject.Parse(resultStr);
                    
                //success	string	只包含一个布尔类型数据，代表是否请求成功，true成功，false失败,
                //跟接口交互是否成功
                bSuccess = bool.Parse(jsonRes["success"].ToString());

                //error	string	请求错误信息，存在则表名本次请求失败
                errorMessage = jsonRes["error"].ToString();

                //参数名
                jobjectResult.Add("para", jsonRes["para"]);
            }
            catch (Exception ex)
            {
                // The result then has no "para" field, because that field is added only after
                // success and error were read without error.
                errorMessage = ex.Message;
            }
            
            //结果
            jobjectResult.Add("success", bSuccess);
            // The output lists "para" first when present, then "success" and "error".
            jobjectResult.Add("error", errorMessage);
            
            //参数集
            return jobjectResult.ToString();
        }

        /// <summary>
        /// 小程序是否参与宣传页
        /// </summary>
        public static string BisJoinPublicityPage(string para)
        {
            bool bSuccess = false;
            string errorMessage = "";
            JObject jobjectResult = new JObject();
            try
            {
                /***********************************************保存参数***********************************************/
                List<TalleRel.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue> settings = new List<Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue>();
                //调用信息列表
                settings.Add(new Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue()
                {
                    key = "join_publicity_page",
                    value = para
                });

                // The argument is stored as the value unchanged, with no parsing or checking.
                TalleRel.Model.Jsons.SetCompanyInfo.SetParameterRquestModel obj = new Model.Jsons.SetCompanyInfo.SetParameterRquestModel();
                obj.settings = settings;
                obj.siteid = TalleRel.Common.SystemPara.Siteid;

                Model.Jsons.SetParameter.SetParaResultModel result = TalleRel.Common.ServiceHelper.SetParameter(obj);

                bSuccess = result.success;
                errorMessage = result.error;

            }
            catch (Exception ex)
            {
                // Unlike the other methods, the exception is only logged, so the caller gets
                // success false with an empty error.
                TalleRel.Common.MyDebug.debug("保存小程序是否参与宣传页出错",ex);
            }

            //结果
            jobjectResult.Add("success", bSuccess);
            jobjectResult.Add("error", errorMessage);

            //参数集
            return jobjectResult.ToString();
        }
    }
}
