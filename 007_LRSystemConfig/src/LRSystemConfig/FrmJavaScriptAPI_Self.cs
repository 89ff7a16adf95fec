/*
 * Handles the personal-settings calls of an embedded page, where each public method takes a string
 * list and, when it needs a payload, reads it from the second element. Methods that return a
 * string build a JSON envelope shaped like {"method": "<Name>CallBack", "data": {"success": "true"
 * or "false", "errormsg": ..., "data": ...}}, with success held as a string and not a boolean.
 * Server-backed methods post form fields through HttpHandler to pages under PublicData.ServerUrl
 * and take their verdict from the "r" response header. The void methods wrap an action keyword and
 * text into a ProcessMessage and send it without reading any reply. The two file pickers run an
 * OpenFileDialog on the form's UI thread through Invoke. Every method reads the login name, site
 * id, serial or language from the static PublicData at call time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Web;
namespace LRSystemConfig
{
    partial class FrmJSAPI_Self
    {

        #region 属性配置        

        /// <summary>
        /// 属性配置--获取属性配置集合
        /// </summary>
        public string GetAllConfig(List<string> args)
        {
            // Answers from local state only, with no request made and args never read: the
            // envelope carries success, errormsg, lng and lrid but no inner data field.
            JObject retjo = new JObject();
            JObject datajo = new JObject();
            datajo.Add("success", "true");
            datajo.Add("errormsg", "");
            datajo.Add("lng", PublicData.Lng);
            datajo.Add("lrid", PublicData.LrID);
            // The method value pairs the reply with a callback name; every envelope built in this
            // file uses the method name followed by "CallBack".
            retjo.Add("method", "GetAllConfigCallBack");
            retjo.Add("data", datajo);
            // Default Json.NET settings apply, so the result is compact single-line JSON.
            return JsonConvert.SerializeObject(retjo);
        }

        #endregion

        #region [个人——更改密码]
        /// <summary>
        /// [更改密码]
        /// </summary>
        public string SelfEditPass(List<string> args)
        {
            JObject retjo = new JObject();
            try
            {
                // Only args[1] is read, as the new password. A list with fewer than two items
                // throws ArgumentOutOfRangeException, which the catch below turns into a failure
                // envelope plus a debug log entry.
                string newpass = args[1];
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 1;
                hh.KeepAlive = true;
                // Substring(3) drops the first three characters of LrID, so a six-character id
                // keeps its last three. An id shorter than three characters throws and ends in the
                // catch block. Every server call in this file sends this trimmed value as siteid.
                hh.AddPostKey("siteid", PublicData.LrID.Substring(3));
                // The current login name is posted in both the oname and newname fields, so the
                // name sent before and after is the same.
                hh.AddPostKey("oname", PublicData.LoginName);
                hh.AddPostKey("newname", PublicData.LoginName);
                hh.AddPostKey("newpwd", newpass);
                hh.AddPostKey("sn", PublicData.Sn);
                // Unlike the SiteSetting calls, nothing is appended after CndQuery() here: the
                // account data travels only in the posted form fields.
                string url1 = PublicData.ServerUrl + "oc/EditPWD.aspx" + PublicData.CndQuery();
                hh.GetUrl(url1);
                // A transport failure reported by HttpHandler takes precedence over the header
                // check, and its ErrorMsg is passed to the page unchanged.
                if (hh.Error)
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    retjo.Add("method", "SelfEditPassCallBack");
                    retjo.Add("data", datajo);
                }
                else
                {
                    // The server's verdict comes from the "r" response header and not from the
                    // body. A missing header makes the indexer return null, which does not equal
                    // "ok" and so takes the failure branch.
                    string EditPass_r = hh.Headers["r"];
                    JObject datajo = new JObject();
                    // Only the exact, case-sensitive text "ok" counts as success. Any other header
                    // value is echoed as both errormsg and data, so the page receives the server's
                    // own wording.
                    if (EditPass_r == "ok")
                    {
                        datajo.Add("success", "true");
                        datajo.Add("errormsg", "");
                        datajo.Add("data", EditPass_r);
                    }
                    else
                    {
                        datajo.Add("success", "false");
                        datajo.Add("errormsg", EditPass_r);
                        datajo.Add("data", EditPass_r);
                    }
                    retjo.Add("method", "SelfEditPassCallBack");
                    retjo.Add("data", datajo);
                }
            }
            catch (Exception ex)
            {
                JObject datajo = new JObject();
                datajo.Add("success", "false");
                datajo.Add("errormsg", ex.Message);
                retjo.Add("method", "SelfEditPassCallBack");
                retjo.Add("data", datajo);
                // The page gets only ex.Message, while the full exception text with its stack
                // trace goes to the debug log.
                MyDeBug.debug("LRSystemConfig-SelfEditPass:" + ex.ToString());
            }
            // Serialized in each branch, including failures, so a failed change still yields an
            // envelope and does not throw to the caller.
            return JsonConvert.SerializeObject(retjo);
        }
        #endregion

        #region [个人——自定义访客名称]
        /// <summary>
        /// [自定义访客名称]
        /// </summary>
        public void SelfGetGuestName()
        {
            // Sends a read request to another process and returns nothing. No reply is read here,
            // so any answer has to reach the page by another route.
            try
            {
                // The message body is a two-field JSON object: an action keyword that the receiver
                // switches on, and text, which is empty for this read request.
                JObject retjo = new JObject();
                retjo["action"] = "getguestname";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                // sendid is the main window handle of the current process as a decimal string. A
                // process without a main window yields "0".
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                // Any exception from building or sending the message is only logged, so the caller
                // gets no sign that the request failed.
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetGuestName:" + ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors SelfGetGuestName but sends the "setguestname" action with args[1] as text. A
        /// missing args[1] throws inside the try and is only logged.
        /// </summary>
        public void SelfSetGuestName(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "setguestname";
                retjo["text"] = args[1].ToString();
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfSetGuestName:" + ex.ToString());
            }
        }
        #endregion

        #region [个人——自定义客服昵称(服务端)]

        /// <summary>
        /// [个人——自定义客服昵称(服务端)得到昵称]
        /// </summary>
        public string SelfGetFriendName(List<string> args)
        {
            JObject retjo = new JObject();
            try
            {
                // Maps each per-language server key to a value, starting empty. The keys embed the
                // URL-encoded login name, so login "op1" gives "opm_op1_friendname_cn",
                // "opm_op1_friendname_big5", and so on for en, ja and kr. A Hashtable has no
                // defined enumeration order, so the posted fields and the reply properties need
                // not follow this insertion order.
                Hashtable info = new Hashtable();
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_cn", "");
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_big5", "");
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_en", "");
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_ja", "");
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_kr", "");
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 2;
                hh.KeepAlive = true;
                // The serial goes first, then one field with an empty value for each of the five
                // language keys.
                hh.AddPostKey("sn", PublicData.Sn);
                foreach (DictionaryEntry obj in info)
                {
                    hh.AddPostKey(obj.Key.ToString(), obj.Value.ToString());
                }
                // act=load picks the read variant of the same SiteSetting page that
                // SelfSetFriendName calls with act=save. The siteid and act parameters are
                // appended directly after CndQuery().
                string url1 = PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + PublicData.LrID.Substring(3) + "&act=load";
                hh.GetUrl(url1);
                if (hh.Error)
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    retjo.Add("method", "SelfGetFriendNameCallBack");
                    retjo.Add("data", datajo);
                }
                else
                {
                    // Loads on this page report success with the exact header text "load ok", not
                    // the "ok" used by the password page.
                    string loadok = hh.Headers["r"];
                    if (loadok == "load ok")
                    {
                        //ok
                        foreach (string key in hh.Headers.AllKeys)
                        {
                            if (info.ContainsKey(key))
                            {
                                info[key] = HttpUtility.UrlDecode(hh.Headers[key]);
                            }
                        }
                        JObject aa = new JObject();
                        foreach (DictionaryEntry obj in info)
                        {
                            // The language code is the text after the last underscore, so
                            // "opm_op1_friendname_big5" becomes property "big5". This still holds
                            // when the login name contains underscores, since UrlEncode leaves '_'
                            // unchanged and only earlier segments grow.
                            string[] keys = obj.Key.ToString().Split('_');
                            aa.Add(keys[keys.Length - 1], obj.Value.ToString());
                        }
                        // On success the inner data is an object such as {"cn": "...", "big5":
                        // "...", "en": "...", "ja": "...", "kr": "..."} holding decoded plain
                        // text.
                        JObject datajo = new JObject();
                        datajo.Add("success", "true");
                        datajo.Add("errormsg", hh.ErrorMsg);
                        datajo.Add("data", aa);
                        retjo.Add("method", "SelfGetFriendNameCallBack");
                        retjo.Add("data", datajo);
                    }
                    else
                    {
                        //error
                        JObject datajo = new JObject();
                        // Any status other than "load ok" is reported as a failure with an empty
                        // data string. Here errormsg comes from HttpHandler, not from the header
                        // value.
                        datajo.Add("success", "false");
                        datajo.Add("errormsg", hh.ErrorMsg);
                        datajo.Add("data", "");
                        retjo.Add("method", "SelfGetFriendNameCallBack");
                        retjo.Add("data", datajo);
                    }
                }
            }
            catch (Exception ex)
            {
                JObject datajo = new JObject();
                datajo.Add("success", "false");
                datajo.Add("errormsg", ex.Message);
                retjo.Add("method", "SelfGetFriendNameCallBack");
                retjo.Add("data", datajo);
                MyDeBug.debug("LRSystemConfig-SelfGetFriendName:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(retjo);
        }



        /// <summary>
        /// [个人——自定义客服昵称(服务端)]保存
        /// </summary>
        public string SelfSetFriendName(List<string> args)
        {
            JObject retjo = new JObject();
            try
            {
                // args[1] must be a JSON object with the properties cn, big5, en, ja and kr. If
                // one is missing the indexer returns null and ToString() throws, which ends in the
                // catch block before any request is sent.
                JObject new_data_jo = JObject.Parse(args[1]);
                Hashtable info = new Hashtable();
                // Keys are built exactly as in SelfGetFriendName, so the load and save methods
                // address the same five server fields.
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_cn", (new_data_jo["cn"]).ToString());
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_big5", (new_data_jo["big5"]).ToString());
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_en", (new_data_jo["en"]).ToString());
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_ja", (new_data_jo["ja"]).ToString());
                info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_friendname_kr", (new_data_jo["kr"]).ToString());
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 2;
                hh.KeepAlive = true;
                // Unlike the load request, each language field here carries the submitted text as
                // its value.
                hh.AddPostKey("sn", PublicData.Sn);
                foreach (DictionaryEntry obj in info)
                {
                    hh.AddPostKey(obj.Key.ToString(), obj.Value.ToString());
                }
                // act=save selects the write variant of the SiteSetting page.
                string url1 = PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + PublicData.LrID.Substring(3) + "&act=save";
                hh.GetUrl(url1);
                if (hh.Error)
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    retjo.Add("method", "SelfSetFriendNameCallBack");
                    retjo.Add("data", datajo);
                }
                else
                {
                    string saveok = hh.Headers["r"];
                    // When the header reads "load ok", values from matching response headers are
                    // URL-decoded and replace the submitted ones. Otherwise the reply data echoes
                    // what was submitted.
                    if (saveok == "load ok")
                    {
                        //ok
                        foreach (string key in hh.Headers.AllKeys)
                        {
                            if (info.ContainsKey(key))
                            {
                                info[key] = HttpUtility.UrlDecode(hh.Headers[key]);
                            }
                        }
                    }
                    // Builds the reply object from the last underscore segment of each key, as in
                    // SelfGetFriendName, so its properties are cn, big5, en, ja and kr in
                    // Hashtable order.
                    JObject aa = new JObject();
                    foreach (DictionaryEntry obj in info)
                    {
                        string[] keys = obj.Key.ToString().Split('_');
                        aa.Add(keys[keys.Length - 1], obj.Value.ToString());
                    }
                    JObject datajo = new JObject();
                    datajo.Add("success", "true");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    datajo.Add("data", aa);
                    retjo.Add("method", "SelfSetFriendNameCallBack");
                    retjo.Add("data", datajo);
                }
            }
            catch (Exception ex)
            {
                JObject datajo = new JObject();
                datajo.Add("success", "false");
                datajo.Add("errormsg", ex.Message);
                retjo.Add("method", "SelfSetFriendNameCallBack");
                retjo.Add("data", datajo);
                MyDeBug.debug("LRSystemConfig-SelfSetFriendName:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(retjo);
        }
        #endregion

        #region [个人——黑名单]
        /// <summary>
        /// 得到黑名单
        /// </summary>
        public void SelfGetBlockGuest(List<string> args)
        {
            // Asks the other process for the block list. args is not read, and the text field
            // stays empty.
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "getblockguest";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetBlockGuest:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——黑名单]添加
        /// </summary>
        public void SelfBlockGuestInfo(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "blockguestinfo";
                // args[1] is forwarded as text without being parsed, so its format is fixed only
                // by the process that receives the "blockguestinfo" action.
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfBlockGuestInfo:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——黑名单]移除
        /// </summary>
        public void SelfUnblockGuest(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "unblockguest" action with args[1] unparsed as text. A list without a
                // second item throws and the failure is only logged.
                retjo["action"] = "unblockguest";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfUnblockGuest:" + ex.ToString());
            }
        }
        #endregion
      
        #region [个人——链接发送]
        /// <summary>
        /// [发送链接]得到列表
        /// </summary>
        public void SelfGetSendUrlList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Read request for the "getsendurllist" action. As with the other get actions,
                // text is empty and nothing comes back from this call.
                retjo["action"] = "getsendurllist";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetSendUrlList:" + ex.ToString());
            }
        }

        /// <summary>
        /// [发送链接]修改列表
        /// </summary>
        public void SelfSetSendUrlList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Passes the edited list from args[1] unchanged under "setsendurllist". Any
                // structure the list has is interpreted only by the receiving process.
                retjo["action"] = "setsendurllist";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfSetSendUrlList:" + ex.ToString());
            }
        }
        #endregion
       
        #region [个人——邀请信息]
        /// <summary>
        /// [我的自动发言]得到列表
        /// </summary>
        public void SelfGetInviMsgList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Read request for the "getinvimsglist" action, with empty text.
                retjo["action"] = "getinvimsglist";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetInviMsgList:" + ex.ToString());
            }
        }

        /// <summary>
        /// [我的自动发言]修改列表
        /// </summary>
        public void SelfSetInviMsgList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends args[1] as text under "setinvimsglist". The matching get action above is
                // how the page asks for the current list.
                retjo["action"] = "setinvimsglist";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfSetInviMsgList:" + ex.ToString());
            }
        }
        #endregion

        #region [个人——发送文件]

        /// <summary>
        /// [发送文件]选择文件
        /// </summary>
        public string SelfSelectFile(List<string> args, frmMain fm)
        {
            JObject retjo = new JObject();
            try
            {
                string fileName = "";
                // Control.Invoke runs the delegate on the form's UI thread and blocks until it
                // returns. The modal dialog is therefore shown by that thread, and fileName is
                // assigned before the code below reads it.
                fm.Invoke(new Action(() =>
                {
                    // The dialog uses default settings, with no filter and no starting folder,
                    // unlike the one in SoundOpenFile.
                    OpenFileDialog ofd = new OpenFileDialog();
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        fileName = ofd.FileName;
                    }
                }));

                JObject datajo = new JObject();
                // Success is "true" even when the dialog is cancelled. In that case data is an
                // empty string, so an empty path is how the page sees that nothing was chosen.
                datajo.Add("success", "true");
                datajo.Add("errormsg", "");
                // HttpUtility.UrlEncode turns spaces into '+' and reserved characters into
                // lowercase escapes, so "C:\My File.txt" becomes "C%3a%5cMy+File.txt".
                datajo.Add("data", HttpUtility.UrlEncode(fileName));
                retjo.Add("method", "SelfSelectFileCallBack");
                retjo.Add("data", datajo);
            }
            catch (Exception ex)
            {
                // When an exception occurs nothing has been added to retjo, so the method returns
                // "{}" with no callback name.
                MyDeBug.debug("LRSystemConfig-SelfSelectFile:" + ex.ToString());
            }
            string tmpstr = JsonConvert.SerializeObject(retjo);
            return tmpstr;
        }

        /// <summary>
        /// [发送文件]得到列表
        /// </summary>
        public void SelfGetSendFileList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Read request for the "getsendfilelist" action, with empty text.
                retjo["action"] = "getsendfilelist";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetSendFileList:" + ex.ToString());
            }
        }

        /// <summary>
        /// [发送文件]删除
        /// </summary>
        public void SelfDelSendFileList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "delsendfilelist";
                // Forwards args[1] under "delsendfilelist". Which entry is removed depends on how
                // the receiver reads that text.
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfDelSendFileList:" + ex.ToString());
            }
        }

        /// <summary>
        /// [发送文件]添加
        /// </summary>
        public void SelfAddSendFileList(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "addsendfilelist";
                // Forwards args[1] under "addsendfilelist". Uploading the file itself is a
                // separate call to SelfUploadSendFile.
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfAddSendFileList:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——发送文件]——上传
        /// </summary>
        public void SelfUploadSendFile(List<string> args)
        {
            try
            {
                // args[1] is the local path of the file to upload. It is attached as form file
                // field File1 next to the RESET and sn fields.
                string filepath = args[1];
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 2;
                hh.KeepAlive = true;
                hh.AddPostKey("RESET", "");
                hh.AddPostKey("sn", PublicData.Sn);
                hh.AddPostFile("File1", filepath);
                // uploadId is the current DateTime tick count, so it changes from call to call.
                // oname and siteid identify the sender, note is empty and sid is 0.
                string url1 = PublicData.ServerUrl + "oc/sendfile.aspx" + PublicData.CndQuery() + "uploadId=" + DateTime.Now.Ticks.ToString() + "&oname=" + PublicData.LoginName + "&siteid=" + PublicData.LrID.Substring(3) + "&note=&sid=0";
                // The response is not inspected: no status or result reaches the caller, and only
                // exceptions are logged.
                hh.GetUrl(url1);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfUploadSendFile:" + ex.ToString());
            }
        }
        #endregion

        #region [个人——自动回复]
        /// <summary>
        /// [个人——自动回复]获取
        /// </summary>
        public string SelfGetAutoAnswer(List<string> args)
        {
            // Builds ten keys: five ending in a language code and five with an extra "_m" segment
            // before the code. With login "op1" these include "opm_op1_autoanswer_cn" and
            // "opm_op1_autoanswer_m_cn". The list is built outside the try, so an exception here
            // reaches the caller.
            Hashtable info = new Hashtable();
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_cn", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_big5", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_en", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_ja", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_kr", "");

            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_cn", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_big5", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_en", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_ja", "");
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_kr", "");
            JObject retjo = new JObject();
            try
            {
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 2;
                hh.KeepAlive = true;
                // The load request has the same shape as in SelfGetFriendName: the serial followed
                // by each key with an empty value.
                hh.AddPostKey("sn", PublicData.Sn);
                foreach (DictionaryEntry obj in info)
                {
                    hh.AddPostKey(obj.Key.ToString(), obj.Value.ToString());
                }
                // Uses the same SiteSetting load URL as SelfGetFriendName, with act=load.
                string url1 = PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + PublicData.LrID.Substring(3) + "&act=load";
                hh.GetUrl(url1);
                if (hh.Error)
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    retjo.Add("method", "SelfGetAutoAnswerCallBack");
                    retjo.Add("data", datajo);
                }
                string loadok = hh.Headers["r"];
                if (loadok == "load ok")
                {
                    //ok
                    foreach (string key in hh.Headers.AllKeys)
                    {
                        // Matching response headers fill the placeholders after URL-decoding. Keys
                        // the server leaves out stay empty strings.
                        if (info.ContainsKey(key))
                        {
                            info[key] = HttpUtility.UrlDecode(hh.Headers[key]);
                        }
                    }
                    JObject aa = new JObject();
                    foreach (DictionaryEntry obj in info)
                    {
                        string[] keys = obj.Key.ToString().Split('_');
                        // A trace of the split: "opm_op1_autoanswer_cn" splits into four parts and
                        // becomes property "cn", while "opm_op1_autoanswer_m_cn" splits into five
                        // and becomes "m_cn". A login name containing '_' adds parts, so its
                        // entries match neither length and are left out.
                        if (keys.Length == 4)
                        {
                            // Unlike SelfGetFriendName, values are URL-encoded again, and '+' is
                            // replaced with %20. A space therefore travels as %20, so "hi there"
                            // becomes "hi%20there", which decoders that keep '+' literal, such as
                            // JavaScript's decodeURIComponent, read back as a space.
                            aa.Add(keys[3], HttpUtility.UrlEncode(obj.Value.ToString()).Replace("+", "%20"));
                        }
                        else if (keys.Length == 5)
                        {
                            aa.Add(keys[3] + "_" + keys[4], HttpUtility.UrlEncode(obj.Value.ToString()).Replace("+", "%20"));
                        }
                    }
                    JObject datajo = new JObject();
                    datajo.Add("success", "true");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    datajo.Add("data", aa);
                    retjo.Add("method", "SelfGetAutoAnswerCallBack");
                    retjo.Add("data", datajo);
                }

            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetAutoAnswer:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(retjo);
        }

        /// <summary>
        /// [个人——自动回复]设置
        /// </summary>
        public string SelfSetAutoAnswer(List<string> args)
        {
            // Parsing happens before the try, so malformed JSON, a missing args[1], or a missing
            // "pc" or "sj" object throws to the caller instead of producing a failure envelope.
            JObject new_data_jo = JObject.Parse(args[1]);
            Hashtable info = new Hashtable();
            // The "pc" object fills the five plain keys and the "sj" object fills the five "_m"
            // keys. Each object needs cn, big5, en, ja and kr.
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_cn", (new_data_jo["pc"]["cn"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_big5", (new_data_jo["pc"]["big5"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_en", (new_data_jo["pc"]["en"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_ja", (new_data_jo["pc"]["ja"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_kr", (new_data_jo["pc"]["kr"]).ToString());

            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_cn", (new_data_jo["sj"]["cn"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_big5", (new_data_jo["sj"]["big5"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_en", (new_data_jo["sj"]["en"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_ja", (new_data_jo["sj"]["ja"]).ToString());
            info.Add("opm_" + HttpUtility.UrlEncode(PublicData.LoginName) + "_autoanswer_m_kr", (new_data_jo["sj"]["kr"]).ToString());

            JObject retjo = new JObject();
            try
            {
                HttpHandler hh = new HttpHandler();
                hh.PostMode = 2;
                hh.KeepAlive = true;
                hh.AddPostKey("sn", PublicData.Sn);
                foreach (DictionaryEntry obj in info)
                {
                    hh.AddPostKey(obj.Key.ToString(), obj.Value.ToString());
                }
                // Save request to the same page with act=save, posting all ten values in one call.
                string url1 = PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + PublicData.LrID.Substring(3) + "&act=save";
                hh.GetUrl(url1);
                if (hh.Error)
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", hh.ErrorMsg);
                    retjo.Add("method", "SelfSetAutoAnswerCallBack");
                    retjo.Add("data", datajo);
                }
                string saveok = hh.Headers["r"];
                // Success needs the header to read exactly "ok", unlike the load calls that expect
                // "load ok". Any other value, with no transport error, adds nothing here.
                if (saveok == "ok")
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "true");
                    datajo.Add("errormsg", "");
                    retjo.Add("method", "SelfSetAutoAnswerCallBack");
                    retjo.Add("data", datajo);
                }
            }
            catch (Exception ex)
            {
                JObject datajo = new JObject();
                datajo.Add("success", "false");
                datajo.Add("errormsg", ex.Message);
                retjo.Add("method", "SelfSetAutoAnswerCallBack");
                retjo.Add("data", datajo);
                MyDeBug.debug("LRSystemConfig-SelfSetAutoAnswer:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(retjo);
        }
        #endregion
    
        #region [个人——声音提示]

        /// <summary>
        /// [个人——声音]
        /// </summary>
        public void GetSoundType(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Read request for the "getsoundtype" action, with empty text.
                retjo["action"] = "getsoundtype";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-GetSoundType:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——声音]
        /// </summary>
        public void SetSoundType(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "setsoundtype";
                // Sends the chosen sound setting from args[1] under "setsoundtype".
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SetSoundType:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——声音]
        /// </summary>
        public void SetSoundTypeplaysound(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends args[1] under "setsoundtypeplaysound", a separate action from
                // "setsoundtype" that uses the same message shape.
                retjo["action"] = "setsoundtypeplaysound";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SetSoundTypeplaysound:" + ex.ToString());
            }
        }

        /// <summary>
        /// [声音提示]选择文件
        /// </summary>
        public string SoundOpenFile(List<string> args, frmMain fm)
        {
            JObject retjo = new JObject();
            try
            {
                string fileName = "";
                fm.Invoke(new Action(() =>
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    // Removes every "\module" segment from the startup path and appends "\Sound",
                    // so "C:\App\module" gives "C:\App\Sound". A path without that segment just
                    // gains "\Sound", and the match is case-sensitive.
                    string strPath = Application.StartupPath.Replace(@"\module", "") + "\\Sound";
                    ofd.InitialDirectory = strPath;
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        fileName = ofd.FileName;
                    }
                }));
                // Unlike SelfSelectFile, a cancelled dialog, which leaves the name empty, is
                // reported as success "false" with an empty errormsg and no data field.
                if (string.IsNullOrEmpty(fileName))
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "false");
                    datajo.Add("errormsg", "");
                    retjo.Add("method", "SoundOpenFileCallBack");
                    retjo.Add("data", datajo);
                }
                else
                {
                    JObject datajo = new JObject();
                    datajo.Add("success", "true");
                    datajo.Add("errormsg", "");
                    // The chosen path is URL-encoded the same way as in SelfSelectFile, so spaces
                    // arrive as '+'.
                    datajo.Add("data", HttpUtility.UrlEncode(fileName));
                    retjo.Add("method", "SoundOpenFileCallBack");
                    retjo.Add("data", datajo);
                }
            }
            catch (Exception ex)
            {
                // When an exception occurs retjo is still empty, so the caller receives "{}".
                MyDeBug.debug("LRSystemConfig-SoundOpenFile:" + ex.ToString());
            }
            string tmpstr = JsonConvert.SerializeObject(retjo);
            return tmpstr;
        }

        #endregion

        #region [个人——其他设置]
        /// <summary>
        /// [个人——其他设置]备份
        /// </summary>
        public void GetBackups(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "getbackups" action with empty text. No result is returned by this
                // call.
                retjo["action"] = "getbackups";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-GetBackups:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——其他设置]恢复
        /// </summary>
        public void GetRecovery(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "getrecovery" action with empty text. Like the other forwarded calls,
                // the outcome is not reported back here.
                retjo["action"] = "getrecovery";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-GetRecovery:" + ex.ToString());
            }
        }

        /// <summary>
        /// [个人——其他设置]消息存储
        /// </summary>
        public void GetUse_parameters(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Read request for the "getuse_parameters" action, with empty text.
                retjo["action"] = "getuse_parameters";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-GetUse_parameters:" + ex.ToString());
            }
        }
        /// <summary>
        /// Writes the setting read by GetUse_parameters, sending args[1] unparsed as text under
        /// "setuse_parameters".
        /// </summary>
        public void SetUse_parameters(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "setuse_parameters";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SetUse_parameters:" + ex.ToString());
            }
        }
        /// <summary>
        /// Sends args[1] under the "setinterface" action. The failure handling matches the other
        /// forwarded calls: log only.
        /// </summary>
        public void SetInterface(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "setinterface";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SetInterface:" + ex.ToString());
            }
        }
        /// <summary>
        /// Forwards args[1] under "selstringhotkeym". The key choice is passed through unparsed.
        /// </summary>
        public void SelStringHotKeyM(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "selstringhotkeym";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelStringHotKeyM:" + ex.ToString());
            }
        }

        /// <summary>
        /// Same as SelStringHotKeyM, but under the "selstringhotkeyk" action.
        /// </summary>
        public void SelStringHotKeyK(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "selstringhotkeyk";
                retjo["text"] = args[1];
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-SelStringHotKeyK:" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the "selcn" action with empty text and ignores args. Selbig5, Selen, Selja and
        /// Selkr do the same with their own codes, which match the language suffixes used in the
        /// server keys above.
        /// </summary>
        public void Selcn(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                retjo["action"] = "selcn";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-Selcn:" + ex.ToString());
            }
        }
        public void Selbig5(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "selbig5" action. There is no payload; the action name alone carries
                // the choice.
                retjo["action"] = "selbig5";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-Selbig5:" + ex.ToString());
            }
        }
        public void Selen(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "selen" action, with empty text.
                retjo["action"] = "selen";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-Selen:" + ex.ToString());
            }
        }
        public void Selja(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "selja" action, with empty text.
                retjo["action"] = "selja";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-Selja:" + ex.ToString());
            }
        }
        public void Selkr(List<string> args)
        {
            try
            {
                JObject retjo = new JObject();
                // Sends the "selkr" action, the last of the five language selections, with empty
                // text.
                retjo["action"] = "selkr";
                retjo["text"] = "";
                ProcessMessage pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(retjo);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-Selkr:" + ex.ToString());
            }
        }
        #endregion

    }
}
