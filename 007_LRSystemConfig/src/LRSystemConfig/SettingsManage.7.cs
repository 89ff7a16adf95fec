/*
 * Wraps a set of site-settings calls to the server, each returning a JObject whose "code" is 0 on
 * success and some other value for each failure stage. Every method builds a fresh HttpHandler in
 * form-post mode with keep-alive and adds the serial number from PeldaRio.SN. It takes the site id
 * from PeldaRio.SITEID minus its first three characters, posts to a page under SWT_SERVER_HOST,
 * and reads the verdict from the "r" response header. Exceptions are caught, logged through
 * MyDeBug and mapped to a code, so callers must check "code" rather than catch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {

        /// <summary>
        /// Returns code 0 when the server answers "ok", 4 when it answers anything else (the "err"
        /// header is logged), 3 on a transport error and 5 on an exception. The mode is sent as
        /// field "b".
        /// </summary>
        public JObject EndALL(int mode)
        {
            JObject ret = new JObject();
            try
            {
                string sSiteID = string.Empty;
                // An empty SITEID leaves the site id empty; a value shorter than three characters
                // makes Remove throw, which ends in the catch with code 5.
                if ((string)PeldaRio.SITEID != "")
                    sSiteID = ((string)PeldaRio.SITEID).Remove(0, 3);
                HttpHandler MyHttp = new HttpHandler();
                MyHttp.PostMode = 2;
                MyHttp.KeepAlive = true;

                MyHttp.AddPostKey("sn", PeldaRio.SN);
                MyHttp.AddPostKey("b", mode.ToString());
                MyHttp.AddPostKey("oname", PeldaRio.USERID);
                MyHttp.AddPostKey("siteid", sSiteID);
                string url = string.Concat((string)PeldaRio.SWT_SERVER_HOST, "oc/end_all.aspx?a=1", CommonClass.CdnQuery2());
                MyHttp.GetUrlToHtml(url);
                if (MyHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-EndALL:ErrorMsg=" + MyHttp.ErrorMsg);
                    ret.Add("code", 3);
                    return ret;
                }
                string r = (string)MyHttp.Headers["r"];
                // A missing "r" header gives null, which never compares equal to "ok", so it falls
                // to code 4.
                if (string.Compare(r, "ok") == 0)
                {
                    ret.Add("code", 0);
                }
                else
                {
                    r = (string)MyHttp.Headers["err"];
                    ret.Add("code", 4);
                    MyDeBug.debug("SettingsManage-EndALL:r=" + r);
                }
            }
            catch (System.Exception e)
            {
                ret.Add("code", 5);
                MyDeBug.debug("SettingsManage-EndALL:" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns 2 when the file is missing or the name is empty, 4 when the file can't be
        /// attached, 5 on a transport error, 6 for any reply other than "upload ok", 7 on an
        /// exception, and 0 with "name" on success.
        /// </summary>
        public JObject UploadImage(string filepath, string filename)
        {
            JObject ret = new JObject();

            try
            {
                if (File.Exists(filepath) && !string.IsNullOrEmpty(filename))
                {
                    HttpHandler MyHttp = new HttpHandler();
                    MyHttp.PostMode = 2;
                    MyHttp.KeepAlive = true;

                    MyHttp.AddPostKey("sn", PeldaRio.SN);

                    string url = System.String.Empty;
                    // The three placeholders are filled by string.Format below with the site id,
                    // the current tick count as uploadId and the raw filename.
                    url = string.Concat((string)PeldaRio.SWT_SERVER_HOST, "oc/SendImg.aspx?siteid={0}&uploadId={1}&filename={2}", CommonClass.CdnQuery2());

                    if (!MyHttp.AddFormData("File1", filepath))
                    {
                        ret.Add("code", 4);
                        return ret;
                    }
                    string sSiteID = string.Empty;
                    if ((string)PeldaRio.SITEID != "")
                        sSiteID = ((string)PeldaRio.SITEID).Remove(0, 3);

                    MyHttp.GetUrlToHtml(string.Format(url, sSiteID, DateTime.Now.Ticks.ToString(), filename));

                    if (MyHttp.Error)
                    {
                        MyDeBug.debug("SettingsManage-UploadImage:ErrorMsg=" + MyHttp.ErrorMsg);
                        ret.Add("code", 5);
                        return ret;

                    }
                    string r = (string)MyHttp.Headers["r"];
                    if (string.Compare(r, "upload ok") == 0)
                    {
                        string tmpFile = string.Empty;
                        // Only the text after the last '|' is returned as the name, e.g.
                        // "dir|a.png" gives "a.png"; a name without '|' is returned unchanged.
                        int k = filename.LastIndexOf("|");
                        if (k < 0)
                            tmpFile = filename;
                        else
                            tmpFile = filename.Substring(k + 1, filename.Length - k - 1);

                        ret.Add("code", 0);
                        //将文件名传给调用者
                        ret.Add("name", tmpFile);
                        return ret;
                    }
                    MyDeBug.debug("SettingsManage-UploadImage:r=" + r);
                    ret.Add("code", 6);
                }
                else
                {
                    ret.Add("code", 2);
                }
            }
            catch (System.Exception e)
            {
                ret.Add("code", 7);
                MyDeBug.debug("SettingsManage-UploadImage:" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Shorthand that requests the keys with act "load".
        /// </summary>
        public JObject GetContack(List<string> keys)
        {
            return GetContack(keys, "load");
        }
        /// <summary>
        /// Posts each key with an empty value and reads each key's value back from the response
        /// header of the same name. Returns 0 with a "settings" object, 3 on a transport error, 5
        /// when "r" isn't "load ok" and 6 on an exception.
        /// </summary>
        public JObject GetContack(List<string> keys, string act)
        {
            JObject ret = new JObject();
            try
            {
                string sSiteID = string.Empty;
                if ((string)PeldaRio.SITEID != "")
                    sSiteID = ((string)PeldaRio.SITEID).Remove(0, 3);
                HttpHandler MyHttp = new HttpHandler();
                MyHttp.PostMode = 2;
                MyHttp.KeepAlive = true;

                MyHttp.AddPostKey("sn", (string)PeldaRio.SN);
                foreach (string k in keys)
                {
                    MyHttp.AddPostKey(k, "");
                }
                string url = string.Concat((string)PeldaRio.SWT_SERVER_HOST, "oc/SiteSetting.aspx?a=1", CommonClass.CdnQuery2());
                // act is appended as given, so it selects the server-side action.
                url += "&siteid=" + sSiteID + "&act=" + act;
                StreamReader str = MyHttp.GetUrlStream(url);
                if (MyHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-GetContack:ErrorMsg=" + MyHttp.ErrorMsg);
                    ret.Add("code", 3);
                    return ret;
                }
                string r = MyHttp.Headers["r"];
                if (string.Compare(r, "load ok") == 0)
                {
                    //利用 jobj来保存 k v结果
                    JObject o = new JObject();
                    // A key listed twice makes JObject.Add throw on the duplicate name, so the
                    // whole call ends with code 6.
                    foreach (string k in keys)
                    {
                        // Header values arrive URL-encoded and are decoded here; a missing header
                        // yields a null value.
                        o.Add(k, System.Web.HttpUtility.UrlDecode(MyHttp.Headers[k]));
                    }
                    ret.Add("code", 0);
                    ret.Add("settings", o);


                }
                else
                {
                    MyDeBug.debug("SettingsManage-GetContack:r=" + r);
                    ret.Add("code", 5);
                }
            }
            catch (System.Exception e)
            {
                ret.Add("code", 6);
                MyDeBug.debug("SettingsManage-GetContack:" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// sDomains must hold two parts separated by '#', e.g. "a.com#b.com". Without a '#', index
        /// [1] throws and the call returns code 5. Returns 0 on "ok", 3 on a transport error and 4
        /// with the server's "r" text as "message" otherwise.
        /// </summary>
        public JObject SaveBindDomain(string sDomains)
        {
            JObject ret = new JObject();
            MemoryStream str = null; ;
            try
            {
                HttpHandler MyHttp = new HttpHandler();
                MyHttp.PostMode = 2;
                MyHttp.KeepAlive = true;
                string sSiteID = string.Empty;
                if ((string)PeldaRio.SITEID != "")
                    sSiteID = ((string)PeldaRio.SITEID).Remove(0, 3);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (StreamWriter sr = new StreamWriter(ms))
                    {
                        // Site id, serial number and both domain parts are written back to back
                        // with no separator into one body field "d".
                        sr.Write(sSiteID);
                        sr.Write(PeldaRio.SN);
                        sr.Write(sDomains.Split('#')[0]);
                        sr.Write(sDomains.Split('#')[1]);
                        // Flush pushes the writer's buffer into ms before its bytes are copied.
                        sr.Flush();
                        // The bytes are copied into a separate stream because ms is disposed when
                        // its using block ends, while the post still needs the data.
                        str = new System.IO.MemoryStream();
                        ms.WriteTo(str);
                        MyHttp.AddPostData("d", str);
                    }
                }
                MyHttp.GetUrlToHtml(string.Concat((string)PeldaRio.SWT_SERVER_HOST, "AgentWS/bangdingyuming.aspx", CommonClass.CdnQuery2()));
                if (MyHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-SaveBindDomain:ErrorMsg=" + MyHttp.ErrorMsg);
                    ret.Add("code", 3);
                    return ret;

                }
                string r = (string)MyHttp.Headers["r"];
                if (r == "ok")
                {
                    ret.Add("code", 0);
                }
                else
                {

                    ret.Add("code", 4);
                    ret.Add("message", r);
                    MyDeBug.debug("SettingsManage-SaveBindDomain:r=" + r);
                }

            }
            catch (System.Exception e)
            {
                ret.Add("code", 5);
                MyDeBug.debug("SettingsManage-SaveBindDomain:" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Loads page title entries as a "data" array of {url, name} objects. Returns 0 on success,
        /// 3 ("httperr") on a transport error, 4 ("nodata") when "r" isn't "load ok" or no stream
        /// came back, and 5 on an exception.
        /// </summary>
        public JObject GetPageTitle()
        {
            StreamReader str = null;
            JObject ret = new JObject();

            try
            {
                HttpHandler MyHttp = new HttpHandler();
                MyHttp.PostMode = 2;
                MyHttp.KeepAlive = true;
                MyHttp.AddPostKey("sn", PeldaRio.SN);
                string sSiteID = string.Empty;

                if ((string)PeldaRio.SITEID != "")
                    sSiteID = ((string)PeldaRio.SITEID).Remove(0, 3);
                str = MyHttp.GetUrlStream(PeldaRio.SWT_SERVER_HOST + "oc/PageTitle.aspx" + CommonClass.CdnQuery2() + "siteid=" + sSiteID + "&act=load");
                if (MyHttp.Error)
                {
                    MyDeBug.debug("SettingsManage-LoadSeoTitle:ErrorMsg=" + MyHttp.ErrorMsg);
                    ret.Add("code", 3);
                    ret.Add("msg", "httperr");
                    return ret;
                }
                string r = (string)MyHttp.Headers["r"];
                if (r != "load ok" || str == null)
                {
                    ret.Add("code", 4);
                    ret.Add("msg", "nodata");
                    MyDeBug.debug("SettingsManage-SaveSettings:r=" + r);
                    return ret;
                }
                // The body is passed through GetLrH and must come back as a MemoryStream; any
                // other type makes the cast throw and gives code 5.
                MemoryStream o = (MemoryStream)MyHttp.GetLrH(str, false);

                JArray newArr = new JArray();

                JObject rm = null;
                string line = string.Empty;
                string[] sArr;
                StreamReader sr = new StreamReader(o);
                while ((line = sr.ReadLine()) != null)
                {
                    // Each line is split on single spaces, so doubled spaces produce empty parts
                    // that shift the indexes.
                    sArr = line.Split(' ');
                    if (sArr.Length > 3)
                    {
                        // A url part of three characters or fewer is dropped.
                        if (sArr[2].Length > 3)
                        {
                            rm = new JObject();
                            rm.Add("url", sArr[2]);
                            rm.Add("name", sArr[3]);
                            newArr.Add(rm);
                        }
                    }
                    else if (sArr.Length > 1)
                    {
                        if (sArr[0].Length > 3)
                        {
                            rm = new JObject();
                            rm.Add("url", sArr[0]);
                            rm.Add("name", sArr[1]);
                            newArr.Add(rm);
                        }
                    }
                }

                sr.Close();
                o.Close();

                ret.Add("code", 0);
                ret.Add("msg", "ok");
                ret.Add("data", newArr);
            }
            catch (System.Exception e)
            {
                ret.Add("code", 5);
                ret.Add("msg", "error");
                MyDeBug.debug("SettingsManage-SaveSettings:" + e.ToString());
            }
            finally
            {
                // The response stream is closed here on every path, including the early returns.
                if (str != null)
                    str.Close();
            }
            return ret;
        }
    }

}
