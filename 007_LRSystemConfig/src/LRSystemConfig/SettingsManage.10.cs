/*
 * Implements account settings calls on a partial SettingsManage class. The first two methods build
 * an "act" plus "info" JSON request, send it to PeldaRio.SWT_INTERNAL_SERVER through HttpHelper,
 * and return a JObject with success and msg. Both read the account id and sn from PeldaRio. Only a
 * result code of 0 counts as success, and only then does UpdateAccountisforceWxBind change
 * PeldaRio.ISFORCEWXBIND and write an operation log. The two BaiduXYLSecurityData methods do not
 * call the server directly: they turn a JSON string from another helper into a numeric code and
 * msg for the caller.
 */
using System;
using System.Web;
using System.Net.Sockets;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace LRSystemConfig
{
    /// <summary>
    /// 设置管理
    /// </summary>
    public partial class SettingsManage
    {
        /// <summary>
        ///  解绑微信与账户的绑定关系方法
        /// </summary>
        /// <param name="phone">用户账户</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject DeleteWXBind(string phone)
        {
            // msg stays empty except when the server reply is empty; success stays false unless
            // resultcode is 0.
            string msg = "";
            bool success = false;

            JObject res = new JObject();
            JObject data = new JObject();

            try
            {
                data.Add("act", "delete_wxverify");

                JObject paramObj = new JObject();
                // The admin account and sn come from the current login in PeldaRio, while phone
                // names the account being unbound.
                paramObj.Add("adminphone", PeldaRio.ACCOUNTUSERID);//管理员账号
                paramObj.Add("sn", PeldaRio.ACCOUNTSN);
                paramObj.Add("phone", phone);//要解绑微信的账号

                // The serialized parameters pass through TorvoNo.EnString, keyed by the same
                // action name used in "act", and the result goes into "info".
                data.Add("info", TorvoNo.EnString(paramObj.ToString(Formatting.None), "delete_wxverify", EnumTorvoNoKey.NewSwtKey));

                string str = data.ToString(Formatting.None);

                string url = PeldaRio.SWT_INTERNAL_SERVER;
                string result = HttpHelper(url, str, false);
                // An empty reply only sets msg here. Parsing it next gives no object, so control
                // reaches the catch, which returns success false with this network message.
                if (result.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                // resultcode is compared as text, so both a JSON number 0 and a string "0" give
                // "0" and count as success. Any other value, such as 1, is logged with its code.
                bool resbool = jo["resultcode"].ToString()==0.ToString() ? true : false;

                if (!resbool)
                {
                    ("SettingsManage-DeleteWXBind:r=" + jo["resultcode"].ToString()).ExceLogAppend();
                }
                else
                {
                    success = true;
                }
                // Both keys are added on every path, including the catch below, so callers can
                // always read success and msg.
                res.Add("success", success);
                res.Add("msg", msg);
            }
            catch (Exception ex)
            {
                res.Add("success", success);
                res.Add("msg", msg);
                ("SettingsManage-DeleteWXBind:" + ex.ToString()).ExceLogAppend();
            }

            return res;
        }

        /// <summary>
        /// 强制绑定微信号码方法
        /// </summary>
        /// <param name="isforcewxbind">账户是否需要绑定微信号码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject UpdateAccountisforceWxBind(int isforcewxbind)
        {
            string msg = "";
            bool success = false;

            JObject res = new JObject();
            JObject data = new JObject();

            try
            {
                data.Add("act", "updateaccountisforcewxbind");

                JObject paramObj = new JObject();
                paramObj.Add("phone", PeldaRio.ACCOUNTUSERID);
                paramObj.Add("sn", PeldaRio.ACCOUNTSN);
                // The flag is sent exactly as passed in; only the local copy below is reduced to a
                // boolean.
                paramObj.Add("isforcewxbind", isforcewxbind);

                data.Add("info", TorvoNo.EnString(paramObj.ToString(Formatting.None), "updateaccountisforcewxbind", EnumTorvoNoKey.NewSwtKey));

                string str = data.ToString(Formatting.None);

                string url = PeldaRio.SWT_INTERNAL_SERVER;
                string result = HttpHelper(url, str, false);
                if (result.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                bool resbool = jo["resultcode"].ToString()==0.ToString() ? true : false;
                // Any nonzero value counts as on. For example, 2 gives true and 0 gives false.
                bool operval = isforcewxbind == 0 ? false : true;
                if (resbool == false)
                {
                    ("SettingsManage-UpdateAccountisforceWxBind:r=" + jo["resultcode"].ToString()).ExceLogAppend();
                }
                else
                {
                    success = true;
                    //记录操作历史
                    JObject jmsg = new JObject();
                    // The log entry records the raw integer sent, not the boolean stored locally.
                    jmsg.Add("action", "set_company_isforcewxbind");
                    jmsg.Add("text", isforcewxbind);
                    // The local flag changes only after the server accepts the change, so a failed
                    // request leaves PeldaRio.ISFORCEWXBIND as it was.
                    if (operval)
                        PeldaRio.ISFORCEWXBIND = true;
                    else
                        PeldaRio.ISFORCEWXBIND = false;
                    ProcessMessage processmessage = new ProcessMessage();
                    processmessage.msgtype = "LRSystemConfig";
                    processmessage.msgtext = jmsg.ToString();
                    // sendid is built from the current timestamp passed through ChgDig.
                    processmessage.sendid = ChgDig(DateTimeNowTimeStamp()).ToString();
                    LRProcessMessage.Process_WriteLog(processmessage);
                }
                res.Add("success", success);
                res.Add("msg", msg);
            }
            catch (Exception ex)
            {
                res.Add("success", success);
                res.Add("msg", msg);
                ("SettingsManage-UpdateAccountisforceWxBind:" + ex.ToString()).ExceLogAppend();
            }

            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject BaiduXYLSecurityData_Get()
        {
            JObject res = new JObject();
            try
            {
                // The codes returned are 0 for ok, 1 for a blank source, 2 for unparseable JSON, 3
                // for a missing or false success, 4 for an unexpected error, and 5 for empty data.
                string resdata = FinancingSecurityData_Get();
                if (resdata.DnIsBlank())
                {
                    res.Add("code", 1);
                    res.Add("msg", "nodata");
                }
                else
                {
                    JObject resdataobj = new JObject();
                    try
                    {
                        // A reply that is valid JSON but not an object, such as "[1]", fails this
                        // cast and lands in the inner catch as code 2. The text "null" gives a
                        // null object and ends as code 3.
                        resdataobj = (JObject)JsonConvert.DeserializeObject(resdata);
                        if (resdataobj != null && resdataobj["success"] != null && resdataobj["success"].TrimBoolean())
                        {
                            //之所以要加这个判断是为了兼容目前接口有些会出现空数据时直接返回"{}"，这种情况时会有问题
                            if (resdataobj["data"] != null && !resdataobj["data"].TrimTrimEnter().DnIsBlank() && resdataobj["data"].TrimTrimEnter() != "{}")
                            {
                                res.Add("code", 0);
                                res.Add("msg", "ok");
                                // The data token is passed through as is, without further checks
                                // on its shape.
                                res.Add("data", resdataobj["data"]);
                            }
                            else
                            {
                                res.Add("code", 5);
                                res.Add("msg", "dataempty");
                            }
                        }
                        else
                        {
                            res.Add("code", 3);
                            res.Add("msg", "changedatanodata");
                        }
                    }
                    catch
                    {
                        res.Add("code", 2);
                        res.Add("msg", "changedataerr");
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add("code", 4);
                res.Add("msg", "error");
                ("SettingsManage-BaiduXYLSecurityData_Get:" + ex.ToString()).ExceLogAppend();
            }
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject BaiduXYLSecurityData_Set(string paramData)
        {
            JObject res = new JObject();
            try
            {
                // A blank parameter returns early with code 5, which this method uses for a
                // parameter error, not empty data as in the Get method.
                if (paramData.DnIsBlank())
                {
                    res.Add("code", 5);
                    res.Add("msg", "paramerr");
                    return res;
                }
                // TorvoNo.DeStringRetJson turns the incoming parameter into a JSON string, and
                // only its success field decides the outcome.
                string resdata = TorvoNo.DeStringRetJson(paramData);
                if (resdata.DnIsBlank())
                {
                    res.Add("code", 1);
                    res.Add("msg", "nodataerr");
                }
                else
                {
                    JObject resdataobj = new JObject();
                    try
                    {
                        resdataobj = (JObject)JsonConvert.DeserializeObject(resdata);
                        // Only a success value that TrimBoolean reads as true gives code 0. A
                        // missing field or a null object gives code 3.
                        if (resdataobj != null && resdataobj["success"] != null && resdataobj["success"].TrimBoolean())
                        {
                            res.Add("code", 0);
                            res.Add("msg", "ok");
                        }
                        else
                        {
                            res.Add("code", 3);
                            res.Add("msg", "setdataerr");
                        }
                    }
                    catch
                    {
                        // Parse and cast failures are caught here, so they never reach the outer
                        // handler's log and return code 2 instead of 4.
                        res.Add("code", 2);
                        res.Add("msg", "changedataerr");
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add("code", 4);
                res.Add("msg", "error");
                ("SettingsManage-BaiduXYLSecurityData_Set:" + ex.ToString()).ExceLogAppend();
            }
            return res;
        }
    }
}
