/*
 * Three V8 handler methods of the Keyword class each take a JSON string from the first JavaScript
 * argument, post a body to an endpoint under SystemPara.WTBotUrl and report the outcome to a
 * browser frame by running a script. Each body holds the current account id, plus either one value
 * read from the argument object or, in the batch method, the whole argument array. The reply is
 * read as an object with a boolean flag and a message. An empty reply, a false flag or any
 * exception becomes a failure message. The methods share this shape and differ in payload,
 * endpoint, message text and script prefix.
 */
using Net.HtmlUI.ChromiumCore;
using System;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Chromium.WebBrowser;
using System.Windows.Forms;

namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        /// <summary>
        /// Posts the account id and one value from the argument object to the endpoint named by
        /// GetText(34670), then reports a success flag and a message to the page.
        /// </summary>
        private void AddClosepubKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();
            bool success = false;
            string message = "";
            string var_reply = string.Empty;
            try
            {
                // Missing or empty arguments leave var_reply empty. Deserializing an empty string
                // yields null, so the indexer on boardResult throws and the catch block reports
                // the error. An argument that is a JSON array fails the JObject cast in the same
                // way.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    var_reply = e.Arguments[0].ToString();
                }

                JObject boardResult = (JObject)JsonConvert.DeserializeObject(var_reply);

                JObject item = new JObject();
                item[GetText(6762)] = Convert.ToString(GetAccountId(GetCurrentAccount()));
                item[GetText(20800)] = boardResult[GetText(34660)].ToString();

                string json = JsonConvert.SerializeObject(item, Formatting.None);
                string reply = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + GetText(34670), json, 30);
                // An empty reply counts as a failed request: it is logged, a fixed message is set
                // and success stays false.
                if (reply.Length == 0)
                {
                    Validate.WriteLog(GetText(34766));
                    message = GetText(20580);
                }
                else
                {
                    JObject resultPostObj = (JObject)JsonConvert.DeserializeObject(reply);
                    // The flag is parsed from its string form, so a JSON true becomes "True" and
                    // parses. A missing field throws on the null ToString, and a non-boolean
                    // string throws FormatException; both end in the catch block.
                    bool error = !Convert.ToBoolean(resultPostObj[GetText(7704)].ToString());
                    if (error)
                    {
                        Validate.WriteLog(GetText(20622) + resultPostObj[GetText(7722)].ToString());
                        // The server message is compared with one GetText value to choose between
                        // two user messages. Any other server text gets this method's own failure
                        // message.
                        bool need = resultPostObj[GetText(7722)].ToString() == GetText(20632);
                        if (need)
                        {
                            message = GetText(20650);
                        }
                        else
                        {
                            message = GetText(34834);
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }

                // The operation log is written whether the request succeeded or failed, but it is
                // skipped when an exception is thrown earlier.
                AddOperationLog(OperationType.XIUGAI, OperationContent.ZHISHIKU, "");
                result[GetText(7704)] = success;
                result[GetText(7722)] = message;
                // The result uses the same two keys as the server reply. It is serialized and
                // placed between two GetText pieces to form the script run in the named frame.
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(34850) + result.ToString() + GetText(1700));
            }
            catch (Exception ex)
            {
                Validate.WriteLog(ex);
                // Any exception, including malformed JSON in the argument or the reply, sends a
                // ToErrorJson payload with a different script prefix instead of the normal result.
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(1660) + ToErrorJson(GetText(34904)) + GetText(1700));
            }
        }

        /// <summary>
        /// Follows the same steps as AddClosepubKeyword: the same argument field and account id
        /// form the body, but the endpoint, failure text and script prefix differ.
        /// </summary>
        private void DelClosepubKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();
            bool success = false;
            string message = "";
            string var_reply = string.Empty;

            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    var_reply = e.Arguments[0].ToString();
                }

                JObject boardResult = (JObject)JsonConvert.DeserializeObject(var_reply);

                JObject json = new JObject();
                json[GetText(6762)] = Convert.ToString(GetAccountId(GetCurrentAccount()));
                json[GetText(20800)] = boardResult[GetText(34660)].ToString();

                string jsonString = JsonConvert.SerializeObject(json, Formatting.None);
                string reply = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + GetText(34918), jsonString, 30);
                if (reply.Length == 0)
                {
                    Validate.WriteLog(GetText(35014));
                    message = GetText(20580);
                }
                else
                {
                    JObject resultPostObj = (JObject)JsonConvert.DeserializeObject(reply);
                    // flag is true when the server reports failure, which is the inverse of the
                    // reply's boolean field.
                    bool flag = !Convert.ToBoolean(resultPostObj[GetText(7704)].ToString());
                    if (flag)
                    {
                        Validate.WriteLog(GetText(20622) + resultPostObj[GetText(7722)].ToString());
                        bool matched = resultPostObj[GetText(7722)].ToString() == GetText(20632);
                        if (matched)
                        {
                            message = GetText(20650);
                        }
                        else
                        {
                            message = GetText(35082);
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }

                // As in the add handler, this log entry is written after any non-exceptional
                // outcome.
                AddOperationLog(OperationType.XIUGAI, OperationContent.ZHISHIKU, "");
                result[GetText(7704)] = success;
                result[GetText(7722)] = message;
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(35096) + result.ToString() + GetText(1700));
            }
            catch (Exception ex)
            {
                Validate.WriteLog(ex);
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(1660) + ToErrorJson(GetText(35150)) + GetText(1700));
            }
        }

        /// <summary>
        /// Handles a batch. The argument must be a JSON array: JArray.Parse throws on an empty
        /// string or non-array input, which sends the error script.
        /// </summary>
        private void BatchClosePubKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();
            bool success = false;
            string message = "";
            string var_reply = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    var_reply = e.Arguments[0].ToString();
                }

                JArray allQuestions = JArray.Parse(var_reply);

                JObject boardResult = new JObject();
                boardResult[GetText(6762)] = Convert.ToString(GetAccountId(GetCurrentAccount()));
                // The array is serialized to a string and stored as a string value, so it is
                // double-encoded. For example, [{"a":1}] is sent as the string "[{\"a\":1}]" under
                // this key rather than as a nested array.
                boardResult[GetText(20800)] = JsonConvert.SerializeObject(allQuestions, Formatting.None);

                string jsonString = JsonConvert.SerializeObject(boardResult, Formatting.None);
                // The batch request goes to its own endpoint, but empty-reply handling reuses the
                // add handler's log text.
                string reply = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + GetText(35162), jsonString, 30);
                if (reply.Length == 0)
                {
                    Validate.WriteLog(GetText(34766));
                    message = GetText(20580);
                }
                else
                {
                    JObject resultPostObj = (JObject)JsonConvert.DeserializeObject(reply);
                    bool error = !Convert.ToBoolean(resultPostObj[GetText(7704)].ToString());
                    if (error)
                    {
                        Validate.WriteLog(GetText(20622) + resultPostObj[GetText(7722)].ToString());
                        bool matched = resultPostObj[GetText(7722)].ToString() == GetText(20632);
                        if (matched)
                        {
                            message = GetText(20650);
                        }
                        else
                        {
                            message = GetText(34834);
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }

                // No operation log is written here, unlike the two single-item handlers.
                result[GetText(7704)] = success;
                result[GetText(7722)] = message;
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(35262) + result.ToString() + GetText(1700));
            }
            catch (Exception ex)
            {
                Validate.WriteLog(ex);
                // The error payload reuses the same ToErrorJson text as AddClosepubKeyword.
                ExecuteJavascript(GetFrame(GetBrowser(GetChromium(pForm)), GetText(1634)), GetText(1660) + ToErrorJson(GetText(34904)) + GetText(1700));
            }
        }
    }
}
