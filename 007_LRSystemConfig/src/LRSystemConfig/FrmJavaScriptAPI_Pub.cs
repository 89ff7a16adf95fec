/*
 * Handlers here take an argument list whose second entry carries the caller's JSON payload, and
 * they work with shared static settings on PeldaRio and SystemPara. Methods that return a value
 * wrap it as {"method": callback name, "data": JSON text}, so callers parse the inner data a
 * second time. GetNewSn and AddPubOperationLog return nothing; instead they send a ProcessMessage
 * tagged "LRSystemConfig" that carries this process's main window handle. Almost every step sits
 * in try/catch blocks that log through MyDeBug.debug rather than throw, so bad input usually
 * yields a default value or no action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    /// <summary>
    /// 通用相关API(接口)
    /// </summary>
    class FrmJavaScriptAPI_Pub
    {

        /// <summary>
        /// 菜单权限
        /// 获取site等信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public string GetAllConfig(List<string> args)
        {

            // The site check result affects the reply only through "error". It is copied to
            // "sitedatadz" when the parsed JSON has a "success" property that CheckData.Check_Bool
            // accepts. Any parse or lookup exception falls into the empty catch and leaves error
            // as "".
            string siteDZDataJson = XstManager.Para_GetSiteDZData("{\"acttype\":\"checkauthdata\", \"datatype\":\"UseCustomizeRobotMsgCheck\"}");
            string error = "";
            if (!string.IsNullOrEmpty(siteDZDataJson))
            {
                JObject json_check_result = new JObject();
                try
                {
                    json_check_result = JObject.Parse(siteDZDataJson);
                    if (json_check_result != null && json_check_result.Property("success") != null && CheckData.Check_Bool(json_check_result["success"]))
                    {
                        error = json_check_result["error"].ToString();
                    }
                }
                catch (Exception e)
                {
                }
            }
            // send is the outer envelope and objargs is the payload, which is serialized into
            // send's "data" at the end. "success" is always the string "true" here.
            JObject send = new JObject();
            JObject objargs = new JObject();
            objargs.Add("success", "true");
            objargs.Add("errormsg", "");
            FrmJSAPI_Sys permision = new FrmJSAPI_Sys();
            string FUNCTION_DATA = "";
            long w = 0;
            try
            {
                long t1 = Convert.ToInt64(PeldaRio.SITEPV);
                long t2 = Convert.ToInt64(SitePurview.k41);
                // w is the bitwise AND of the two site masks, for example 6 & 3 = 2, and it is
                // sent as "ishh". It stays 0 if either conversion throws, and SysGetOperstor is
                // then skipped because it sits in the same try.
                w = t1 & t2;
                permision.SysGetOperstor(args);
            }
            catch (Exception ex)
            {

                MyDeBug.debug("LRSystemConfig-GetAllConfig:" + ex.ToString());
            }
            try
            {

                // The list copies the usual argument layout, with an empty first entry and the
                // user id as entry one.
                List<string> temp = new List<string>();
                temp.Add("");
                temp.Add(PeldaRio.USERID);
                FUNCTION_DATA = permision.SysGetPermission(temp);
                // Only a null result keeps the loop going, with up to 11 passes and a one-second
                // sleep after each. An empty but non-null string breaks on the first pass without
                // sleeping.
                for (int i = 0; i <= 10 && string.IsNullOrEmpty(FUNCTION_DATA); i++, Thread.Sleep(1000))
                {
                    if (FUNCTION_DATA != null)
                        break;
                }
            }
            catch (Exception e)
            {
                objargs.Add("quanxian", "0");

                MyDeBug.debug("LRSystemConfig-GetAllConfig-quanxian:" + e.ToString());
            }



            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            objargs.Add("ishh", w);
            objargs.Add("lng", PeldaRio.LNG);
            objargs.Add("lrid", PeldaRio.SITEID);
            objargs.Add("serkind", PeldaRio.SWT_SERVER_HOST);
            objargs.Add("webshowhost", PeldaRio.SWT_WEBSHOWHOST);
            objargs.Add("isadmin", PeldaRio.ISADMIN);
            objargs.Add("ver", version);

            objargs.Add("ismoresite", PeldaRio.ISMORESITE);

            objargs.Add("sitedatadz", error);

            objargs.Add("pagetype", PeldaRio.PAGETYPE);
            objargs.Add("userid", PeldaRio.USERID);
            char[] purview_new = ((string)PeldaRio.UserPurview_new).ToCharArray();
            bool gly = false;
            // A purview string shorter than 38 characters has no index 37, so the numeric
            // UserPurview mask is tested instead. For example, UserPurview = 2147483648 gives a
            // nonzero AND and sets gly to true.
            if (purview_new.Length < 38)
            {
                if ((Convert.ToInt64(PeldaRio.UserPurview) & Convert.ToInt64(2147483648)) > 0)
                {
                    gly = true;
                }
            }
            else
            {
                // Any character other than '1' at index 37, including '0', means false.
                if (purview_new[37] == '1')
                {
                    gly = true;
                }
                else
                {
                    gly = false;
                }
            }
            // Index 38 needs at least 39 characters. The result is written to
            // PeldaRio.Purview_new19, not only to the reply, so this call also changes shared state.
            if (purview_new.Length < 39)
            {
                // For example, UserPurview = 262145 ANDed with 262144 gives 262144, which is
                // greater than 0, so the flag becomes 1.
                if ((Convert.ToInt64(PeldaRio.UserPurview) & Convert.ToInt64(262144)) > 0)
                {
                    PeldaRio.Purview_new19 = 1;
                }
                else
                {
                    PeldaRio.Purview_new19 = 0;
                }
            }
            else
            {
                if (purview_new[38] == '1')
                {
                    PeldaRio.Purview_new19 = 1;

                }
                else
                {
                    PeldaRio.Purview_new19 = 0;
                }
            }

            // "userpurview" carries the boolean gly, while "quanxian" carries the 1/0 value just
            // stored in Purview_new19.
            objargs.Add("userpurview", gly);
            objargs.Add("quanxian", PeldaRio.Purview_new19);
            send.Add("method", "GetAllConfigCallBack");
            // The payload is serialized to a string before it is embedded, so "data" in the
            // returned JSON is quoted JSON text and not a nested object.
            send.Add("data", JsonConvert.SerializeObject(objargs));
            return JsonConvert.SerializeObject(send);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void GetLng(List<string> args)
        {
            try
            {
                // args[1] becomes the page language. If args has fewer than two entries, the
                // exception is caught, only logged, and PageLng keeps its old value.
                SystemPara.PageLng = args[1].ToString();
            }
            catch (Exception e)
            {


                MyDeBug.debug("LRSystemConfig-GetLng:" + e.ToString());
            }
        }


       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void GetNewSn()
        {
            try
            {
                JObject objargs = new JObject();
                // The request body has action "getsn", and its "text" is compact JSON text holding
                // siteid and userid.
                objargs.Add("action", "getsn".ToString());
                JObject objargsnew = new JObject();
                objargsnew.Add("siteid", PeldaRio.SITEID.ToString());
                objargsnew.Add("userid", PeldaRio.USERID.ToString());

                objargs.Add("text", JsonConvert.SerializeObject(objargsnew, Newtonsoft.Json.Formatting.None));

                // callbackfunction names GetNewSnCallBack for the reply. sendid is the main window
                // handle of the current process in decimal. The method itself returns nothing.
                ProcessMessage message = new ProcessMessage();
                message.callbackfunction = "GetNewSnCallBack";
                message.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                message.msgtext = JsonConvert.SerializeObject(objargs);
                message.msgtype = "LRSystemConfig";
                SendProcessMessage.Send(message);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-GetNewSn:" + e.ToString());
            }
        }
        /// <summary>
        /// 获取用户权限
        /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public string GetPurview(long sqr, long cqr)
        {

            JObject result = new JObject();
            JObject json = new JObject();
            string ret = String.Empty;
            try
            {
                // isqx is the AND of the two masks, for example 5 & 4 = 4. A value of 0 means the
                // masks share no bit.
                long isqx = sqr & cqr;
                if (isqx == 0)
                {
                    json.Add("isqx", isqx);
                }
                else
                {
                    json.Add("isqx", isqx);
                }
            }
            catch (Exception e)
            {


                MyDeBug.debug("GetPurview:" + e.ToString());
            }
            // The envelope is built after the try, so a reply is always returned. If the AND step
            // threw, "data" would be an empty object "{}".
            result.Add("method", "GetPurviewCallBack");
            result.Add("data", JsonConvert.SerializeObject(json));

            ret = JsonConvert.SerializeObject(result);
            return ret;

        }

        /// <summary>
        /// 播放声音
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void PlaySound(List<string> args)
        {
            try
            {
                string impath = string.Empty;
                // The payload needs "scuess" and "path", and the path is URL-decoded. Only the
                // exact text "true" prefixes PeldaRio.LRPATH and a backslash. A JSON boolean true
                // converts to "True" and so takes the branch that uses the path as given.
                JObject arg = (JObject)JObject.Parse(args[1]);
                if (arg["scuess"].ToString() == "true")
                    impath = PeldaRio.LRPATH + "\\" + System.Web.HttpUtility.UrlDecode(arg["path"].ToString());
                else
                    impath = System.Web.HttpUtility.UrlDecode(arg["path"].ToString());
                AudioPlayerUtil.Play(impath);
            }
            catch (Exception e)
            {


                MyDeBug.debug("LRSystemConfig-PlaySound:" + e.ToString());
            }
        }

       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public string PlaySoundpath(List<string> args)
        {

            JObject argsout = new JObject();
            JObject objargs = new JObject();
            string playpath = string.Empty;
            // success starts true and turns false only on an exception. In that case "data" stays
            // the empty playpath.
            bool success = true;

            try
            {
                string soundName = string.Empty;
                JObject arg = (JObject)JObject.Parse(args[1].ToString());
                // The URL-decoded "data" value names the sound, and the path that PalyVisitorAudio
                // returns is echoed back to the caller.
                soundName = System.Web.HttpUtility.UrlDecode(arg["data"].ToString());

                playpath = AudioPlayerUtil.PalyVisitorAudio(soundName);

            }
            catch (Exception e)
            {
                success = false;


                MyDeBug.debug("LRSystemConfig-PlaySound:" + e.ToString());
            }

            objargs.Add("success", success);
            objargs.Add("data", playpath);

            argsout.Add("method", "PlaySoundpathCallBack");
            argsout.Add("data", JsonConvert.SerializeObject(objargs));
            return JsonConvert.SerializeObject(argsout);

        }
        /// <summary>
        /// 添加操作日志
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public async void AddPubOperationLog(List<string> args)
        {
            // The method has no await, so despite the async modifier it runs synchronously on the
            // caller's thread. Every exception is caught below, which keeps any from escaping the
            // async void.
            try
            {
                // The payload needs "type", "mark1" and "mark2". A missing key throws on ToString,
                // which is caught, and then no log entry is written.
                JObject jobj_para = (JObject)JObject.Parse(args[1].ToString());
                string type = jobj_para["type"].ToString();
                string mark1 = jobj_para["mark1"].ToString();
                string mark2 = jobj_para["mark2"].ToString();
                JObject text = new JObject();
                text.Add("siteid", PeldaRio.SITEID);
                text.Add("userid", PeldaRio.USERID);
                JObject data = new JObject();
                string nid = "";
                string result = "";
                // Each of the seven known types writes a XIUGAI log entry with its own content
                // constant. Only lixianfangan, minganci, fenpeiguize and fangeyi also set nid.
                // quickreply sets a result but no nid, so it sends nothing. An unknown type
                // throws, and the catch below only logs it.
                switch (type)
                {
                    case "yumingbangding":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.YUMINGBANGDING, mark1, mark2);
                        break;
                    case "kefuquanxian":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.KEFUQUANXIAN, mark1, mark2);
                        break;
                    case "quickreply":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.QUICKREPLY, mark1, mark2);
                        result = "快捷回复设置修改成功";
                        break;
                    case "lixianfangan":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.LIXIANFANGAN, mark1, mark2);
                        result = "离线方案参数修改成功";
                        nid = "a6b666da779648808da71dbce5161b9f";
                        break;
                    case "minganci":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.MINGANCI, mark1, mark2);
                        nid = "340aacdc5d7f4e0d8f14e36870806158";
                        result = "敏感词参数修改成功";
                        break;
                    case "fenpeiguize":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.FENPEIGUIZE, mark1, mark2);
                        nid = "7ae6e5ccd08b48288ab9e372ef02bbd4";
                        result = "分配规则参数修改成功";
                        break;
                    case "fangeyi":
                        PubOperationLog.AddPubOperationLog(PubOperationType.XIUGAI, PubOperationContent.FANGEYI, mark1, mark2);
                        result = "防恶意参数修改成功";
                        nid = "9f2649be2f58481fbe47fe2570a0b9af";
                        break;
                    default:
                        throw new Exception("插入操作日志出现异常");
                }

                // A template message goes out only when nid was set. Its text holds siteid,
                // userid, nid and data, where data is {result, remark = mark2}.
                if (!string.IsNullOrEmpty(nid))
                {
                    text.Add("nid", nid);
                    data.Add("result", result);
                    data.Add("remark", mark2);
                    text.Add("data", data);

                    JObject argsout = new JObject();
                    argsout["action"] = "sendtemplatemsg";
                    // text is stored as compact JSON text inside argsout, and argsout is then
                    // serialized again, so the receiver parses "text" as a second layer. Unlike
                    // GetNewSn, this message sets no callbackfunction.
                    argsout["text"] = text.ToString(Newtonsoft.Json.Formatting.None);

                    ProcessMessage message = new ProcessMessage();
                    message.msgtype = "LRSystemConfig";
                    message.msgtext = (string)JsonConvert.SerializeObject(argsout);
                    message.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(message);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("AddPubOperationLog-:" + ex.ToString());
            }
        }
    }
}
