/*
 * Exposes tag and tag-group operations on a remote server as methods that take a list of string
 * arguments and return a JSON string. Each of the eight tag methods builds a request object from
 * the PeldaRio identity and the caller's args[1]. It encrypts that request with TorvoNo.EnString,
 * passing the action name as the second argument, and posts it to api/tag.ashx on
 * PeldaRio.SWT_ARCHIVES_SERVER_HOST. A resultcode of "0" is treated as success. Each tag method
 * catches its own exceptions, logs them through MyDeBug, and still returns an envelope naming a
 * callback method, with a serialized payload carrying a success flag. The last two methods pass
 * their argument to SettingsManage instead of the server, and every method is marked NoInlining so
 * the JIT keeps each as its own call frame.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;


namespace LRSystemConfig
{
    #region
    partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// Fetches the site's tag groups and tags; args is not read. The reply nests JSON inside
        /// strings twice, e.g. {"method":"SysGetTagsCallBack","data":"{\"data\":\"{...taggroup,
        /// tag...}\",\"success\":true}"}, so the receiver must parse data, then the inner data, to
        /// reach the tags. On any failure the inner data is "" and success is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetTags(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();
            // Stays empty unless the decrypted response parses, so the reply's data is "" on every
            // failure path.
            string info = "";
            // Whatever its name, erro is the value written to the reply's success field.
            bool  erro = false;
            try
            {

                

                JObject Info = new JObject();
                JObject requestdata = new JObject();
                // act travels unencrypted beside info, so the posted body is a two-field object
                // {act, info}; the same action string is also the second argument to EnString
                // below.
                Info.Add("act", "gettaginfo");

                // The user, device serial and site identify the caller in every request to
                // api/tag.ashx. All are read from PeldaRio at call time.
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                // Only the compact, encrypted text of requestdata is sent, never the plain object.
                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "gettaginfo", EnumTorvoNoKey.ArchivesServer));



                string data = "";
                JObject jinfo = null;
                // Up to three posts; the loop stops at the first reply whose resultcode is "0". An
                // empty body leaves jinfo unchanged, so three empty bodies leave it null. If the
                // third reply has a non-zero code, that reply is what the checks below see.
                for (int i = 0; i < 3; i++)
                {
                    data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                    if (string.IsNullOrEmpty(data) == false)
                    {
                        jinfo = JObject.Parse(data);
                        if (jinfo["resultcode"].ToString() == "0")
                        {
                            break;
                        }
                    }
                }
                // Re-checks the last reply kept by the loop, because the loop also ends after
                // three attempts without a "0" code.
                if (jinfo != null && jinfo.ContainsKey("resultcode"))
                {
                    if (jinfo["resultcode"].ToString() == "0")
                    {
                        // Success is set as soon as code 0 is seen, before decrypting, so a null
                        // result from DeString still gives success true with empty data.
                        erro = true;
                        // The response is decrypted with the site id as the second argument,
                        // whereas the request was encrypted with the action name.
                        string jresulf = TorvoNo.DeString((jinfo["info"]).ToString(), PeldaRio.SITEID, EnumTorvoNoKey.ArchivesServer);
                        JObject json = new JObject();
                        JObject jresult = null;

                        if (jresulf != null)
                        {
                            jresult = JObject.Parse(jresulf);

                            var tag = new JObject();

                            // Groups are reordered ascending by their index token, e.g. indices 2,
                            // 0, 1 come out as 0, 1, 2. JProperty gathers the ordered sequence
                            // into a JArray; the tag list is not reordered.
                            tag.Add(new JProperty("taggroup", jresult["taggroup"].OrderBy(l => l["index"])));
                            var index = tag;

 

                            // index refers to the same object as tag, so this copies in the sorted
                            // group array; tags follow in the order the server sent them.
                            json.Add("taggroup", index["taggroup"]);
                            json.Add("tag", jresult["tag"]);


                            // info holds compact JSON text, which j2 then stores as a string value
                            // rather than as a nested object.
                            info = json.ToString(Formatting.None);
                        }
                    }
                    else
                    {
                        // Reached when the last kept reply has a non-zero resultcode; the raw body
                        // is logged with the site id.
                        MyDeBug.debug("get taginfo fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    // Reached when no attempt produced a parsed reply, i.e. every body was empty.
                    MyDeBug.debug("get taginfo fail：" + PeldaRio.SITEID + "," + data);
                }
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysGetTags" + error.ToString());
            }

            // The envelope is built after the try, so it is returned even when an exception was
            // caught. j2 is serialized to a string before it goes into j1.
            j2.Add("data", info);
            j2.Add("success", erro);
            j1.Add("method", "SysGetTagsCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Adds one tag. args[1] must be a JSON object with name, remark, color and gid; args[0] is
        /// not read. A short list or a missing field throws inside the try, so the reply carries
        /// success false and the default failure text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetTags(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();

         

            bool erro=false;
            // Becomes the reply's erro field on every path and changes only for code 10012, so on
            // success it still holds this default failure text; callers must decide by success.
            string info = "添加标签失败";
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string name = jinfo["name"].ToString();
                string remark = jinfo["remark"].ToString();
                string color = jinfo["color"].ToString();
                string gid = jinfo["gid"].ToString();
                JObject Info = new JObject();

                Info.Add("act", "addtag");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("name", name);
                requestdata.Add("remark", remark);
                requestdata.Add("color", color);
                requestdata.Add("gid",  gid);


                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "addtag", EnumTorvoNoKey.ArchivesServer));


                // Sent once, without the retry loop of SysGetTags, and the response body is read
                // as plain JSON, not decrypted.
                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                // An empty or non-JSON body makes Parse throw, so such failures end up in the
                // catch block with success false.
                var result = JObject.Parse(data);
                // Code 10012 swaps in the already-exists message. That code is still non-zero, so
                // success stays false and the fail1 log below also runs.
                if (result["resultcode"].ToString() == "10012")
                {

                    info = "该标签已存在";
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("初始化站点标签信息失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    // Only the exact string "0" counts as success; any other code, including
                    // 10012, is logged with the raw body.
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("SysSetTags fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("SysSetTags fail：" + PeldaRio.SITEID + "," + data);
                }
             
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysSetTags" + error.ToString());
            }
            // Resulting shape:
            // {"method":"SysSetTagsCallBack","data":"{\"success\":false,\"erro\":\"...\"}"}.
            j2.Add("success", erro);
            j2.Add("erro", info);
            j1.Add("method", "SysSetTagsCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Edits an existing tag, with the same request and reply flow as SysSetTags, but sends the
        /// tag's id instead of gid. args[1] must hold name, remark, color and id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysUpdateTags(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();



            bool erro = false;
            // Default error text returned unless the server answers 10012; as in SysSetTags it is
            // sent even on success.
            string info = "修改标签失败";
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string name = jinfo["name"].ToString();
                string remark = jinfo["remark"].ToString();
                string color = jinfo["color"].ToString();
                string id = jinfo["id"].ToString();
                JObject Info = new JObject();

                Info.Add("act", "updatetag");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("name", name);
                requestdata.Add("remark", remark);
                requestdata.Add("color", color);
                requestdata.Add("id",  id);


                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "updatetag", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                // Code 10012 replaces the default text with the already-exists message while
                // success stays false.
                if (result["resultcode"].ToString() == "10012")
                {

                    info = "该标签已存在";
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("修改标签失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("SysUpdateTags fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("SysUpdateTags fail：" + PeldaRio.SITEID + "," + data);
                }
             
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysUpdateTags" + error.ToString());
            }
            j2.Add("success", erro);
            j2.Add("erro", info);
            // The callback name here is UpdateTagCallBack, which does not follow the method's own
            // name, so the page must listen for this exact string.
            j1.Add("method", "UpdateTagCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Deletes a tag by the id in args[1]. Unlike add and update there is no message text: the
        /// inner payload holds only success, e.g. {"success":true}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysDeleteTags(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();
            bool erro = false;
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string id = jinfo["id"].ToString();

                JObject Info = new JObject();

                Info.Add("act", "deletetag");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("id", (string)id);

                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "deletetag", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                // Only reached when Parse succeeded, since an empty body throws on the line above
                // and goes to the catch.
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("删除标签失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("deletetag fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("deletetag fail：" + PeldaRio.SITEID + "," + data);
                }
              
            }
            catch (Exception error)
            {
                // Log prefix uses the server action name rather than the method name, which
                // matters when searching logs.
                MyDeBug.debug("FrmJSAPI_Sys.deletetag" + error.ToString());
            }
            j2.Add("success", erro);
            j1.Add("method", "SysDeleteTagsCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }



        /// <summary>
        /// Creates a tag group from name, type and ordertype in args[1]. Unlike SysSetTags, the
        /// group id is generated here rather than taken from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetTagsGroup(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();



            bool erro = false;
            string info = "添加标签组失败";
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string name = jinfo["name"].ToString();
                string type = jinfo["type"].ToString();
                string ordertype = jinfo["ordertype"].ToString();
                JObject Info = new JObject();

                Info.Add("act", "addtaggroup");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("name", name);
                requestdata.Add("ordertype", ordertype);
                requestdata.Add("type", type);
                // The id is the first 16 of the 32 lowercase hex digits of a new Guid, e.g.
                // a1b2c3d4-e5f6-7890-abcd-ef1234567890 becomes a1b2c3d4e5f67890. A fresh id on
                // every call means a repeated group is caught only by the server's 10012 code.
                requestdata.Add("gid", System.Guid.NewGuid().ToString().Replace("-","").Substring(0, 16));                


                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "addtaggroup", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                // Code 10012 switches the message to the group-already-exists text; success still
                // stays false.
                if (result["resultcode"].ToString() == "10012")
                {

                    info = "该标签组已存在";
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("添加标签组失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("addtaggroup fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("addtaggroup fail：" + PeldaRio.SITEID + "," + data);
                }
             
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysSetTagsGroup" + error.ToString());
            }
            // erro is added before success here, the reverse of the other methods; this changes
            // key order in the serialized string but not its content.
            j2.Add("erro", info);
            j2.Add("success", erro);
            j1.Add("method", "SysSetTagsGroupCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Edits a tag group identified by id, sending name, type and ordertype again; the flow
        /// matches SysSetTagsGroup except that no id is generated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysUpdateTagsGroup(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();



            bool erro = false;
            string info = "修改标签组失败";
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string name = jinfo["name"].ToString();
                string type = jinfo["type"].ToString();
                string ordertype = jinfo["ordertype"].ToString();
                string id = jinfo["id"].ToString();
                JObject Info = new JObject();

                Info.Add("act", "updatetaggroup");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("name", name);
                requestdata.Add("ordertype", ordertype);
                requestdata.Add("type", type);
                requestdata.Add("id", id);


                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "updatetaggroup", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                // Same duplicate handling as the add method: 10012 sets the already-exists text
                // while success stays false.
                if (result["resultcode"].ToString() == "10012")
                {

                    info = "该标签组已存在";
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug(" 修改标签组失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("updatetaggroup fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("updatetaggroup fail：" + PeldaRio.SITEID + "," + data);
                }
             
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.UpdateTagsGroup" + error.ToString());
            }
            j2.Add("success", erro);
            j2.Add("erro", info);
            // The page must listen for UpdateTagsGroupCallBack, which lacks the Sys prefix.
            j1.Add("method", "UpdateTagsGroupCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Deletes a tag group by the id in args[1]; the reply payload carries only success, and
        /// its callback is DeleteTagsGroupCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysDeleteTagsGroup(List<string> args)
        {
            JObject j2 = new JObject();
            JObject j1 = new JObject();
            bool erro = false;
            try
            {
                JObject jinfo = JObject.Parse(args[1]);
                string id = jinfo["id"].ToString();

                JObject Info = new JObject();

                Info.Add("act", "deletetaggroup");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                requestdata.Add("id", (string)id);

                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "deletetaggroup", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("删除标签组失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("SysDeleteTagsGroup fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("SysDeleteTagsGroup fail：" + PeldaRio.SITEID + "," + data);
                }
              
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysDeleteTagsGroup" + error.ToString());
            }
            j2.Add("success", erro);
            j1.Add("method", "DeleteTagsGroupCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        /// <summary>
        /// Sends a new group order. args[1] is forwarded as one string without being parsed or
        /// checked, so its format is settled between the page and the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysOrderGroup(List<string> args)
        {
            JObject j2 = new JObject();
           
            JObject j1 = new JObject();
            bool erro = false;
            try
            {
                JObject Info = new JObject();

                Info.Add("act", "ordergroup");

                JObject requestdata = new JObject();
                requestdata.Add("userid", (string)PeldaRio.USERID);
                requestdata.Add("sn", (string)PeldaRio.SN);
                requestdata.Add("siteid", (string)PeldaRio.SITEID);
                // Because orderdata is added as a string, any JSON inside it is escaped within
                // requestdata rather than nested as an object.
                requestdata.Add("orderdata", args[1]);

                Info.Add("info", TorvoNo.EnString(requestdata.ToString(Formatting.None), "ordergroup", EnumTorvoNoKey.ArchivesServer));


                string data = HttpUtil.SendHttpPost(PeldaRio.SWT_ARCHIVES_SERVER_HOST + "api/tag.ashx", Info.ToString(Formatting.None));
                var result = JObject.Parse(data);
                // Only reached after a successful Parse; an empty body already threw on the line
                // above.
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug("排序标签组失败：" + PeldaRio.USERID);
                }
                if (result != null && result.ContainsKey("resultcode"))
                {
                    if (result["resultcode"].ToString() == "0")
                    {
                        erro = true;
                    }
                    else
                    {
                        MyDeBug.debug("SysOrderGroup fail1：" + PeldaRio.SITEID + "," + data);
                    }
                }
                else
                {
                    MyDeBug.debug("SysOrderGroup fail：" + PeldaRio.SITEID + "," + data);
                }
             
            }
            catch (Exception error)
            {
                MyDeBug.debug("FrmJSAPI_Sys.SysOrderGroup" + error.ToString());
            }
            j2.Add("success", erro);
            j1.Add("method", "SysOrderGroupCallBack");
            j1.Add("data", JsonConvert.SerializeObject(j2));

            return JsonConvert.SerializeObject(j1);
        }

        #region  离线取证平台网址设置
        /// <summary>
        /// 获取离线取证平台网址设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysOffLineDomainDZ(List<string> args)
        {
            // Here j2 is the outer envelope and j1 the payload, the reverse of the tag methods. If
            // the call throws, j2 is still empty and the method returns {}, with no success flag.
            JObject j2 = new JObject();
            JObject j1 = new JObject();
            // Created outside the try, so an exception from the SettingsManage constructor is not
            // caught by this method.
            SettingsManage sm = new SettingsManage();
            try
            {
                // The payload is whatever JObject SettingsManage returns for args[1]; this method
                // adds no success flag or message of its own.
                j1 = sm.Para_OffLineDomainDZData(args[1].ToString());
                j2.Add("method", "Para_OffLineDomainDZDataCallBack");
                j2.Add("data", JsonConvert.SerializeObject(j1));
            }
            catch(Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_OffLineDomainDZData:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(j2);
        }

        /// <summary>
        /// 添加离线取证平台网址设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysAddOffLineDomainDZ(List<string> args)
        {
            // Same flow as SysOffLineDomainDZ, but calls the add variant and answers with
            // Para_AddOffLineDomainDZDataCallBack. A failure again returns {}.
            JObject j2 = new JObject();
            JObject j1 = new JObject();
            SettingsManage sm = new SettingsManage();
            try
            {
                j1 = sm.Para_AddOffLineDomainDZData(args[1].ToString());
                j2.Add("method", "Para_AddOffLineDomainDZDataCallBack");
                j2.Add("data", JsonConvert.SerializeObject(j1));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_AddOffLineDomainDZData:" + ex.ToString());
            }
            return JsonConvert.SerializeObject(j2);
        }
        #endregion
    }
    #endregion
}
