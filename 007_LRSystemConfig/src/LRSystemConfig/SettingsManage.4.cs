/*
 * These methods list, add, delete and edit site-settings records on a remote server over HTTP.
 * Each one builds its own HttpHandler, sets a timeout of 2 and keep-alive, and adds `sn` and
 * `siteid` headers (the first three characters of the global site id). It then calls one server
 * page and judges the outcome first by `IsError()` and then by the prefix of the reply string
 * `AccResult["r"]`. The result is always a JObject with `code` and `msg`; 0 means success, 3 a
 * transport error, 4 an unexpected reply and 5 an exception, and the list call adds `data`.
 * Records travel as lines of space-separated fields, encoded one by one, and uploads are zipped
 * and sent as the `ww` parameter.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        #region 客户接收域名
            /// <summary>
            /// Downloads the zipped record list and turns every line with at least ten fields into
            /// a JObject inside `data`. It needs no arguments besides the global site id and the
            /// `sn` header value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public JObject LRCAsyn_CustomerRecvDomain_GetData()
            {
                JObject loRootObj = null;
                // Declared outside the try so the finally block can close the reply reader on
                // every path, including the early returns.
                StreamReader loHttpGetSRHandler = null;

                try
                {
                    loRootObj = new JObject();
                    // The `Substring(0,3)` below throws if the site id is shorter than three
                    // characters; that lands in the catch and gives code 5.
                    string loSiteId = LRConfigPara.Instance.LRGetGlobalPara(PeldaRio.SITEID).ToString();
                    HttpHandler loHttpHandler = new HttpHandler();
                    loHttpHandler.SetTimeout(2 );
                    loHttpHandler.SetKeepAlive(true );
                    loHttpHandler.AddHttpHeaderParam("sn", PeldaRio.SN);
                    loHttpHandler.AddHttpHeaderParam("siteid", loSiteId.Substring(0,3));
                    // The request URL is the server host, the page path and the suffix returned by
                    // `LRGenReqSrcType()`. The reply body comes back as a StreamReader that is
                    // still compressed.
                    loHttpGetSRHandler = (StreamReader)loHttpHandler.HttpGetSR(PeldaRio.SWT_SERVER_HOST + "OC/loadsitessettings.aspx" + LRConfigCom.LRGenReqSrcType());
                    // A transport failure returns code 3 with the fixed `httperr` text, and the
                    // handler's own message goes only to the log.
                    if (loHttpHandler.IsError())
                    {
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_GetData:ErrorMsg="+loHttpHandler.GetErrorMessage());
                        loRootObj.Add("code",3);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("httperr"));
                        return loRootObj;
                    }

                    // The reply must begin with `load ok`, and a reply stream must exist; anything
                    // else gives code 4. A null `r` would make `IndexOf` throw, and the catch
                    // turns that into code 5.
                    string loHttpAccResult = (string)loHttpHandler.AccResult["r"];
                    if (loHttpAccResult.IndexOf("load ok") != 0 || loHttpGetSRHandler == null)
                    {
                        loRootObj.Add("code",4);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("nodata"));
                        return loRootObj;
                    }

                    // Decompresses the reply body into memory so that it can be read line by line.
                    MemoryStream loStreamDataToZip = (MemoryStream)loHttpHandler.UnZipData(loHttpGetSRHandler, false);
                    JArray laSites = new JArray();
                    JObject loSiteObj = null;
                    String strLine = String.Empty;
                    char[] laSplitChar = {' '};
                    StreamReader sr = new StreamReader(loStreamDataToZip);
                    // Each line is one record. Splitting on a single space means two spaces in a
                    // row give an empty field and move every later field one place along. Lines
                    // with fewer than ten fields are skipped without notice, and fields after the
                    // tenth are ignored.
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        string[] tempArray = strLine.Split(laSplitChar);
                        if (tempArray.Length > 9)
                        {
                            loSiteObj = new JObject();

                            // Each field is decoded with `tfReadDecoding` and then passed through
                            // `tfGenGetUTF8Str`. The position-to-key mapping is fixed: field 0 is
                            // `id`, field 1 is `domain`, and so on up to field 9, `onames`.
                            loSiteObj.Add("id",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[0])));
                            loSiteObj.Add("domain",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[1])));
                            loSiteObj.Add("window_title",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[2])));
                            loSiteObj.Add("chatwin_log",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[3])));
                            loSiteObj.Add("chatwin_long_link",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[4])));
                            loSiteObj.Add("prologue0",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[5])));
                            loSiteObj.Add("prologue1",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[6])));
                            loSiteObj.Add("notewin_pls_fill",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[7])));
                            loSiteObj.Add("notewin_prompt",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[8])));
                            loSiteObj.Add("onames",LRCConfigToolCom.Instance.tfGenGetUTF8Str(LRCConfigToolCom.Instance.tfReadDecoding(tempArray[9])));
                            // `isShow` does not come from the server; every record gets it as
                            // true.
                            loSiteObj.Add("isShow",true);

                            laSites.Add(loSiteObj);
                        }
                    }
                    // Closing the reader also closes the decompressed MemoryStream beneath it, so
                    // the `Dispose` that follows has nothing left to release.
                    sr.Close();
                    loStreamDataToZip.Dispose();
                    // Success is reported even when no line had enough fields; `data` is then an
                    // empty array.
                    loRootObj.Add("code",0);
                    loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("ok"));
                    loRootObj.Add("data",laSites);
                }
                catch (Exception ex)
                {
                    // Any exception from the request, the parsing or the decoding ends here with
                    // code 5 and no `data`.
                    loRootObj.Add("code",5);
                    loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                    LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_GetData:"+ex.ToString());
                }
                finally
                {
                    // Runs after the early returns at codes 3 and 4 as well, so the reply reader
                    // is closed on every path.
                    if (loHttpGetSRHandler != null)
                        loHttpGetSRHandler.Close();
                }
                return loRootObj;
            }

            /// <summary>
            /// `paramsData` is split on '#', and only parts 0 and 1 are used. Fewer than two parts
            /// throws IndexOutOfRangeException and gives code 5.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public JObject LRCAsyn_CustomerRecvDomain_AddData(string paramsData)
            {
                JObject loRootObj = null;
                // Kept outside the using blocks so the zipped data stays available after the
                // plain-text stream is disposed.
                MemoryStream loStreamDataToZip = null;

                try
                {
                    loRootObj = new JObject();

                    string loSiteId = LRConfigPara.Instance.LRGetGlobalPara(PeldaRio.SITEID).ToString();
                    HttpHandler loHttpHandler = new HttpHandler();
                    loHttpHandler.SetTimeout(2); 
                    loHttpHandler.SetKeepAlive(true);
                    char laSplitChar = ' ';
                    string[] tempArray = paramsData.Split('#');

                    // Builds a space-separated line from encoded fields. Part 0 comes first, then
                    // seven encoded empty strings, then part 1, so the line has nine fields. For
                    // example, "x#y" becomes enc(x), seven times enc(""), then enc(y).
                    using (MemoryStream streamDataToZip = new MemoryStream())
                    {
                        using (StreamWriter sw = new StreamWriter(streamDataToZip))
                        {
                            StringBuilder sbWriteSt = new StringBuilder();
                            sbWriteSt.Append(LRCConfigToolCom.Instance.tfReadEncoding(tempArray[0]));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(string.Empty));
                            sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[1]));
                            sw.Write(sbWriteSt.ToString());
                            // StreamWriter buffers its text, so without this flush `ZipData` could
                            // read an empty or partial source stream.
                            sw.Flush();
                            loStreamDataToZip = new MemoryStream();
                            // Zips while still inside the using blocks, because disposing the
                            // writer also closes `streamDataToZip`.
                            HttpHandler.ZipData(streamDataToZip, loStreamDataToZip);
                        }
                    }
                    // The zipped record is attached as parameter `ww` and forms the body of the
                    // POST below.
                    loHttpHandler.AddHttpParamsTypeData("ww", loStreamDataToZip); 

                    loHttpHandler.AddHttpHeaderParam("sn", PeldaRio.SN);
                    loHttpHandler.AddHttpHeaderParam("siteid", loSiteId.Substring(0,3));
                    loHttpHandler.HttpPostNewInputStream(PeldaRio.SWT_SERVER_HOST + "OC/Addsitessettings.aspx" + LRConfigCom.LRGenReqSrcType());
                
                    // Unlike the list call, the returned `msg` carries the handler's own error
                    // message rather than a fixed key.
                    if (loHttpHandler.IsError())
                    {
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_AddData:ErrorMsg="+loHttpHandler.GetErrorMessage());

                        loRootObj.Add("code",3);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(loHttpHandler.GetErrorMessage()));
                        return loRootObj;
                    }

                    // The reply prefix picks the code: `add ok` gives 0, `add err0`, `add err1`
                    // and `add err2` give 6, 7 and 8, and anything else gives 4. Every reply
                    // except `add ok` is logged in raw form.
                    string loHttpAccResult = (string)loHttpHandler.AccResult["r"];
                    if (loHttpAccResult.IndexOf("add ok") == 0)
                    {
                        loRootObj.Add("code",0);
                        // On success the message comes from an empty key.
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(""));
                    }
                    else
                    {
                        if (loHttpAccResult.IndexOf("add err0") == 0)
                        {
                            loRootObj.Add("code",6);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("add err0"));
                        }
                        else if (loHttpAccResult.IndexOf("add err1") == 0)                 
                        {
                            loRootObj.Add("code",7);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("add err1"));
                        }
                        else if (loHttpAccResult.IndexOf("add err2") == 0)
                        {
                            loRootObj.Add("code",8);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("add err2"));
                        }
                        else
                        {
                            loRootObj.Add("code",4);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                        }
                        // The log line is written after the code is chosen, so it records the raw
                        // reply for each of codes 4, 6, 7 and 8.
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_AddData:r="+loHttpAccResult);
                    }          
                }
                catch (Exception ex)
                {
                    // The split, the encoding, the zipping and the request can all land here, and
                    // each gives code 5.
                    loRootObj.Add("code",5);
                    loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                    LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_AddData:"+ex.ToString());
                }
                return loRootObj;
            }

            /// <summary>
            /// Sends `paramsData` unchanged as the `id` header. It is neither split nor encoded,
            /// and the POST carries no `ww` body.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public JObject LRCAsyn_CustomerRecvDomain_DeleteData(string paramsData)
            {
                JObject loRootObj = null;

                try
                {
                    loRootObj = new JObject();
                    string loSiteId = LRConfigPara.Instance.LRGetGlobalPara(PeldaRio.SITEID).ToString();
                    HttpHandler loHttpHandler = new HttpHandler();
                    loHttpHandler.SetTimeout(2 );
                    loHttpHandler.SetKeepAlive(true );
                    loHttpHandler.AddHttpHeaderParam("sn", PeldaRio.SN);
                    loHttpHandler.AddHttpHeaderParam("siteid", loSiteId.Substring(0,3));
                    // Because the value goes into a header, it has to be something the handler
                    // accepts as a header value; otherwise the exception path gives code 5.
                    loHttpHandler.AddHttpHeaderParam("id", paramsData);
                    loHttpHandler.HttpPostNewInputStream(PeldaRio.SWT_SERVER_HOST + "OC/Delsitessettings.aspx" + LRConfigCom.LRGenReqSrcType());
                    // A transport failure returns code 3 with the handler's message, the same way
                    // the add and edit calls do.
                    if (loHttpHandler.IsError())
                    {
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_DeleteData:ErrorMsg="+loHttpHandler.GetErrorMessage());
                        loRootObj.Add("code",3);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(loHttpHandler.GetErrorMessage()));
                        return loRootObj;
                    }

                    string loHttpAccResult = (string)loHttpHandler.AccResult["r"];
                    // Only a reply that starts with `del ok` counts as success, and every other
                    // reply becomes code 4.
                    bool loAccResult = loHttpAccResult.IndexOf("del ok") == 0;
                    if (loAccResult)
                    {
                        loRootObj.Add("code",0);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(""));
                    }
                    else
                    {
                        loRootObj.Add("code",4);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                        // The raw reply is logged only on failure, to help trace what the server
                        // rejected.
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_DeleteData:r="+loHttpAccResult);
                    }
                }
                catch (Exception ex)
                {
                    loRootObj.Add("code",5);
                    loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                    LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_DeleteData:"+ex.ToString());
                }
                return loRootObj;
            }

            /// <summary>
            /// `paramsData` must hold at least ten '#'-separated parts, or indexing throws and the
            /// catch gives code 5. The site id is read before the try, so an exception from
            /// `LRGetGlobalPara` or `ToString` reaches the caller instead of becoming code 5.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public JObject LRCAsyn_CustomerRecvDomain_UpdateData(string paramsData)
            {
                JObject loRootObj = null;
                MemoryStream loStreamDataToZip = null;

                
                {
                    string loSiteId = LRConfigPara.Instance.LRGetGlobalPara(PeldaRio.SITEID).ToString();
                    // Created after the site id read; the catch below can rely on it because the
                    // try starts afterwards.
                    loRootObj = new JObject();
                    try
                    {
                        HttpHandler loHttpHandler = new HttpHandler();
                        loHttpHandler.SetTimeout(2 );
                        loHttpHandler.SetKeepAlive(true );
  
                        char laSplitChar = ' ';
                        string[] tempArray = paramsData.Split('#');

                        using (MemoryStream streamDataToZip = new MemoryStream())
                        {
                            using (StreamWriter sw = new StreamWriter(streamDataToZip))
                            {
                                StringBuilder sbWriteSt = new StringBuilder();
                                // Reorders the input parts into the sent line as 1, 3, 4, 5, 6, 7,
                                // 8, 9, 2, 0. For example, "a#b#c#d#e#f#g#h#i#j" is sent as the
                                // encoded "b d e f g h i j c a".
                                sbWriteSt.Append(LRCConfigToolCom.Instance.tfReadEncoding(tempArray[1]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[3]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[4]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[5]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[6]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[7]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[8]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[9]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[2]));
                                sbWriteSt.AppendFormat("{0}{1}",laSplitChar,LRCConfigToolCom.Instance.tfReadEncoding(tempArray[0]));
                                sw.Write(sbWriteSt.ToString());
                                // The same flush-then-zip order as in the add call; the zip has to
                                // read fully written text before the writer is disposed.
                                sw.Flush();
                                loStreamDataToZip = new MemoryStream();
                                HttpHandler.ZipData(streamDataToZip, loStreamDataToZip);
                            }
                        }

                        loHttpHandler.AddHttpParamsTypeData("ww", loStreamDataToZip); 
                        loHttpHandler.AddHttpHeaderParam("sn", PeldaRio.SN);
                        // The three-character `Substring` here is inside the try, so a short site
                        // id gives code 5 instead of escaping.
                        loHttpHandler.AddHttpHeaderParam("siteid", loSiteId.Substring(0,3));

                        loHttpHandler.HttpPostNewInputStream(PeldaRio.SWT_SERVER_HOST + "OC/Editsitessettings.aspx" + LRConfigCom.LRGenReqSrcType());

                        if (loHttpHandler.IsError())
                        {
                            LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_UpdateData:ErrorMsg="+loHttpHandler.GetErrorMessage());

                            loRootObj.Add("code",3);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(loHttpHandler.GetErrorMessage()));
                            return loRootObj;
                        }

                        string loHttpAccResult = (string)loHttpHandler.AccResult["r"];
                        // Only a reply that starts with `edit ok` gives code 0; any other reply
                        // gives code 4 and is logged.
                        if (loHttpAccResult.IndexOf("edit ok") == 0)
                        {
                            loRootObj.Add("code",0);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str(""));
                        }
                        else
                        {
                            loRootObj.Add("code",4);
                            loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                            LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_UpdateData:r="+loHttpAccResult);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers failures inside the try only; the site id read at the top of the
                        // method is outside it.
                        loRootObj.Add("code",5);
                        loRootObj.Add("msg",LRCConfigToolCom.Instance.tfGenGetUTF8Str("error"));
                        LRConfigLog.Instance.LRWriteLogToTemp("SettingsManage-LRCAsyn_CustomerRecvDomain_UpdateData:"+ex.ToString());
                    }
                }
                // Reached after success, a code-4 reply or a caught exception; the code-3 path has
                // already returned.
                return loRootObj;
            }
        #endregion

    }
}
