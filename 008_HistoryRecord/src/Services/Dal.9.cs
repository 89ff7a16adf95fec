/*
 * Sends a visitor's archive record to the remote archives API and reports whether the server
 * accepted it. The method picks an app id and a background type from the source, the visitor id
 * prefix and the third-party mark. It builds a parameter object from the input plus shared login
 * data in PublicData, encrypts that object's JSON with the app id, and posts it alongside the
 * plain app id. Only a JSON reply with code "0" counts as success; other outcomes are logged and
 * return false, and exceptions are caught and logged rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Common;
using Newtonsoft.Json.Linq;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Common.Http;
using static HistoryRecord.Common.CommonEnum;
using LREncrypt = HistoryRecord.Common.LREncrypt;

namespace HistoryRecord.Services
{
    public partial class Dal:ServicesInterfaces.IDal
    {
        //推送访客归档数据
        public async Task<bool> UpdateVisitorArchivesAsync(UpdateVisitorArchives_json_input getModel)
        {
            bool ret = false;
            string msg = string.Empty;

            try
            {
                JObject data = new JObject();
                JObject keyparam = new JObject();
                string appid = string.Empty;
                string bgType = string.Empty;

                // A non-empty source overrides every other check and selects the sixth app id with
                // type 3. Otherwise the visitor id prefix is tested case-insensitively before
                // thirdmark, so an "am_" visitor gets type 13 whatever its mark. A null visitorid
                // throws here and ends in the catch, returning false. A non-empty thirdmark
                // matching none of the listed values leaves appid and bgType empty, and both are
                // still sent.
                if (string.IsNullOrEmpty(getModel.xst_source))
                {
                    if (getModel.visitorid.ToUpper().StartsWith("AM_"))
                    {
                        appid = "APP_ID_1";
                        bgType = 13.ToString();
                    }
                    else if (getModel.visitorid.ToUpper().StartsWith("EJ_"))
                    {
                        appid = "APP_ID_2";
                        bgType = 16.ToString();
                    }
                    else if (string.IsNullOrEmpty(getModel.thirdmark))
                    {
                        appid = "APP_ID_3";
                        bgType = 1.ToString();
                    }
                    else if (getModel.thirdmark == "汇付广场")
                    {
                        appid = "APP_ID_4";
                        bgType = 14.ToString();
                    }
                    else if (getModel.thirdmark == "群发邮件")
                    {
                        appid = "APP_ID_5";
                        bgType = 15.ToString();
                    }
                    else if (getModel.thirdmark == "赛盟AlibabaWeb" || getModel.thirdmark == "赛盟Atm")
                    {
                        appid = "APP_ID_2";
                        bgType = 17.ToString();
                    }
                }
                else
                {
                    appid = "APP_ID_6";
                    bgType = 3.ToString();
                }

                // The same appid is also the encryption input below, so the plain field and the
                // encrypted payload always share one value.
                data.Add("appid", appid);

                keyparam.Add("bg_type", bgType);
                // These values come from the shared init data, which must already be loaded;
                // loginname is sent a second time as serina.
                keyparam.Add("loginname", PublicData.Instance.HistoryInitData.loginname);
                keyparam.Add("sub_account", PublicData.Instance.HistoryInitData.sn);
                keyparam.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
                keyparam.Add("visitorid", getModel.visitorid);
                keyparam.Add("contactname", getModel.name);
                keyparam.Add("contacttel", getModel.mobile);
                keyparam.Add("wxcode", getModel.wxcode);
                keyparam.Add("org", getModel.guishuoperator);
                keyparam.Add("feedback", getModel.remark);
                keyparam.Add("xs", getModel.guishuxs);
                keyparam.Add("company_name", getModel.companyname);
                keyparam.Add("company_url", getModel.website);
                keyparam.Add("wangwang", getModel.wangwang);
                keyparam.Add("country", getModel.country);
                keyparam.Add("ip", getModel.user_ip);

                string customercolortype = "";
                // The result is the name of the first customer type equal to thirdmark, so it is
                // either thirdmark itself or empty when the list is empty or has no match.
                if (PublicData.Instance.HistoryInitData.customerTypeList.Count > 0)
                {
                    CustomerColorType customerColorType = PublicData.Instance.HistoryInitData.customerTypeList.Where(w=> w.name == getModel.thirdmark).FirstOrDefault();
                    customercolortype = customerColorType == null ? "" : PublicData.Instance.HistoryInitData.customerTypeList.Where(w => w.name == getModel.thirdmark).FirstOrDefault().name;
                }
                keyparam.Add("customercolortype", customercolortype);
                keyparam.Add("serina", PublicData.Instance.HistoryInitData.loginname);

                // keyparam is serialized to JSON and encrypted with the appid and the
                // archives-server key; only the encrypted text travels, as ass.
                data.Add("ass", LREncrypt.EnString(JsonConvert.SerializeObject(keyparam), appid, EnumTorvoNoKey.ArchivesServer));

                var result = await HttpUtil.SendHttpPostAsync(PublicData.Instance.HistoryInitData.api_url + "/v1/visitor/archives", JsonConvert.SerializeObject(data), 60000);

                if (!string.IsNullOrEmpty(result))
                {
                    // A reply that is not a JSON object makes the parse or cast throw, which the
                    // catch turns into a false result.
                    JObject rtn = (JObject)JsonConvert.DeserializeObject(result);
                    if (rtn != null && rtn.ContainsKey("code"))
                    {
                        // The code is compared as text, so a numeric 0 and a string "0" both count
                        // as success.
                        if (rtn["code"].ToString() == "0")
                        {
                            ret = true;
                        }
                        else
                        {
                            msg = "code";
                        }
                    }
                    else
                    {
                        msg = "result format error";
                    }
                }
                else
                {
                    msg = "result is empty";
                }

                // A non-empty msg logs the website id, visitor id and raw reply; success leaves
                // msg empty and logs nothing.
                if (!string.IsNullOrEmpty(msg))
                {
                    CommonData.WriteLogForDay("UpdateVisitorArchives failed:" + msg + "|" + PublicData.Instance.HistoryInitData.websiteid + "," + getModel.visitorid + "," + result);
                }
            }
            catch (Exception ex)
            {
                // Exceptions never reach the caller; ret stays false.
                msg = ex.Message;

                CommonData.WriteLogForDay("添加客户报错", ex);
            }

            return ret;
        }
    }
}
