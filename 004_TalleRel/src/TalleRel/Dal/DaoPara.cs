/*
 * Turns site parameter reads and writes into JSON reply strings. Each static method builds a
 * request for SystemPara.Siteid, passes it to ServiceHelper, and returns an object with "ret" and
 * "err" fields. Exceptions inside each try are caught, so a failed call comes back as ret false.
 * No state is kept between calls.
 */
using System.Collections.Generic;
using TalleRel.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Model.Jsons;
using System;
using System.Windows.Forms;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.SetParameter;

namespace TalleRel.Dal
{
    public class DaoPara
    {
        /// <summary>
        /// 保存参数
        /// </summary>
        public static string SavePara(string para)
        {
            bool ret = false;
            string err = "";
            try
            {
                // para must be a JSON object with "key" and "value" properties. If either is
                // missing, ToString throws, and the reply carries ret false and the exception
                // message.
                JObject data = JObject.Parse(para);
                List<SetParameterInfoTypeAndValue> settingsList = new List<SetParameterInfoTypeAndValue>();

                settingsList.Add(new SetParameterInfoTypeAndValue() { key = data["key"].ToString(), value = data["value"].ToString() });
                SetParameterRquestModel spa = new SetParameterRquestModel();
                spa.siteid = SystemPara.Siteid;
                spa.settings = settingsList;

                SetParaResultModel setResult = ServiceHelper.SetParameter(spa);
                ret = setResult.success;
                err = (string)setResult.error;
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            JObject jret = new JObject();
            jret.Add("ret", ret);
            jret.Add("err", err);
            return jret.ToString();
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public static string GetPara(string para)
        {
            bool ret = false;
            string err = "";
            JObject jo = new JObject();
            try
            {
                string[] paraArray = new string[1];
                paraArray[0] = para;
                // The service is asked for a single key, para itself, and its reply is parsed as
                // JSON with ret, err and result fields.
                string jstring = ServiceHelper.GetParameter(SystemPara.Siteid, paraArray);
                JObject jResult = JObject.Parse(jstring);
                ret = bool.Parse(jResult["ret"].ToString());
                err = jResult["err"].ToString();
                // If anything throws before this line, the reply has no "result" property, only
                // ret and err.
                jo.Add("result", jResult["result"]);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            jo.Add("ret", ret);
            jo.Add("err", err);
            return jo.ToString();
        }

        /// <summary>
        /// 是否参与到宣传页
        /// </summary>
        public static string BisJoinPublicityPage(string para)
        {
            JObject jo = new JObject();
            bool ret = false;
            string err = "";
            try
            {
                List<SetParameterInfoTypeAndValue> settingsList = new List<SetParameterInfoTypeAndValue>();
                // para is stored unparsed as the value of the fixed key BANNER_AD, unlike
                // SavePara, which reads key and value from JSON.
                settingsList.Add(new SetParameterInfoTypeAndValue() { key = "BANNER_AD", value = para });
                SetParameterRquestModel spa = new SetParameterRquestModel();
                spa.siteid = SystemPara.Siteid;
                spa.settings = settingsList;
                SetParaResultModel setResult = ServiceHelper.SetParameter(spa);
                ret = setResult.success;
                err = (string)setResult.error;
            }
            catch (Exception ex)
            {
                // The exception is only logged, so err stays empty and the caller sees just ret
                // false, without the message.
                MyDebug.debug("BisJoinPublicityPage", ex);
            }
            jo.Add("ret", ret);
            jo.Add("err", err);
            return jo.ToString();
        }
    }
}
