/*
 * Builds spreadsheet exports and remote service calls on top of shared identifiers read from
 * PeldaRio (SITEID, SN, USERID) and base URLs from SystemPara; no instance state is kept between
 * calls. ExportKeyword writes keyword statistics from FileHelper into an NPOIHelper sheet, and
 * Getflowing posts a paging query as JSON and reshapes the reply. The SMS-code, bind and bind-name
 * methods each build a fresh HttpHandler form post and treat the reply as JSON whose IsError flag
 * decides success. Exceptions are caught inside every method and logged through MyDeBug, and the
 * outcome is reported as a numeric "code", a "success" flag or a bool.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject ExportKeyword(string strDate, string FileName)
        {
            JObject jObject = new JObject();
            JArray child = FileHelper.GetKeyWord(strDate) as JArray;
            NPOIHelper mhnpoiHelper = new NPOIHelper();
            try
            {
                // Export is called with the file name before the entry count is checked, so it
                // runs even when the result is code 1.
                mhnpoiHelper.Export(FileName);
                if (child.Count > 0)
                {
                    // Sums the counts of all entries, including those with an empty key, for the
                    // header of column 3.
                    int _total = 0;
                    JArray jArrayNoKey = new JArray();
                    // Row 0 is kept for the header, so data rows start at 1, and index also serves
                    // as the 1-based serial number in column 0.
                    int index = 1;
                    for (int i = 0; i < child.Count; i++)
                    {
                        // The count is parsed from its string form; a non-numeric count throws and
                        // the whole export ends as code 6.
                        _total += Convert.ToInt32(child[i]["count"].ToString());
                        if (child[i]["key"].ToString() == "")
                        {
                            // Stores the position of an entry with an empty key so it can be
                            // written after all keyed rows.
                            jArrayNoKey.Add(i);
                        }
                        else
                        {
                            mhnpoiHelper.SetValue("sheet1", index, 0, index.ToString());
                            mhnpoiHelper.SetValue("sheet1", index, 1, child[i]["date"].ToString());
                            mhnpoiHelper.SetValue("sheet1", index, 2, child[i]["key"].ToString());
                            mhnpoiHelper.SetValue("sheet1", index, 3, child[i]["count"].ToString());
                            index++;
                        }
                    }
                    // The header is written after the loop because the total for column 3 is only
                    // known once every entry has been summed.
                    mhnpoiHelper.SetValue("sheet1", 0, 0, "序号");
                    mhnpoiHelper.SetValue("sheet1", 0, 1, "报表日期");
                    mhnpoiHelper.SetValue("sheet1", 0, 2, "关键词");
                    mhnpoiHelper.SetValue("sheet1", 0, 3, "次数(" + _total + ")");
                    // Empty-key entries go at the bottom with the label "空" and continue the same
                    // numbering; for counts 2, 5, 3 where entry 1 has no key, rows are entry 0,
                    // entry 2, then entry 1, and the header reads "次数(10)".
                    for (int i = 0; i < jArrayNoKey.Count; i++)
                    {
                        mhnpoiHelper.SetValue("sheet1", index, 0, index.ToString());
                        // jArrayNoKey holds the positions as JSON values, so each is turned back
                        // into an int to index child again.
                        mhnpoiHelper.SetValue("sheet1", index, 1, child[Convert.ToInt32(jArrayNoKey[i].ToString())]["date"].ToString());
                        mhnpoiHelper.SetValue("sheet1", index, 2, "空");
                        mhnpoiHelper.SetValue("sheet1", index, 3, child[Convert.ToInt32(jArrayNoKey[i].ToString())]["count"].ToString());
                        index++;
                    }
                    // A failure while saving is caught here and also gives code 6, but is logged
                    // without the method prefix used by the outer catch.
                    try
                    {
                        mhnpoiHelper.Save();
                        jObject["code"] = 0;
                    }
                    catch (Exception e2)
                    {
                        jObject["code"] = 6;
                        MyDeBug.debug(e2.ToString());
                    }
                }
                else
                {
                    jObject["code"] = 1;
                }
            }
            catch (Exception e)
            {
                jObject["code"] = 6;
                MyDeBug.debug("SettingsManage-ExportKeyword:" + e.ToString());
            }
            return jObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject Getflowing(string strDate)
        {
            JObject jObject = new JObject();
            try
            {
                var _object = JsonConvert.DeserializeObject(strDate) as JObject;
                string _siteid;
                string URL = SystemPara.Point_URL + "Services/KeyLog.ashx?action=get";
                var _json = new JObject();
                // The caller's camel-case keys are renamed to the lower-case keys sent to the
                // service, and the site id is always taken from PeldaRio rather than the caller.
                _json["pagesize"] = _object["pageSize"];
                _json["pageindex"] = _object["pageIndex"];
                _json["starttime"] = _object["starttime"].ToString();
                _json["endtime"] = _object["endtime"].ToString();
                _siteid = PeldaRio.SITEID;
                _json["siteid"] = _siteid;
                // The request body is the query serialized without indentation.
                var data = HttpGet.httpClientPostUrl(URL, _json.ToString(Newtonsoft.Json.Formatting.None), false);
                var _Result = JsonConvert.DeserializeObject(data) as JObject;
                var _Resultjson = new JObject();
                // The explicit bool cast throws when the reply is not a JSON object or has no
                // success field, which the catch turns into success false.
                if ((bool)_Result["success"])
                {
                    jObject["success"] = true;
                    jObject["settings"] = _Resultjson;
                    _Resultjson["total"] = _Result["total"];
                    _Resultjson["totalPage"] = _Result["totalPage"];
                    _Resultjson["success"] = _Result["success"];
                    // list and error are stored as JSON text rather than as tokens, so the
                    // consumer has to parse list again to get its items.
                    _Resultjson["list"] = _Result["list"].ToString();
                    _Resultjson["error"] = _Result["error"].ToString();
                }
                else
                {
                    jObject["success"] = false;
                    MyDeBug.debug("SettingsManage-CreateQrcode:" + _Result["error"].ToString());
                }

            }
            catch (Exception e)
            {
                jObject["success"] = false;
                MyDeBug.debug("SettingsManage-GetNickname:" + e.ToString());
            }
            return jObject;
        }

        /// <summary>
        /// 发送验证码接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject BindAdminSendCode(string mobile)
        {
            JObject jObject = new JObject();
            try
            {
                HttpHandler pojoHttp = new HttpHandler(); ;
                string _userid = PeldaRio.USERID;
                //发送短信的客户端网址
                string hCode = SystemPara.SmsAuth_URL + "API/Send.ashx?_t=" + DateTime.Now.Ticks;
                pojoHttp.AddPostKey("act", "clientsend");
                pojoHttp.AddPostKey("siteid", PeldaRio.SITEID);
                pojoHttp.AddPostKey("sn", PeldaRio.SN);
                pojoHttp.AddPostKey("oname", _userid);
                pojoHttp.AddPostKey("mobile", mobile);
                pojoHttp.PostMode = 2;
                pojoHttp.KeepAlive = true;
                string _json = pojoHttp.GetUrl(hCode);
                if (pojoHttp.Error)
                {
                    jObject["code"] = 3;
                    MyDeBug.debug("SettingsManage-BindAdminSendCode:ErrorMsg=" + pojoHttp.ErrorMsg);
                    return jObject;
                }
                // A reply that parses to something other than an object (an array or null) gives
                // code 4, while malformed text throws and ends as code 6.
                var _obj = JsonConvert.DeserializeObject(_json) as JObject;
                if (_obj == null)
                {
                    jObject["code"] = 4;
                    return jObject;
                }
                // Only an IsError value that Check_Bool reads as false counts as success; any
                // other reading goes to code 5 with the server's Message.
                if (CheckData.Check_Bool(_obj["IsError"]) == false)
                {
                    jObject["code"] = 0;
                }
                else
                {
                    MyDeBug.debug("SettingsManage-BindAdminSendCode:json=" + _json);
                    jObject["code"] = 5;
                    jObject["msg"] = CheckData.Check_String(_obj["Message"]);
                }
            }
            catch (Exception e)
            {
                jObject["code"] = 6;
                MyDeBug.debug("SettingsManage-BindAdminSendCode:" + e.ToString());
            }
            return jObject;
        }

        /// <summary>
        /// 验证验证码接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject BindAdminBind(string vcode, string admin, string mobile)
        {
            JObject jObject = new JObject();
            try
            {
                HttpHandler pojoHttp = new HttpHandler();
                string hCode = SystemPara.SmsAuth_URL + "API/Send.ashx?_t=" + DateTime.Now.Ticks;
                pojoHttp.AddPostKey("act", "clientbind");
                pojoHttp.AddPostKey("siteid", PeldaRio.SITEID);
                pojoHttp.AddPostKey("sn", PeldaRio.SN);
                pojoHttp.AddPostKey("oname", PeldaRio.USERID);
                pojoHttp.AddPostKey("vcode", vcode);
                pojoHttp.AddPostKey("admin", admin);
                pojoHttp.AddPostKey("mobile", mobile);
                pojoHttp.PostMode = 2;
                pojoHttp.KeepAlive = true;
                string _json = pojoHttp.GetUrl(hCode);
                if (pojoHttp.Error)
                {
                    jObject["code"] = 3;
                    MyDeBug.debug("SettingsManage-BindAdminBind:ErrorMsg=" + pojoHttp.ErrorMsg);
                    return jObject;
                }
                var _obj = JsonConvert.DeserializeObject(_json) as JObject;
                if (_obj == null)
                {
                    jObject["code"] = 4;
                    return jObject;
                }
                if (CheckData.Check_Bool(_obj["IsError"]) == false)
                {
                    jObject["code"] = 0;
                }
                else
                {
                    MyDeBug.debug("SettingsManage-BindAdminBind:json=" + _json);
                    jObject["code"] = 5;
                    jObject["msg"] = CheckData.Check_String(_obj["Message"]);
                }
            }
            catch (Exception e)
            {
                jObject["code"] = 6;
                MyDeBug.debug("SettingsManage-BindAdminBind:" + e.ToString());
            }
            return jObject;
        }

        // 签字人名称接口
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateBindNames(Dictionary<string, string> onames)
        {
            bool jObject = false;
            try
            {
                HttpHandler pojoHttp = new HttpHandler();
                string hCode = SystemPara.OAuth_URL + "API/LRCheck.ashx?_t=" + DateTime.Now.Ticks;
                pojoHttp.AddPostKey("act", "updatebindnames");
                pojoHttp.AddPostKey("siteid", PeldaRio.SITEID);
                pojoHttp.AddPostKey("oname", PeldaRio.USERID);
                pojoHttp.AddPostKey("sn", PeldaRio.SN);
                string str = string.Empty;
                // Each entry becomes "key,value." with no separator between entries, so {a:x, b:y}
                // is sent as "a,x.b,y."; an empty dictionary sends an empty string.
                foreach (var key in onames)
                {
                    str += key.Key + "," + key.Value + ".";
                }
                pojoHttp.AddPostKey("str", str);
                pojoHttp.PostMode = 2;
                pojoHttp.KeepAlive = true;
                string _json = pojoHttp.GetUrl(hCode);

                if (pojoHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-UpdateBindNames:ErrorMsg=" + pojoHttp.ErrorMsg);
                    jObject = false;
                    return jObject;
                }
                var _obj = JsonConvert.DeserializeObject(_json) as JObject;
                if (_obj == null)
                {
                    jObject = false;
                    return jObject;
                }
                if (CheckData.Check_Bool(_obj["IsError"]) == false)
                {
                    jObject = true;
                }
                else
                {
                    MyDeBug.debug("SettingsManage-UpdateBindNames:json=" + _json);
                    jObject = false;
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("SettingsManage-UpdateBindNames:" + e.ToString());
            }
            return jObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteBindNames(List<string> onames)
        {
            bool jObject = false;
            try
            {
                HttpHandler pojoHttp = new HttpHandler();
                string hCode = SystemPara.OAuth_URL + "API/LRCheck.ashx?_t=" + DateTime.Now.Ticks;
                pojoHttp.AddPostKey("act", "delbindnames");
                pojoHttp.AddPostKey("siteid", PeldaRio.SITEID);
                pojoHttp.AddPostKey("oname", PeldaRio.USERID);
                pojoHttp.AddPostKey("sn", PeldaRio.SN);
                string str = string.Empty;
                // Names are joined with a trailing comma, so ["a", "b"] is sent as "a,b,"; an
                // empty list sends an empty string.
                foreach (var key in onames)
                {
                    str += key + ",";
                }
                pojoHttp.AddPostKey("str", str);
                pojoHttp.PostMode = 2;
                pojoHttp.KeepAlive = true;
                string _json = pojoHttp.GetUrl(hCode);

                if (pojoHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-DeleteBindNames:ErrorMsg=" + pojoHttp.ErrorMsg);
                    jObject = false;
                    return jObject;
                }
                var _obj = JsonConvert.DeserializeObject(_json) as JObject;
                if (_obj == null)
                {
                    jObject = false;
                    return jObject;
                }
                if (CheckData.Check_Bool(_obj["IsError"]) == false)
                {
                    jObject = true;
                }
                else
                {
                    MyDeBug.debug("SettingsManage-DeleteBindNames:json=" + _json);
                    jObject = false;
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("SettingsManage-DeleteBindNames:" + e.ToString());
            }
            return jObject;
        }
    }
}
