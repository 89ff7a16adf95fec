/*
 * Shows or hides a side browser panel next to the main tab control depending on the requested
 * page, and loads that panel's URL. Transcribes a downloaded audio file on a BackgroundWorker and
 * posts the recognized text back to the server. Timer handlers gate a queued task on the current
 * session and on cached settings, and two helpers start background threads for sending chat HTML
 * and for running a URL request. Most of these paths read shared state through the PublicData
 * main-form instance, chiefly its current session id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Zoos_Http;
namespace SolteTro.LR
{
    public partial class MainFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Has four cases. If the panel is hidden and the page is a client-info page, the panel is
        /// shown, the tabs shrink and the URL loads. If it is visible, the page is client-info and
        /// the action matches the lookup value, the width is recomputed and the URL loads. If it is
        /// visible and the page is not client-info, the panel is hidden. A visible panel with any
        /// other action only reloads the URL. A hidden panel with a non-client-info page changes
        /// nothing. Exceptions are logged, not rethrown.
        /// </summary>
        private void NavigateToPage(string strPage, string strAction)
        {
            try
            {
                bool bClientInfo = strPage.StartsWith((string)LookupById(987758));
                // Stays empty for other pages, but it is read only in branches where bClientInfo
                // is true.
                string strActiveURL = string.Empty;
                if (bClientInfo)
                {
                    strActiveURL = string.Format(QuickAppManage.quickAppClientInfoUrl, GetWebsiteId(GetSettingsDefault()), ((PublicData)PublicData.thisMainFrm).currentsessionid);
                }
                if (contentPanel.Visible == false)
                {
                    if (bClientInfo)
                    {
                        contentPanel.Visible = true;
                        // Subtracts from the current width, which happens only on the
                        // hidden-to-visible transition, so the tabs shrink once per opening.
                        MainTabs.Width = MainTabs.Width - contentPanel.Width;
                        MainTabs.Dock = System.Windows.Forms.DockStyle.Left;
                        webBrowser.Url = new Uri(strActiveURL);
                    }
                }
                else if (bClientInfo && strAction == (string)LookupById(49816))
                {
                    contentPanel.Visible = true;
                    // Starts from splitterDistance rather than the current width, so repeating
                    // this action gives the same width each time; e.g. 800 and a 300-wide panel
                    // always give 500.
                    MainTabs.Width = splitterDistance - contentPanel.Width;
                    MainTabs.Dock = System.Windows.Forms.DockStyle.Left;
                    webBrowser.Url = new Uri(strActiveURL);
                }
                else if (!bClientInfo)
                {
                    contentPanel.Visible = false;
                    MainTabs.Width = splitContainer.Width + contentPanel.Width;
                    // Fill docking makes the tabs take the space the hidden panel gave up.
                    MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                else
                {
                    webBrowser.Url = new Uri(strActiveURL);
                }
            }
            catch (Exception ep)
            {
                LogDebug(string.Concat(LookupById(1108336), ep.ToString()));
            }
        }

        /// <summary>
        /// Does the same as the hide branch of NavigateToPage, but only when the panel is visible.
        /// Errors are swallowed.
        /// </summary>
        private void ArrangeLayout()
        {
            try
            {
                if (contentPanel.Visible)
                {
                    contentPanel.Visible = false;
                    MainTabs.Width = splitContainer.Width + contentPanel.Width;
                    MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
            catch
            {
            }
        }

        #region DealWAV

        /// <summary>
        /// Expects e.Argument to be an HttpRequestPM whose otherdata is a DownAndConvertToText.
        /// Cancellation is checked only once, before any work. e.Result is left unset when the text
        /// is not posted or the response stream is null.
        /// </summary>
        private void RecognizeAudioInBackground(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                HttpRequestPM myArg = (HttpRequestPM)e.Argument;
                DownAndConvertToText arg = (DownAndConvertToText)myArg.otherdata;
                string strDirectory = string.Empty;
                // Type 1 selects one per-login directory prefix, and every other type value
                // selects the other. Both are suffixed with the login name.
                if (arg.type == 1)
                {
                    strDirectory = Path.Combine((string)GetStartupPath() ?? "", string.Concat(LookupById(37742), GetLoginName(GetSettingsDefault())));
                }
                else
                {
                    strDirectory = Path.Combine((string)GetStartupPath() ?? "", string.Concat(LookupById(69908), GetLoginName(GetSettingsDefault())));
                }
                // Takes the text after the last separator. For a 20-character URL with the
                // separator at index 10, this is Substring(11, 9). If no separator is found,
                // LastIndexOf returns -1 and the whole URL is used.
                string strFileName = arg.strurl.Substring(arg.strurl.LastIndexOf((string)LookupById(37784)) + 1, arg.strurl.Length - arg.strurl.LastIndexOf((string)LookupById(37784)) - 1);
                string strFilePath = string.Concat(strDirectory, LookupById(37790), strFileName);
                // Replaces everything from the last occurrence of the second separator with a
                // fixed suffix. If that separator is absent, Substring(0, -1) throws, and the
                // outer catch sets the failure result.
                string strLocalPath = strFilePath.Substring(0, strFilePath.LastIndexOf((string)LookupById(37796))) + (string)LookupById(37802);
                if (!Directory.Exists(strDirectory))
                {
                    Directory.CreateDirectory(strDirectory);
                }
                bool bSuccess = false;
                // A local file that already exists is reused, so the download runs only once per
                // file.
                if (!File.Exists(strLocalPath))
                {
                    bSuccess = DownloadAudio(arg.strurl, strDirectory, strLocalPath);
                }
                else
                {
                    bSuccess = true;
                }
                if (bSuccess)
                {
                    string strResult = (string)LookupById(70360);
                    try
                    {
                        BaiDuAppKey appKey = ((PublicData)PublicData.thisMainFrm).baiduAppKey;
                        // The API key, the secret and the access token must all be non-empty. If
                        // any is missing, the result is the failure marker, which later skips the
                        // post.
                        if (!string.IsNullOrEmpty(appKey.ApiKey) && !string.IsNullOrEmpty(appKey.SecretKey))
                        {
                            string strToken = appKey.AccessToken;
                            if (!string.IsNullOrEmpty(strToken))
                            {
                                // The converted path is derived by string replacement, so it is
                                // separate from the source only if the replaced text occurs in the
                                // path.
                                string strConvertedPath = strLocalPath.Replace((string)LookupById(394366), (string)LookupById(852088));
                                bool bConverted = ConvertAudio(strLocalPath, strConvertedPath);
                                if (bConverted)
                                {
                                    string strJson = RecognizeSpeech(strConvertedPath, strToken);
                                    JObject jo = JObject.Parse(strJson);
                                    // On a matching status field, the first element of the result
                                    // array becomes the text and the converted file is deleted. On
                                    // any other status, the configured failure text is used
                                    // instead.
                                    if (jo[(string)LookupById(852098)].ToString() == (string)LookupById(852116))
                                    {
                                        strResult = jo[(string)LookupById(830736)][0].ToString();
                                        File.Delete(strConvertedPath);
                                    }
                                    else
                                    {
                                        strResult = ((PublicData)PublicData.thisMainFrm).strAudioFailToIdentify;
                                    }
                                }
                                else
                                {
                                    strResult = (string)LookupById(14732);
                                }
                            }
                            else
                            {
                                strResult = (string)LookupById(14732);
                            }
                        }
                        else
                        {
                            strResult = (string)LookupById(14732);
                        }
                    }
                    catch (Exception ep)
                    {
                        strResult = (string)LookupById(14732);
                        LogDebug(string.Concat(LookupById(1108402), ep));
                    }
                    // Only results that differ from the failure marker are sent to the server.
                    if (strResult != (string)LookupById(14732))
                    {
                        StreamReader sr = null;
                        HttpHandler hmp = new HttpHandler();
                        SetPostMode(hmp, 2);
                        SetKeepAlive(hmp, true);
                        AddPostParameter(hmp, LookupById(36762), GetSnInfo(PublicData.thisMainFrm));
                        AddPostParameter(hmp, LookupById(15234), GetLoginName(GetSettingsDefault()));
                        // Drops the first three characters of the website id. An id shorter than
                        // three characters throws, which the outer catch turns into the failure
                        // result.
                        AddPostParameter(hmp, LookupById(14682), ((string)GetWebsiteId(GetSettingsDefault())).Remove(0, 3));
                        AddPostParameter(hmp, LookupById(66418), myArg.sid);
                        AddPostParameter(hmp, LookupById(102226), strResult);
                        AddPostParameter(hmp, LookupById(953998), arg.FileId.ToString());
                        sr = (StreamReader)GetHttpUrlStream(hmp, string.Concat(((PublicData)PublicData.thisMainFrm).serverurl, LookupById(1108494), GetEglQ1Data()));
                        if (sr != null)
                        {
                            if (!GetHttpError(hmp))
                            {
                                // Success is judged by a response header value rather than by the
                                // body, and that same value becomes e.Result.
                                if ((string)GetNameValue(GetHttpHeaders(hmp), LookupById(14742)) == (string)LookupById(9148))
                                {
                                    e.Result = LookupById(9148);
                                }
                                else
                                {
                                    e.Result = LookupById(14732);
                                }
                            }
                            else
                            {
                                e.Result = LookupById(14732);
                            }
                        }
                    }
                }
                else
                {
                    e.Result = LookupById(14732);
                }
            }
            catch (Exception ep)
            {
                LogDebug(string.Concat(LookupById(1108532), ep));
                e.Result = LookupById(14732);
            }
        }

        private void OnRecognitionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Runs only while a session is current and the editor can send. Each failing check shows a
        /// message or stops, so the confirmation dialog appears only after all checks pass.
        /// </summary>
        private void OnNotifyTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(((PublicData)PublicData.thisMainFrm).currentsessionid) || !GetCanSend(htmlEditor))
                    return;
                try
                {
                    if ((string)GetCachedParameter(PublicData.LRSettings_cache, 10008) != (string)LookupById(65070))
                    {
                        // When the first cached setting does not match, only the reply snapshot is
                        // passed to IsHelperFlagSet, and the tick ends.
                        string strReply = (string)ReadReplySnapshot();
                        IsHelperFlagSet(strReply);
                        return;
                    }
                    if ((string)GetCachedParameter(PublicData.LRSettings_cache, 10009) != (string)LookupById(65070))
                    {
                        // ShowBalloonTip takes milliseconds, so the configured timeout is
                        // multiplied by 1000; a setting of 5 gives 5000.
                        notifyIcon1.ShowBalloonTip(GetShowBalloonTimeout(GetSettingsDefault()) * 1000, (string)GetProviderData(), (string)LookupById(1108708), ToolTipIcon.Error);
                        return;
                    }
                    // Finds the current session's row in the chat table so it can be checked for
                    // the visitor fast-app step.
                    DataRow dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)PublicData.thisMainFrm).ods), ((PublicData)PublicData.thisMainFrm).currentsessionid);
                    if (!CanRunVisitorFastApp(dr))
                    {
                        notifyIcon1.ShowBalloonTip(GetShowBalloonTimeout(GetSettingsDefault()) * 1000, (string)GetProviderData(), (string)LookupById(1108658), ToolTipIcon.Error);
                        return;
                    }
                    if (MessageBox.Show((string)LookupById(1108608), (string)LookupById(1108636), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        HttpRequestPM hm = new HttpRequestPM();
                        hm.sid = ((PublicData)PublicData.thisMainFrm).currentsessionid;
                        hm.cmd = (string)LookupById(218008);
                        hm.otherdata = LookupById(1108636);
                        // The duplicate check uses TaskList.Contains, so whether a repeat is
                        // skipped depends on how HttpRequestPM instances compare.
                        if (!TaskList.Contains(hm))
                        {
                            TaskList.Add(hm);
                        }
                    }
                }
                catch (Exception ep)
                {
                    LogDebug(string.Concat(LookupById(1108740), ep));
                }
            }
            catch { }
        }

        /// <summary>
        /// Exceptions are swallowed so that a failing refresh does not escape the timer event.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                RefreshBaiduNMData();
            }
            catch { }
        }

        private void OnBackgroundTick(object sender, EventArgs e)
        {
            try
            {
                OpenApiAsync();
            }
            catch { }
        }

        /// <summary>
        /// Sends the HTML on a background thread with an empty image URL, keeping the UI thread
        /// free. Being a background thread, it does not keep the process alive at exit.
        /// </summary>
        private void LoadHtmlAsync(object sender, string strHtml)
        {
            try
            {
                ChatSender chatSender = new ChatSender();
                chatSender.Owner = this;
                chatSender.Html = strHtml;
                chatSender.strImgUrl = string.Empty;
                Thread thread = new Thread(new ThreadStart(chatSender.SendChatMessage));
                thread.IsBackground = true;
                thread.Start();
            }
            catch { }
        }

        /// <summary>
        /// The context is filled in before the thread starts, because Execute reads url and Form
        /// from it on the new thread.
        /// </summary>
        private void StartNavigationThread(object sender, string strUrl)
        {
            RequestContext2 context = new RequestContext2();
            context.url = strUrl;
            context.Form = this;
            try
            {
                Thread thread = new Thread(new ThreadStart(context.Execute));
                thread.IsBackground = true;
                thread.Start();
            }
            catch { }
        }

        #region OtherFunction
        private void OnShowIntroClick(object sender, EventArgs e)
        {
            new SolteTro.LR.Dialog.NewIntroFrm_wb().ShowDialog(this);
        }

        private void OnShowAboutClick(object sender, EventArgs e)
        {
            ReportStatus(this);
        }
        #endregion

        /// <summary>
        /// Compares the item's session id with the current one using string equality, which is by
        /// value. A null id matches only a null current session id.
        /// </summary>
        private static bool IsCurrentSession2(object item)
        {
            return (string)GetSessionIdOf(item) == ((PublicData)PublicData.thisMainFrm).currentsessionid;
        }

        /// <summary>
        /// Uses the same comparison as IsCurrentSession2, so the two give the same answer for any
        /// item.
        /// </summary>
        private static bool IsSameSessionOwner(object item)
        {
            return (string)GetSessionIdOf(item) == ((PublicData)PublicData.thisMainFrm).currentsessionid;
        }
    }
}
