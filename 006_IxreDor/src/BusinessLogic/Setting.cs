/*
 * Exposes three functions to page script and turns each call into a named task on the shared
 * background thread, so the script callbacks only queue work. Two static methods do the server
 * work. SetDoMainUrlServer posts a domain URL and caches it in PublicClass when the server reports
 * success. SetbettingServer posts the raw settings JSON and fetches bind info to get a qaid. It
 * then builds two semicolon-separated strings from flags in that JSON and saves each through
 * SettingManage.
 */
using System;
using IxreDor.Common;
using IxreDor.Model;
using TalleRel.Model.Jsons.SetBindInfo;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;

namespace IxreDor.BusinessLogic
{
    class Setting : JSObject
    {
        private Object pForm;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Setting(frmMain parentForm)
        {
            // Each registered name becomes callable from page script, and the handler reads the
            // script's arguments from e.Arguments.
            AddFunction("Getbetting").Execute += new CfrV8HandlerExecuteEventHandler(Getbetting);
            AddFunction("Setbetting").Execute += new CfrV8HandlerExecuteEventHandler(Setbetting);
            AddFunction("SetDoMainUrl").Execute += new CfrV8HandlerExecuteEventHandler(SetDoMainUrl);
            pForm = parentForm;
        }//end Constructor 

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Getbetting(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Getbetting takes no script argument, so the queued task always carries an empty
            // parameter.
            string paras = "";
            Boolean isClear = true;
            // The task is queued only when the site is not past due and the user is not admin
            // ("1"); otherwise the call does nothing.
            if (PublicClass.isSitePastDue || (PublicClass.isAdmin == "1"))
            {
                isClear = false;
            }
            if (isClear)
            {
                ModThreadBack t = new ModThreadBack();
                t.TaskName = "Getbetting";
                t.Para = paras;
                PublicData.Instance._SystemBackgroundThread.AddTask(t);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Setbetting(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first script argument is converted to text; a call with no arguments throws
            // here, before any task is queued.
            string param = ((Object[])(e.Arguments))[0].ToString();
            ModThreadBack t = new ModThreadBack();
            t.TaskName = "Setbetting";
            t.Para = param;
            PublicData.Instance._SystemBackgroundThread.AddTask(t);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDoMainUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param = ((Object[])(e.Arguments))[0].ToString();
            ModThreadBack t = new ModThreadBack();
            t.TaskName = "SetDoMainUrl";
            t.Para = param;
            PublicData.Instance._SystemBackgroundThread.AddTask(t);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetDoMainUrlServer(object param)
        {

            bool result = false;
            try
            {
                // The request body is JSON of the form {"WebSiteID":…,"DoMainUrl":…}; a param that
                // is not a string fails the cast, and the catch below then returns false.
                var postData = new { WebSiteID = PublicData.Instance.InitData.WebSiteID, DoMainUrl = (string)param };
                string postJson = Newtonsoft.Json.JsonConvert.SerializeObject(postData);
                string postUrl = PublicData.Instance.InitData.QuickApp_Server_URL + "?Action=SetDoMainUrl";

                string retstr = HttpUtil.SendHttpPost(postUrl, postJson);
                // An empty response leaves result false; the cached xylDoMainUrl changes only
                // after the server returns success true.
                if (retstr.Length > 0)
                {
                    JObject retjo = JObject.Parse(retstr);
                    //检测失败
                    if (!Convert.ToBoolean(retjo["success"]))
                    {
                        return false;
                    }
                    IxreDor.Common.PublicClass.xylDoMainUrl = (string)param;

                    result = true;
                }
            }
            catch (Exception err)
            {
                result = false;
                ErrorLog.AddDebug("Setting.SetDoMainUrlServer" + err.ToString());

            }
            return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetbettingServer(object param)
        {
            bool result = false;

            JObject clientparam;
            JObject saveparam;
            string usersetting = "";
            string bindsetting = "";
            string qaid = "";
            string pwdflag;

            // Null or empty input becomes an empty object, so every later flag lookup finds no
            // key.
            if (String.IsNullOrEmpty((string)param))
            {
                clientparam = new JObject();
            }
            else
            {
                clientparam = JObject.Parse((string)param);
            }

            saveparam = new JObject();

            try
            {
                // The raw param text is sent as QuickPara, not the parsed object.
                var postData = new { WebSiteID = PublicData.Instance.InitData.WebSiteID, QuickPara = (string)param };
                string postJson = Newtonsoft.Json.JsonConvert.SerializeObject(postData);
                string postUrl = PublicData.Instance.InitData.QuickApp_Server_URL + "?Action=SaveSettings";

                string retstr = HttpUtil.SendHttpPost(postUrl, postJson);
                // An empty or non-JSON response makes Parse throw, and the catch then returns
                // false.
                JObject retjo = JObject.Parse(retstr);

                // Bind info is requested before the success check, so this GET runs even when the
                // save was rejected.
                string bindinfourl = PublicData.Instance.InitData.QuickApp_TuiSong_Server_URL + "?Action=GetBindInfo&websiteid=" + PublicData.Instance.InitData.WebSiteID + "&editionid=" + PublicClass.editionid;
                string bindinfostr = HttpUtil.SendHttpGet(bindinfourl);
                if (!String.IsNullOrWhiteSpace(bindinfostr))
                {
                    BindInfoRequestResultModel bindinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<BindInfoRequestResultModel>(bindinfostr);
                    if (bindinfo.errcode == 0)
                    {
                        // The qaid comes from the first data entry only when errcode is 0;
                        // otherwise it stays empty and is still written into the strings below.
                        qaid = bindinfo.data[0].qaid;
                    }
                }

                //检测失败
                if (!Convert.ToBoolean(retjo["success"].ToString()))
                {
                    return false;
                }

                // The settings text is cached only after the server accepted it.
                PublicClass.quickpara = (string)param;

                // "2" is the on value for save and for each set* flag; when save is not "2", both
                // strings stay empty but are still saved below.
                if (clientparam["save"].ToString() == "2")
                {
                    if (PublicClass.editionid == "2")
                    {
                        usersetting += "UserType=agent;";
                    }
                    else
                    {
                        usersetting += "UserType=member;";
                    }

                    if (clientparam["setname"].ToString() == "2")
                    {
                        // For example, editionid "2", setname "2", WebSiteID 5, qaid "abc" and
                        // LoginName "u" give "UserType=agent;WebSiteID=5;qaid=abc;LoginName=u;".
                        usersetting = usersetting + "WebSiteID=" + PublicData.Instance.InitData.WebSiteID + ";qaid=" + qaid + ";LoginName=" + clientparam["LoginName"].ToString() + ";";
                    }

                    if ((clientparam["setloginpwd"].ToString() == "2") || (clientparam["setbindpwd"].ToString() == "2"))
                    {
                        // PwdFlag is two characters: the login password flag, then the bind
                        // password flag. For example, setloginpwd "2" with setbindpwd "0" gives
                        // "10".
                        pwdflag = "";
                        if (clientparam["setloginpwd"].ToString() == "2")
                        {
                            pwdflag += "1";
                        }
                        else
                        {
                            pwdflag += "0";
                        }
                        if (clientparam["setbindpwd"].ToString() == "2")
                        {
                            pwdflag += "1";
                        }
                        else
                        {
                            pwdflag += "0";
                        }
                        usersetting = usersetting + "Site=" + PublicData.Instance.InitData.WebSiteID + ";UserId=" + qaid + ";PwdFlag=" + pwdflag + ";";
                    }

                    if (clientparam["setgameid"].ToString() == "2")
                    {
                        // GameID is trimmed, and the bind string ends with BindType without a
                        // trailing semicolon.
                        bindsetting = "qaid=" + qaid + ";GameID=" + clientparam["GameID"].ToString().Trim() + ";";
                        if (PublicClass.editionid == "2")
                        {
                            bindsetting += "BindType=agent";
                        }
                        else
                        {
                            bindsetting += "BindType=member";
                        }
                    }
                }

                saveparam.Add("UserSetting", usersetting);
                // A JObject with one property serializes to at least its braces, so this branch is
                // taken even when usersetting is empty.
                if (saveparam.ToString() != "")
                {
                    JObject saveresult = new SettingManage().SaveSettings(saveparam);
                    // Either save reporting UpCount "1" sets result true. The bind save runs
                    // whatever the user save returned.
                    if (saveresult["UpCount"].ToString() == "1")
                    {
                        result = true;
                    }
                }

                // A fresh object keeps BindSetting from being saved together with UserSetting.
                saveparam = new JObject();
                saveparam.Add("BindSetting", bindsetting);
                if (saveparam.ToString() != "")
                {
                    JObject bindresult = new SettingManage().SaveSettings(saveparam);
                    if (bindresult["UpCount"].ToString() == "1")
                    {
                        result = true;
                    }
                }

            }
            catch (Exception err)
            {
                // An exception keeps result at the value it already had. For example, if the user
                // save returned UpCount "1" and the bind save then throws, the method still
                // returns true.
                ErrorLog.AddDebug("Setting.SetbettingServer" + err.ToString());

            }

            return result;
        }


    }
}
