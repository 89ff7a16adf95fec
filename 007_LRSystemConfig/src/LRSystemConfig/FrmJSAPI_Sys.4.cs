/*
 * Bridges calls from the configuration UI to local address data, a remote address-rule service, a
 * site-setting endpoint and another process. AddressDoval answers local searches and Excel exports
 * from the Address store; for other request types it posts a form to IPUser.aspx, retrying up to
 * three times. It then applies the server's confirmation to the local store through
 * Address.AddRecord, EditRecord, DelRecord or SaveAddressData. SysGetConfigAddressAmendment loads
 * or saves one site setting and wraps the outcome in a JSON envelope naming a callback method.
 * SysGetQuickReply builds a request and passes it to another process through SendProcessMessage
 * without waiting for a reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.HPSF;
using Array = System.Array;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Web;
using System.Collections;
namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// Dispatches on type and returns a JObject that normally carries a success flag, plus data
        /// and recordcount for load. "pageload" and "localload" read jn as two ints and two strings
        /// for Address.SearchData. "export" writes every address row to an Excel file at the path
        /// in jn[0] and returns early. All other types go through the HTTP exchange below. Any
        /// exception is logged and answered with a false flag, and the reader is closed in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject AddressDoval(string type, string language, string tbSearch, object[] jn)
        {
            JObject jret = new JObject();
            // Declared outside the try so the finally block can close whatever response stream the
            // HTTP loop left open.
            StreamReader sr = null;
            try
            {
                JArray array = new JArray();
                object[] args = jn;
                //the results corresponding to the http process
                if (type == "pageload")
                {
                    int recordcount = 0;
                    // The array found here is not put into jret; execution continues into the
                    // server request below, with act set to "pageload".
                    array = Address.SearchData((int)args[0], (int)args[1], ref recordcount, args[2].ToString(), args[3].ToString());
                }
                else if (type == "localload")
                {
                    int recordcount = 0;
                    // As with pageload, the result is not returned here, and control falls through
                    // to the HTTP exchange with act set to "localload".
                    array = Address.SearchData((int)args[0], (int)args[1], ref recordcount, args[2].ToString(), args[3].ToString());
                }
                else if (type == "export")
                {
                    string path = jn[0].ToString();
                    int i1 = 0;
                    // Page arguments of zero and an empty filter are passed so the export covers
                    // the whole store, ordered by lng descending.
                    array = Address.SearchData(0, 0, ref i1, "", " ORDER BY lng DESC ");
                    NPOIHelper helper = new NPOIHelper();
                    helper.NewExcel(path);
                    int i = 0;
                    string[] colList = { "ip3", "ip4", "ipfrom1", "ipfrom2", "lng", "oname", "oip", "oipfrom" };
                    //set cell as col name
                    for (int j = 0; j < colList.Length; j++)
                    {
                        // Header text is derived from the column key: "ip3" becomes "ip1" and
                        // "ip4" becomes "ip2", while the other keys such as "ipfrom1" contain no 3
                        // or 4 and stay unchanged.
                        helper.SetCellValue("sheet1", 0, j, colList[j].Replace("3", "1").Replace("4", "2"));
                    }
                    //set width
                    helper.AutoWith("sheet1", 15);
                    // Row i of the data goes to sheet row i + 1 because row 0 holds the headers.
                    // Each field is written to the column whose colList entry has the same name,
                    // so the order of the calls below does not matter.
                    foreach (var item in array)
                    {
                        helper.SetCellValue("sheet1", i + 1, 3, item["ipfrom2"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 4, item["lng"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 1, item["ip4"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 6, item["oip"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 2, item["ipfrom1"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 5, item["oname"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 7, item["oipfrom"].ToString());
                        helper.SetCellValue("sheet1", i + 1, 0, item["ip3"].ToString());
                        i++;
                    }
                    // Only the save is guarded here, so a failure to write the file is reported as
                    // success false instead of reaching the outer handler.
                    try
                    {
                        helper.Save();
                        jret.Add("success", true);
                    }
                    catch(Exception ex)
                    {
                        jret.Add("success", false);
                        LoggingHelper.WriteKFLog("FrmJSAPI_Sys-AddressDoval:" + ex.ToString());
                    }
                    
                    return jret;
                }
                //other results by http
                HttpHandler myHttp = null;
                myHttp = new HttpHandler();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;
                int j1 = 0;
                // Sends the request up to three times. j1 counts failed attempts, and the loop
                // breaks after a success or after the third error. When the third attempt also
                // fails, sr keeps whatever that attempt returned.
                while (true)
                {
                    // A retry adds a RESET key before the usual fields are added again.
                    if (j1 > 0)
                        myHttp.AddPostKey("RESET", "");
                    
                    string cdnparaUri = string.Empty;
                    // Remove(0, 3) drops the first three characters, for example "abc123" becomes
                    // "123". It needs SITEID to hold at least three characters; an empty SITEID
                    // sends an empty siteid.
                    if (PeldaRio.SITEID != "")
                        cdnparaUri = PeldaRio.SITEID.Remove(0, 3);
                    myHttp.AddPostKey("siteid", cdnparaUri);
                    myHttp.AddPostKey("sn", PeldaRio.SN);
                    myHttp.AddPostKey("act", type);
                    if (type == "load")
                    {
                        // The value returned by MaxAddressTicks is sent as tick.
                        long ll = MaxAddressTicks();
                        myHttp.AddPostKey("tick", ll.ToString());
                    }
                    else if (type == "add")
                    {
                        myHttp.AddPostKey("oname", PeldaRio.USERID);
                        // The new rule is sent as a compressed file part rather than plain form
                        // fields. One text line is written to an in-memory stream and compressed
                        // into msRet by ZipClass.CompressStream. It is then attached as part "ww".
                        MemoryStream ms = new MemoryStream();
                        StreamWriter inputstr = new StreamWriter(ms);
                        string sp = " ";
                        // The line holds five space-separated fields: the two IpToLong values,
                        // then three URL-encoded texts. Encoding keeps any spaces inside those
                        // texts from being read as separators.
                        string log = IpToLong(jn[0].ToString()).ToString();//ip start
                        log += sp + IpToLong(jn[1].ToString()).ToString();//ip end
                        log += sp + UrlEncodeText(jn[2].ToString());//from 1
                        log += sp + UrlEncodeText(jn[3].ToString());//from 2
                        log += sp + UrlEncodeText(jn[4].ToString());//p from
                        inputstr.WriteLine(log);
                        inputstr.Flush();
                        MemoryStream msRet = new MemoryStream();
                        ZipClass.CompressStream(ms, msRet);
                        AddPostZipFile2(myHttp, "ww", msRet);
                    }
                    else if (type == "edit")
                    {
                        myHttp.AddPostKey("oname", PeldaRio.USERID);
                        MemoryStream ms = new MemoryStream();
                        StreamWriter inputstr = new StreamWriter(ms);
                        string sp = " ";
                        // The edit line has seven fields: the integer line number, the two
                        // IpToLong values, two URL-encoded texts, and jn[5] and jn[6] appended
                        // unencoded.
                        string log = Convert.ToInt32(jn[0].ToString()).ToString();//line no
                        log += sp + IpToLong(jn[1].ToString()).ToString();//ip start
                        log += sp + IpToLong(jn[2].ToString()).ToString();//ip end
                        log += sp + UrlEncodeText(jn[3].ToString());//from 1
                        log += sp + UrlEncodeText(jn[4].ToString());//from 2
                        log += sp + jn[5].ToString();//p from
                        log += sp + jn[6].ToString();//p from change
                        inputstr.WriteLine(log);
                        inputstr.Flush();
                        MemoryStream msRet = new MemoryStream();
                        ZipClass.CompressStream(ms, msRet);
                        AddPostZipFile2(myHttp, "ww", msRet);
                    }
                    else if (type == "del")
                    {
                        myHttp.AddPostKey("id", jn[0].ToString());
                        myHttp.AddPostKey("state", jn[1].ToString());
                    }
                    //result read
                    string sUrl = PeldaRio.SWT_SERVER_HOST + "OC/IPUser.aspx";
                    // The response is returned as a reader without text decoding, and sr keeps it
                    // for the parsing steps that follow.
                    sr = myHttp.GetUrlStreamWithOutEncoding(sUrl + CommonClass.CdnQuery());
                    if (myHttp.Error)
                    {
                        j1++;
                        if (j1 < 3)
                        {
                            continue;
                        }
                    }
                    break;
                }
                // Rst starts from the "r" response header. For add, edit and del it is replaced
                // further down by the "r" value from the response body.
                string Rst = HttpHandler.GetStrFromHeader(myHttp.Headers, "r");//status code post by http
                if (type != "load")
                {
                    Hashtable ht = new Hashtable();
                    // The body is parsed only when a reader exists and the reported content length
                    // is positive; otherwise ht stays empty.
                    long len = GetContentLength(GetWebResponse(myHttp));
                    if (sr != null && len > 0)
                    {
                        string str;
                        // Each line is expected as key|value. Lines with fewer than two parts are
                        // skipped, the value is URL-decoded, and the first line for a key wins
                        // over later duplicates. For example "t|900" stores ht["t"] = "900".
                        while ((str = sr.ReadLine()) != null)
                        {
                            string[] val = str.Split('|');
                            if (val.Length < 2)
                                continue;
                            if (!ht.ContainsKey(val[0]))
                            {
                                ht[val[0]] = UrlDecodeText(val[1]);
                            }
                        }
                    }

                    if (type == "add")
                    {
                        if (!string.IsNullOrEmpty(Rst) && Rst.IndexOf("err") > -1)
                        {
                            jret.Add("success", false);
                        }
                        // For add, the body's r value is the new record id. A body line "r|57"
                        // yields irst 57, which AddRecord stores together with the version taken
                        // from ht["t"] and the original jn fields.
                        Rst = ht["r"] as string;
                        if (Rst == "err")
                        {
                            jret.Add("success", false);
                        }
                        int irst = Convert.ToInt32(Rst);
                        long l_ver_ip = Convert.ToInt64(ht["t"]);
                        if (Address.AddRecord(irst, jn[0].ToString(), jn[1].ToString(), jn[2].ToString(), jn[3].ToString(), l_ver_ip, jn[4].ToString(), PeldaRio.USERID))
                        {
                            jret.Add("success", true);
                        }
                        else
                        {
                            jret.Add("success", false);
                        }
                    }
                    else if (type == "edit")
                    {
                        if (!string.IsNullOrEmpty(Rst) && Rst.IndexOf("err") > -1)
                        {
                            jret.Add("success", false);
                        }
                        Rst = ht["r"] as string;
                        if (Rst == "err")
                        {
                            jret.Add("success", false);
                        }
                        // For edit, the local record changes only when the body reports r as "ok".
                        // It is updated from the unencoded jn values, with jn[5] converted to int,
                        // and ht["t"] as the new version.
                        if (Rst == "ok")
                        {
                            long l_ver_ip = Convert.ToInt64(ht["t"]);
                            int irst = Convert.ToInt32(jn[0]);
                            string name = jn[1].ToString();
                            string s4 = jn[2].ToString();
                            string log = jn[3].ToString();
                            string log1 = jn[4].ToString();
                            int plog = Convert.ToInt32(jn[5]);
                            string plog1 = jn[6].ToString();
                            if (Address.EditRecord(irst, name, s4, log, log1, l_ver_ip, plog, plog1, PeldaRio.USERID))
                            {
                                jret.Add("success", true);
                            }
                            else
                            {
                                jret.Add("success", false);
                            }
                        }
                        else
                        {
                            jret.Add("success", false);
                        }
                    }
                    else if (type == "del")
                    {
                        if (!string.IsNullOrEmpty(Rst) && Rst.IndexOf("err") > -1)
                        {
                            jret.Add("success", false);
                        }
                        Rst = ht["r"] as string;
                        if (Rst == "err")
                        {
                            jret.Add("success", false);
                        }
                        // For del, jn[0] and jn[1] are read as integers. DelRecord runs only when
                        // the server answers "ok", and it receives ht["t"] as the version.
                        if (Rst == "ok")
                        {
                            long l_ver_ip = Convert.ToInt64(ht["t"]);
                            int visitorid = Convert.ToInt32(jn[0]);
                            int state = Convert.ToInt32(jn[1]);
                            if (Address.DelRecord(visitorid, state, l_ver_ip))
                            {
                                jret.Add("success", true);
                            }
                            else
                            {
                                jret.Add("success", false);
                            }
                        }
                        else
                        {
                            jret.Add("success", false);
                        }
                    }
                }
                if (string.IsNullOrEmpty(Rst))
                {
                    jret.Add("success", false);
                }
                // EndsWith accepts both a bare "ok" and any value ending in "ok". For load the
                // value tested is the header value, because the body parsing above is skipped for
                // load.
                if (Rst.EndsWith("ok"))
                {
                    MemoryStream dataStream = null;
                    long length = GetContentLength(GetWebResponse(myHttp));
                    if (sr != null && length > 0)
                    {
                        // The buffer is sized exactly to the reported content length, so the read
                        // loop expects a body no longer than that. The body is read in 1024-byte
                        // chunks until Read returns 0, and each chunk is copied in at the running
                        // offset totalRead.
                        byte[] tmp = new byte[length];
                        long bytesRead = 1024;
                        byte[] buf = new byte[bytesRead];
                        // This value is set to 1 only so the loop condition passes on the first
                        // pass; buf itself was already sized from the earlier value 1024.
                        bytesRead = 1;
                        long totalRead = 0;
                        while (bytesRead > 0)
                        {
                            bytesRead = sr.BaseStream.Read(buf, 0, buf.Length);
                            if (bytesRead > 0)
                            {
                                Array.Copy(buf, 0, tmp, totalRead, bytesRead);
                                totalRead += bytesRead;
                            }
                        }
                        sr.Close();
                        sr = null;
                        dataStream = new MemoryStream(tmp);
                        dataStream.Position = 0;
                    }

                    // For load, downloaded data is saved first so the search that follows sees it.
                    // When nothing was downloaded, the current local data is still searched and
                    // returned as successful. The page arguments are converted through ToString
                    // here, whereas the pageload branch casts them directly.
                    if (type == "load")
                    {
                        if (dataStream != null)
                        {
                            // When SaveAddressData returns false, no keys are added for the load,
                            // and jret only contains what earlier steps put there.
                            if (SaveAddressData(dataStream))
                            {
                                int recordcount = 0;
                                array = Address.SearchData(Convert.ToInt32(args[0].ToString()), Convert.ToInt32(args[1].ToString()), ref recordcount, args[2].ToString(), args[3].ToString());
                                jret.Add("data", array);
                                jret.Add("recordcount", recordcount);
                                jret.Add("success", true);
                            }
                            dataStream.Close();
                        }
                        else
                        {
                            int recordcount = 0;
                            array = Address.SearchData(Convert.ToInt32(args[0].ToString()), Convert.ToInt32(args[1].ToString()), ref recordcount, args[2].ToString(), args[3].ToString());
                            jret.Add("data", array);
                            jret.Add("recordcount", recordcount);
                            jret.Add("success", true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and a false flag is added to jret under the
                // key name used here.
                LoggingHelper.WriteKFLog("FrmJSAPI_Sys-bgw_DoWork:"+ex.ToString());
                jret.Add("scuess", false);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
            return jret;
        }
        /// <summary>
        /// Reads action and reloacation_share from the JSON in args[1]. A "load…" action fetches
        /// the stored value from SiteSetting1.aspx, and a "save…" action posts the new value to
        /// SiteSetting.aspx. It returns a JSON string whose method names the UI callback and whose
        /// data is jo serialized as a string; jo always carries err.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetConfigAddressAmendment(List<String> args)
        {
            
            JObject json = new JObject();
            JObject jo = new JObject();
            StreamReader sr = null;
            // Holds the single setting name that is exchanged. For load it limits which response
            // lines are kept, and for save it supplies the value to post.
            Hashtable hpostargs = new Hashtable();
            string errs = "";
            try
            {
                JObject obj = JObject.Parse(args[1]);
                string action = ((JValue)obj["action"]).ToString();
                string reloacation_share = ((JValue)obj["reloacation_share"]).ToString();
                hpostargs.Add("reloacation_share", reloacation_share);
                HttpHandler myHttp = new HttpHandler();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;
                myHttp.AddPostKey("sn", PeldaRio.SN);
                string cdnparaUri = string.Empty;
                if (PeldaRio.SITEID != "")
                    cdnparaUri = PeldaRio.SITEID.Remove(0, 3);
                if (action.StartsWith("load"))
                {
                    // Load posts each setting name with an empty value, and the action goes in the
                    // query string instead of the form.
                    foreach (DictionaryEntry key in hpostargs)
                    {
                        myHttp.AddPostKey(key.Key.ToString(), "");
                    }
                    sr = myHttp.GetUrlStream(PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting1.aspx" + CommonClass.CdnQuery() + "siteid=" + cdnparaUri + "&act=load");
                    //load
                    if (myHttp.Error)
                    {
                        // Error is a bool, so errs becomes the text "True". jo gets success false
                        // here, and the check after the branches adds that key again if the error
                        // is still set.
                        errs = myHttp.Error.ToString();
                        jo.Add("success", false);
                    }
                    
                }
                else if (action.StartsWith("save"))
                {
                    foreach (DictionaryEntry key in hpostargs)
                    {
                        myHttp.AddPostKey(key.Key.ToString(), key.Value.ToString());
                    }
                    // A save does not read the body; the outcome is taken only from the r response
                    // header checked below.
                    myHttp.GetUrl(PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting.aspx" + CommonClass.CdnQuery() + "siteid=" + cdnparaUri + "&act=save chatwin");
                }
                if (myHttp.Error)
                {
                    errs = myHttp.Error.ToString();
                    jo.Add("success", false);
                }
                // The r header selects the outcome. "load ok" parses the loaded data, "ok"
                // confirms a save, and any other value, including a missing header, reports the
                // error callback.
                string Rst = myHttp.Headers["r"];
                if (Rst == "load ok")
                {
                    // The load reader is passed to myHttp.jieya_Stream, and only a non-empty
                    // result is parsed. When the result is empty, no method or success is added
                    // for "load ok".
                    MemoryStream dataStream = myHttp.jieya_Stream(sr, false);
                    if (dataStream.Length > 0)
                    {
                        StreamReader reader = new StreamReader(dataStream);
                        string line;
                        char space = ' ';
                        JArray arr = new JArray();
                        try
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                string[] arstring;
                                // Each line is split on spaces, and the first token must be a
                                // requested setting name. The value in the second token is decoded
                                // twice, for example "1%252C2" becomes "1%2C2" and then "1,2".
                                arstring = line.Split(space);
                                if (hpostargs.ContainsKey(arstring[0]))
                                {
                                    arr.Add(HttpUtility.UrlDecode(HttpUtility.UrlDecode(arstring[1])));//先解码两次
                                }
                            }
                            jo.Add("data", arr);
                            jo.Add("success", true);
                            json.Add("method", "SysGetConfigAddressAmendmentCallBack");
                        }
                        catch (Exception ex)
                        {
                            jo.Add("success", false);
                            MyDeBug.debug("FrmJSAPI_Sys_SysGetConfigAddressAmendment:" + ex.ToString());
                        }
                    }
                }
                else if (Rst == "ok")
                {
                    jo.Add("success", true);
                    json.Add("method", "SysSetConfigAddressAmendmentCallBack");
                }
                else
                {
                    jo.Add("success", false);
                    json.Add("method", "SysSetConfigAddressAmendmentErrCallBack");
                }
            }
            catch (Exception ex)
            {
                // When the outer handler runs, json may have no method entry, and jo records only
                // the exception text in err.
                errs = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-Sys_SysGetConfigAddressAmendment:" + ex.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            jo.Add("err", errs);
            // data is stored as a JSON string inside the outer object, so the caller has to parse
            // it a second time to read success, err and the loaded array.
            json.Add("data", JsonConvert.SerializeObject(jo));
            return JsonConvert.SerializeObject(json);
        }
        /// <summary>
        /// Sends a get_quick_fromserver request to another process and returns nothing. Any reply
        /// is tied to the callback name SysGetQuickReplyCallBack. When ispublic in args[1] is "1",
        /// loaduserid is sent empty; otherwise it is the current user id. Any exception, including
        /// an args[1] without ispublic, is only written to the debug log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SysGetQuickReply(List<string> args)
        {
            try
            {
                JObject json = new JObject();
                JObject obj = JObject.Parse(args[1]);
                JObject text = new JObject();
                json["action"] = "get_quick_fromserver";
                text.Add("siteid", PeldaRio.SITEID);
                text.Add("userid", PeldaRio.USERID);
                text.Add("loaduserid", ((JValue)obj["ispublic"]).ToString() == "1" ? "" : PeldaRio.USERID);
                // text is placed as a compact JSON string inside json, so the message body is JSON
                // that contains a JSON string.
                json["text"] = text.ToString(Newtonsoft.Json.Formatting.None);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(json);
                // The main window handle of the current process identifies the sender to the
                // receiving process.
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                msg.callbackfunction = "SysGetQuickReplyCallBack";
                SendProcessMessage.Send(msg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys-SelfGetSendFileList:" + ex.ToString());
            }
        }
    }
}
