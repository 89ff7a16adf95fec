/*
 * Connects a Chromium page's JavaScript calls to desktop-side work through named V8 functions that
 * AddVoiceAndSettingFunctions registers on this JSObject. Most handlers read positional arguments,
 * pack them into a JObject, and queue a named ModThreadBack task on
 * PublicData.Instance.InitData.ProcessingTasks instead of doing the work inline. The two
 * expression handlers store and load local text through PublicClass, and PlayVoice downloads a
 * sound file when it is not cached, then plays it. Every reply goes back by running script in the
 * "MiddleFrame" frame of the main form's browser, so mainForm must be set before any handler runs.
 */
using Chromium.Remote.Event;
using TalleRel.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Model;
using System;
using System.IO;
using System.Media;
using System.Web;
using System.Windows.Forms;

namespace TalleRel.BusinessLogic
{
    public partial class HistoricalRecordBLL : JSObject
    {
        /// <summary>
        /// The main window whose browser's "MiddleFrame" frame receives every reply script; it
        /// stays null until AddVoiceAndSettingFunctions runs.
        /// </summary>
        private frmMain mainForm;

        /// <summary>
        /// 提供页面绑定js backbone接口 (the functions of this version; called from the constructor)
        /// </summary>
        private void AddVoiceAndSettingFunctions(frmMain parentForm)
        {
            // Assigned before the functions are registered, so that any handler the page calls
            // afterwards finds a form to reply through.
            mainForm = parentForm;
            // Each AddFunction name is the identifier the page calls, and the handler attached to
            // it is what runs.
            this.AddFunction("GetVoiceUrl").Execute += new CfrV8HandlerExecuteEventHandler(GetVoiceUrl);
            this.AddFunction("SaveMessageAsSettingItemName").Execute += new CfrV8HandlerExecuteEventHandler(SaveMessageAsSettingItemName);
            this.AddFunction("GetUserBalance").Execute += new CfrV8HandlerExecuteEventHandler(GetUserBalance);
            // The JavaScript names do not match the handler names: SetExpression runs
            // LoadExpression, GetUserListByKeywordID runs SaveExpression, and
            // GetHistoryMessageByUserName (below) runs PlayVoice. Keep page calls on the
            // JavaScript names.
            this.AddFunction("SetExpression").Execute += new CfrV8HandlerExecuteEventHandler(LoadExpression);
            this.AddFunction("GetUserListByKeywordID").Execute += new CfrV8HandlerExecuteEventHandler(SaveExpression);
            this.AddFunction("GetHistoryMessageByUserNameAndSite").Execute += new CfrV8HandlerExecuteEventHandler(GetHistoryMessageByUserNameAndSite);
            this.AddFunction("GetHistoryMessageByUserName").Execute += new CfrV8HandlerExecuteEventHandler(PlayVoice);
            this.AddFunction("GetSetting").Execute += new CfrV8HandlerExecuteEventHandler(GetSetting);
        }

        private void LoadExpression(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // A null stored value passes the cast but makes Trim throw. A non-string value
                // makes the cast throw. Both cases end in the catch and reply with
                // ServiceExceptionLogin.
                string data = (string)PublicClass.Read("Expression");
                data = data.Trim();
                // Empty text becomes "ShowHtmlUIWindow([])". Stored " [1, 2] " is reparsed and
                // written compactly as ShowHtmlUIWindow([1,2]), so only valid JSON is inserted
                // into the script. Text that is not JSON makes JToken.Parse throw.
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript($"ShowHtmlUIWindow({(data.Length == 0 ? new JArray().ToString() : JToken.Parse(data).ToString(Formatting.None))})");
            }catch (Exception ex)
            {
                MyDebug.debug("获取表情设置发生异常：", ex);
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("ServiceExceptionLogin()");
            }
        }

        private void SaveExpression(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The first argument is stored verbatim under the same "Expression" key that
                // LoadExpression reads, and it is not validated here. A call with no arguments
                // throws; the exception is only logged, and the page gets no reply.
                PublicClass.Save(((object[])e.Arguments)[0].ToString(), "Expression");
            }
            catch (Exception ex)
            {
                MyDebug.debug("保存表情设置时异常：", ex);
            }
        }

        /// <summary>
        /// 语音消息URL响应
        /// </summary>
        private void GetVoiceUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The flag checks only that at least one argument exists. A call with 1 to 12
            // arguments still reaches the indexing below and fails there.
            bool isNullOrEmptyData = true;
            if(e.Arguments == null || ((System.Array)e.Arguments).Length <= 0)
            {
                isNullOrEmptyData = true;
            }
            else
            {
                isNullOrEmptyData = false;
            }
            if (isNullOrEmptyData)
            {
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("GetVoiceUrlCallback()");
            }
            else
            {
                try
                {
                    // The page must pass 13 positional arguments, indices 0 to 12, in exactly this
                    // order.
                    string accountId = ((object[])e.Arguments)[0].ToString();
                    string userListStr = ((object[])e.Arguments)[1].ToString();
                    string userName = ((object[])e.Arguments)[2].ToString();
                    string userID = ((object[])e.Arguments)[3].ToString();
                    string isSystemNotice = ((object[])e.Arguments)[4].ToString();
                    string friendUserName = ((object[])e.Arguments)[5].ToString();
                    string friendID = ((object[])e.Arguments)[6].ToString();
                    string message_id = ((object[])e.Arguments)[7].ToString();
                    string send_time = ((object[])e.Arguments)[8].ToString();
                    string content = ((object[])e.Arguments)[9].ToString();
                    string contentType = ((object[])e.Arguments)[10].ToString();
                    // Both ids are parsed so that the JSON holds numbers rather than strings.
                    // Non-numeric text throws FormatException, and the catch reports it through
                    // ErrorMessage.
                    int applyUid = int.Parse(((object[])e.Arguments)[11].ToString());
                    int acceptUid = int.Parse(((object[])e.Arguments)[12].ToString());

                    JObject o = new JObject();
                    // Argument 0 travels as "siteId" and contentType as "content_type". These key
                    // names are what the queued task receives.
                    o.Add("siteId", accountId);
                    o.Add("userListStr", userListStr);
                    o.Add("userName", userName);
                    o.Add("userID", userID);
                    o.Add("isSystemNotice", isSystemNotice);
                    o.Add("friendUserName", friendUserName);
                    o.Add("friendID", friendID);
                    o.Add("message_id", message_id);
                    o.Add("send_time", send_time);
                    o.Add("content", content);
                    o.Add("content_type", contentType);
                    o.Add("applyUid", applyUid);
                    o.Add("acceptUid", acceptUid);

                    // The handler returns as soon as the task is queued. Nothing in this method
                    // sends the page a success reply.
                    ModThreadBack modThreadBack = new ModThreadBack();
                    modThreadBack.TaskName = "ApplyFastMessageVoiceWithMessageID";
                    modThreadBack.RequestPara = o.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("播放语音文件时异常：", ex);
                    // JavaScriptStringEncode escapes quotes and backslashes, so the exception text
                    // can sit inside the single-quoted script literal.
                    mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript($"ErrorMessage('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');");
                }
            }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        private void GetSetting(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                JObject o = new JObject();
                ModThreadBack modThreadBack = new ModThreadBack();

                // The site id comes from SystemPara.Siteid, not from page arguments, and "data" is
                // always sent as an empty string.
                o.Add("siteId", SystemPara.Siteid);
                o.Add("data", "");
                modThreadBack.TaskName = "GetSetting";
                modThreadBack.RequestPara = o.ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

            }
            catch (Exception ex)
            {
                MyDebug.debug("获取setting出现异常：", ex);
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("ServiceExceptionLogin()");
            }
        }

        /// <summary>
        /// 设置某个值
        /// </summary>
        private void SaveMessageAsSettingItemName(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string itemName = string.Empty, data = string.Empty;
                // Only a non-empty argument list is checked. With exactly one argument, index 1
                // throws and the catch reports it through ErrorMessage.
                if (e.Arguments != null && ((System.Array)e.Arguments).Length > 0)
                {
                    itemName = ((object[])e.Arguments)[0].ToString();
                    data = ((object[])e.Arguments)[1].ToString();
                }
                else
                {
                    // An empty call gets the same GetVoiceUrlCallback() reply that GetVoiceUrl
                    // uses.
                    mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("GetVoiceUrlCallback()");
                    return;
                }
                JObject o = new JObject();
                ModThreadBack modThreadBack = new ModThreadBack();


                o.Add("item_name", itemName);
                o.Add("data", data);
                modThreadBack.TaskName = "SaveMessageAsSettingItemName";
                modThreadBack.RequestPara = o.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

            }catch (Exception ex)
            {
                MyDebug.debug("设置设置信息时异常：", ex);
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript($"ErrorMessage('"+HttpUtility.JavaScriptStringEncode(ex.Message)+"');");
            }
        }

        private void GetUserBalance(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string siteId = string.Empty, taskId = string.Empty, messageId = string.Empty, content = string.Empty;
                if (e.Arguments != null && ((System.Array)e.Arguments).Length > 0)
                {
                    siteId = ((object[])e.Arguments)[0].ToString();
                    taskId = ((object[])e.Arguments)[1].ToString();
                    messageId = ((object[])e.Arguments)[2].ToString();
                    content = ((object[])e.Arguments)[3].ToString();
                }
                else
                {
                    mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("GetVoiceUrlCallback()");
                    return;
                }
                JObject o = new JObject();
                ModThreadBack modThreadBack = new ModThreadBack();

                // siteId is sent under "item_name" and taskId under "data", the same keys
                // SaveMessageAsSettingItemName uses. Anything that reads this task sees those key
                // names.
                o.Add("item_name", siteId);
                o.Add("data", taskId);
                o.Add("message_id", messageId);
                o.Add("content", content);

                modThreadBack.TaskName = "GetUserBalance";
                modThreadBack.RequestPara = o.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取用户余额时异常：", ex);
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript($"ErrorMessage('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');");
            }
        }

        private void GetHistoryMessageByUserNameAndSite(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string userName = string.Empty, siteName = string.Empty, itemName = string.Empty, pageIndex = string.Empty;
                // Four arguments are expected. pageIndex stays a string, so the JSON carries it as
                // text.
                if (e.Arguments != null && ((System.Array)e.Arguments).Length > 0)
                {
                    userName = ((object[])e.Arguments)[0].ToString();
                    siteName = ((object[])e.Arguments)[1].ToString();
                    itemName = ((object[])e.Arguments)[2].ToString();
                    pageIndex = ((object[])e.Arguments)[3].ToString();
                }
                else
                {
                    mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("GetVoiceUrlCallback()");
                    return;
                }
                JObject o = new JObject();
                // "siteId" comes from SystemPara.Siteid while "site_name" comes from the page, so
                // the request carries both values separately.
                o.Add("siteId", SystemPara.Siteid);
                o.Add("user_name", userName);
                o.Add("site_name", siteName);
                o.Add("item_name", itemName);
                o.Add("page_index", pageIndex);

                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = "GetHistoryMessageByUserNameAndSite";
                modThreadBack.RequestPara = o.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取历史消息时异常：", ex);
                // On failure this handler asks the page for ServiceExceptionLogin rather than
                // showing ErrorMessage.
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("ServiceExceptionLogin()");
            }
        }

        private void PlayVoice(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Example: "a%5Cb.wav" URL-decodes to "a\b.wav", becomes "a/b.wav" after the
                // replace, and the split leaves "b.wav" as the cached file name.
                string voiceUrl = HttpUtility.UrlDecode(((object[])e.Arguments)[0].ToString()).Replace("\\", "/");
                string[] urlParts = voiceUrl.Split(new char[] { '/' });
                string fileName = urlParts[urlParts.Length - 1];
                string voiceDataPath = PublicClass.GetLrVoiceDataPath(SystemPara.Siteid);
                if (!Directory.Exists(voiceDataPath))
                {
                    Directory.CreateDirectory(voiceDataPath);
                }
                // A file already on disk is played without downloading it again, so repeat plays
                // of the same name use the local copy.
                if (!File.Exists(voiceDataPath + fileName))
                {
                    HttpUtil.HttpDownloadFile(voiceUrl, voiceDataPath + fileName);
                }
                // SoundPlayer plays WAV data. PlaySync blocks the calling thread until playback
                // ends, so PlayVoiceEnd() is sent only after the sound finishes.
                SoundPlayer player = new SoundPlayer();
                player.SoundLocation = voiceDataPath + fileName;
                player.PlaySync();
                mainForm.Chromium.Browser.GetFrame("MiddleFrame").ExecuteJavaScript("PlayVoiceEnd()");
            }
            catch (Exception ex)
            {
                // Failures in decoding, downloading or playing are only logged. PlayVoiceEnd() is
                // not sent, so the page gets no end signal.
                MyDebug.debug("播放语音时异常：", ex);
            }
        }
        
    }
}
