/*
 * Answers requests from the embedded browser page about authorization and KF accounts. Each method
 * gets a result from the main server, either through MainServerHelper or a direct form post, and
 * turns its code into a pass flag and a message. It then replies by running a script call named
 * after the method plus Result. Code 0 means success; any other code, or an exception, gives
 * isPass false with a message. The reply is built after the try block, so the page gets its
 * callback even when the request or parsing fails.
 */
namespace ObdaRa.Code
{
    using global::System;
    using global::System.IO;
    using Net.HtmlUI.ChromiumCore;
    using ObdaRa;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using System.Runtime.CompilerServices;

    public partial class CefAsyncSetting : JSObject
    {
        /// <summary>
        /// Reads a server reply passed in as JSON rather than calling the server. A null
        /// deserialization result throws at objResult.code and ends in the catch with isPass false.
        /// isClientErr is only raised on success, when the info text contains a fixed marker
        /// phrase, so the page can tell that case apart from a plain pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsAuthOK(string clientToken)
        {
            JObject data = new JObject();
            string msg = "";
            bool isClientErr = false;
            bool isPass = false;

            try
            {
                var objResult = JsonConvert.DeserializeObject<MainServerResultItem>(clientToken);
                // isPass is set before info is read, so an exception from info.ToString keeps
                // isPass as computed here while msg takes the fixed error text.
                isPass = objResult.code == 0;
                if (!isPass)
                {
                    msg = objResult.info.ToString();
                }
                else if (objResult.info.ToString().Contains("代理客户端"))
                {
                    isClientErr = true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, from parsing or a null reply, gets the same fixed message; the
                // exception itself goes only to ErrorLog under the method name.
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "IsAuthOK");
            }

            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("isClientErr", FormValueSetting.FormatBool(isClientErr));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            // Sends the reply as one compact JSON object inside IsAuthOKResult(...), with keys in
            // the order isPass, isClientErr, msg, because JObject keeps insertion order.
            m_ParentForm.ExecScript("IsAuthOKResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }

        /// <summary>
        /// Fetches the account list through MainServerHelper. On success the info text goes out
        /// under items, and on failure it becomes msg, so the page sees items only when isPass is
        /// set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetKFAccountList()
        {
            JObject data = new JObject();
            string msg = "";
            bool flag = false;

            try
            {
                var objResult = MainServerHelper.GetKFAccounts();
                flag = objResult.code == 0;
                bool flag2 = !flag;
                if (flag2)
                {
                    msg = objResult.info.ToString();
                }
                else
                {
                    data.Add("items", FormValueSetting.FormatStr(objResult.info.ToString()));
                }
            }
            catch (System.Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "GetKFAccountList");
            }

            data.Add("isPass", FormValueSetting.FormatBool(flag));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript("GetKFAccountListResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }

        /// <summary>
        /// Posts a form straight to the data server: the stored client token, then platform and
        /// KFAccount from the page's request. A missing key in jOData casts to a null string rather
        /// than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddKFAccount(JObject jOData)
        {
            JObject data = new JObject();
            string msg = "";
            bool isPass = false;

            try
            {
                MainServerResultItem objResult = new MainServerResultItem();
                HttpClass objHttp = new HttpClass { CharSet = 2 };

                objHttp.GetSetVal("token", MainServerHelper.ClientToken);
                objHttp.GetSetVal("platform", (string)jOData["platform"]);
                objHttp.GetSetVal("KFAccount", (string)jOData["KFAccount"]);

                string filePath = (string)jOData["filePath"];
                // File.Exists returns false for a null, empty or absent path, so the file field is
                // optional and a bad path is skipped rather than failing the request.
                if (File.Exists(filePath))
                {
                    objHttp.AddFile("file", filePath);
                }

                // The action is chosen by the act query value on ClientAPI.aspx, and the response
                // body is parsed into the same result shape as the other calls.
                string response = (string)objHttp.Post_String(MainServerHelper.DataServer + "/ClientAPI.aspx?act=addKFAccount");
                objResult = JsonConvert.DeserializeObject<MainServerResultItem>(response);

                isPass = objResult.code == 0;
                // Codes -2 and -1 get fixed messages, for an expired login and a general failure.
                // Any other nonzero code shows the server's info text; for example, code 3 with
                // info "x" gives msg "x".
                if (!isPass)
                {
                    if (objResult.code == -2)
                    {
                        msg = "登录已失效，请重新登录";
                    }
                    else if (objResult.code == -1)
                    {
                        msg = "操作失败";
                    }
                    else
                    {
                        msg = objResult.info.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "AddKFAccount");
            }

            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript("AddKFAccountResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }

        /// <summary>
        /// Builds the same form post as AddKFAccount plus an id field, sends it to
        /// act=updateKFAccount, and replies through UpdateKFAccountResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateKFAccount(JObject jOData)
        {
            JObject data = new JObject();
            string msg = "";
            bool isPass = false;

            try
            {
                MainServerResultItem objResult = new MainServerResultItem();
                HttpClass objHttp = new HttpClass { CharSet = 2 };

                objHttp.GetSetVal("token", MainServerHelper.ClientToken);
                objHttp.GetSetVal("platform", (string)jOData["platform"]);
                objHttp.GetSetVal("id", (string)jOData["id"]);
                objHttp.GetSetVal("KFAccount", (string)jOData["KFAccount"]);

                string filePath = (string)jOData["filePath"];
                if (File.Exists(filePath))
                {
                    objHttp.AddFile("file", filePath);
                }

                string response = (string)objHttp.Post_String(MainServerHelper.DataServer + "/ClientAPI.aspx?act=updateKFAccount");
                objResult = JsonConvert.DeserializeObject<MainServerResultItem>(response);

                isPass = objResult.code == 0;
                if (!isPass)
                {
                    if (objResult.code == -2)
                    {
                        msg = "登录已失效，请重新登录";
                    }
                    else if (objResult.code == -1)
                    {
                        msg = "操作失败";
                    }
                    else
                    {
                        msg = objResult.info.ToString();
                    }
                }

                isPass = objResult.code == 0;
                if (!isPass)
                {
                    msg = objResult.info.ToString();
                }
            }
            catch (Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "UpdateKFAccount");
            }

            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript("UpdateKFAccountResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }

        /// <summary>
        /// Passes the page's request object unchanged to MainServerHelper.DeleteKFAccount; only
        /// isPass and msg come back, with no data on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteKFAccount(JObject jOData)
        {
            JObject data = new JObject();
            string msg = "";
            bool isPass = false;

            try
            {
                MainServerResultItem objResult = MainServerHelper.DeleteKFAccount(jOData);
                isPass = objResult.code == 0;
                bool flag = !isPass;
                if (flag)
                {
                    msg = objResult.info.ToString();
                }
            }
            catch (System.Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "DeleteKFAccount");
            }

            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript("DeleteKFAccountResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }

        /// <summary>
        /// Passes the page's request object to MainServerHelper.GetKFAccountUrl. Like
        /// GetKFAccountList, it returns the info text under items only on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetKFAccountUrl(JObject jOData)
        {
            JObject data = new JObject();
            string msg = "";
            bool isPass = false;

            try
            {
                MainServerResultItem objResult = MainServerHelper.GetKFAccountUrl(jOData);
                isPass = objResult.code == 0;
                bool flag2 = !isPass;
                // flag2 is the negated pass flag, so this branch is the success path.
                if (!flag2)
                {
                    data.Add("items", FormValueSetting.FormatStr(objResult.info.ToString()));
                }
                else
                {
                    msg = objResult.info.ToString();
                }
            }
            catch (System.Exception ex)
            {
                msg = "客户端验证异常，退出程序";
                ErrorLog.AddErrorLog(ex, "GetKFAccountUrl");
            }

            // When items is present, it precedes isPass and msg in the serialized object, because
            // keys keep the order in which they were added.
            data.Add("isPass", FormValueSetting.FormatBool(isPass));
            data.Add("msg", FormValueSetting.FormatStr(msg));
            m_ParentForm.ExecScript("GetKFAccountUrlResult(" + JsonConvert.SerializeObject(data, Formatting.None, new JsonConverter[0]) + ")", "cmd");
        }
    }
}
