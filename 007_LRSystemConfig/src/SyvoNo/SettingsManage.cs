/*
 * Reads and writes site configuration values over HTTP for the current site, identified by
 * PeldaRio.SN and a site id taken from PeldaRio.SITEID without its first three characters. Reads
 * post the requested key names to SiteSetting1.aspx and check the response header r for "load ok".
 * They then unpack the body with jieya_Stream and take each line as a space-separated key and
 * URL-encoded value, keeping only keys that were asked for. Writes post name/value pairs to
 * SiteSetting.aspx with act "save chatwin" and treat r equal to "ok" as success. GetSettings hands
 * lists over 100 keys to GetSettings_More, and SaveSettingsDomain splits its input into passes of
 * up to 100 the same way; each public method catches exceptions itself and reports its outcome in
 * a "code" property of the returned JObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Web;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace LRSystemConfig
{
    /// <summary>
    /// 配置管理相关
    /// </summary>
    public partial class SettingsManage
    {
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetSettings(List<string> keys, string act = "")
        {
            JObject json = new JObject();
            try
            {
                // Above 100 keys the request is split into passes of at most 100 keys; a null list
                // fails already at this count check and ends in code 6 through the catch below.
                if (keys.Count > 100)
                {
                    return GetSettings_More(keys,act);
                }
                HttpHandler myHttp = new HttpHandler();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;

                myHttp.AddPostKey("sn", PeldaRio.SN);

                if (keys != null && keys.Count > 0)
                {
                    for (int j = 0; j < keys.Count; j++)
                    {
                        // A key whose URL-decoded form contains '|' is replaced in the caller's
                        // list by that decoded form, so the same entry is both posted and later
                        // matched against response lines; other keys are posted as given. Values
                        // are posted empty because only the names are being requested.
                        if (HttpUtility.UrlDecode(keys[j]).Split('|').Length > 1)
                        {
                            keys[j] = HttpUtility.UrlDecode(keys[j]);
                            myHttp.AddPostKey(keys[j], "");
                        }
                        else
                            myHttp.AddPostKey(keys[j], "");
                    }
                }
                // {0} takes the site id and {1} the act, which falls back to "load" when act is
                // null or empty.
                string strUrl = PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting1.aspx?siteid={0}&act={1}"+CommonClass.CdnQuery2();
                string siteid = string.Empty;
                // The site id sent is SITEID without its first three characters, e.g. ABC1234 is
                // sent as 1234; an empty SITEID sends an empty id, and one shorter than three
                // characters throws and ends in code 6.
                if (PeldaRio.SITEID != "")
                    siteid = PeldaRio.SITEID.Remove(0, 3);
                StreamReader stream = myHttp.GetUrlStream(string.Format(strUrl, siteid, string.IsNullOrEmpty(act) ? "load" : act));

                // A transport failure reported by HttpHandler gives code 3 before any header is
                // read.
                if (myHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-GetSettings:ErrorMsg=" + myHttp.ErrorMsg);
                    json.Add("code", 3);
                    return json;
                }

                // Success is signalled in the r response header, not in the body; any other value,
                // including a missing header, gives code 5.
                string r = myHttp.Headers["r"];
                if (string.Compare(r, "load ok") == 0)
                {
                    // The body is unpacked into memory; an empty result gives code 4.
                    MemoryStream memoryStream = myHttp.jieya_Stream(stream,false);
                    if (memoryStream.Length > 0)
                    {
                        StreamReader readStream = new StreamReader(memoryStream);
                        string sLine = "";
                        string[] lines;
                        char[] charSeparators = new char[] { ' ' };
                        JObject jj = new JObject();
                        while ((sLine = readStream.ReadLine()) != null)
                        {
                            // Each line is expected as key, one space, URL-encoded value; only the
                            // first two parts are used, and lines whose key was not requested are
                            // skipped.
                            lines = sLine.Split(charSeparators);
                            if (keys.Contains(lines[0]))
                            {
                                string key = string.Empty;
                                key = lines[0];
                                // After decoding, the current page-language suffix is stripped
                                // from property names inside the value: with PageLng "cn",
                                // "title_cn": and "title_ecn": both become "title":. A key
                                // returned twice makes Add throw, which ends in code 6.
                                jj.Add(key, HttpUtility.UrlDecode(lines[1]).Replace("_" + SystemPara.PageLng + "\"", "\"").Replace("_" + SystemPara.PageLng + ":", ":").Replace("_e" + SystemPara.PageLng + "\":","\":"));
                            }
                        }
                        // Requested keys that the server did not return are simply absent from
                        // settings.
                        json.Add("code", 0);
                        json.Add("settings", jj);
                    }
                    else
                    {
                        MyDeBug.debug("SettingsManage-GetSettings:no data");
                        json.Add("code", 4);
                    }
                }
                else
                {
                    MyDeBug.debug("SettingsManage-GetSettings:r=" + r);
                    json.Add("code", 5);
                }
            }
            catch (Exception ex)
            {
                json.Add("code", 6);
                MyDeBug.debug("SettingsManage-GetSettings:" + ex.ToString());
            }
            return json;
        }
        /// <summary>
        /// 用于读取key数大于100的时候
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetSettings_More(List<string> keys, string act)
        {
            JObject json = new JObject();
            JObject newJo = new JObject();
            int err = 0;
            try
            {
                // Number of passes: e.g. 250 keys give 250/100+1 = 3 passes of 100, 100 and 50
                // keys.
                int countK = keys.Count / 100 + 1;

                // key1 and key2 take turns holding the keys not yet sent. A pass indexes one list
                // and removes what it posts from the other, so the list being indexed never
                // shrinks under the loop.
                List<string> key1 = new List<string>();
                List<string> key2 = new List<string>();

                for (int i = 0; i < countK; i++)
                {
                    List<string> temp = new List<string>();
                    // The first pass indexes the caller's list directly, so decoded '|' keys
                    // replace entries in it, and key2 starts as a full copy.
                    if (i == 0)
                    {
                        keys.ForEach(x => key2.Add(x));
                        temp = keys;
                    }
                    else if (i % 2 == 0)
                    {
                        // Even passes after the first read key1 and rebuild key2 from it; odd
                        // passes do the reverse.
                        key2.Clear();
                        temp = key1;
                        key1.ForEach(x => key2.Add(x));
                    }
                    else
                    {
                        // With 250 keys, pass 0 sends keys 1 to 100 and leaves 150 in key2, pass 1
                        // copies those to key1 and leaves 50 there, and pass 2 sends the last 50.
                        key1.Clear();
                        temp = key2;
                        key2.ForEach(x => key1.Add(x));
                    }
                    // cc counts the keys posted in this pass and stops the pass at 100; the unsent
                    // rest stays in the other list for the next pass.
                    int cc = 1;
                    HttpHandler myHttp = new HttpHandler();
                    myHttp.PostMode = 2;
                    myHttp.KeepAlive = true;
                    myHttp.AddPostKey("sn", PeldaRio.SN);
                    if (temp != null && temp.Count > 0)
                    {
                        for (int j = 0; j < temp.Count; j++)
                        {
                            if (cc > 100)
                                break;
                            // The removal targets the list that the next pass will read.
                            if (i % 2 == 0)
                                key2.Remove(temp[j]);
                            else
                                key1.Remove(temp[j]);
                            if (HttpUtility.UrlDecode(temp[j]).Split('|').Length > 1)
                            {
                                temp[j] = HttpUtility.UrlDecode(temp[j]);
                                myHttp.AddPostKey(temp[j], "");
                            }
                            else
                                myHttp.AddPostKey(temp[j], "");
                            cc++;
                        }
                    }
                    string strUrl = PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting1.aspx?siteid={0}&act={1}" + CommonClass.CdnQuery2();
                    string siteid = string.Empty;
                    if (PeldaRio.SITEID != "") siteid = PeldaRio.SITEID.Remove(0, 3);
                    StreamReader stream = myHttp.GetUrlStream(string.Format(strUrl, siteid, string.IsNullOrEmpty(act) ? "load" : act));

                    // A failed pass is counted and skipped, and later passes still run, but any
                    // failure discards all collected values at the end.
                    if (myHttp.Error)
                    {
                        MyDeBug.debug("SettingsManage-GetSettings:ErrorMsg=" + myHttp.ErrorMsg);
                        err++;
                        continue;
                    }

                    string r = myHttp.Headers["r"];
                    if (string.Compare(r, "load ok") == 0)
                    {
                        MemoryStream memoryStream = myHttp.jieya_Stream(stream, false);
                        if (memoryStream.Length > 0)
                        {
                            StreamReader readStream = new StreamReader(memoryStream);
                            string sLine = "";
                            string[] lines;
                            char[] charSeparators = new char[] { ' ' };
                            while ((sLine = readStream.ReadLine()) != null)
                            {
                                lines = sLine.Split(charSeparators);
                                // Matching uses this pass's keys only; values are URL-decoded, but
                                // unlike GetSettings no language suffix is stripped. A key
                                // returned twice, within or across passes, makes Add throw and
                                // ends in code 6.
                                if (temp.Contains(lines[0]))
                                {
                                    string key = string.Empty;
                                    key = lines[0];
                                    newJo.Add(key, HttpUtility.UrlDecode(lines[1]));
                                }
                            }
                        }
                        else
                        {
                            MyDeBug.debug("SettingsManage-GetSettings:no data");
                            err++;
                            continue;
                        }
                    }
                    else
                    {
                        MyDeBug.debug("SettingsManage-GetSettings:r=" + r);
                        err++;
                        continue;
                    }
                }
                // Code 0 only when every pass succeeded; otherwise -1 with no settings, even if
                // some passes returned values.
                if (err == 0)
                {
                    json.Add("code", 0);
                    json.Add("settings", newJo);
                }
                else
                {
                    json.Add("code", -1);
                }
            }
            catch (Exception ex)
            {
                json.Add("code", 6);
                MyDeBug.debug("SettingsManage-GetSettings:" + ex.ToString());
            }
            return json;
        }

        /// <summary>
        /// 获取页面语言专用配置
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetYmSettings(List<string> keys, string act = "")
        {
            JObject json = new JObject();
            try
            {
                HttpHandler myHttp = new HttpHandler();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;

                myHttp.AddPostKey("sn", PeldaRio.SN);

                // Keys are prepared as in GetSettings, including the replacement of '|' keys in
                // the caller's list, but there is no split into passes, whatever the key count.
                if (keys != null && keys.Count > 0)
                {
                    for (int j = 0; j < keys.Count; j++)
                    {
                        if (HttpUtility.UrlDecode(keys[j]).Split('|').Length > 1)
                        {
                            keys[j] = HttpUtility.UrlDecode(keys[j]);
                            myHttp.AddPostKey(keys[j], "");
                        }
                        else
                            myHttp.AddPostKey(keys[j], "");
                    }
                }
                string strUrl = PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting1.aspx?siteid={0}&act={1}" + CommonClass.CdnQuery2();
                string siteid = string.Empty;
                if (PeldaRio.SITEID != "")
                    siteid = PeldaRio.SITEID.Remove(0, 3);
                StreamReader stream = myHttp.GetUrlStream(string.Format(strUrl, siteid, string.IsNullOrEmpty(act) ? "load" : act));

                if (myHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-GetSettings:ErrorMsg=" + myHttp.ErrorMsg);
                    json.Add("code", 3);
                    return json;
                }

                string r = myHttp.Headers["r"];
                if (string.Compare(r, "load ok") == 0)
                {
                    MemoryStream memoryStream = myHttp.jieya_Stream(stream, false);
                    if (memoryStream.Length > 0)
                    {
                        StreamReader readStream = new StreamReader(memoryStream);
                        string sLine = "";
                        string[] lines;
                        char[] charSeparators = new char[] { ' ' };
                        JObject jj = new JObject();
                        while ((sLine = readStream.ReadLine()) != null)
                        {
                            lines = sLine.Split(charSeparators);
                            if (keys.Contains(lines[0]))
                            {
                                string key = string.Empty;
                                key = lines[0];
                                // Empty keys and prologue2_cn are left out; the value stored is
                                // the raw, still URL-encoded text from the line.
                                if (key != "" && key != "prologue2_cn")
                                {
                                    string value = HttpUtility.UrlDecode(lines[1]);
                                    jj.Add(key,lines[1]);
                                }
                            }
                        }
                        // Failure codes match GetSettings: 3 transport error, 4 empty body, 5
                        // other r header, 6 exception.
                        json.Add("code", 0);
                        json.Add("settings", jj);
                    }
                    else
                    {
                        MyDeBug.debug("SettingsManage-GetSettings:no data");
                        json.Add("code", 4);
                    }
                }
                else
                {
                    MyDeBug.debug("SettingsManage-GetSettings:r=" + r);
                    json.Add("code", 5);
                }
            }
            catch (Exception ex)
            {
                json.Add("code", 6);
                MyDeBug.debug("SettingsManage-GetSettings:" + ex.ToString());
            }
            return json;
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject SaveSettings(JObject settings)
        {
            JObject json = new JObject();
            string str = string.Empty;
            // Set when the settings include visitor_location_share, whose value is kept in str for
            // the follow-up work after a successful save.
            bool IpLocationChanged = false;
            try
            {
                HttpHandler myHttp = new HttpHandler();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;
                myHttp.AddPostKey("sn", PeldaRio.SN);
                bool lengthOk = true;
                foreach (JProperty x in settings.Properties())
                {
                    // Any value longer than 100 * 1024 = 102400 characters stops the loop, and the
                    // whole save is refused with code -88. Pairs read before it are already added
                    // to the post, but the request is never made.
                    if (!string.IsNullOrEmpty(x.Name) && x.Value.ToString().Length > 1024 * 100)
                    {
                        lengthOk = false;
                        break;
                    }

                    string skey = "";
                    if (x.Name.Split('|').Length > 1)//非公共常量，必须自增一个key
                    {
                        skey = x.Name.ToString();
                        myHttp.AddPostKey(skey, x.Value.ToString());
                    }
                    else
                    {
                        skey = x.Name;
                        myHttp.AddPostKey(x.Name, x.Value.ToString());
                    }

                    if (skey =="visitor_location_share")
                    {
                        IpLocationChanged = true;
                        str = x.Value.ToString();
                    }
                }
                if (!lengthOk)
                {
                    MyDeBug.debug("SettingsManage-SaveSettings:ErrorMsg=参数超长");
                    json.Add("code", -88);
                    return json;
                }

                // Saves go to SiteSetting.aspx with a fixed act, while reads use
                // SiteSetting1.aspx.
                string strUrl = PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting.aspx?siteid={0}&act=save chatwin" + CommonClass.CdnQuery2();
                string siteid = string.Empty;
                if (PeldaRio.SITEID != "") siteid = PeldaRio.SITEID.Remove(0, 3);
                myHttp.Read(string.Format(strUrl, siteid));

                if (myHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-SaveSettings:ErrorMsg=" + myHttp.ErrorMsg);
                    json.Add("code", 3);
                    return json;
                }

                string r = myHttp.Headers["r"];
                // Success is r equal to "ok"; anything else, including no header, gives code 4.
                if (string.Compare(r, "ok") == 0)
                {
                    json.Add("code", 0);

                    try
                    {
                        // The location value is passed to SetTXIPLocationConfigThreadFunc on a
                        // thread-pool thread, so the method returns without waiting; a failure to
                        // queue it is ignored and the result stays code 0.
                        if (IpLocationChanged)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SetTXIPLocationConfigThreadFunc),str);
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    json.Add("code", 4);
                    MyDeBug.debug("SettingsManage-SaveSettings:r=" + r);
                }
            }
            catch (Exception ex)
            {
                // Exceptions give code 5 here, not 6 as in the read methods.
                json.Add("code", 5);
                MyDeBug.debug("SettingsManage-SaveSettings:" + ex.ToString());
            }
            return json;
        }

        /// <summary>
        /// 多域名配置保存
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject SaveSettingsDomain(JObject settings)
        {
            JObject json = new JObject();
            try
            {
                // Number of passes of up to 100 pairs: e.g. 230 settings give 230/100+1 = 3 passes
                // of 100, 100 and 30.
                int count = settings.Count/100+1;//设置超出100，分批设置
                int err = 0;
                // sJo and newJo take turns holding the pairs not yet sent. A pass enumerates one
                // object and removes what it posts from the other, so the object being enumerated
                // is not changed during the loop.
                JObject sJo = new JObject();
                JObject newJo = new JObject();
                for (int i = 0; i < count; i++)
                {
                    IEnumerable<JProperty> jp;
                    if (i == 0)
                    {
                        // The first pass enumerates the input itself and removes its pairs from
                        // newJo. With 230 settings newJo then holds 130, pass 1 copies them to sJo
                        // and leaves 30 there, and pass 2 sends those 30.
                        sJo = (JObject)settings.DeepClone();
                        newJo = (JObject)settings.DeepClone();
                        jp = settings.Properties();
                    }
                    else if (i % 2 == 0)
                    {
                        jp = sJo.Properties();
                        newJo = (JObject)sJo.DeepClone();
                    }
                    else
                    {
                        jp = newJo.Properties();
                        sJo = (JObject)newJo.DeepClone();
                    }
                    int tt = 1;
                    HttpHandler myHttp = new HttpHandler();
                    myHttp.PostMode = 2;
                    myHttp.KeepAlive = true;
                    myHttp.AddPostKey("sn", PeldaRio.SN);
                    foreach (JProperty x in jp)
                    {
                        string skey = "";
                        // tt counts the pairs added in this pass and ends the pass after 100.
                        if (tt > 100)
                        {
                            break;
                        }
                        if (x.Name.Split('|').Length > 1)//非公共常量，必须自增一个key
                        {
                            skey = x.Name.ToString();
                            string value = x.Value.ToString();
                            myHttp.AddPostKey(skey, x.Value.ToString());
                        }
                        else
                        {
                            myHttp.AddPostKey(x.Name, x.Value.ToString());
                        }

                        if (i % 2 == 0)
                            newJo.Remove(x.Name);
                        else
                            sJo.Remove(x.Name);
                        tt++;
                    }
                    string strUrl = PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting.aspx?siteid={0}&act=save chatwin" + CommonClass.CdnQuery2();
                    string siteid = string.Empty;
                    if (PeldaRio.SITEID != "") siteid = PeldaRio.SITEID.Remove(0, 3);
                    myHttp.Read(string.Format(strUrl, siteid));

                    // The first failed pass stops the loop with code 3 for a transport error or 4
                    // for any r other than "ok"; pairs sent by earlier passes have already been
                    // saved by then.
                    if (myHttp.Error)
                    {
                        MyDeBug.debug("SettingsManage-SaveSettings:ErrorMsg=" + myHttp.ErrorMsg);
                        err = 3;
                        break;
                    }

                    string r = myHttp.Headers["r"];
                    if (string.Compare(r, "ok") == 0)
                    {
                        // Because every failure breaks out of the loop, a final err of 0 means
                        // every pass got "ok".
                        err=0;
                    }
                    else
                    {
                        err=4;
                        MyDeBug.debug("SettingsManage-SaveSettings:r=" + r);
                        break;
                    }
                }
                json.Add("code", err);
            }
            catch (Exception ex)
            {
                // Exceptions give code 5, and any passes completed before the exception stay
                // saved.
                json.Add("code", 5);
                MyDeBug.debug("SettingsManage-SaveSettings:" + ex.ToString());
            }
            return json;
        }
    }
}
