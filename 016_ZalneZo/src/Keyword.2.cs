/*
 * Turns keyword edit, delete and template-download requests from the embedded Chromium page into
 * work on the host side. The update and delete handlers follow the same sequence: parse the JSON
 * string passed as the first argument, build a request object, post it to the server, map the
 * reply to a success flag and a reason, log the operation locally, then call the page's itemUpdate
 * script through the form's NAVIGATE_ALSO member. Any exception skips that sequence and sends the
 * client-exception message to itemUpdate instead.
 */
using System;
using Chromium;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        #region 关键词操作

        #region 更新关键词
        /// <summary>
        /// 更新关键词
        /// </summary>
        private void UpdateKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        { 
            JObject result = new JObject();//返回的json
            bool Flag = false;//操作是否成功
            string reason = "";//失败原因
            //数据库操作
            string tempValue = string.Empty;
            try
            {
                // A missing or empty first argument leaves tempValue empty. The deserialize below
                // then yields null, and the first field read throws, so the call ends in the catch
                // block.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    tempValue = e.Arguments[0].ToString();
                }

                // The cast throws if the page sends a JSON array or a bare value instead of an
                // object, which also ends in the catch block.
                JObject jsonCon = (JObject)JsonConvert.DeserializeObject(tempValue);
                //修改参数
                JObject pa = new JObject();
                // The classify id always comes from WebKeywordDb, never from the page payload.
                pa.Add(RobotMacro.CLASSIFY_ID, WebKeywordDb.RefreshClassifyId());
                pa.Add(RobotMacro.KEYWORD, jsonCon[RobotMacro.KEYWORD].ToString());
                // Include and except are optional and are re-serialized into compact JSON strings.
                // The fields after them are read with ToString without a null check, so each one
                // is required: if any is absent, the handler ends in the catch block.
                if (jsonCon[RobotMacro.KEYWORD_INCLUDE] != null) {
                    pa.Add(RobotMacro.KEYWORD_INCLUDE, JsonConvert.SerializeObject(jsonCon[RobotMacro.KEYWORD_INCLUDE], Formatting.None, new JsonConverter[0]));
                }
                if (jsonCon[RobotMacro.KEYWORD_EXCEPT] != null)
                {
                    pa.Add(RobotMacro.KEYWORD_EXCEPT, JsonConvert.SerializeObject(jsonCon[RobotMacro.KEYWORD_EXCEPT], Formatting.None, new JsonConverter[0]));
                }
                pa.Add(RobotMacro.KEYWORD_INCLUDE_OR, jsonCon[RobotMacro.KEYWORD_INCLUDE_OR].ToString());
                pa.Add(RobotMacro.KEYWORD_INCLUDE_AND, jsonCon[RobotMacro.KEYWORD_INCLUDE_AND].ToString());
                pa.Add(RobotMacro.KEYWORD_INCLUDE_NOT, jsonCon[RobotMacro.KEYWORD_INCLUDE_NOT].ToString());
                pa.Add(RobotMacro.KEYWORD_EXP, jsonCon[RobotMacro.KEYWORD_EXP].ToString());
                // The page's opposite and logic fields are sent to the server under the
                // EXP_REVERSE and EXP_LOGIC keys.
                pa.Add(RobotMacro.KEYWORD_EXP_REVERSE, jsonCon[RobotMacro.KEYWORD_EXPRESSION_OPPOSITE].ToString());
                pa.Add(RobotMacro.KEYWORD_EXP_LOGIC, jsonCon[RobotMacro.KEYWORD_EXPRESSION_LOGIC].ToString());
                pa.Add(RobotMacro.KEYWORD_POSITION, jsonCon[RobotMacro.KEYWORD_POSITION].ToString());
                pa.Add(RobotMacro.KEYWORD_SQL, jsonCon[RobotMacro.KEYWORD_SQL].ToString());

                //0.发送更新请求
                string sendString = JsonConvert.SerializeObject(pa, Formatting.None);
                // Posts to the update action, passing 30 as the final argument.
                string resJson = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/action/crawlertask/keyword.do?action=update", sendString,30);

                //一、 如果返回的值为0，说明发生了大问题
                if(HttpUtil.GetCodeFromJson(resJson) == 0)
                {
                    // A code of 0 from GetCodeFromJson is treated as an unusable reply, so the
                    // body is never parsed as JSON.
                    CodeLogHelper.ErrorCode(ConstMsg.SERVER_RESPONSE_ERROR_CODE);
                    reason = ConstMsg.SERVER_RESPONSE_ERROR; //错误原因
                }
                else
                {
                    // The reply must be a JSON object with FLAG and MESSAGE. If FLAG is missing,
                    // the ToString call below throws, and if its text is not a boolean,
                    // Convert.ToBoolean throws.
                    JObject jsona = (JObject)JsonConvert.DeserializeObject(resJson);
                    //1.1 返回的标志不为true，意味着操作失败
                    if (!Convert.ToBoolean(jsona[RobotMacro.FLAG].ToString()))
                    {
                        //操作失败，将失败的错误码错误原因取出来，传递给前端
                        CodeLogHelper.ErrorCode(ConstMsg.WORKTASK_DB_UPDATA_ERROR_TWO_CODE + jsona[RobotMacro.MESSAGE].ToString());
                        // Only an exact match with SERVER_REQUEST_FAIL is reported as a parameter
                        // error. Any other server message becomes the database-exception reason.
                        if(String.Equals(jsona[RobotMacro.MESSAGE].ToString(), ConstErrorCode.SERVER_REQUEST_FAIL)){
                            reason = ConstMsg.SERVER_PARAMETER_ERROR;
                        }else{
                            reason = ConstMsg.SERVER_DB_OPERATION_EXCEPTION;
                        }
                    }
                    else
                    {
                        Flag = true;
                    }
                }
                //记录本地log
                logger.LogOperation(OperationType.XIUGAI, OperationContent.SIYOUZHISHIKU);
                
                //将结果返回给前端
                result.Add(RobotMacro.FLAG, Flag);
                // On success, reason stays the empty string it was given at the start.
                result.Add(RobotMacro.MESSAGE, reason);
                // The member named by NAVIGATE_ALSO is looked up by reflection on pForm's runtime
                // type. The result JSON's text is placed inside single quotes in a javascript: URL
                // that calls itemUpdate.
                pForm.GetType().InvokeMember((string)RobotMacro.NAVIGATE_ALSO, System.Reflection.BindingFlags.InvokeMethod, null, pForm, new object[] { "javascript:itemUpdate('" + result + "')" });
            }
            catch (Exception ex)
            {
                // In the catch path, no local operation log is written and no FLAG or MESSAGE
                // object is built. The page receives only the converted client-exception text.
                UnKnownErrorCode.ExceptionErrorCode(ex);
                pForm.GetType().InvokeMember((string)RobotMacro.NAVIGATE_ALSO, System.Reflection.BindingFlags.InvokeMethod, null, pForm, new object[] { "javascript:itemUpdate('" + ConvertJavascriptString.Convert(ConstMsg.CLIENT_CODE_EXCEPTION) + "')" });
            }
        }
        #endregion

        #region 删除关键词
        /// <summary>
        /// 删除关键词
        /// </summary>
        private void DeleteKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();//返回的json
            bool Flag = false;//操作是否成功
            string reason = "";//失败原因
            //数据库操作
            string param = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    param = e.Arguments[0].ToString();
                }

                // The same argument rules as in the update handler apply: an empty, missing or
                // non-object argument ends in the catch block.
                JObject jsonp = (JObject)JsonConvert.DeserializeObject(param);
                JObject pa = new JObject();
                // Only the refreshed classify id and the keyword are sent, so the server must
                // identify the entry to delete from these two values alone.
                pa.Add(RobotMacro.CLASSIFY_ID, WebKeywordDb.RefreshClassifyId());
                pa.Add(RobotMacro.KEYWORD, jsonp[RobotMacro.KEYWORD].ToString());
                
                //0.发送请求
                string sendString = JsonConvert.SerializeObject(pa, Formatting.None);
                string resJson = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/action/crawlertask/keyword.do?action=delete", sendString,30);
                // The reply is handled exactly as in the update handler: a code of 0 means an
                // unusable response, and otherwise FLAG and MESSAGE decide Flag and reason.
                if (HttpUtil.GetCodeFromJson(resJson) == 0)
                {
                    CodeLogHelper.ErrorCode(ConstMsg.SERVER_RESPONSE_ERROR_CODE);
                    reason = ConstMsg.SERVER_RESPONSE_ERROR; //错误原因
                }
                else {
                    JObject jsona = (JObject)JsonConvert.DeserializeObject(resJson);
                    if(!Convert.ToBoolean(jsona[RobotMacro.FLAG].ToString()))
                    {
                        CodeLogHelper.ErrorCode(ConstMsg.WORKTASK_DB_UPDATA_ERROR_TWO_CODE + jsona[RobotMacro.MESSAGE].ToString());
                        if (String.Equals(jsona[RobotMacro.MESSAGE].ToString(), ConstErrorCode.SERVER_REQUEST_FAIL)){
                            reason = ConstMsg.SERVER_PARAMETER_ERROR;
                        }else{
                            reason = ConstMsg.SERVER_DB_OPERATION_EXCEPTION;
                        }
                    }
                    else
                    {
                        Flag = true;
                    }
                }
                //记录本地log
                logger.LogOperation(OperationType.SHANCHU, OperationContent.SIYOUZHISHIKU);
                // The deletion is logged locally before the page is notified, whether the server
                // reported success or failure.
                result.Add(RobotMacro.FLAG, Flag);
                result.Add(RobotMacro.MESSAGE, reason);
                pForm.GetType().InvokeMember((string)RobotMacro.NAVIGATE_ALSO, System.Reflection.BindingFlags.InvokeMethod, null, pForm, new object[] { "javascript:itemUpdate('" + result + "')" });
            }
            catch (Exception ex)
            {
                UnKnownErrorCode.ExceptionErrorCode(ex);
                // This reports the same client-exception message as the update handler, through
                // the same itemUpdate call.
                pForm.GetType().InvokeMember((string)RobotMacro.NAVIGATE_ALSO, System.Reflection.BindingFlags.InvokeMethod, null, pForm, new object[] { "javascript:itemUpdate('" + ConvertJavascriptString.Convert(ConstMsg.CLIENT_CODE_EXCEPTION) + "')" });
            }
        }
        #endregion

        #region 上传excel后模板下载
        /// <summary>
        /// 上传excel后模板下载
        /// </summary>
        private void TemplateDownload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string tempValue = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    tempValue = e.Arguments[0].ToString();
                }
                // The first argument, or an empty string when there is none, is passed unchanged
                // to EditorDownOpenFile.
                EditorDownOpenFile(tempValue);
            }
            catch (Exception ex)
            {
                // A failure here is only recorded through ExceptionErrorCode. Unlike the other two
                // handlers, nothing is sent back to the page.
                UnKnownErrorCode.ExceptionErrorCode(ex);
            }
        }
        #endregion

        #endregion
    }
}
