/*
 * Saves and loads site settings by form posts to a configuration server, and reports the outcome
 * as a JObject whose "code" is 0 on success and a different number for each failure point. Both
 * methods post the site code plus one field per setting name. They build the target URL the same
 * way: the server URL from PublicData, the save or load path, the site code as a query parameter
 * in CDN mode, and WebSiteID minus its first three characters filled into the format. GetSettings
 * also expects a gzip response, which it unpacks and parses line by line.
 */
using IxreDor.Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 配置信息管理类
    /// </summary>
    public class SettingManage
    {
        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public JObject SaveSettings(JObject settings)
        {
            JObject result = new JObject();
            bool isMultipleKey = false;
            string type = string.Empty;

            try
            {
                HttpHandler http = new HttpHandler();
                http.PostMode = 2;
                http.KeepAlive = true;

                http.AddPostKey(Str._ParamName_SiteCode, PublicData.Instance.InitData.sn);

                foreach (var item in settings.Properties())
                {
                    // A name counts as multi-part when its URL-decoded form holds a '|'; for
                    // example "a%7Cb" decodes to "a|b", splits into 2 parts, and is posted as
                    // "a|b", while other names are posted unchanged.
                    isMultipleKey = HttpUtility.UrlDecode(item.Name).Split('|').Length > 1;
                    if (isMultipleKey)
                    {
                        type = HttpUtility.UrlDecode(item.Name);
                        http.AddPostKey(type, item.Value.ToString());
                    }
                    else
                    {
                        http.AddPostKey(item.Name, item.Value.ToString());
                    }
                }
                var url = PublicData.Instance.InitData.Swt_ServerURL;

                url += SystemPara.Save_URL + (PublicClass.CDNMode ? "&" + Str._ParamName_SiteCode + "=" + PublicData.Instance.InitData.sn : "");

                // Remove(0, 3) throws when WebSiteID is shorter than three characters, which the
                // catch turns into code 5.
                http.GetUrl(string.Format(url, PublicData.Instance.InitData.WebSiteID.Remove(0, 3)));

                if (http.Error)
                {
                    result.Add("code", 3); //保存失败
                    return result;
                }

                // Success depends only on the response header naming text mode; a missing header
                // gives null, which does not compare equal, so the result is code 4.
                string dataFormat = http.Headers[Str._KeyValue_X_DataFormat];
                if (string.Compare(dataFormat, Str._ParamValue_TxtMode) == 0)
                {
                    result.Add("code", 0);
                }
                else
                {
                    result.Add("code", 4); //保存失败
                }
            }
            catch (System.Exception)
            {
                // Any exception in building or sending the request ends here, and no partial
                // result is kept beyond the code.
                result.Add("code", 5); //保存失败
            }

            return result;
        }
        /// <summary>
        /// 获取配置信息 注意参数顺序
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public JObject GetSettings(List<string> keys, string act)
        {
            JObject result = new JObject();
            try
            {
                HttpHandler http = new HttpHandler();
                http.PostMode = 2;
                http.KeepAlive = true;

                http.AddPostKey(Str._ParamName_SiteCode, PublicData.Instance.InitData.sn);

                if (keys != null && keys.Count > 0)
                {
                    for (int i = 0; i < keys.Count; i++)
                    {
                        if (HttpUtility.UrlDecode(keys[i]).Split('|').Length > 1)
                        {
                            // The decoded name replaces the entry in the caller's own list, so the
                            // response filter below matches on the decoded name.
                            keys[i] = HttpUtility.UrlDecode(keys[i]);
                            http.AddPostKey(keys[i], "");
                        }
                        else
                        {
                            http.AddPostKey(keys[i], "");
                        }
                    }
                }
                var url = PublicData.Instance.InitData.Swt_ServerURL;
                url += SystemPara.Load_URL + (PublicClass.CDNMode ? "&" + Str._ParamName_SiteCode + "=" + PublicData.Instance.InitData.sn : "");

                // The format fills {0} with the trimmed site ID and {1} with act, or with the
                // default load action when act is null or empty.
                System.IO.StreamReader r = http.GetUrlStream(string.Format(url, PublicData.Instance.InitData.WebSiteID.Remove(0, 3), string.IsNullOrEmpty(act) ? SystemPara._Action_LoadConfig : act));
                if (http.Error)
                {
                    result.Add("code", 3); //加载值失败
                    return result;
                }
                string dataFormat = http.Headers[Str._KeyValue_X_DataFormat];
                // Only a gzip-marked response is parsed; any other format gives code 5.
                if (string.Compare(dataFormat, Str._ParamValue_Gzip) == 0)
                {
                    System.IO.MemoryStream ms = http.jieya_Stream(r, false);
                    if (ms.Length > 0)
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(ms);
                        string textStr;
                        string[] keyValue;
                        char keyValueSplitChar = ' ';
                        JObject values = new JObject();
                        // Each line is read as "key value", split on a space, and only requested
                        // keys are kept with their values URL-decoded; for example "color red%20x"
                        // gives color = "red x". A duplicate key makes JObject.Add throw, and the
                        // catch turns that into code 6.
                        while ((textStr = sr.ReadLine()) != null)
                        {
                            keyValue = textStr.Split(keyValueSplitChar);
                            if (keys.Contains(keyValue[0]))
                            {
                                string key = string.Empty;
                                key = keyValue[0];
                                values.Add(key, System.Web.HttpUtility.UrlDecode(keyValue[1]));
                            }
                        }
                        result.Add("code", 0);
                        result.Add("data", values);
                    }
                    else
                    {
                        // An empty decompressed stream gives code 4 with no data.
                        result.Add("code", 4); //加载值失败
                    }
                }
                else
                {
                    result.Add("code", 5); //加载值失败
                }
            }
            catch (System.Exception)
            {
                result.Add("code", 6); //加载值失败
            }
            return result;
        }
    }
}
