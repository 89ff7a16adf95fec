/*
 * Handles JavaScript calls from the embedded Chromium page of the HistoryFrm form and answers by
 * running page script through ExecuteJavaScript or ExecuteFunction. PlayAudio takes a JSON
 * description of a call recording and, when a file exists at its voicePath, asks a voice-analysis
 * web service for a transcript timeline. It renders that timeline as table rows in the page and
 * then tells page script to play the recording. GetHiddenTel sets the shared
 * HistoryRecordConfig.ACRAllVisits flag, which GetHidExport, GetRights and InitSearchFilter later
 * read, so their output depends on it having run first. InitSearchFilter and SetReportState both
 * read XmlCfgFile/WorkFlow.xml and skip their page updates when CallAbandonmentAlarmType is 2.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Chromium.Remote;
using Chromium.Remote.Event;
using HistoryRecord.BLL;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons.SaveSearch;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using Dapper;
using HistoryRecord;

namespace HistoryRecord
{
    /// <summary>
    /// 事件方法
    /// </summary>
    public partial class HistoryFrm : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// 播放录音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayAudio(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // url starts as voicePath; when no file exists there, it is cut down to the part after
            // the first '/'.
            string url = string.Empty, AudioRecordPath = string.Empty;
            string voiceId = string.Empty, voicePath = string.Empty, localWavFilePath = string.Empty, ywData = string.Empty;
            JObject ywDataJson;
            // Nothing happens unless the first argument is a non-blank string holding a JSON
            // object with voicePath, Id, isAoteSound, isTimeSoundBefore and isRecord keys.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                ywData = e.Arguments[0].ToString();
                // The method has no try/catch, so a non-object JSON value (failed cast) or a
                // missing key (null before ToString) throws straight out of the handler.
                ywDataJson = (JObject)JsonConvert.DeserializeObject(ywData);
                url = ywDataJson["voicePath"].ToString();
                // Id is needed only at the end, where it is converted to Int32 for
                // HFrmHelper.PlayRecord.
                string imgid = ywDataJson["Id"].ToString();
                //先赋值
                voicePath = url;
                //不存在再播放本地
                if (!File.Exists(voicePath))
                {
                    //本地存储路径
                    var data = this["LocalAudioRecordPath"];
                    // The form indexer may return null; null or a blank value both fall back to
                    // BaseDirectory plus "AudioRecord\".
                    if (data!=null)
                    {
                        AudioRecordPath = data.ToString();
                    }
                    //如果为空
                    if (string.IsNullOrWhiteSpace(AudioRecordPath))
                        AudioRecordPath = AppDomain.CurrentDomain.BaseDirectory + "AudioRecord\\";

                    //视频文件名
                    url = url.Substring(url.IndexOf('/') + 1, url.Length - url.IndexOf('/') - 1);
                }
                else
                {
                    // This branch runs when a file exists at voicePath, and only then is a
                    // transcript looked up.
                    AudioRecordPath = voicePath;
                    //远程至播放录音先播放语音转译内容，说完了在播录音
                    voiceId = ywDataJson["voicePath"].ToString();
                    //趣电话录音
                    if (voicePath.Contains("tqd-record"))
                    {
                        // The substring starts two characters before the first '-' and ends four
                        // characters before the end of the path, which drops an extension such as
                        // ".wav". Then every '-' becomes '/' and "tqd" becomes "3". A first '-' at
                        // index 0 or 1 makes the start negative, and Substring throws.
                        voiceId = voicePath.Substring(voicePath.IndexOf('-') -2, voicePath.Length - voicePath.IndexOf('-')-2);
                        voiceId = voiceId.Replace('-', '/').Replace("tqd", "3");
                    }
                    //语音转译视频图片文件夹
                    string imageUrl = AppDomain.CurrentDomain.BaseDirectory + "Scripts/VoiceAnalysis/" + voiceId + "/";
                    //避立康录音
                    if (voicePath.Contains("voip-record"))
                        voiceId = voicePath.Substring(11, voicePath.LastIndexOf(".") - 11);
                    // The loop below waits on this wave-mark.wav file inside the voice folder;
                    // once it exists, no web service call is made.
                    localWavFilePath = imageUrl + "wave-mark.wav";

                    // voiceId comes from the incoming path, so the folder built from it must
                    // resolve inside Scripts/VoiceAnalysis. For example, "../x" fails the check,
                    // the page shows the translation-failed message, and nothing is played.
                    string voiceAnalysisFolder = AppDomain.CurrentDomain.BaseDirectory + "Scripts/VoiceAnalysis/";
                    if (!IsInsideFolder(voiceAnalysisFolder, voiceAnalysisFolder + voiceId + "/"))
                    {
                        this.GetBrowser().MainFrame.ExecuteJavaScript("$('.msgcontent').html('转译失败！请打开远程电话记录查看！');", "about:blank", 0);
                        return;
                    }

                    // Trace: on the first pass isComplete is false, so it is set to true and the
                    // service is queried. On any later pass it is already true and the loop
                    // breaks. The service is therefore queried at most once per call, and only
                    // when the wav file is missing.
                    bool isComplete = false;


                    while (!File.Exists(localWavFilePath))
                    {
                        if (isComplete)
                        {
                            break;
                        }
                        else
                        {
                            isComplete = true;
                        }

                        // Blocks the calling handler thread for two seconds before the lookup.
                        Thread.Sleep(2000);
                        //如果文件不存在，判断该服务器中是否存在。不存在则调用webservice语音转文本
                        var responseStr = AssignCallHandle.WebServiceUtils.HttpGet(BusinessCommonCode.GlobalConfig.CEVoiceItilUrl + "PD_WA_GetVoices_QueryResult?data=" + voiceId, 30000);
                        // The response must be JSON with an "s" flag and a "d" object. A string
                        // "False" in "s" shows the failure message and ends the handler without
                        // playing anything.
                        JObject response = JObject.Parse(responseStr);
                        if (response["s"].ToString() == "False")
                        {
                            this.GetBrowser().MainFrame.ExecuteJavaScript("$('.msgcontent').html('转译失败！请打开远程电话记录查看！');", "about:blank", 0);
                            return;
                        }
                        else
                        {
                            //如果获取的地址为http地址
                            if (response["d"]["voicePath"].ToString().IndexOf("http") > -1)
                            {

                                //txt文件转成对象
                                string txt = WebService.PartyServicesUtils.HttpGetCall(response["d"]["voicePath"].ToString());
                                // The remote text is a script assignment of the form "var
                                // timearr=[...];". Removing the prefix, the line breaks and the
                                // trailing ";" leaves a JSON array that deserializes into
                                // TimesModel entries.
                                txt = txt.Replace("var timearr=", "");
                                txt = txt.Replace("\r", "").Replace("\n", "").Replace("];", "]");
                                //对json对象进行转移
                                List<TimesModel> timeList = JsonConvert.DeserializeObject<List<TimesModel>>(txt);

                                //tr页
                                string vheml = string.Empty;

                                // Each timeline entry becomes one table row holding three values:
                                // "start-end", the start time on its own, and the spoken words.
                                foreach (var time in timeList)
                                {
                                    // Only the whole-second part of Starttime, the text before
                                    // '.', is formatted. An empty part gives "00:00:00", "7" gives
                                    // "00:07" and "42" gives "00:42". Three or more digits are
                                    // split into minutes and seconds below.
                                    var tims = time.Starttime.ToString().Split('.');
                                    string tim1 = string.Empty;
                                    if (tims[0].Length < 1)
                                        tim1 = "00:00:00";
                                    else if (tims[0].Length == 1)
                                        tim1 = "00:0" + tims[0];
                                    else if (tims[0].Length == 2)
                                        tim1 = "00:" + tims[0];
                                    else
                                    {
                                        // Example: "125" gives m=2 and s=5. Since m < 60, the else
                                        // branch yields "00:2:05", with minutes not zero-padded.
                                        int m = Convert.ToInt32(tims[0]) / 60;
                                        int s = Convert.ToInt32(tims[0]) - (60 * m);
                                        if (m >= 60)
                                        {
                                            // Example: "3725" gives m=62, so h=1 becomes "01", m
                                            // becomes 2 and s is 5, producing "01:02:05".
                                            int h = m / 60;
                                            if (h < 10)
                                                tim1 = "0" + h;
                                            else
                                                tim1 = h.ToString();

                                            m = m - (h * 60);
                                            if (m < 10)
                                                tim1 = tim1 + ":" + "0" + m;
                                            else
                                                tim1 = tim1 + ":" + m;

                                            if (s < 10)
                                                tim1 = tim1 + ":" + "0" + s;
                                            else
                                                tim1 = tim1 + ":" + s;
                                        }
                                        else
                                        {
                                            // Recomputes the same minutes and seconds as above,
                                            // because m was not changed on this path.
                                            m = Convert.ToInt32(tims[0]) / 60;
                                            s = Convert.ToInt32(tims[0]) - (60 * m);

                                            if (s < 10)
                                                tim1 = "00:" + m + ":" + "0" + s;
                                            else
                                                tim1 = "00:" + m + ":" + s;
                                        }
                                    }

                                    // The end time is only left-padded to two characters and not
                                    // converted to clock form, so a row can read "00:42-45".
                                    string timeRank = tim1 + "-" + time.Endtime.ToString().PadLeft(2, '0');
                                    string timeNum = tim1;

                                    string timeWord = time.words.ToString();

                                    // Rows build up in vheml as raw HTML and are injected into
                                    // #tableul only when a user is logged in.
                                    vheml += "<tr>" +
                                        "<td>" +
                                        timeRank +
                                        "</td>" +
                                        "<td>" +
                                        timeNum +
                                        "</td>" +
                                        "<td role=\"gridcell\" style=\"width:100%;\">" + timeWord + "</td>" +
                                        "</tr>";
                                }

                                //当前登录坐席
                                var userData = this["userData"];
                                // Without userData, the transcript is neither saved nor shown, and
                                // the loop moves on to its exit check.
                                if (userData != null)
                                {
                                    var userId = userData.ToString();
                                    //坐席语音转译存储网址
                                    var WebVoiceAnalysisaddress = CommonBLL.GetEmptySelectCache(userId).WebVoiceAnalysisaddress;
                                    if (string.IsNullOrWhiteSpace(WebVoiceAnalysisaddress))
                                    {
                                        WebVoiceAnalysisaddress = ConfigurationManager.AppSettings["WebVoiceAnalysisAddress"];
                                    }

                                    //txt存储文件路径名
                                    string path = AppDomain.CurrentDomain.BaseDirectory + "Scripts/VoiceAnalysis/" + voiceId + "\\wave-sentence.txt";
                                    // Saves the cleaned JSON text as wave-sentence.txt in the
                                    // voice folder, written as UTF-8.
                                    HCsharp.FilesHelper.StringToTxt(path, txt, System.Text.Encoding.UTF8);


                                    // The Base64 payload uses Encoding.Default rather than the
                                    // UTF-8 used for the file, so non-ASCII words are encoded with
                                    // the process default encoding.
                                    byte[] bytes = Encoding.Default.GetBytes(txt);
                                    string postData = Convert.ToBase64String(bytes);

                                    //参数如下：
                                    //id就是文件名字 可以是通道ID 时间 sequenceID（必须唯一）
                                    //imgPath 图片所处服务器地址
                                    //voiceMath 音频路径
                                    //ScriptPath 脚本路径
                                    //TextData 要转换的文字对象
                                    string uriString = WebVoiceAnalysisaddress + string.Format("id={0}&amp;TextData={1}", voiceId,"&imgPath=" + BusinessCommonCode.GlobalConfig.WebAddress + "/Scripts/VoiceAnalysis/" + voiceId + "/&voiceMath=" + BusinessCommonCode.GlobalConfig.WebAddress + "/" + voicePath.Remove(voicePath .LastIndexOf("/")) + "/&ScriptPath=" + BusinessCommonCode.GlobalConfig.WebAddress + "/Scripts/VoiceAnalysis/" + voiceId + "/" + "&path=wave-wave.png" + "&path=" +
                                        postData);
                                    // uriString carries the id, the image folder, the directory
                                    // part of voicePath (cut at the last '/'), the script folder
                                    // and the Base64 text. The voiceId and the local voice folder
                                    // are handed to HttpGetHistory2 alongside it.
                                    WebService.PartyServicesUtils.HttpGetHistory2(uriString, voiceId, AppDomain.CurrentDomain.BaseDirectory + "Scripts\\VoiceAnalysis\\" + voiceId);
                                    // SerializeObject turns the HTML into a quoted JavaScript
                                    // string literal, so quotes and line breaks in it are escaped
                                    // before the table is filled and the sr-show header is
                                    // clicked.
                                    this.GetBrowser().MainFrame.ExecuteJavaScript("$('#tableul').html(" + JsonConvert.SerializeObject(vheml) + ");$('#headere .sr-show').click();", "about:blank", 0);
                                }
                                // Goes back to the loop condition; because isComplete is already
                                // true, the loop ends unless the wav file now exists.
                                continue;
                            }
                            // A voicePath in the response without "http" means the transcript is
                            // not ready yet, so the page shows the in-progress message.
                            this.GetBrowser().MainFrame.ExecuteJavaScript("$('.msgcontent').html('转译中，请稍后再试！');", "about:blank", 0);
                        }
                    }
                }

                //先播放语音转译内容，等待说完
                if (System.Convert.ToBoolean(ywDataJson["isAoteSound"].ToString()))
                {
                    // sender is concatenated into the script through its ToString. Execution then
                    // falls through to the isRecord check, so the recording may also be played.
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.AoteSound(" + sender + ");", "about:blank", 0);
                }
                else if (System.Convert.ToBoolean(ywDataJson["isTimeSoundBefore"].ToString()))
                {
                    // The whole JSON is handed back to page script, and the handler returns
                    // without calling PlayRecord; the page decides what happens next.
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.TimeSoundBefore(" + Newtonsoft.Json.JsonConvert.SerializeObject(ywDataJson) + ")", "about:blank", 0);
                    return;
                }

                //远程至播放录音
                if (System.Convert.ToBoolean(ywDataJson["isRecord"].ToString()))
                {
                    //播放录音
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.PlayRecord(" + System.Convert.ToInt32(imgid) + ",1" + ")", "about:blank", 0);
                }
            }
        }

        /// <summary>
        /// 判断路径是否位于指定目录之下
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                // Trims any trailing separator and adds exactly one, so a sibling folder such as
                // "VoiceAnalysisX" does not pass as being inside "VoiceAnalysis".
                string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                // GetFullPath resolves "." and ".." segments, so the comparison uses the real
                // target location.
                string full = Path.GetFullPath(path);
                // The comparison ignores case, to match Windows path rules.
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Invalid path characters or other path errors count as outside the folder.
                return false;
            }
        }

        /// <summary>
        /// 语音转译服务
        /// </summary>
        /// <param name="AudioRecordPath">录音路径</param>
        /// <param name="url">路径参数</param>
        /// <param name="localWavFilePath">wav格式地址</param>
        /// <param name="textDivId">文本显示区域</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<bool> SpeechToText(string AudioRecordPath, string url, string localWavFilePath, string textDivId)
        {
            int result = -1;

            try
            {
                // Runs the blocking SpeechToText call on a thread-pool thread so the caller can
                // await it.
                await Task.Run(() =>
                {
                    result = WebService.PartyServicesUtils.SpeechToText(AudioRecordPath, url, localWavFilePath, textDivId);
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // Callers get true whether the call succeeded or threw; failures are only written to
            // the console.
            return true;
        }

        /// <summary>
        /// 语音转译
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SpeechToTextHandler(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Task showEvent = Task.Factory.StartNew(() =>
            {

            });
        }

        /// <summary>
        /// 获取visitorType数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAllVisitors(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Task showEvent = Task.Factory.StartNew(() =>
            {
                int userId = -1;
                // The form indexer is read inside Invoke, which runs on the UI thread and blocks
                // this background task until it finishes.
                this.Invoke(new Action(() =>
                {
                    userId = Convert.ToInt32(this["userid"]);
                }));
            });
        }
        /// <summary>
        /// 修改隐藏手机号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHiddenTel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Task showEvent = Task.Factory.StartNew(() =>
            {
                int userId = -1;
                this.Invoke(new Action(() =>
                {
                    userId = Convert.ToInt32(this["userid"]);
                    // The group lookup runs inside the UI-thread Invoke. Only a result of exactly
                    // 1 grants the right; any other value clears it.
                    int isDigitsDowork = PartyBLL.GetUserGroupIsDigitsDowork(userId);
                    if (isDigitsDowork == 1)
                    {
                        //有权修改
                        HistoryRecord.HistoryRecordConfig.ACRAllVisits = true;
                    }
                    else
                    {
                        // ACRAllVisits is static and shared; GetHidExport, GetRights and
                        // InitSearchFilter read whatever value was last set here.
                        HistoryRecord.HistoryRecordConfig.ACRAllVisits = false;
                    }
                }));

                // Invoke is synchronous, so this block starts only after the flag above has been
                // set.
                this.Invoke(new Action(() =>
                {
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.GetHiddenTelData('true');", "about:blank", 0);

                    //工单共享接口
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.WorkFormEvent();", "about:blank", 0);
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.WorkFormUser();", "about:blank", 0);
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.WorkFormGetData();", "about:blank", 0);
                    this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.WorkFormSetData();", "about:blank", 0);
                    // The web config lookup for the export-count bar runs in its own task, so the
                    // work-form scripts above do not wait on it.
                    Task.Factory.StartNew(() =>
                    {
                        this.Invoke(new Action(() =>
                        {
                            //加载是否显示导出统计栏
                            this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.IsShowExportCount(" + (CommonBLL.GetWebCfg().IsShowExportCount ? 1 : 0) + ");", "about:blank", 0);
                        }));
                    });
                }));
            });
        }

        /// <summary>
        /// 获取手机号是否隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHidExport(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The value sent is inverted: 0 when the user has the all-visits right, 1 when
                // not.
                this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.GetHidExportData(" + (HistoryRecordConfig.ACRAllVisits ? 0 : 1) + ");", "about:blank", 0);
            }
            catch (Exception ex)
            {
                // Errors are logged and the page gets no reply.
                LogHandler.WriteServiceLog("GetHidExport", ex);
            }
        }

        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetRights(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // With no arguments the page still receives an empty object "{}". With any
                // argument it gets both flags, and JObject.ToString yields a JSON literal usable
                // directly as a script object.
                JObject rightsModel = new JObject();
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    rightsModel.Add("isDisplayAllCall", HistoryRecordConfig.ACRAllVisits);
                    rightsModel.Add("isUpDataWork", HistoryRecordConfig.IsUpDataWork);
                }
                this.GetBrowser().MainFrame.ExecuteJavaScript("HFrmHelper.GetRightsData(" + rightsModel + ");", "about:blank", 0);
            }
            catch (Exception ex)
            {
                // Errors are logged under the tag "GetIsDoubleRight", not the method name.
                LogHandler.WriteServiceLog("GetIsDoubleRight", ex);
            }

        }
        /// <summary>
        /// 修改动态适应宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditDynamicRowWidth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string sNambe = string.Empty;
            int gNumber = 0;
            try
            {
                // The argument is expected as "name,number". For example, "colA,120" calls
                // UpSRow("colA", 120).
                if (e.Arguments != null && e.Arguments.ToArray().Length > 0 && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                {
                    string SPluicMasse = e.Arguments[0].ToString();
                    // 进行分割
                    string[] idArgs = SPluicMasse.Split(new[] { ',' });
                    sNambe = (string)idArgs[0];
                    // A missing comma (index out of range) or a non-numeric width throws here and
                    // is caught and logged, so UpSRow is not called.
                    gNumber = Convert.ToInt32(idArgs[1]);
                    new ControlStyleBLL().UpSRow(sNambe, gNumber);
                }
            }
            catch (Exception ex)
            {
                LogHandler.WriteServiceLog("EditDynamicRowWidth", ex);
            }
        }

        /// <summary>
        /// 修改呼叫类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateShowVisitorType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                int SCustomerType = 0, gCustomerType = 0;
                if (e.Arguments != null && e.Arguments.ToArray().Length > 0 && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                {
                    // A non-numeric argument throws before the global setting changes, so
                    // IsShowVisitorType keeps its old value.
                    SCustomerType = Convert.ToInt32(e.Arguments[0].ToString());
                    gCustomerType = GlobalConfig.IsShowVisitorType;

                    // GlobalConfig.IsShowVisitorType is global state, so the new value affects
                    // every later reader.
                    GlobalConfig.IsShowVisitorType = SCustomerType;
                }
            }
            catch (Exception ex)
            {
                LogHandler.WriteServiceLog("UpdateShowVisitorType", ex);
            }
        }

        /// <summary>
        /// 加载当前设置的过滤
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSearchFilter()
        {
            // Without the all-visits right, the page shows an error built from portTypes[0]
            // followed by the no-right tip text.
            if (!HistoryRecordConfig.ACRAllVisits)
                GetBrowser().MainFrame.ExecuteFunction("HFrmHelper.ShowErrorMessage", portTypes[0] + HistoryRecordConfig.NoRightCheckSearchWork.NoRightForOptionTips);

            //加载默认暂存的过滤
            if (alReadyFilter)
            {
                // The relative path resolves against the current working directory, and the file
                // is read again on every call.
                HistoryRecord.Model.ReportXMLModel xmlModel = XMLHelper.ReadData("./XmlCfgFile/WorkFlow.xml");
                // Alarm type 2 skips restoring the saved filters; a value that ToInt cannot read
                // is treated as 0.
                if (xmlModel.CallAbandonmentAlarmType.ToInt(0) != 2)
                {
                    // The "as" cast gives null for a missing or non-string value, and null counts
                    // as blank.
                    string filtersJson = this["filtersJson"] as string;
                    if (!string.IsNullOrWhiteSpace(filtersJson))
                    {
                        Task.Factory.StartNew(() =>
                        {
                            // Polls once a second on a background thread for as long as the
                            // browser is not loaded, then loads the saved filters.
                            while (!this.GetBrowser().IsLoaded)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            this.GetBrowser().MainFrame.ExecuteFunction("HFrmHelper.LoadFilterByFiltersJson", filtersJson);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 报表状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetReportState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string arrString = string.Empty;
                SearchFiltersModel searchFiltersModel = null;
                if (e.Arguments != null && e.Arguments.ToArray().Length > 0 && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                {
                    // The inner blank check repeats the outer one, so inside this block arrString
                    // is always non-blank.
                    arrString = e.Arguments[0].ToString();
                    searchFiltersModel = new SearchFiltersModel();
                    if (!string.IsNullOrWhiteSpace(arrString))
                    {
                        HistoryRecord.Model.ReportXMLModel xmlModel = XMLHelper.ReadData("./XmlCfgFile/WorkFlow.xml");
                        // The same WorkFlow.xml gate as InitSearchFilter: alarm type 2 sends
                        // nothing to the page.
                        if (xmlModel.CallAbandonmentAlarmType.ToInt(0) != 2)
                        {
                            JObject returnJson = new JObject();

                            #region 质检 true 不显示
                            // The user's values are passed through as stored; a blank value
                            // becomes the string "false".
                            if (!string.IsNullOrWhiteSpace(HFMsgPanel.UserInfoSet.isShowQuality))
                            {                               
                                returnJson.Add("isShowQuality", HFMsgPanel.UserInfoSet.isShowQuality);
                            }
                            else
                            {
                                returnJson.Add("isShowQuality", "false");
                            }
                            #endregion

                            #region 工单导出 true 不显示
                            if (!string.IsNullOrWhiteSpace(HFMsgPanel.UserInfoSet.isShowGedExport))
                            {
                                returnJson.Add("isShowExporthavework", HFMsgPanel.UserInfoSet.isShowGedExport);
                            }
                            else
                            {
                                returnJson.Add("isShowExporthavework", "false");
                            }
                            #endregion
                            //初始化参数从未存档  
                            if (!HFMsgPanel.UserInfoSet.isShowNoConDefF)
                            {
                                // Overwrites the data of every PageSetting entry keyed "state"
                                // with serialized WheelCarDatas. This changes the shared
                                // PageSetting object before it is serialized into the call below.
                                foreach (HistoryRecord.Model.Jsons.ControlJsons.Data ijk in HFMsgPanel.UserInfoSet.PageSetting.data)
                                {
                                    if (ijk.key == "state")
                                    {
                                        ijk.data = Newtonsoft.Json.JsonConvert.SerializeObject(WheelCarDatas);
                                    }
                                }
                            }
                            //加载个人配置或回车提交查询过滤条件
                            this.Invoke(new Action(() =>
                            {
                                // Because Invoke is synchronous, the personal or submitted filter
                                // reaches the page before SetReportState runs.
                                this.GetBrowser().MainFrame.ExecuteFunction("HFrmHelper.SearchFilterLocalJson", HFMsgPanel.personFilter);
                            }));

                            this.Invoke(new Action(() =>
                            {
                                // Page script receives the arguments in this order: the raw
                                // argument, the flag JSON, the PageSetting text, the alarm type,
                                // IsDigital as 1 or 0, and two integer settings from WorkFlow.xml.
                                this.GetBrowser().MainFrame.ExecuteFunction("HFrmHelper.SetReportState", arrString,
                             returnJson.ToString(), HFMsgPanel.UserInfoSet.PageSetting.ToString(), xmlModel.CallAbandonmentAlarmType.ToInt().ToString(),
                             (IsDigital ? 1 : 0), xmlModel.VoiceAssessmentsIgnoresTheRefill.ToInt(), xmlModel.VoiceSearchFilterShowResults.ToInt());
                            }));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                //加载个人配置或回车提交查询过滤条件
                this.Invoke(new Action(() =>
                {
                    // The personal filter is still pushed on failure, so the page gets its filter
                    // even when the report state cannot be sent.
                    this.GetBrowser().MainFrame.ExecuteFunction("HFrmHelper.SearchFilterLocalJson", HFMsgPanel.personFilter);
                }));
                // The error goes both to the console, with the UI culture appended, and to the
                // service log.
                Console.WriteLine(ex.Message.ToString() + "报表状态" + HtmlUITaskScheduler.UICultureInfo);
                LogHandler.WriteServiceLog("SetReportState", ex);
            }
        }
    }
}
