/*
 * Sends account-management requests to the internal server: changing a user's password, resetting
 * a member's password, updating a member's phone and name, and setting a member's WeChat-verify
 * flag. Each public method builds an "info" JObject and passes its string fields through
 * LRString.EnFilterSpecialStr. It then serializes info compactly, encodes it with TorvoNo.EnString
 * using the action name and EnumTorvoNoKey.NewSwtKey, and places it beside an "act" field. The
 * request is posted through LRHttpHelper.HttpPost to PeldaRio.SWT_INTERNAL_SERVER, and a reply
 * "resultcode" of 0 counts as success. ResetPwd, UpdateUser and UpdateUserWX read the
 * administrator identity from PeldaRio.ACCOUNTUSERID and PeldaRio.ACCOUNTSN, so those must be set
 * before calling them; every method returns a JObject with "success" and "msg" and logs failures
 * through error_log.
 */
using System;
using System.Drawing.Printing;

using System.Windows.Forms;

using System.Data.OleDb;
using System.IO.Ports;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
namespace LRSystemConfig
{
    public partial class SettingsManage
    {

        #region 账号管理

        #region 用户修改密码 updatePwd
        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject UpdatePwd(string phone, string oldpwd, string newpwd)
        {
            // msg stays empty unless the reply was empty, so a caller sees text only for the
            // no-connection case; a server-side rejection comes back as success false with an
            // empty msg.
            string msg = "";
            // success starts false and is set true only after resultcode matches 0, so any
            // exception before that point yields false.
            bool success = false;
            JObject paraJO = new JObject();
            JObject retJO = new JObject();
            try
            {
                //1.参数去特殊字符
                paraJO.Add("act", LRString.EnFilterSpecialStr("updatepwd"));
                // info holds the fields that get encoded; only the outer "act" travels as plain
                // filtered text.
                JObject info = new JObject();
                info.Add("phone", LRString.EnFilterSpecialStr(phone));
                // Both passwords are replaced by the LRSecure.Md5 result before filtering, so the
                // request carries that output rather than the raw arguments.
                info.Add("oldpwd", LRString.EnFilterSpecialStr(LRSecure.Md5(oldpwd)));
                info.Add("newpwd", LRString.EnFilterSpecialStr(LRSecure.Md5(newpwd)));
                // The string passed to EnString is the same one used for "act", and the encoded
                // result is filtered again before it is stored under "info".
                paraJO.Add("info", LRString.EnFilterSpecialStr(TorvoNo.EnString(info.ToString(Formatting.None), "updatepwd", EnumTorvoNoKey.NewSwtKey)));

                // 2.提交服务器返回数据
                var paradata = paraJO.ToString(Formatting.None);
                var ipport = PeldaRio.SWT_INTERNAL_SERVER;
                // The compact outer JSON, holding act and the encoded info, is the whole POST
                // body.
                var s = new LRHttpHelper().HttpPost(ipport, paradata, false);
                // 2.1.检查返回空，解析返回的Json字符串为json对象格式
                JObject resokJO;
                bool resultok;
                // An empty reply sets the network-error text but does not return; parsing an empty
                // string gives null, so the resultcode lookup throws and the catch block returns
                // success false with this message.
                if (s.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                resokJO = (JObject)JsonConvert.DeserializeObject(s);
                // The token's text form is compared with "0"; if the reply has no "resultcode"
                // key, the indexer gives null, ToString throws, and the catch block handles it.
                resultok = LRString.Equal(resokJO["resultcode"].ToString(), 0.ToString());
                // 2.2.根据返回结果做后续处理
                if (resultok)
                {
                    success = true;
                }
                else
                {
                    // Only the resultcode is logged; msg is left empty, so the caller gets no
                    // reason text for a rejection.
                    error_log("SettingsManage-UpdatePwd:r=" + resokJO["resultcode"]);
                }
                // On the normal path the result always carries exactly these two keys.
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
            }
            catch (Exception e)
            {
                // The catch block returns the same two fields, so callers can always read success
                // and msg; msg holds the network text only when the reply was empty.
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
                error_log("SettingsManage-UpdatePwd:" + e.ToString());
            }
            return retJO;
        }
        #endregion 用户修改密码

        #region 用户密码重置 ResetPwd
        /// <summary>
        /// 用户密码重置
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject ResetPwd(string phone, string pwd)
        {
            string msg = "";
            bool success = false;
            JObject paraJO = new JObject();
            JObject retJO = new JObject();
            try
            {
                //1.参数去特殊字符
                paraJO.Add("act", LRString.EnFilterSpecialStr("resetpwd"));
                JObject info = new JObject();
                // The administrator's account id and serial number come from PeldaRio rather than
                // from parameters, so the reset is issued under whichever administrator is
                // currently configured.
                info.Add("adminphone", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTUSERID));
                info.Add("sn", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTSN));
                info.Add("phone", LRString.EnFilterSpecialStr(phone));
                // Only the new password is sent, transformed by LRSecure.Md5 as in UpdatePwd; no
                // old password is part of this request.
                info.Add("pwd", LRString.EnFilterSpecialStr(LRSecure.Md5(pwd)));// pwdMd5
                // "resetpwd" is given both as the act and as the EnString action name, following
                // the same pattern as the other methods.
                paraJO.Add("info", LRString.EnFilterSpecialStr(TorvoNo.EnString(info.ToString(Formatting.None), "resetpwd", EnumTorvoNoKey.NewSwtKey)));

                // 2.提交服务器返回数据
                var paradata = paraJO.ToString(Formatting.None);
                var ipport = PeldaRio.SWT_INTERNAL_SERVER;
                var s = new LRHttpHelper().HttpPost(ipport, paradata, false);
                // 2.1.检查返回空，解析返回的Json字符串为json对象格式
                JObject resokJO;
                bool resultok;
                // Same empty-reply handling as UpdatePwd: the message is set and the failing parse
                // sends control to the catch block.
                if (s.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                resokJO = (JObject)JsonConvert.DeserializeObject(s);
                resultok = LRString.Equal(resokJO["resultcode"].ToString(), 0.ToString());
                // 2.2.根据返回结果做后续处理
                if (resultok)
                {
                    success = true;
                }
                else
                {
                    // A non-zero resultcode is logged under this method's tag and the caller
                    // receives success false.
                    error_log("SettingsManage-ResetPwd:r=" + resokJO["resultcode"]);
                }
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
            }
            catch (Exception e)
            {
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
                error_log("SettingsManage-ResetPwd:" + e.ToString());
            }
            return retJO;
        }
        #endregion 用户密码重置

        #region 验证成员手机号 UpdateUser
        /// <summary>
        /// 验证成员手机号
        /// </summary>
        /// <param name="oldphone"></param>
        /// <param name="phone"></param>
        /// <param name="uname"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject UpdateUser(string oldphone, string phone, string uname)
        {
            string msg = "";
            bool success = false;
            JObject paraJO = new JObject();
            JObject retJO = new JObject();
            try
            {
                //1.参数去特殊字符
                paraJO.Add("act", LRString.EnFilterSpecialStr("updateuser"));
                JObject info = new JObject();
                info.Add("adminphone", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTUSERID));
                info.Add("sn", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTSN));
                // oldphone and phone are sent as separate, individually filtered fields together
                // with uname.
                info.Add("oldphone", LRString.EnFilterSpecialStr(oldphone));
                info.Add("phone", LRString.EnFilterSpecialStr(phone));
                info.Add("uname", LRString.EnFilterSpecialStr(uname));
                // The action string "updateuser" is shared by act and the EnString call.
                paraJO.Add("info", LRString.EnFilterSpecialStr(TorvoNo.EnString(info.ToString(Formatting.None), "updateuser", EnumTorvoNoKey.NewSwtKey)));

                // 2.提交服务器返回数据
                var paradata = paraJO.ToString(Formatting.None);
                var ipport = PeldaRio.SWT_INTERNAL_SERVER;
                var s = new LRHttpHelper().HttpPost(ipport, paradata, false);
                // 2.1.检查返回空，解析返回的Json字符串为json对象格式
                JObject resokJO;
                bool resultok;
                if (s.Length == 0)
                {
                    // An empty reply reaches the caller only through the catch block, carrying
                    // this message.
                    msg = "网络异常，无法连接登录服务器！";
                }
                resokJO = (JObject)JsonConvert.DeserializeObject(s);
                resultok = LRString.Equal(resokJO["resultcode"].ToString(), 0.ToString());
                // 2.2.根据返回结果做后续处理
                if (resultok)
                {
                    success = true;
                }
                else
                {
                    error_log("SettingsManage-UpdateUser:r=" + resokJO["resultcode"]);
                }
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
            }
            catch (Exception e)
            {
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
                error_log("SettingsManage-UpdateUser:" + e.ToString());
            }
            return retJO;
        }
        #endregion 验证成员手机号

        #region 用户启用默认微信模板 UpdateUserWX
        /// <summary>
        /// 用户启用默认微信模板
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="iswxverify"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject UpdateUserWX(string phone, int iswxverify)
        {
            string msg = "";
            bool success = false;
            JObject paraJO = new JObject();
            JObject retJO = new JObject();
            try
            {
                //1.参数去特殊字符
                paraJO.Add("act", LRString.EnFilterSpecialStr("setuser_wxverify"));
                JObject info = new JObject();
                info.Add("adminphone", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTUSERID));
                info.Add("sn", LRString.EnFilterSpecialStr(PeldaRio.ACCOUNTSN));
                info.Add("phone", LRString.EnFilterSpecialStr(phone));
                // iswxverify is added as an int without filtering, so it appears as a JSON number
                // inside info, unlike the string fields.
                info.Add("iswxverify", (iswxverify));
                // The action here is "setuser_wxverify", which differs from the method name; the
                // same string is used for act and for EnString.
                paraJO.Add("info", LRString.EnFilterSpecialStr(TorvoNo.EnString(info.ToString(Formatting.None), "setuser_wxverify", EnumTorvoNoKey.NewSwtKey)));

                // 2.提交服务器返回数据
                var paradata = paraJO.ToString(Formatting.None);
                var ipport = PeldaRio.SWT_INTERNAL_SERVER;
                var s = new LRHttpHelper().HttpPost(ipport, paradata, false);
                // 2.1.检查返回空，解析返回的Json字符串为json对象格式
                JObject resokJO;
                bool resultok;
                if (s.Length == 0)
                {
                    // As in the other methods, the empty-reply message is returned by way of the
                    // catch block after the parse fails.
                    msg = "网络异常，无法连接登录服务器！";
                }
                resokJO = (JObject)JsonConvert.DeserializeObject(s);
                resultok = LRString.Equal(resokJO["resultcode"].ToString(), 0.ToString());
                // 2.2.根据返回结果做后续处理
                if (resultok)
                {
                    success = true;
                }
                else
                {
                    // Rejections are logged with the resultcode only; msg stays empty.
                    error_log("SettingsManage-UpdateUserWX:r=" + resokJO["resultcode"]);
                }
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
            }
            catch (Exception e)
            {
                retJO.Add("success", success);
                retJO.Add("msg", LRString.EnFilterSpecialStr(msg));
                error_log("SettingsManage-UpdateUserWX:" + e.ToString());
            }
            // The returned JObject is always newly built here and never null.
            return retJO;
        }
        #endregion 用户启用默认微信模板

        #endregion

    }
}
