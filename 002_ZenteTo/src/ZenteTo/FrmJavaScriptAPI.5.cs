/*
 * Serves calls from the JavaScript side of the form. Each public method reads JSON from args[1]
 * and returns a JObject whose "status" is "OK" even on failure; errors go into "data" as JSON with
 * state "ERR" and are not thrown. WeiboAutoMsgFlagConfig posts a gzip-compressed request through
 * the shared http object and, on success, writes the jsessionid back into the cached weibo config.
 * GetCustomerList builds a de-duplicated name list. GetQuickTalkData reads a per-name text file if
 * it exists; otherwise it downloads the data with GetQuickTalkStream and saves it in the
 * background. Either way, GetStreamData parses the lines into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using ZenteTo.Common;
using ZenteTo.Model;
using System.Threading.Tasks;
namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {

        /// <summary>
        /// args[1] must be JSON with sn, lname, weiboid and jsessionid. A bad index or bad JSON
        /// throws into the catch, which answers with state "ERR" and logs the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject WeiboAutoMsgFlagConfig(List<string> args)

        {
            JObject msg = new JObject();
            try
            {
                var jsessionmsg = JObject.Parse(args[1]);


                //请求参数
                JObject reqdata = new JObject();

                reqdata["lrid"] = PublicData.LrID;
                reqdata["sn"] = jsessionmsg["sn"];
                reqdata["lname"] =jsessionmsg["lname"];
                reqdata["weiboid"] = jsessionmsg["weiboid"];
                
                JObject reqitem = new JObject();
                reqitem["jsessionid"] = jsessionmsg["jsessionid"];
                // The jsessionid goes twice: inside "item" in the body, and again in the URL
                // below.
                reqdata["item"]=reqitem;

                //请求
                ((HttpClass)http).PostMode = 0;
                ((HttpClass)http).KeepAlive = false;
                ((HttpClass)http).Timeout = 90;
                ((HttpClass)http).AddPostKey("data", "");
                ((HttpClass)http).AddPostKey("gz", System.Text.Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(reqdata.ToString())));
                // Settings on the shared http field are not reset, so later callers see PostMode
                // 0, KeepAlive off and a 90 timeout. The body is the request JSON,
                // gzip-compressed, under "gz". The URL fills {0} of
                // PublicData.WeiboAutoMsgFlagConfig with the jsessionid.
                string mdata = ((HttpClass)http).GetUrl(string.Format(PublicData.WeiboAutoMsgFlagConfig, jsessionmsg["jsessionid"].ToString()));
                mdata = GzipHelper.GZipDecompressString(mdata);

                if (!string.IsNullOrEmpty(mdata))
                {
                                 // The decompressed reply is returned as-is whatever its state. If
                                 // it is not valid JSON, the parse below throws, and the catch
                                 // replaces "data" with the error JSON.
                                 msg["status"] = "OK";
                msg["data"] = mdata;

                var mdatajson = JObject.Parse(mdata);
                if (mdatajson["state"].ToString() == "1")
                {
                    //更新该微博的消息标志
                    JObject configweibo = null;
                    // Matches on the same sn with wsite "0"; only the first match is used.
                    var mconfigweibo = PublicData.ConfigWeibo.Where(cw => ((JObject)cw)["sn"].ToString() == jsessionmsg["sn"].ToString() & ((JObject)cw)["wsite"].ToString() == "0").ToArray();
                    if (mconfigweibo != null && mconfigweibo.Length > 0)
                        configweibo = (JObject)mconfigweibo[0];

                    // The config entry is changed in place only if it already has a non-empty
                    // weiboid.
                    if (configweibo != null && !string.IsNullOrEmpty(ZenteTo.Common.ConvertTo.ToObjectString(configweibo["weiboid"])))
                    {
                        configweibo["jsessionid"] = jsessionmsg["jsessionid"];
                    }
                   
                }
                }
                else
                {
                    JObject errdata = new JObject();
                    errdata["state"] = "ERR";
                    errdata["message"] = "连接服务器报错";

                    msg["status"] = "OK";
                    // Every backslash is stripped from the serialized error JSON before it is
                    // returned.
                    msg["data"] = errdata.ToString().Replace("\\", "");
                }
            }
            catch (Exception ex)
            {
                JObject errdata = new JObject();
                errdata["state"] = "ERR";
                errdata["message"] = "报错";

                msg["status"] = "OK";
                msg["data"] = errdata.ToString().Replace("\\", "");

                Loger.ErrLog("WeiboAutoMsgFlagConfig", ex.Message);
            }

            return msg;

        }

        /// <summary>
        /// Ignores args. Example: LoginName "a" and Friends "b||a|c" give "a|b||a|c", so namelist
        /// holds rawid a, b and c. Empty pieces and repeats are skipped, and the first occurrence
        /// keeps its order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetCustomerList(List<string> args)
        {
            JObject msg = new JObject();
            try
            {
                JArray jaS = new JArray();

                string infostr = PublicData.LoginName + "|" + PublicData.Friends;
                List<string> hisname = new List<string>();
                foreach (string s in infostr.Split('|'))
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (hisname.Contains(s))
                        {
                            continue;
                        }
                        else
                        {
                            hisname.Add(s);
                        }
                        JObject wb = new JObject();
                        wb["rawid"] = s;
                        jaS.Add(wb);

                    }
                }

                JObject data = new JObject();
                data["state"] = "OK";
                data["username"] = PublicData.LoginName;
                data["namelist"] = jaS;
                msg["status"] = "OK";
                msg["data"] = data.ToString().Replace("\\", "");

            }
            catch (Exception ex)
            {
                JObject data = new JObject();
                data["state"] = "ERR";
                data["message"] = "报错";
                msg["status"] = "OK";
                msg["data"] = data.ToString().Replace("\\", "").Replace("\\", "");
                Loger.ErrLog("GetCustomerList", ex.ToString());
            }

            return msg;

        }

        /// <summary>
        /// Exact, case-sensitive match against the non-empty '|'-separated entries of
        /// PublicData.Friends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasFriendName(string name)
        {
            List<string> hisfirendlist = new List<string>();
            var arrfirend = PublicData.Friends.Split('|');
            
            for (var m = 0; m < arrfirend.Length; m++)
            {
                var mlrid = arrfirend[m];
                if (!string.IsNullOrEmpty(mlrid))
                {
                    hisfirendlist.Add(mlrid);
                }
            }

            return hisfirendlist.Contains(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetQuickTalkData(List<string> args)
        {
            JObject msg = new JObject();
            msg["status"] = "OK";
            try
            {
                var adtempl = "admin";
                JObject argss = JObject.Parse(args[1]);
                //name 有些界面传空.默认当前登录账号，联系人弹窗传入当前联系人得账号
                string infoname = argss["name"].ToString();
                string corpid = string.IsNullOrEmpty(infoname) ? PublicData.LoginName : infoname;

                // Per-name files live under LrDataPath\LrID\LrID\ as "<name>.txt".
                string basedir = PublicData.LrDataPath + "\\" + PublicData.LrID + "\\" + PublicData.LrID;
                string filepath = basedir + "\\" + corpid + ".txt";
                // "admin" reads LrDataPath\LrID\LrID.txt, one folder up, and skips the path check.
                if (corpid.Equals(adtempl))
                {
                    filepath = PublicData.LrDataPath + "\\" + PublicData.LrID + "\\" + PublicData.LrID + ".txt";
                }
                else
                {
                    // Any other name must resolve inside basedir. A name such as "..\x" fails here
                    // and ends as the generic "报错" error.
                    string fullbase = Path.GetFullPath(basedir).TrimEnd('\\') + "\\";
                    if (!Path.GetFullPath(filepath).StartsWith(fullbase, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception("文件路径无效");
                    }
                }
                DataTable dataReturn = null;
                if (!File.Exists(filepath))
                {
                    // With no local file, the data is fetched from the server; "admin" uses the
                    // IfDataAdminAdd action.
                    var action = corpid.Equals(adtempl) ? "IfDataAdminAdd" : "IfDataAdd";
                    var sr = GetQuickTalkStream(filepath, action, corpid);
                    dataReturn = GetStreamData(sr);
                    // Creating the file runs on a separate task, so the reply does not wait for
                    // it; FileMode.Create replaces any file already there.
                    Task.Factory.StartNew(() =>
                    {
                        using (FileStream fs = new FileStream(filepath, FileMode.Create))
                        {
                            MemoryStream ms = new MemoryStream();
                            using (StreamReader str = sr)
                            {
                                str.BaseStream.CopyTo(ms);
                                ms.WriteTo(fs);
                            }
                        }

                    });
                }
                else
                {
                    StreamReader str = File.OpenText(filepath);
                    dataReturn = GetStreamData(str);
                }

                // GetStreamData returns null when parsing fails, so "data" then holds the
                // serialized null rather than an error object.
                string datastring = JsonConvert.SerializeObject(dataReturn, PublicData.JsonSetting1).Replace("\\", "");

                msg["data"] = datastring;

            }
            catch (FileNotFoundException)
            {
                // Reached if the file disappears between File.Exists and File.OpenText, for
                // example.
                JObject data = new JObject();
                data["state"] = "ERR";
                data["message"] = "文件不存在";

                msg["data"] = data.ToString().Replace("\\", "");
            }
            catch (Exception ex)
            {
                JObject data = new JObject();
                data["state"] = "ERR";
                data["message"] = "报错";

                msg["data"] = data.ToString().Replace("\\", "");
                Loger.ErrLog("LRWBCore:GetQuickTalkData", ex.ToString());
            }

            return msg;

        }

        /// <summary>
        /// Takes object but casts it to StreamReader, and always disposes it in finally. Each line
        /// is split on single spaces, and only lines with at least eight fields become rows.
        /// Example: "1 u 2 x s t c n" gives sn 1, vgourl u, order 2, sgourl s, title t, content c,
        /// name n. Field 3 is skipped and "index" is never set, so content cannot hold spaces. Any
        /// exception while reading makes the result null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable GetStreamData(object sr) 
        {
            DataTable st = new DataTable();
            st.Columns.Add(new DataColumn("sn"));
            st.Columns.Add(new DataColumn("vgourl"));
            st.Columns.Add(new DataColumn("order")); 
            st.Columns.Add(new DataColumn("index"));
            st.Columns.Add(new DataColumn("sgourl"));
            st.Columns.Add(new DataColumn("title"));
            st.Columns.Add(new DataColumn("content"));
            st.Columns.Add(new DataColumn("name"));

            char splitChar = ' ';
            try
            {
                try
                {
                    string temp;
                    StreamReader reader = (StreamReader)sr;
                    while ((temp = reader.ReadLine()) != null)
                    {
                        string[] infoArray = temp.Split(splitChar);
                        if (infoArray.Length > 7)
                        {
                            DataRow dr = st.NewRow();
                            dr["sn"] = infoArray[0].Trim();
                            dr["vgourl"] = infoArray[1].Trim();
                            if (infoArray[2] != "")
                                dr["order"] = infoArray[2].Trim();
                            else
                                dr["order"] = -1;// 兼容废弃:order
                            if (infoArray[4] != "") dr["sgourl"] = infoArray[4].Trim();
                            if (infoArray[5] != "") dr["title"] = infoArray[5].Trim();

                            // Content is stored without trimming, unlike the other fields.
                            dr["content"] = infoArray[6];


                            if (infoArray[7] != "") dr["name"] = infoArray[7].Trim();

                            st.Rows.Add(dr);
                        }


                    }

                }
                catch (Exception)
                {
                    st = null;
                }
            }
            finally
            {
                ((IDisposable)sr).Dispose();

            }

            return st;
        }

        /// <summary>
        /// The time parameter is the Ticks of the local file's last write time, so the server sees
        /// the cached file's age. The path segment is the first three characters of LrID; a shorter
        /// LrID throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamReader GetQuickTalkStream(string filepath, string action, string name)
        {
            HttpHandler http = new HttpHandler();
            http.PostMode = 2;
            http.AllowAutoRedirect = true;
            http.AddPostKey("data", "");
            http.AddPostKey("loginuser", PublicData.SN);
            var rlat = new string[] { File.GetLastWriteTime(filepath).Ticks.ToString(), "1.0" };
            var lridpath = PublicData.LrID.Substring(0, 3);

            var urlhost = PublicData.Cdnhttp ? "http://" + PublicData.SN + ".cdn.example" : "{0}";
            // Example: LrID "12345", action IfDataAdd, name bob gives
            // "/scdn_weibomanage/123/IfDataAdd_bob.lr?user=bob&time=<ticks>&ver=1.0". With Cdnhttp
            // the host is built from SN, and Serverurl ({0}) is not used.
            var urlpara = string.Format(urlhost + "/scdn_weibomanage/{1}/{2}_{4}.lr?user={4}&time={3}&ver={5}", PublicData.Serverurl, lridpath, action, rlat[0], name, "1.0");

            StreamReader httpResult = http.Post(urlpara);
            if (httpResult == null)
            {

                throw new Exception("返回数据,没有找到内容");
            }
            string workstate = http.ResponseHeaders.Get("workstate");
            // The reply counts only when the response header workstate is exactly "1"; otherwise
            // the call throws with that header value.
            if (workstate != "1")
            {
                throw new Exception("返回数据,服务器出现异常,返回内容:" + workstate);
            }
            // The body is copied into memory, and the returned reader wraps that copy; the caller
            // must dispose it, as GetStreamData does.
            MemoryStream mot = http.ToMemoryStream(httpResult, false);

            StreamReader mr = new StreamReader(mot);

            return mr;
        }
    }
}
