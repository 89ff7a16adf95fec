/*
 * Handles a request from the embedded Chromium page to refresh unit data: the page passes a JSON
 * array of entries, each entry's unit is fetched from the server, and the combined result is
 * pushed back to the page's "left" frame. Entries are split into two groups by whether they carry
 * both unitid and objid. Entries with both keys keep only the "infols" value of the unit record
 * whose objid matches. Other entries keep the whole decoded unit array. Any exception, including a
 * parse failure or a repeated unitid, ends the run with a failure notice instead.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObviNor.BusinessLogic
{
    public partial class Settings : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Returns nothing to its caller; the outcome is sent only through the "cfnotice"
        /// JavaScript call, so the page must define that function in its "left" frame.
        /// </summary>
        void SyncFormData(object para)
        {
            try
            {
                // The argument's string form must be a JSON array of objects; anything else throws
                // and goes to the catch block.
                string str = para.ToString();
                string saveError = "";
                JObject retJson = new JObject();//返回值
                JObject saveData = new JObject();//保存到本地的数据
                // Becomes true once at least one unit request succeeds, so a batch where only some
                // units fail still reports state true.
                bool hasAdd = false;

                JArray arrFPara = new JArray();

                //将要更新的数据解析到一个JSON
                JArray arrPara = (JArray)JArray.Parse(str);
                // The two groups share the same request steps and differ only in what is stored
                // from the response.
                JArray arrUp = new JArray();
                JArray arrAdd = new JArray();

                //根据objid分组开来
                if (arrPara != null && arrPara.Count > 0)
                {
                    for (int i = 0; i < arrPara.Count; i++)
                    {
                        JObject json = (JObject)JObject.Parse(arrPara[i].ToString());
                        // Only the presence of the two keys is checked here, not their values.
                        if (json.Property("unitid") != null && json.Property("objid") != null)
                            arrUp.Add(json);
                        else
                            arrAdd.Add(json);
                    }

                    if (arrUp.Count > 0)
                    {
                        for (int i = 0; i < arrUp.Count; i++)
                        {
                            //插入类型的数据
                            JObject unitpara = new JObject();
                            // Each request carries the site, user and key from SystemPara together
                            // with one unitid, serialized without indentation.
                            unitpara["siteid"] = ObviNor.Common.SystemPara.Siteid;
                            unitpara["username"] = ObviNor.Common.SystemPara.UserName;
                            unitpara["secretkey"] = ObviNor.Common.SystemPara.SN;
                            unitpara["unitid"] = arrUp[i]["unitid"].ToString();


                            string tt = unitpara.ToString(Newtonsoft.Json.Formatting.None);
                            string retUnitstring = ObviNor.Common.HttpUtil.SendHttpPost(SystemInterface.GetUnitById, tt);
                            // An empty response counts as a network failure; the entry is skipped
                            // and the error text is kept for the reply.
                            if (retUnitstring.Length == 0)//检验网络是否正常
                            {
                                ObviNor.Common.MyDebug.debug("网络异常！");
                                saveError = "网络异常！";
                                continue;
                            }

                            JObject retUnitJson = (JObject)JObject.Parse(retUnitstring);

                            // The response must have a "state" value that parses as a boolean and
                            // a "msg" value when it is false; a missing key throws and aborts the
                            // whole batch.
                            if (!bool.Parse(retUnitJson["state"].ToString()))
                            {
                                ObviNor.Common.MyDebug.debug("返回失败：" + retUnitJson["msg"].ToString());
                                saveError = "返回失败：" + retUnitJson["msg"].ToString();
                                continue;
                            }

                            string strUnitPara = retUnitJson["obj"].ToString();

                            // The unit list arrives URL-encoded inside "obj" and is decoded before
                            // being parsed as a JSON array.
                            strUnitPara = System.Web.HttpUtility.UrlDecode(strUnitPara);
                            if (string.IsNullOrEmpty(strUnitPara))
                                strUnitPara = "3";

                            JArray uPara = (JArray)JArray.Parse(strUnitPara);

                            //检验objid和unitid是否匹配
                            if (uPara.Count > 0)
                            {
                                for (int j = 0; j < uPara.Count; j++)
                                {
                                    // The first record whose objid equals the entry's objid wins.
                                    // If no record matches, nothing is stored for that unit.
                                    if (uPara[j]["objid"].ToString() == arrUp[i]["objid"].ToString())
                                    {
                                        JObject ioo = (JObject)JObject.Parse(uPara[j].ToString());
                                        // Stored as a string, so the page receives the infols JSON
                                        // as text rather than as a nested object.
                                        saveData.Add(arrUp[i]["unitid"].ToString(), uPara[j]["infols"].ToString());
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // An empty unit list is stored as an empty array under the unitid.
                                saveData.Add(arrUp[i]["unitid"].ToString(), uPara);
                            }
                            // Set even when no objid matched and nothing was stored.
                            hasAdd = true;

                        }
                    }

                    if (arrAdd.Count > 0)
                    {
                        for (int i = 0; i < arrAdd.Count; i++)
                        {
                            //插入类型的数据
                            JObject unitpara = new JObject();
                            unitpara["siteid"] = ObviNor.Common.SystemPara.Siteid;
                            unitpara["username"] = ObviNor.Common.SystemPara.UserName;
                            unitpara["secretkey"] = ObviNor.Common.SystemPara.SN;
                            unitpara["unitid"] = arrAdd[i]["unitid"].ToString();


                            string tt = unitpara.ToString(Newtonsoft.Json.Formatting.None);
                            string retUnitstring = ObviNor.Common.HttpUtil.SendHttpPost(SystemInterface.GetUnitById, tt);
                            if (retUnitstring.Length == 0)//检验网络是否正常
                            {
                                ObviNor.Common.MyDebug.debug("网络异常！");
                                saveError = "网络异常！";
                                continue;
                            }

                            JObject retUnitJson = (JObject)JObject.Parse(retUnitstring);

                            if (!bool.Parse(retUnitJson["state"].ToString()))
                            {
                                ObviNor.Common.MyDebug.debug("返回失败：" + retUnitJson["msg"].ToString());
                                saveError = "返回失败：" + retUnitJson["msg"].ToString();
                                continue;
                            }

                            string strUnitPara = retUnitJson["obj"].ToString();

                            strUnitPara = System.Web.HttpUtility.UrlDecode(strUnitPara);
                            if (string.IsNullOrEmpty(strUnitPara))
                                strUnitPara = "3";

                            JArray uPara = (JArray)JArray.Parse(strUnitPara);
                            // Stores the full array, with no objid filtering.
                            saveData.Add(arrAdd[i]["unitid"].ToString(), uPara);
                            hasAdd = true;

                        }
                    }

                }

                retJson["state"] = hasAdd;
                // Holds only the most recent error, because each failure overwrites the previous
                // one.
                retJson["msg"] = saveError;
                // The collected unit data, keyed by unitid, is sent under "url".
                retJson["url"] = saveData;
                ParentForm.Chromium.Browser.GetFrame("left").ExecuteJavaScript("cfnotice(" + retJson + ",'save')");
            }
            catch (System.Exception ec)
            {
                ObviNor.Common.MyDebug.debug(ec);
                // The exception message is JSON-serialized so quotes in it cannot break the
                // script; it is passed as a separate argument after the object.
                ParentForm.Chromium.Browser.GetFrame("left").ExecuteJavaScript("cfnotice({\"state\":\"false\",\"msg\":\"发生异常:\"}," + JsonConvert.SerializeObject(ec.Message) + ",'save')");
            }
        }
    }
}
