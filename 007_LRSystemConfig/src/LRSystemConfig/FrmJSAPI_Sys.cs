/*
 * Exposes three actions to a script host, each returning a JSON envelope with a "method" callback
 * name and a "data" field that holds a second, separately serialized JSON string. SysGetOperstor
 * downloads the site's operator and service-group tables into the shared
 * SystemPara.operatorsDS_Ext dataset and returns them as JSON arrays. SysSetOperstor uploads that
 * same dataset's pending edits as a compressed DiffGram, so SysGetOperstor must have loaded it
 * first. After a successful save, deleted operator names go to a background thread that removes
 * their bindings. SysExitUser asks the server to log a named operator out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using System.Threading;
using System.Management;

namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {
        private object parentForm;
        private object datavalue;
        /// <summary>
        /// When true, SysSetOperstor sends the current user's friends list to another process in a
        /// "setfriends" message and then resets this to false; SysGetOperstor also resets it when
        /// its second argument is "1".
        /// </summary>
        private bool save_friend_toswt;
        private JArray datalist;
        private int pidnumber;
        private int idnumber;
        private object dataarry;
        private Dictionary<int, int> dictionary;
        private object scriptBridge;
        private JArray jaflg;
        private int pendingCount;
        /// <summary>
        /// Loads operators and service groups from the server and returns them under "obj" with a
        /// status "code": 1 means data was loaded, 2 means an empty body, 3 means no "r" header, 4
        /// means an HTTP error. Code 0 remains when the "r" header has any other value or an
        /// exception is caught; then "obj" is empty. Every path, including the early HTTP-error
        /// return, returns the same envelope shape with method "SysGetOperstorCallBack".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetOperstor(List<string> args)
        {
            MemoryStream memoryStream;
            StreamReader streamReader = null;
            JObject jObject = new JObject();
            JObject jObject2 = new JObject();
            JObject jObject3 = new JObject();
            MemoryStream memoryStream2 = new MemoryStream();
            string empty = string.Empty;
            int num = 0;
            string str = string.Empty;
            try
            {
                // args[1] must exist, or the exception is caught and code 0 is returned; only the
                // exact string "1" clears the pending friends-sync flag.
                string a = args[1].ToString();
                if (a == "1")
                {
                    save_friend_toswt = false;
                }
                // The first three characters of a non-empty site ID are dropped before it goes in
                // the query, so "ABC10000001" is sent as "10000001"; an empty site ID sends an
                // empty siteid.
                if ((string)PeldaRio.SITEID != "")
                    str = ((string)PeldaRio.SITEID).Remove(0, 3);
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = true;
                httpHandler.AddPostKey("sn", (string)PeldaRio.SN);
                // The server's result travels in the "r" response header, while the body holds the
                // compressed XML of the dataset.
                streamReader = httpHandler.GetUrlStream((string)PeldaRio.SWT_SERVER_HOST + "oc/OperatorTB.aspx" + CommonClass.CdnQuery() + "siteid=" + str + "&act=load");
                // On a transport error, code 4 is returned at once with an empty "obj"; the error
                // message is kept in a local only and is not returned.
                if (httpHandler.Error)
                {
                    empty = httpHandler.ErrorMsg;
                    num = 4;
                    jObject3["obj"] = jObject2;
                    jObject3["code"] = num;
                    jObject["method"] = "SysGetOperstorCallBack";
                    jObject["data"] = JsonConvert.SerializeObject((object)jObject3);
                    return JsonConvert.SerializeObject((object)jObject);
                }
                string text = httpHandler.Headers["r"];
                if (text == "load ok")
                {
                    // The body is decompressed into a memory stream; only a non-empty result is
                    // read as XML, otherwise code 2 is returned.
                    memoryStream = httpHandler.jieya_Stream(streamReader, false);
                    if (memoryStream.Length > 0L)
                    {
                        // The dataset object is created only once; on later loads its two tables
                        // are cleared instead, so everything sharing SystemPara.operatorsDS_Ext
                        // keeps the same instance while receiving fresh rows.
                        if (SystemPara.operatorsDS_Ext == null)
                        {
                            OperatorsDS_Ext operatorsDS_Ext = new OperatorsDS_Ext();
                            SystemPara.operatorsDS_Ext = operatorsDS_Ext;
                        }
                        else
                        {
                            ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Clear();
                            ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Clear();
                        }
                        ((DataSet)SystemPara.operatorsDS_Ext).ReadXml(memoryStream);
                        // AcceptChanges marks the loaded rows Unchanged, so HasChanges in
                        // SysSetOperstor reports only edits made after this load.
                        memoryStream.Close();
                        ((DataSet)SystemPara.operatorsDS_Ext).AcceptChanges();
                        if (((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Rows.Count > 0)
                        {
                            JArray jArray = new JArray();
                            // An empty filter selects every operator row, and the rows are sorted
                            // by name ascending for the returned array.
                            DataRow[] array = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Select("", "name asc");
                            foreach (DataRow obj in array)
                            {
                                var jObject5 = new JObject
                                {
                                    {
                                        "id",
                                        (JToken) obj["id"].ToString()
                                    },
                                    {
                                        "name",
                                        (JToken) obj["name"].ToString()
                                    },
                                    {
                                        "password",
                                        (JToken) obj["password"].ToString()
                                    },
                                    {
                                        "purview",
                                        (JToken) obj["purview"].ToString()
                                    },
                                    {
                                        "maxline",
                                        (JToken) obj["maxline"].ToString()
                                    },
                                    {
                                        "friends",
                                        (JToken) obj["friends"].ToString()
                                    },
                                    {
                                        "serverkind",
                                        (JToken) obj["Serverkind"].ToString()
                                    },
                                    {
                                        "notetick",
                                        (JToken) obj["notetick"].ToString()
                                    },
                                    {
                                        "smstick",
                                        (JToken) obj["smstick"].ToString()
                                    },
                                    {
                                        "duanxinid",
                                        (JToken) obj["duanxinid"].ToString()
                                    },
                                    {
                                        "telid",
                                        (JToken) obj["telid"].ToString()
                                    },
                                    {
                                        "friendname",
                                        (JToken) obj["friendname"].ToString()
                                    },
                                    {
                                        "noteduanxin",
                                        (JToken) obj["noteduanxin"].ToString()
                                    },
                                    {
                                        "html",
                                        (JToken) obj["html"].ToString()
                                    },
                                    {
                                        "order",
                                        (JToken) obj["order"].ToString()
                                    },
                                    {
                                        "areakey",
                                        (JToken) obj["areakey"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "urlkey",
                                        (JToken) obj["urlkey"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "areakey1",
                                        (JToken) obj["areakey1"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "urlkey1",
                                        (JToken) obj["urlkey1"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "iplist",
                                        (JToken) obj["iplist"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "uploadsize",
                                        (JToken) obj["uploadsize"].ToString()
                                    },
                                    {
                                        "maclist",
                                        (JToken) obj["maclist"].ToString().Replace("\r\n", "|")
                                    },
                                    {
                                        "quanzhong",
                                        (JToken) obj["quanzhong"].ToString()
                                    },
                                    {
                                        "order2",
                                        (JToken) obj["order2"].ToString()
                                    },
                                    {
                                        "imageindex",
                                        1
                                    },
                                    {
                                        "selectedimageindex",
                                        1
                                    },
                                    {
                                        "tooltiptext",
                                        string.Empty
                                    }
                                };
                                // The admin flag comes from one of two places. With no "html"
                                // value it is bit 2 of the numeric purview, so purview 6 gives 6 &
                                // 2 = 2 and admin, while purview 5 gives 0. Otherwise it is read
                                // from the JSON stored in "html".
                                bool flag = false;
                                if (obj["html"].ToString() == "")
                                {
                                    flag = (CheckData.Check_Long(obj["purview"]) & 2) > 0L;
                                }
                                else
                                {
                                    if (obj["html"].ToString() != "" && obj["html"] != null)
                                    {
                                        // "html" must parse as JSON with a "userauth" string of at
                                        // least two characters; the second character "1" marks an
                                        // admin, so "01" gives true. A parse failure or a shorter
                                        // string throws, which drops the whole load to code 0.
                                        JObject jObject4 = JObject.Parse(obj["html"].ToString());
                                        char[] array2 = jObject4["userauth"].ToString().ToCharArray();
                                        flag = (array2[1].ToString() == "1" ? true : false);
                                    }
                                }
                                // Image index 0 marks an admin and 1 everyone else; the defaults
                                // of 1 set in the object above are overwritten here for every row.
                                jObject5["imageindex"] = (flag ? 0 : 1);
                                jObject5["selectedimageindex"] = (flag ? 0 : 1);
                                // Only admins get a fixed tooltip label; others get an empty
                                // string.
                                jObject5["tooltiptext"] = (flag ? "管理员" : "");
                                jArray.Add((JToken)jObject5);
                            }
                            jObject2.Add("operator", (JToken)jArray);
                        }
                        if (((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Rows.Count > 0)
                        {
                            JArray jArray2 = new JArray();
                            DataRow[] array3 = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Select();
                            foreach (DataRow obj2 in array3)
                            {
                                JObject jObject6 = new JObject();
                                jObject6.Add("id", (JToken)obj2["id"].ToString());
                                jObject6.Add("name", (JToken)obj2["name"].ToString());
                                jObject6.Add("note", (JToken)obj2["note"].ToString());
                                jObject6.Add("lng", (JToken)obj2["lng"].ToString());
                                jObject6.Add("maxocount", (JToken)obj2["maxocount"].ToString());
                                jArray2.Add((JToken)jObject6);
                            }
                            jObject2.Add("serverkind", (JToken)jArray2);
                        }
                        // The client disk identifier is added on every successful load, whether or
                        // not either table had rows.
                        jObject2.Add("Mac", (JToken)CommonClass.BuildClientDISKID());
                        // Code 1 is set even when both tables are empty, in which case "obj" holds
                        // only "Mac".
                        num = 1;
                    }
                    else
                    {
                        num = 2;
                    }
                }
                else if (text == null)
                {
                    // A missing "r" header is treated as the user lacking permission.
                    num = 3;
                    MyDeBug.debug("设置权限-没有权限=:r=null");
                }
                else
                {
                    MyDeBug.debug("FrmJSAPI_Sys-SysGetOperstor_获取数据失败返回R=:" + text.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception message is kept in a local only; the caller sees code 0 and an
                // empty or partly filled "obj".
                empty = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysGetOperstor:" + ex.ToString());
            }
            finally
            {
                // The response reader is closed on every path, including the early return after an
                // HTTP error.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
            // "data" is a JSON string rather than a nested object, so the script side must parse
            // it a second time.
            jObject3["obj"] = jObject2;
            jObject3["code"] = num;
            jObject["method"] = "SysGetOperstorCallBack";
            jObject["data"] = JsonConvert.SerializeObject((object)jObject3);
            return JsonConvert.SerializeObject((object)jObject);
        }
        /// <summary>
        /// Saves pending changes to the operator dataset. If the dataset has no changes, nothing is
        /// sent and code 0 with an empty "errormsg" is returned. Otherwise it first notifies
        /// another process about the current user's own row, then uploads the DiffGram. Code 1
        /// means the server answered "save ok"; code 2 means any other answer. Code 0 means an
        /// exception before the answer was read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetOperstor(List<string> args)
        {
            JObject jObject = new JObject();
            JObject jObject2 = new JObject();
            int num = 0;
            string text = string.Empty;
            // The dataset is expected to exist already from a SysGetOperstor load.
            if (((DataSet)SystemPara.operatorsDS_Ext).HasChanges())
            {
                try
                {
                    // Only the logged-in user's own operator row, looked up by name, drives the
                    // two inter-process notifications.
                    DataRow dataRow = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname((string)PeldaRio.USERID);
                    if (dataRow != null)
                    {
                        // The friends list is pushed only while the flag is set, and the flag is
                        // cleared after one send.
                        if (save_friend_toswt)
                        {
                            JObject jObject3;
                            JObject jObject4 = jObject3 = new JObject();
                            JObject jObject5;
                            JObject jObject6 = jObject5 = new JObject();
                            jObject5.Add("siteid",(string)PeldaRio.SITEID);
                            jObject5.Add("userid",(string)PeldaRio.USERID);
                            jObject5.Add("friends",dataRow["friends"].ToString());
                            jObject3["action"] = "setfriends";
                            jObject3["text"] = jObject5;
                            ProcessMessage processMessage = new ProcessMessage();
                            processMessage.msgtype = "LRSystemConfig";
                            processMessage.msgtext = JsonConvert.SerializeObject((object)jObject3);
                            // The sender is identified by this process's main window handle,
                            // converted to a decimal string.
                            processMessage.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                            SendProcessMessage.Send(processMessage);
                            save_friend_toswt = false;
                        }
                        // A non-empty "html" value means the user's rights are stored as JSON; it
                        // is forwarded as "purview" together with the friends list.
                        if (dataRow["html"].ToString() != "")
                        {
                            JObject jObject7;
                            JObject jObject8 = jObject7 = new JObject();
                            JObject jObject9;
                            JObject jObject10 = jObject9 = new JObject();
                            jObject9.Add("siteid", (string)PeldaRio.SITEID);
                            jObject9.Add("userid", (string)PeldaRio.USERID);
                            jObject9.Add("purview", dataRow["html"].ToString());
                            // The numeric purview is stored in the shared global before the
                            // message is sent. A non-numeric value throws, which skips this
                            // notification, but the save below still runs.
                            PeldaRio.OPERATOR_PURVIEW = long.Parse(dataRow["purview"].ToString());
                            jObject9.Add("friends", dataRow["friends"].ToString());
                            jObject7["action"] = "set_logininfo";
                            jObject7["text"] = jObject9;
                            ProcessMessage processMessage2 = new ProcessMessage();
                            processMessage2.msgtype = "LRSystemConfig";
                            processMessage2.msgtext = JsonConvert.SerializeObject((object)jObject7);
                            processMessage2.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                            SendProcessMessage.Send(processMessage2);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Notification failures are only logged, so the upload is attempted
                    // regardless.
                    MyDeBug.debug("FrmJSAPI_Sys-SysSetOperstor_修改商务通缓存:" + ex.ToString());
                }
                // DiffGram mode writes original and current row versions, including deleted rows,
                // so the server can apply inserts, edits and deletions rather than a full
                // replacement.
                MemoryStream memoryStream = new MemoryStream();
                ((DataSet)SystemPara.operatorsDS_Ext).WriteXml((Stream)memoryStream, XmlWriteMode.DiffGram);
                MemoryStream memoryStream2 = new MemoryStream();
                // The XML is compressed into a second stream, and that stream is what gets posted
                // as the "operator" file.
                ZipClass.CompressStream(memoryStream, memoryStream2);
                StreamReader streamReader = null;
                MemoryStream memoryStream3 = new MemoryStream();
                string str = string.Empty;
                if ((string)PeldaRio.SITEID != "")
                    str = ((string)PeldaRio.SITEID).Remove(0, 3);
                try
                {
                    HttpHandler httpHandler = new HttpHandler();
                    httpHandler.PostMode = 2;
                    httpHandler.KeepAlive = true;
                    httpHandler.AddPostKey("sn", (string)PeldaRio.SN);
                    // Pending bind-name updates are applied before the save request, whatever the
                    // outcome of the upload.
                    if (SystemPara.SynOnames.Count > 0)
                    {
                        SettingsManage settingsManage = new SettingsManage();
                        bool flag2 = settingsManage.UpdateBindNames(SystemPara.SynOnames);
                    }
                    httpHandler.AddPostKey("oname", (string)PeldaRio.USERID);
                    // The uploader's own operator name goes with the compressed dataset as
                    // "oname".
                    httpHandler.AddPostZipFile("operator", memoryStream2);
                    httpHandler.GetUrl((string)PeldaRio.SWT_SERVER_HOST + "oc/OperatorTB.aspx" + CommonClass.CdnQuery() + "siteid=" + str + "&act=save");
                    // A transport error only records its message for "errormsg"; the "r" header is
                    // still read, and with no header the code becomes 2.
                    if (httpHandler.Error)
                    {
                        text = httpHandler.ErrorMsg;
                    }
                    string text2 = httpHandler.Headers["r"];
                    if (text2 == "save ok")
                    {
                        // Deleted rows must be collected before AcceptChanges, because
                        // AcceptChanges removes them from the table.
                        DataTable changes = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.GetChanges(DataRowState.Deleted);
                        if (changes != null && changes.Rows.Count > 0)
                        {
                            List<string> list = new List<string>();
                            string text3 = string.Empty;
                            foreach (DataRow dataRow2 in changes.Rows)
                            {
                                // A deleted row's name is readable only from its Original version;
                                // duplicates are skipped, so deleting the same name twice queues
                                // it once.
                                text3 = dataRow2["name", DataRowVersion.Original].ToString();
                                if (!list.Contains(text3))
                                {
                                    list.Add(text3);
                                }
                            }
                            if (list.Count > 0)
                            {
                                // Binding cleanup runs on a background thread, so the callback
                                // returns without waiting for it and the thread does not keep the
                                // process alive.
                                Thread thread = new Thread(SynDelBinds);
                                thread.IsBackground = true;
                                thread.Start(list);
                            }
                        }
                        ((DataSet)SystemPara.operatorsDS_Ext).AcceptChanges();
                        // After AcceptChanges the dataset has no pending changes, so an immediate
                        // second call does nothing and returns code 0.
                        num = 1;
                    }
                    else
                    {
                        // On failure the changes are kept pending, so a later call uploads them
                        // again.
                        num = 2;
                        MyDeBug.debug("FrmJSAPI_Sys-SysGetOperstor-r:" + text2);
                    }
                }
                catch (Exception ex2)
                {
                    text = ex2.Message;
                    MyDeBug.debug("FrmJSAPI_Sys-SysGetOperstor:" + ex2.ToString());
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                    }
                }
                // For these two site IDs, compared case-insensitively, each operator's name and
                // service group is also saved as a local setting; this runs even when the upload
                // failed.
                if (((string)PeldaRio.SITEID).ToUpper() == "ABC10000001" || ((string)PeldaRio.SITEID).ToUpper() == "DEF20000002")
                {
                    try
                    {
                        JArray jArray = new JArray();
                        JObject jObject11;
                        JObject jObject12 = jObject11 = new JObject();
                        for (int i = 0; i < ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Count; i++)
                        {
                            JObject jObject13 = new JObject();
                            jObject13.Add("name", (JToken)((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators[i].name);
                            jObject13.Add("serverkind", (JToken)((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators[i].Serverkind);
                            jArray.Add((JToken)jObject13);
                        }
                        // The name and service-group array is serialized without indentation and
                        // URL-encoded before being stored under its setting key.
                        jObject11.Add("opm_serverkind_index_share", (JToken)HttpUtility.UrlEncode(JsonConvert.SerializeObject((object)jArray, Formatting.None)));
                        SettingsManage settingsManage2 = new SettingsManage();
                        settingsManage2.SaveSettings(jObject11);
                    }
                    catch (Exception ex3)
                    {
                        MyDeBug.debug("FrmJSAPI_Sys-SysGetOperstor-ABC10000001定制单独存储名字部门:" + ex3.ToString());
                        // Unlike the other failures in this method, this exception is rethrown to
                        // the caller, so no callback envelope is returned.
                        throw;
                    }
                }
            }
            // "errormsg" holds either the transport error or the exception message from the
            // upload, and is empty otherwise.
            jObject2["code"] = num;
            jObject2["errormsg"] = text;
            jObject["method"] = "SysSetOperstorCallBack";
            jObject["data"] = JsonConvert.SerializeObject((object)jObject2);
            return JsonConvert.SerializeObject((object)jObject);
        }
        /// <summary>
        /// Asks the server to log out the operator named in args[1] on the current user's behalf,
        /// and returns only a "success" boolean under method "SysExitUserCallBack". Success is true
        /// only when the "r" header is exactly "ok"; errors and exceptions are logged and give
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysExitUser(List<string> args)
        {
            JObject jObject2;
            JObject jObject = jObject2 = new JObject();
            // args[1] is read outside the try block, so a missing argument throws to the caller
            // instead of returning a false result.
            string text = args[1].ToString();
            string str = "";
            string empty = string.Empty;
            JObject jObject3;
            JObject jObject4 = jObject3 = new JObject();
            bool flag = false;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = true;
                // The requester's serial number and user ID go as "asn" and "aname", and the
                // target operator goes as "oname".
                httpHandler.AddPostKey("asn", (string)PeldaRio.SN);
                httpHandler.AddPostKey("aname", (string)PeldaRio.USERID);
                httpHandler.AddPostKey("oname", text);
                if ((string)PeldaRio.SITEID != "")
                    str = ((string)PeldaRio.SITEID).Remove(0, 3);
                // The site ID is trimmed of its first three characters as in the other calls, but
                // is posted as a form key rather than put in the query string.
                httpHandler.AddPostKey("siteid", str);
                httpHandler.GetUrl((string)PeldaRio.SWT_SERVER_HOST + "oc/logoutbyadmin.aspx" + CommonClass.CdnQuery());
                // The error message is captured but never returned; the header check below still
                // decides the result.
                if (httpHandler.Error)
                {
                    empty = httpHandler.ErrorMsg;
                }
                string a = httpHandler.Headers["r"];
                if (a == "ok")
                {
                    flag = true;
                }
                MyDeBug.debug("FrmJSAPI_Sys-SysExitUser-r:" + a);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys-SysExitUser-ERR:" + ex.ToString());
            }
            // "data" is again a separately serialized JSON string inside the envelope.
            jObject3["success"] = flag;
            jObject["method"] = "SysExitUserCallBack";
            jObject["data"] = JsonConvert.SerializeObject((object)jObject3);
            return JsonConvert.SerializeObject((object)jObject);
        }

        /// <summary>
        /// Background-thread entry point that deletes the binding records of removed operators. It
        /// takes an object because it is started with a thread parameter, and expects a
        /// List&lt;string&gt;. A null, non-list or empty argument does nothing. A thread abort is
        /// swallowed silently, and any other exception is logged and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SynDelBinds(object names)
        {
            List<string> list = names as List<string>;
            try
            {
                if (list == null || list.Count == 0)
                    return;
                SettingsManage settingsManage2 = new SettingsManage();
                settingsManage2.DeleteBindNames(list);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed cleanup leaves the
                // already-saved server data unchanged.
                MyDeBug.debug("SynDelBinds:" + e.ToString());
            }
        }
    }
}
