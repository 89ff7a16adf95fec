/*
 * Bridges calls from the page script to SettingsManage and back. Most public methods read their
 * payload from args[1], sometimes also args[2], and never args[0]. Each creates a fresh
 * SettingsManage and returns an envelope: method names a script callback, and data holds the inner
 * result serialized to text, so data is a JSON string, not an object. Failures are caught and
 * passed to MyDeBug.debug, and the envelope then holds only what was added before the throw,
 * usually nothing, giving "{}". Some methods post a ProcessMessage through SendProcessMessage.Send
 * and return nothing. The bind and file-dialog methods run their work on the frmMain UI thread.
 */
namespace LRSystemConfig
{
    using Net.HtmlUI;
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

    /// <summary>
    /// The only instance state is number and frm. ParaWXBindRequest and ParaWXBindRequest_Old write
    /// these fields before queuing ShowForm or ShowForm1 on the UI thread, and those methods read
    /// them only when the UI thread gets to them.
    /// </summary>
    internal class FrmJSAPI_Para
    {
        /// <summary>
        /// Holds the part of args[1] before the first '|', stored by ParaWXBindRequest. ShowForm
        /// casts it back to string, which holds because only strings are ever stored here, starting
        /// with the empty string.
        /// </summary>
        private object number = ""; 

        /// <summary>
        /// The main form handed to either bind request. ShowForm casts it to frmMain for the
        /// frmWXBind constructor. ShowForm1 casts it to HtmlUIForm to run script, and if that cast
        /// fails the exception is only logged.
        /// </summary>
        private object frm;

        /// <summary>
        /// args[1] is a '|'-separated category list with each piece kept as it is: "a|b" gives
        /// ["a","b"], and empty text gives one empty category. args[2], when present, is passed as
        /// the second GetSettings argument, otherwise "". If args[1] is absent, or if GetSettings
        /// throws, nothing is added to obj2 and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetSettings(List<string> args)
        {
            SettingsManage manage = new SettingsManage();
            JObject obj2 = new JObject();
            JObject res = new JObject();
            try
            {
                List<string> category = new List<string>();
                foreach (string str in args[1].Split(new char[] { '|' }))
                {
                    category.Add(str);
                }
                res =manage.GetSettings(category, (args.Count > 2) ? args[2].ToString() : "");
                obj2.Add("method", "ParaGetSettingsCallBack");
                // data is serialized on its own, so the page gets text inside the outer JSON. A
                // result {"a":1} arrives as "data":"{\"a\":1}" and must be parsed a second time.
                obj2.Add("data", JsonConvert.SerializeObject(res));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetSettings:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Takes the same arguments and builds the same envelope as ParaGetSettings, but the
        /// categories go to GetYmSettings and the callback is ParaYmGetSettingsCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaYmGetSettings(List<string> args)
        {
            SettingsManage manage = new SettingsManage();
            JObject obj2 = new JObject();
            try
            {
                List<string> category = new List<string>();
                foreach (string str in args[1].Split(new char[] { '|' }))
                {
                    category.Add(str);
                }
                JObject obj3 = manage.GetYmSettings(category, (args.Count > 2) ? args[2].ToString() : "");
                obj2.Add("method", "ParaYmGetSettingsCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaYmGetSettings:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must be a JSON object whose property values are URL-encoded. Each value is
        /// replaced by its decoded string before SaveSettings, so numbers and booleans arrive as
        /// strings too: {"title":"a%20b","n":5} becomes {"title":"a b","n":"5"}. UrlDecode also
        /// turns '+' into a space, so a literal plus has to be sent as %2B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaSetSettings(List<string> args)
        {
            SettingsManage manage = new SettingsManage();
            JObject obj2 = new JObject();
            JObject res = new JObject();
            try
            {
                JObject jdata = JObject.Parse(args[1]);

                foreach (JProperty jp in jdata.Properties())
                {
                    jp.Value = System.Web.HttpUtility.UrlDecode(jp.Value.ToString());
                }
                res = manage.SaveSettings(jdata);
                JObject obj4 = new JObject();
                // The callback data carries the save result together with args[2], echoed back
                // unchanged as opt. When args[2] is absent, opt is "".
                obj4.Add("res", res);
                obj4.Add("opt", (args.Count > 2) ? args[2].ToString() : "");
                obj2.Add("method", "ParaSetSettingsCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj4));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaSetSettings:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Posts a set_visitortype request to another process and returns nothing. The message
        /// names SelfGetSendUrlListCallBack as its callback function. args[1] must be JSON with
        /// colorkind0_share and colorkind1_share, which are sent as visitortypeid and
        /// visitortypename next to PeldaRio.SITEID and PeldaRio.USERID. If either key is absent,
        /// ToString is called on null and throws, so nothing is sent and only the log entry
        /// remains.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Self_Set_visitortype(List<string> args)
        {
            try
            {
                JObject jdata = JObject.Parse(args[1]);
                JObject obj2 = new JObject();
                obj2["action"] = "set_visitortype";
                JObject obj3 = new JObject();
                obj3.Add("siteid", PeldaRio.SITEID);
                obj3.Add("userid", PeldaRio.USERID);
                obj3.Add("visitortypeid", jdata["colorkind0_share"].ToString());
                obj3.Add("visitortypename", jdata["colorkind1_share"].ToString());
                // text holds the inner object as compact JSON text, and msgtext serializes the
                // outer object again. The receiver therefore gets text as a string that must be
                // parsed a second time.
                obj2["text"] = obj3.ToString(Formatting.None, new JsonConverter[0]);
                ProcessMessage message = new ProcessMessage();
                message.msgtype = "LRSystemConfig";
                message.msgtext = JsonConvert.SerializeObject(obj2);
                // sendid is the current process's main window handle written as a decimal string.
                // It is "0" when the process has no main window.
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                message.callbackfunction = "SelfGetSendUrlListCallBack";
                SendProcessMessage.Send(message);
            }
            catch (Exception exception)
            {
                MyDeBug.debug("LRSystemConfig-SelfGetSendUrlList:" + exception.ToString());
            }
        }

        /// <summary>
        /// Passes args[1] straight to GetAuthData and wraps the result for ParaGetAuthDataCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetAuthData(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetAuthData(args[1].ToString());
                obj2.Add("method", "ParaGetAuthDataCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetAuthData:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// The arguments go to SetAuthData in reverse order: args[2] first, then args[1]. Both must
        /// exist. If either is absent, the index throws before SettingsManage is created and "{}"
        /// is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaSetAuthData(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                string s = args[2];
                SettingsManage manage = new SettingsManage();
                JObject obj3 = manage.SetAuthData(s, args[1]);
                obj2.Add("method", "ParaSetAuthDataCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaSetAuthData:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Reads nothing from args. It only wraps the result of OAuthGetBinds for
        /// ParaQrCodeTokenListRequestCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaQrCodeTokenListRequest(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.OAuthGetBinds();
                obj2.Add("method", "ParaQrCodeTokenListRequestCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaQrCodeTokenListRequest:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Reads nothing from args. It only wraps the result of OAuthGetBindLogs for
        /// ParaOAuthGetBindLogsRequestCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaOAuthGetBindLogsRequest(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.OAuthGetBindLogs();
                obj2.Add("method", "ParaOAuthGetBindLogsRequestCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaOAuthGetBindLogsRequest:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must have the form "number|name". For "12|Front desk", "Front desk" becomes
        /// SystemPara.Qrname and "12" is stored in number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParaWXBindRequest(List<string> args, frmMain frm)
        {
            try
            {
                string s = args[1].ToString();
                // The text is split twice, and index [1] is read first. Without a '|', the call
                // throws here, before this.frm and this.number are set, so no form is queued.
                SystemPara.Qrname = s.Split(new char[] { '|' })[1];
                this.frm = frm;
                this.number = s.Split(new char[] { '|' })[0];
                MethodInvoker method = new MethodInvoker(this.ShowForm);
                // BeginInvoke only queues ShowForm on frm's UI thread and returns at once.
                // ShowForm reads the fields later, so a second request made before it runs
                // overwrites what it will see.
                frm.BeginInvoke(method);
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaWXBindRequest:" + exception.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread after ParaWXBindRequest. It opens a non-modal frmWXBind with the
        /// stored number, PeldaRio.ACCOUNTSN and the main form, then returns without waiting, so
        /// nothing is reported back to the page from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowForm()
        {
            try
            {
                frmWXBind bind = new frmWXBind((string)this.number, PeldaRio.ACCOUNTSN, (frmMain)this.frm);
                bind.Show();
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaWXBindRequest:" + exception.ToString());
            }
        }

        /// <summary>
        /// Stores the whole of args[1] as SystemPara.Qrname without splitting it, and leaves number
        /// unchanged. It then queues ShowForm1 on frm's UI thread with BeginInvoke and returns at
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParaWXBindRequest_Old(List<string> args, frmMain frm)
        {
            try
            {
                SystemPara.Qrname = args[1].ToString();
                this.frm = frm;
                MethodInvoker method = new MethodInvoker(this.ShowForm1);
                frm.BeginInvoke(method);
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaWXBindRequest_Old:" + exception.ToString());
            }
        }

        /// <summary>
        /// Shows the bind dialog modally on the UI thread, with Remark seeded from
        /// SystemPara.Qrname, and maps the outcome to a code. It returns nothing. Instead it pushes
        /// the envelope to the page by running IframeCallBack('ParaWXBindCallBack', envelope) on
        /// this.frm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowForm1()
        {
            try
            {
                JObject obj2 = new JObject();
                // This local frm is the dialog and hides the field of the same name, so the main
                // form is reached below only through this.frm.
                WeChatBindFrm frm = new WeChatBindFrm();
                frm.Remark = SystemPara.Qrname;
                JObject obj3 = new JObject();
                bool flag = frm.ShowDialog() == DialogResult.OK;
                if (flag)
                {
                    // BindID is a long. A value of 0 or less gives "fail" even when the dialog
                    // returned OK. A dialog result other than OK gives "cancel".
                    if (frm.BindID > 0L)
                    {
                        obj3.Add("code", "ok");
                        obj3.Add("id", frm.BindID);
                        // name is read back from Remark after the dialog closes. It holds whatever
                        // Remark is at that point, which need not equal the SystemPara.Qrname
                        // passed in.
                        obj3.Add("name", frm.Remark);
                        obj3.Add("nickname", frm.NickName);
                        obj3.Add("isnewbind", frm.NewBind);
                        obj3.Add("msg", "创建成功");
                    }
                    else
                    {
                        obj3.Add("code", "fail");
                        obj3.Add("msg", "绑定失败");
                    }
                }
                else
                {
                    obj3.Add("code", "cancel");
                    obj3.Add("msg", "取消绑定");
                }
                obj2.Add("method", "ParaWXBindCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
                // The envelope text is inserted into the script as a JavaScript object literal.
                // Its data field stays a JSON string, so the page callback gets the same shape
                // that the returning methods produce.
                string str = JsonConvert.SerializeObject(obj2);
                ((HtmlUIForm)this.frm).ExecuteJavascript("IframeCallBack('ParaWXBindCallBack'," + str + ")");
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ShowForm1:" + exception.ToString());
            }
        }

        /// <summary>
        /// args[1] must parse as a JSON array. An object or invalid text makes JArray.Parse throw,
        /// and "{}" is returned. The callback name ends in Render, not CallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaOAuthEditBind(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                JArray jArray = JArray.Parse(args[1].ToString());
                SettingsManage settings = new SettingsManage();
                JObject obj3 = settings.OAuthEditBind(jArray);
                obj2.Add("method", "ParaOAuthEditBindRender");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaOAuthEditBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to OAuthDelBind and wraps the result for
        /// ParaOAuthDelBindCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaOAuthDelBind(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                SettingsManage settings = new SettingsManage();
                JObject obj3 = settings.OAuthDelBind(args[1].ToString());
                obj2.Add("method", "ParaOAuthDelBindCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaOAuthDelBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to LRCAsyn_AuthDataInfo_GetData. The callback name keeps the
        /// method's spelling with "Ge".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGeAuthDataInfo_GetData(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                SettingsManage manage = new SettingsManage();
                JObject obj3 = manage.LRCAsyn_AuthDataInfo_GetData(args[1].ToString());
                obj2.Add("method", "ParaGeAuthDataInfo_GetDataCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGeAuthDataInfo_GetData:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[2] first and args[1] second to LRCAsyn_AuthDataInfo_SaveData, then adds
        /// authid = args[2] to the returned object. If that object already has an authid key,
        /// JObject.Add throws on the duplicate and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaAuthDataInfo_Save(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                JObject obj3 = new JObject();
                SettingsManage manage = new SettingsManage();
                obj3 = manage.LRCAsyn_AuthDataInfo_SaveData(args[2], args[1]);
                obj3.Add("authid", args[2]);
                obj2.Add("method", "ParaAuthDataInfo_SaveCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaAuthDataInfo_Save:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must be a JSON object. Unlike ParaSetSettings, its values reach
        /// SaveSettingsDomain without URL-decoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaSaveSettingsDomain(List<string> args)
        {
            JObject obj2 = new JObject();
            try
            {
                JObject obj3 = new JObject();
                SettingsManage manage = new SettingsManage();

                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.SaveSettingsDomain(jdata);
                obj2.Add("method", "ParaSaveSettingsDomainCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaSaveSettingsDomain:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Builds a flat string rather than JSON rows: each Operators row becomes
        /// "id,name,Serverkind", URL-encoded as a whole, and the rows are joined by '|'. success is
        /// true only when GetOperators returns a result whose Serverkind is not null, and the rows
        /// are then read from Operators. Spaces stay encoded as '+' here, while ParaGetOperators
        /// rewrites them to %20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetDepartment_Personnel(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            try
            {
                string resdata = string.Empty;
                SettingsManage sm = new SettingsManage();
                OperatorsDS_Ext GetOperatorsres = sm.GetOperators();
                if (GetOperatorsres != null && GetOperatorsres.Serverkind !=null)
                { 
                    obj3.Add("success", true);
                    // Select with an empty filter returns every row of Operators.
                    DataRow[] datarow = GetOperatorsres.Operators.Select("");
                    foreach (DataRow dr in datarow)
                    {
                        // Each record is encoded as a whole, so commas and bars inside values
                        // cannot clash with the separators: a name "A,B" is sent as "A%2cB". The
                        // '|' between records is added after encoding and stays literal. DBNull
                        // cells turn into empty strings.
                        resdata = resdata + "|" + HttpUtility.UrlEncode(dr["id"]?.ToString() + "," + dr["name"]?.ToString() + "," + dr["Serverkind"]?.ToString());
                    }
                    // Every record was prefixed with '|', so one leading bar is dropped: "|A|B"
                    // becomes "A|B". With no rows the string stays empty and nothing is removed.
                    if (resdata.Length > 0)
                        resdata = resdata.Remove(0, 1);

                    obj3.Add("data", resdata);
                }
                else
                {
                    obj3.Add("success", false);
                }
                obj2.Add("method", "ParaGetDepartment_PersonnelCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetDepartment_Personnel:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to BindAdminSendCode. The callback name ends in Render.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaBindAdminSendCode(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.BindAdminSendCode(args[1].ToString());
                obj2.Add("method", "ParaBindAdminSendCodeRender");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBindAdminSendCode:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must be JSON with vcode, admin and mobile, passed in that order. A missing key
        /// makes ToString throw on null, so BindAdminBind is not called and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaBindAdminBind(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                JObject obj3 = manage.BindAdminBind(jdata["vcode"].ToString(), jdata["admin"].ToString(), jdata["mobile"].ToString());
                obj2.Add("method", "ParaBindAdminBindRender");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBindAdminBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Convert.ToInt32 gets null when fanghu_mode_share is absent and returns 0, so EndALL
        /// still runs, with 0. A numeric string such as "2" converts to 2. Non-numeric text throws
        /// FormatException, and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaEndALL(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                JObject obj3 = manage.EndALL(Convert.ToInt32(jdata["fanghu_mode_share"]));
                obj2.Add("method", "ParaEndALLCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaEndALL:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

       
        /// <summary>
        /// Reads no arguments. It wraps the result of LRCAsyn_CustomerRecvDomain_GetData for
        /// ParaGetCustomerRecvDomainCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetCustomerRecvDomain(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.LRCAsyn_CustomerRecvDomain_GetData();
                obj2.Add("method", "ParaGetCustomerRecvDomainCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBindAdminBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] is passed as it is, without URL-decoding, unlike the update method below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaAddCustomerRecvDomain(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.LRCAsyn_CustomerRecvDomain_AddData(args[1].ToString());
                obj2.Add("method", "ParaAddCustomerRecvDomainCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaAddCustomerRecvDomain:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Unlike the add and delete methods, args[1] is URL-decoded first. '+' becomes a space and
        /// %xx sequences become characters before UpdateData sees them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaUpdCustomerRecvDomain(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.LRCAsyn_CustomerRecvDomain_UpdateData(HttpUtility.UrlDecode(args[1].ToString()));
                obj2.Add("method", "ParaUpdCustomerRecvDomainCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaUpdCustomerRecvDomain:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }


        /// <summary>
        /// args[1] is passed as it is, without URL-decoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaDelCustomerRecvDomain(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.LRCAsyn_CustomerRecvDomain_DeleteData(args[1].ToString());
                obj2.Add("method", "ParaDelCustomerRecvDomainCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaDelCustomerRecvDomain:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }


        /// <summary>
        /// Reads no arguments. In this method res is the inner payload and res_temp the envelope,
        /// the reverse of ParaGetBindState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaCreateQrcode(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.CreateQrcode();
                // code is compared as text, so a numeric 0 and a string "0" both match. A reply
                // without code, or a code-0 reply without settings.data or settings.id, throws on
                // the null and yields "{}".
                if (obj3["code"].ToString() == "0")
                {
                    res.Add("data", (obj3["settings"]["data"]).ToString()); 
                    res.Add("id", (obj3["settings"]["id"]).ToString());
                    res.Add("success", true);
                }
                else
                {
                    res.Add("success", false); 
                }
                res_temp.Add("method", "ParaCreateQrcodeCallBack");
                res_temp.Add("data", JsonConvert.SerializeObject(res));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaCreateQrcode:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res_temp);
        }


        /// <summary>
        /// args[1] goes to GetBindState. In this method res_temp is the inner payload and res the
        /// envelope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetBindState(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetBindState(args[1].ToString());
                if (obj3["code"].ToString() == "0")
                { 
                    res_temp.Add("state", (obj3["settings"]["state"]).ToString());
                    res_temp.Add("msg", (obj3["settings"]["msg"]).ToString());
                    // list is turned back into text and parsed again, so it must be a JSON array,
                    // or a string holding one. An object makes JArray.Parse throw, and the whole
                    // reply becomes "{}".
                    res_temp.Add("list", JArray.Parse((obj3["settings"]["list"]).ToString()));
                    res_temp.Add("success", true);
                }
                else
                {
                    res_temp.Add("success", false);
                }
                res.Add("method", "ParaGetBindStateCallBack");
                res.Add("data", JsonConvert.SerializeObject(res_temp)); 
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetBindState:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res);
        }

        /// <summary>
        /// Takes no input. On code "0", settings.list becomes data as a parsed array. Any other
        /// code gives success false only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetNickname(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetNickname();
                if (obj3["code"].ToString() == "0")
                {
                    res_temp.Add("data", JArray.Parse((obj3["settings"]["list"]).ToString()));
                    res_temp.Add("success", true);
                }
                else
                {
                    res_temp.Add("success", false);
                }
                res.Add("method", "ParaGetNicknameCallBack");
                res.Add("data", JsonConvert.SerializeObject(res_temp));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetNickname:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res);
        }

        /// <summary>
        /// args[1] goes to DelWechat. On code "0", the reply's settings.list is returned as data,
        /// parsed as an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaDelWechat(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.DelWechat(args[1].ToString());
                if (obj3["code"].ToString() == "0")
                {
                    res_temp.Add("data", JArray.Parse((obj3["settings"]["list"]).ToString()));
                    res_temp.Add("success", true);
                }
                else
                {
                    res_temp.Add("success", false);
                }
                res.Add("method", "ParaDelWechatCallBack");
                res.Add("data", JsonConvert.SerializeObject(res_temp));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaDelWechat:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res);
        }

        /// <summary>
        /// count is read from the top level of the reply, while list comes from settings. On code
        /// "0" both must be present, or a null access throws and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetDaySummary(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetDaySummary(args[1].ToString());
                if (obj3["code"].ToString() == "0")
                {
                    res.Add("count", (obj3["count"]).ToString());
                    res.Add("list", JArray.Parse((obj3["settings"]["list"]).ToString()));
                    res.Add("success", true);
                }
                else
                {
                    res.Add("success", false);
                }
                res_temp.Add("method", "ParaGetDaySummaryCallBack");
                res_temp.Add("data", JsonConvert.SerializeObject(res));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetDaySummary:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res_temp);
        }

        /// <summary>
        /// Success is read from the reply's success field rather than code. A JSON boolean true
        /// prints as "True" through ToString and passes, but a string "true" does not match. error,
        /// total and totalPage are copied as strings, and list is parsed again as an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetflowing(List<string> args)
        {
            JObject res = new JObject();
            JObject res_temp = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.Getflowing(args[1].ToString());
                if (obj3["success"].ToString() == "True")
                {
                    res_temp.Add("error", (obj3["settings"]["error"]).ToString());
                    res_temp.Add("list", JArray.Parse((obj3["settings"]["list"]).ToString()));
                    res_temp.Add("total", (obj3["settings"]["total"]).ToString());
                    res_temp.Add("totalPage", (obj3["settings"]["totalPage"]).ToString());
                    res_temp.Add("success", true);
                }
                else
                {
                    res_temp.Add("success", false);
                }
                res.Add("method", "ParaGetflowingCallBack");
                res.Add("data", JsonConvert.SerializeObject(res_temp));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetflowing:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(res);
        }

        /// <summary>
        /// args[1] is the date handed to ExportKeyword. The envelope is built after the try, so
        /// even after an exception the page still gets ParaExportSummaryCallBack, with data "{}" or
        /// whatever was added before the throw. Only the exception's Message is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaExportSummary(List<string> args,frmMain fm)
        {
            JObject obj = new JObject();
            SettingsManage settingsManage = new SettingsManage();
            try
            {
                string date = args[1];
                // Invoke runs the dialog and the export on the UI thread and blocks until both
                // finish, so obj is filled before the envelope is built. An exception inside the
                // lambda comes back through Invoke to the catch below.
                fm.Invoke(new Action(() => {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // The filter offers .xls, .xlsx and all files. The chosen path goes to
                    // ExportKeyword unchanged, whichever filter was picked.
                    saveFileDialog.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
                    saveFileDialog.RestoreDirectory = true;

                    bool boolStatus = saveFileDialog.ShowDialog() == DialogResult.OK;
                    if (boolStatus)
                    {
                        // The result must be a JObject, or the cast throws. code 0 means
                        // ExportKeyword reported "0", 1 means any other code it reported, and 2
                        // below means the dialog was cancelled.
                        JObject jobject = (JObject)settingsManage.ExportKeyword(date, saveFileDialog.FileName);
                        if (jobject["code"].ToString() == "0")
                        {
                            obj.Add("code", 0);
                        }
                        else
                        {
                            obj.Add("code", 1);
                        }
                    }
                    else
                    {
                        obj.Add("code", 2);
                    }
                }));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para_ParaExportSummary" + exception.Message);

            }

            JObject res = new JObject();
            res.Add("method", "ParaExportSummaryCallBack");
            res.Add("data", JsonConvert.SerializeObject(obj));
            return JsonConvert.SerializeObject(res);

        }

        /// <summary>
        /// The dialog runs synchronously through Invoke. The lambda writes fileName and fileExt, so
        /// they are read only after Invoke returns. success is the string "true" or "false", not a
        /// JSON boolean, and errormsg is always empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string OpenImgFile(List<string> args,frmMain fm)
        {
            JObject obj = new JObject();

            try
            {
                string fileName ="";
                string fileExt = "";

                fm.Invoke(new Action(() => {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    // Only the exact lower-case text "swf" selects the wider filter, which adds
                    // *.swf.
                    if (args[1].ToString() == "swf")
                    {
                        openFileDialog.Filter = "图片文件|*.jpg;*.png;*.gif;*.jpeg;*.swf";
                    }
                    else
                    {
                        openFileDialog.Filter = "图片文件|*.jpg;*.png;*.gif;*.jpeg";
                    }
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        fileName = openFileDialog.FileName;
                        fileExt = Path.GetExtension(fileName);
                    }
                }));

                // fileName is set only when the dialog returns OK, so an empty value here means it
                // was cancelled.
                if (string.IsNullOrEmpty(fileName))
                {
                    JObject obj2 = new JObject();
                    obj2.Add("success", "false");
                    obj2.Add("errormsg", "");
                    obj.Add("method", "OpenImgFileCallBack");
                    obj.Add("data", JsonConvert.SerializeObject(obj2));
                }
                else
                {
                    JObject obj3 = new JObject();
                    obj3.Add("success", "true");
                    obj3.Add("errormsg", "");
                    // For C:\My Pics\a.png the encoding gives C%3a%5cMy+Pics%5ca.png, and the
                    // replace makes it C%3a%5cMy%20Pics%5ca.png. A real plus stays %2b. UrlDecode
                    // in ParaUploadImage turns either form back into the path.
                    obj3.Add("filename", HttpUtility.UrlEncode(fileName).Replace("+", "%20"));
                    // The extension keeps its leading dot, for example ".png", and encoding leaves
                    // it unchanged.
                    obj3.Add("fileext", HttpUtility.UrlEncode(fileExt));
                    obj.Add("method", "OpenImgFileCallBack");
                    obj.Add("data", JsonConvert.SerializeObject(obj3));
                }
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-OpenImgFile:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// args[1] must be JSON with URL-encoded filepath and filename. Both are decoded before
        /// UploadImage, so %20 and '+' in them become spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaUploadImage(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                string filepath = HttpUtility.UrlDecode(jdata["filepath"].ToString());
                string filename = HttpUtility.UrlDecode(jdata["filename"].ToString());
                JObject obj3 = manage.UploadImage(filepath, filename);
                obj2.Add("method", "ParaUploadImageCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaUploadImage:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] is a '|'-separated id list passed to GetContack: "3|7" gives ["3","7"], and
        /// empty text gives one empty id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetCustomerCards(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                string qrids = args[1].ToString();
                List<string> qrid = new List<string>();
                foreach (var i in qrids.Split('|'))
                {
                    qrid.Add(i);
                }
                JObject obj3 = manage.GetContack(qrid);
                obj2.Add("method", "ParaGetCustomerCardsCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetCustomerCards:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] is URL-decoded before SaveBindDomain, so '+' arrives as a space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaBindDomain_Save(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.SaveBindDomain(HttpUtility.UrlDecode(args[1].ToString()));
                obj2.Add("method", "ParaBindDomain_SaveCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBindDomain_Save:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// GetOperators runs before the try, so an exception from it is not caught here and reaches
        /// the caller. opt "GetDepartment" lists Serverkind rows whose lng column equals lng, as
        /// "id,name" records. "GetPersonnel" lists every Operators row as "id,name,Serverkind". Any
        /// other opt leaves strResData empty. opt is echoed back in the callback data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetOperators(List<string> args)
        {
            JObject obj2 = new JObject();
            OperatorsDS_Ext res = null;
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            res = manage.GetOperators(); 
            try
            {
                string temp = args[1].ToString();
                // For "GetDepartment|1", opt is "GetDepartment" and lng is "1". Text without '|'
                // throws at [1], and the exception is caught with only its Message logged.
                string opt = temp.Split('|')[0];
                string lng = temp.Split('|')[1];
                string resdata = string.Empty;
                switch (opt)
                {
                    case "GetDepartment":
                        if (null!=res && res.Serverkind != null)
                        {
                            // Single quotes in lng are doubled so the value stays one string
                            // literal in the DataTable filter: lng a'b gives lng='a''b'.
                            System.Data.DataRow[] dtDepartment = res.Serverkind.Select("lng='" + lng.Replace("'", "''") + "'");
                            foreach (System.Data.DataRow dr in dtDepartment)
                            {
                                resdata = resdata + "|" + HttpUtility.UrlEncode(dr["id"]?.ToString() + "," + dr["name"]?.ToString());
                            }
                            if (resdata.Length > 0)
                                resdata = resdata.Remove(0, 1);
                        }
                        break;
                    case "GetPersonnel":
                        if (res != null && res.Operators != null)
                        {
                            System.Data.DataRow[] datarow = res.Operators.Select("");
                            // The Length check only skips the loop. With no rows, resdata stays
                            // empty either way.
                            if (datarow.Length > 0)
                            {
                                foreach (System.Data.DataRow dr in datarow)
                                {
                                    resdata = resdata + "|" + HttpUtility.UrlEncode(dr["id"]?.ToString() + "," + dr["name"]?.ToString() + "," + dr["Serverkind"]?.ToString());
                                }
                                if (resdata.Length > 0)
                                    resdata = resdata.Remove(0, 1);
                            }
                        }
                        break;
                    default:
                        break;
                }
                // UrlEncode writes a space as '+' and a literal plus as %2b. These two
                // replacements, in this order, give %20 for spaces and a bare '+' for real plus
                // signs: "A+B C" encodes to A%2bB+C, becomes A%2bB%20C, then A+B%20C. Swapping the
                // two lines would turn the restored plus into %20.
                resdata = resdata.Replace("+", "%20");
                resdata = resdata.Replace("%2b", "+");
                obj3.Add("opt", opt);
                obj3.Add("strResData", resdata);
                obj2.Add("method", "ParaGetOperatorsCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para_ParaGetOperators" + exception.Message);
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Reads no arguments. It wraps the result of GetPageTitle for ParaGetPageTitleCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetPageTitle(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetPageTitle();
                obj2.Add("method", "ParaGetPageTitleCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetPageTitle:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to SavePageTitle, without URL-decoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaSetPageTitle(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.SavePageTitle(args[1].ToString());
                obj2.Add("method", "ParaSetPageTitleCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaSetPageTitle:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to GetLkb and answers under ParaGetLKBAuthCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetLKBAuth(List<string> args)
        {
            JObject obj2 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject obj3 = manage.GetLkb(args[1].ToString());
                obj2.Add("method", "ParaGetLKBAuthCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetLKBAuth:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Posts a get_swtchatip request and returns nothing. args[1] is sent as limitcount, as a
        /// string, and the message names Get_SwtchatipCallBack as its callback function. It builds
        /// the message the same way as Self_Set_visitortype: compact inner JSON in text, outer JSON
        /// in msgtext, and sendid from the main window handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParaGetSwtchatip(List<string> args)
        {
            try
            {
                JObject jsonobj = new JObject();
                jsonobj["action"] = "get_swtchatip";
                JObject jsonobj2 = new JObject();
                jsonobj2.Add("siteid", PeldaRio.SITEID);
                jsonobj2.Add("userid", PeldaRio.USERID);
                jsonobj2.Add("limitcount", args[1].ToString());
                jsonobj["text"] = jsonobj2.ToString(Formatting.None, new JsonConverter[0]);
                ProcessMessage message = new ProcessMessage();
                message.msgtype = "LRSystemConfig";
                message.msgtext = JsonConvert.SerializeObject(jsonobj);
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                message.callbackfunction = "Get_SwtchatipCallBack";
                SendProcessMessage.Send(message);
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetSwtchatip:" + exception.ToString());
            }
        }

        /// <summary>
        /// Posts set_chattype with args[1] as chattype. It builds the message like the other
        /// senders but leaves callbackfunction unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Para_SetChatType(List<string> args)
        {
            try
            {
                JObject jsonobj = new JObject();
                jsonobj["action"] = "set_chattype";
                JObject jsonobj2 = new JObject();
                jsonobj2.Add("siteid", PeldaRio.SITEID);
                jsonobj2.Add("userid", PeldaRio.USERID);
                jsonobj2.Add("chattype", args[1]);
                jsonobj["text"] = jsonobj2.ToString(Formatting.None, new JsonConverter[0]);
                ProcessMessage message = new ProcessMessage();
                message.msgtype = "LRSystemConfig";
                message.msgtext = JsonConvert.SerializeObject(jsonobj);
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(message);
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_SetChatType:" + exception.ToString());
            }
        }

        /// <summary>
        /// Ignores args. The inner object holds PeldaRio.ISFORCEWXBIND as isforcewxbind and the
        /// GetUser result, added directly as data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaGetUser(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject res = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                res.Add("isforcewxbind", PeldaRio.ISFORCEWXBIND);
                res.Add("data", manage.GetUser());
                obj2.Add("method", "ParaGetUserCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(res));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaGetUser:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must be JSON with phone, pwd and uname. Values are passed as their ToString text
        /// without URL-decoding. A missing key throws on null, so "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaAddUser(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.AddUser(jdata["phone"].ToString(), jdata["pwd"].ToString(), jdata["uname"].ToString());
                obj2.Add("method", "ParaAddUserCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaAddUser:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// args[1] must be JSON with phone. A missing phone throws on null, and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaDeleteUser(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.DeleteUser(jdata["phone"].ToString());
                obj2.Add("method", "ParaDeleteUserCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaDeleteUser:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes phone, oldpwd and newpwd from the args[1] JSON, in that order. Any missing key
        /// makes the call fail with "{}".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaUpdatePwd(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.UpdatePwd(jdata["phone"].ToString(), jdata["oldpwd"].ToString(), jdata["newpwd"].ToString());
                obj2.Add("method", "ParaUpdatePwdCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaUpdatePwd:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes phone and pwd from the args[1] JSON to ResetPwd. Any missing key makes the call
        /// fail with "{}".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaResetPwd(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.ResetPwd(jdata["phone"].ToString(), jdata["pwd"].ToString());
                obj2.Add("method", "ParaResetPwdCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaResetPwd:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes oldphone, phone and uname from the args[1] JSON to UpdateUser, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaUpdateUser(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.UpdateUser(jdata["oldphone"].ToString(), jdata["phone"].ToString(), jdata["uname"].ToString());
                obj2.Add("method", "ParaUpdateUserCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaUpdateUser:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// iswxverify goes through Convert.ToInt32, so an absent key becomes 0 instead of failing,
        /// while 1 or "1" gives 1. Non-numeric text throws, and "{}" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaUpdateUserWX(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.UpdateUserWX(jdata["phone"].ToString(), Convert.ToInt32(jdata["iswxverify"]));
                obj2.Add("method", "ParaUpdateUserWXCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaUpdateUserWX:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes phone from the args[1] JSON to DeleteWXBind. A missing phone yields "{}".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaDeleteWXBind(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.DeleteWXBind(jdata["phone"].ToString());
                obj2.Add("method", "ParaDeleteWXBindCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaDeleteWXBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// isforcewxbind is converted as in ParaUpdateUserWX, so an absent key becomes 0. The reply
        /// is sent under ParaUpdateAccountWxBindCallBack, which differs from this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string UpdateAccounWxBind(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                JObject jdata = JObject.Parse(args[1].ToString());
                obj3 = manage.UpdateAccountisforceWxBind(Convert.ToInt32(jdata["isforcewxbind"]));
                obj2.Add("method", "ParaUpdateAccountWxBindCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-UpdateAccounWxBind:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Reads no arguments. The callback name drops the underscore that appears in the method
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaBaiduXYLSecurityData_Get(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                obj3 = manage.BaiduXYLSecurityData_Get();
                obj2.Add("method", "ParaBaiduXYLSecurityDataGetCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBaiduXYLSecurityData_Get:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to the matching SettingsManage setter. As with the getter, the
        /// callback name drops the method name's underscore.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ParaBaiduXYLSecurityData_Set(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                obj3 = manage.BaiduXYLSecurityData_Set(args[1].ToString());
                obj2.Add("method", "ParaBaiduXYLSecurityDataSetCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-ParaBaiduXYLSecurityData_Set:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }

        /// <summary>
        /// Passes args[1] unchanged to the SettingsManage method of the same name. The callback is
        /// this method's name followed by CallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Para_BaiduXYLCommonConfigData(List<string> args)
        {
            JObject obj2 = new JObject();
            JObject obj3 = new JObject();
            SettingsManage manage = new SettingsManage();
            try
            {
                obj3 = manage.Para_BaiduXYLCommonConfigData(args[1].ToString());
                obj2.Add("method", "Para_BaiduXYLCommonConfigDataCallBack");
                obj2.Add("data", JsonConvert.SerializeObject(obj3));
            }
            catch (Exception exception)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_BaiduXYLCommonConfigData:" + exception.ToString());
            }
            return JsonConvert.SerializeObject(obj2);
        }
    }
}
