/*
 * Handlers called from page JavaScript for keyword index items: three batch handlers send the
 * selected item ids with the current client id to a server endpoint and pass its result back, and
 * an import handler lets the user pick a file and returns its parsed content. Each handler builds
 * a JObject holding result and msg, writes an operation log through AddPCLog, and answers by
 * running wt.CallBack with its own name in the browser's main frame. When an exception escapes the
 * main try block, it is only logged and the page receives no callback.
 */
using Net.HtmlUI.ChromiumCore;
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using Net.HtmlUI;
using Chromium.Remote.Event;
using Chromium.Remote;
using System.Web;
using Chromium;

namespace ZalneZo
{
    internal partial class Keyword : JSObject
    {
        //批量删除索引项
        private void BatchDeleteKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject js = new JObject() { };
            var result = false;
            var msg = "";
            var argument = string.Empty;
            try
            {
                // The first argument is expected to be JSON array text. If it is missing or empty,
                // argument stays an empty string. A value that parses to anything other than a
                // JSON array makes the cast below throw, which is caught and logged without a
                // callback.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    argument = e.Arguments[0].ToString();
                }
                JArray ReqArr = (JArray)JsonConvert.DeserializeObject(argument);
                JObject ItemIds = new JObject() { };
                ItemIds["ClientId"] = ClientIdText(ClientIdOf(CurrentClient()));
                // The array is serialized to a string first, so the request carries ItemIds as a
                // JSON string inside the outer object. For example, argument [1,2] gives
                // {"ClientId":"...","ItemIds":"[1,2]"}.
                ItemIds["ItemIds"] = JsonConvert.SerializeObject(ReqArr, Formatting.None);
                var entityStr = JsonConvert.SerializeObject(ItemIds, Formatting.None);
                string result1 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/api/ItemIndex/BatchDeleteKeyWord", entityStr, 30);
                JObject rsempty = (JObject)JsonConvert.DeserializeObject(result1);
                // The response must hold a result field whose text Convert.ToBoolean accepts, such
                // as True or false. A missing field or any other text throws and ends the handler
                // without a callback.
                if (!Convert.ToBoolean(rsempty["result"].ToString()))
                {
                    LogHelper.LogError("调用接口返回失败：" + rsempty["msg"].ToString());
                    msg = rsempty["msg"].ToString();
                }
                else
                {
                    result = true;
                }
                js["result"] = result;
                js["msg"] = msg;
                // The log entry is written whether the server reported success or failure.
                AddPCLog(OperationType.SHANCHU, OperationContent.SIYOUZHISHIKU, "");
                // The JObject text is spliced into the script as a literal object argument, so the
                // page receives result and msg directly.
                string script = "wt.CallBack('BatchDeleteKeyWord'," + (js == null ? null : js.ToString()) + ")";
                ((Form1)this.pForm).HtmlUIWebKit.Browser.GetFrame("main").ExecuteJavascript(script);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("调用CallBack出错 BatchDeleteKeyWord" + ex.ToString());
            }
        }

        //批量关闭索引项
        private void BatchCloseKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject js = new JObject() { };
            var result = false;
            var msg = "";
            var argument = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    argument = e.Arguments[0].ToString();
                }
                // The request is built the same way as in BatchDeleteKeyWord. Only the endpoint
                // and the logged operation type differ.
                JArray ReqArr = (JArray)JsonConvert.DeserializeObject(argument);
                JObject ItemIds = new JObject() { };
                ItemIds["ClientId"] = ClientIdText(ClientIdOf(CurrentClient()));
                ItemIds["ItemIds"] = JsonConvert.SerializeObject(ReqArr, Formatting.None);
                var entityStr = JsonConvert.SerializeObject(ItemIds, Formatting.None);
                string result1 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/api/ItemIndex/BatchCloseKeyWord", entityStr, 30);
                JObject rsempty = (JObject)JsonConvert.DeserializeObject(result1);
                if (!Convert.ToBoolean(rsempty["result"].ToString()))
                {
                    LogHelper.LogError("调用接口返回失败：" + rsempty["msg"].ToString());
                    msg = rsempty["msg"].ToString();
                }
                else
                {
                    result = true;
                }
                js["result"] = result;
                js["msg"] = msg;
                AddPCLog(OperationType.XIUGAI, OperationContent.SIYOUZHISHIKU, "");
                string script = "wt.CallBack('BatchCloseKeyWord'," + (js == null ? null : js.ToString()) + ")";
                ((Form1)this.pForm).HtmlUIWebKit.Browser.GetFrame("main").ExecuteJavascript(script);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("调用CallBack出错 BatchCloseKeyWord" + ex.ToString());
            }
        }

        //批量开启索引项
        private void BatchOpenKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject js = new JObject() { };
            var result = false;
            var msg = "";
            var argument = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    argument = e.Arguments[0].ToString();
                }
                JArray ReqArr = (JArray)JsonConvert.DeserializeObject(argument);
                JObject ItemIds = new JObject() { };
                ItemIds["ClientId"] = ClientIdText(ClientIdOf(CurrentClient()));
                ItemIds["ItemIds"] = JsonConvert.SerializeObject(ReqArr, Formatting.None);
                var entityStr = JsonConvert.SerializeObject(ItemIds, Formatting.None);
                // This handler follows the same flow as BatchCloseKeyWord against the
                // BatchOpenKeyWord endpoint and logs the same XIUGAI operation type.
                string result1 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/api/ItemIndex/BatchOpenKeyWord", entityStr, 30);
                JObject rsempty = (JObject)JsonConvert.DeserializeObject(result1);
                if (!Convert.ToBoolean(rsempty["result"].ToString()))
                {
                    LogHelper.LogError("调用接口返回失败：" + rsempty["msg"].ToString());
                    msg = rsempty["msg"].ToString();
                }
                else
                {
                    result = true;
                }
                js["result"] = result;
                js["msg"] = msg;
                AddPCLog(OperationType.XIUGAI, OperationContent.SIYOUZHISHIKU, "");
                string script = "wt.CallBack('BatchOpenKeyWord'," + (js == null ? null : js.ToString()) + ")";
                ((Form1)this.pForm).HtmlUIWebKit.Browser.GetFrame("main").ExecuteJavascript(script);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("调用CallBack出错 BatchOpenKeyWord" + ex.ToString());
            }
        }

        //Excel导入学习编
        private void ImportToLearn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject js = new JObject() { };
            var result = false;
            var msg = "";
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "J3c2Z9L0dV6qY2xmJP6tZ9";
            JObject entity = new JObject() { };
            var selected = dlg.ShowDialog() == DialogResult.OK;
            // Cancelling the dialog returns at once, so the page gets no ImportToLearn callback at
            // all.
            if (!selected)
            {
                return;
            }
            string filepath = dlg.FileName;
            string path = Path.GetExtension(filepath);
            FileStream Filestream = null;
            //匹配文件类型防止这边出报错
            try
            {
                Filestream = File.OpenRead(filepath);
                // The extension check is an exact, case-sensitive string comparison, so only a
                // lower-case .xlsx name goes on. Any other name sends result false with the fixed
                // msg code.
                if (path == ".xlsx")
                {
                    // The file is read as text and parsed as a JSON token that must be an object.
                    // A parse failure or a token that is not an object lands in the catch, which
                    // resets result to false even though it was set true just before.
                    using (StreamReader sr = File.OpenText(filepath))
                    {
                        using (JsonTextReader reader = new JsonTextReader(sr))
                        {
                            result = true;
                            entity = (JObject)JToken.ReadFrom(reader);
                        }
                    }
                }
                else
                {
                    result = false;
                    msg = "msg:JG36764nO6";
                }
            }
            catch (Exception fe)
            {
                LogHelper.LogError("ImportToLearn " + fe.ToString());
                result = false;
                msg = "msg:ReadFileError";
            }
            finally
            {
                // The stream opened by File.OpenRead is separate from the reader above and is
                // closed here on every path.
                if (Filestream != null)
                    Filestream.Close();
            }
            // This block runs after both success and failure of the read, so once a file was
            // chosen the page gets a callback. When reading failed, entity is left as an empty
            // object. The callback is skipped only if building or running the script throws.
            try
            {
                js["entity"] = entity;
                js["result"] = result;
                js["msg"] = msg;
                AddPCLog(OperationType.TIANJIE, OperationContent.SIYOUZHISHIKU, "");
                string script = "wt.CallBack('ImportToLearn'," + (js == null ? null : js.ToString()) + ")";
                ((Form1)this.pForm).HtmlUIWebKit.Browser.GetFrame("main").ExecuteJavascript(script);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("调用CallBack出错 ImportToLearn" + ex.ToString());
            }
        }
    }
}
