/*
 * Runs the login handshake on a BackgroundWorker thread. It posts the account fields from the
 * worker argument to the site server, retries against a recomputed server address when a request
 * fails, and turns the server's reply into shared session state. The reply has one of two shapes,
 * chosen by requestState: a text body of key|value lines parsed into a Hashtable, or response
 * headers plus a decompressed body that is split by byte counts into two cached skin files and a
 * set of guest rows. Both shapes fill the same PublicData instance, static PublicData and
 * BrowserStartupHelper fields, user settings and form fields such as errorMessage, sms and
 * cannTimeStamp, and they start background threads such as the rights cache. The outcome string
 * goes to e.Result for the completion handler, and cancellation is checked before each request and
 * while reading text lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Access;
using CCWin;
using SolteTro.LR;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New : CCSkinMain
    {
        /// <summary>
        /// Expects e.Argument to be a string array with at least six entries: 0 user name, 1
        /// domain, 2 full site id whose first three characters are the site prefix, 3 a number
        /// compared with the server's cannTimeStamp, 4 password, and 5 a value posted only when
        /// non-empty. Entries 6 and 7 are optional. e.Result ends as the server status string, a
        /// failure string, an error message with a machine identifier appended, or an exception
        /// message. e.Cancel is set when the worker is cancelled.
        /// </summary>
        private void LoadLoginData(object sender, DoWorkEventArgs e)
        {
            // Declared outside both try blocks so the finally clause can close a response stream
            // left open by an early return or an exception.
            StreamReader reader = null;
            // Culture setup has its own try block. An unusable language value from settings is
            // only logged, and login continues with the thread's current UI culture.
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)ResolveSecureValue(GetLanguage(GetSettings())));
            }
            catch (Exception ex)
            {
                WriteLog(string.Concat(DecryptString(668174), ex.ToString()));
            }
            string[] strArrInfos = null;
            try
            {
                try
                {
                    // Reset before any network work, so a login that fails or is cancelled leaves
                    // this static flag false.
                    PublicData.IsHasLoadedCommitDataInfo = false;
                    strArrInfos = (string[])e.Argument;
                    // Substring(0, 3) needs a site id of at least three characters. A shorter
                    // value throws, and the outer catch turns that into an exception-message
                    // result. The prefix is also the key for EncryptText and the value stored in
                    // PublicData.siteid.
                    string strSiteId = strArrInfos[2].Substring(0, 3);
                    // One handler is created before the loop and reused for every attempt, so post
                    // mode and keep-alive are set only once.
                    HttpHandler httpTool = new HttpHandler();
                    SetPostMode(httpTool, 2);
                    SetKeepAlive(httpTool, true);
                    PublicData publicData = (PublicData)GetPublicData();
                    object settings = GetSettings();
                    // Counts failed requests. Only HasError failures increment it, and the second
                    // such failure ends the method.
                    int nRetryCount = 0;
                    // Declared outside the loop because the header-reply path reads strRet and
                    // strSitePath after the break.
                    string strRet;
                    string strSitePath;
                    // Each pass rebuilds the posted fields and sends one request. The loop exits
                    // by return on cancellation, on a second transport error, or at the end of the
                    // text-reply path. It continues after resetting serverurl, and it breaks once
                    // the header path has a status or is already on the default server.
                    while (true)
                    {
                        // The Time key is added only on retries, that is, after at least one
                        // earlier pass.
                        if (nRetryCount > 0)
                            AddPostKey2(httpTool, "Time", "");
                        AddPostKey2(httpTool, "State", strState);
                        // The user name and the password go into the URL-encoded query string and
                        // into the posted fields.
                        string strQuery = string.Concat(DecryptString(452848), UrlEncodeText(strArrInfos[0]));
                        strQuery = string.Concat(strQuery, DecryptString(452864), UrlEncodeText(strArrInfos[4]));
                        AddPostKey2(httpTool, "UserName", strArrInfos[0]);
                        AddPostKey2(httpTool, "Model", DecryptString(10860));
                        // When the entered domain matches the saved one (CompareStrings returns
                        // 0), it is posted as Domain with an empty urltitle. Otherwise it is
                        // posted only as urltitle, encrypted with the three-character site prefix,
                        // and Domain is sent empty. Both keys are posted in either case.
                        if (CompareStrings(strArrInfos[1], GetSavedDomain(settings)) == 0)
                        {
                            AddPostKey2(httpTool, "Domain", strArrInfos[1]);
                            AddPostKey2(httpTool, "urltitle", "");
                        }
                        else
                        {
                            AddPostKey2(httpTool, "urltitle", EncryptText(strArrInfos[1], strSiteId));
                            AddPostKey2(httpTool, "Domain", "");
                        }
                        AddPostKey2(httpTool, DecryptString(14698), strArrInfos[2]);
                        AddPostKey2(httpTool, DecryptString(452898), strArrInfos[3]);
                        AddPostKey2(httpTool, "Password", strArrInfos[4]);
                        AddPostKey2(httpTool, "ComputerName", BuildComputerName(GetLanguage(settings)));
                        // Entry 5 must exist, because indexing past the array end throws. It is
                        // posted only when non-empty.
                        if (strArrInfos[5] != "")
                            AddPostKey2(httpTool, DecryptString(258230), strArrInfos[5]);
                        // SN info is cleared on every pass and set again only from entry 6. A
                        // server-sent value later in the reply can overwrite it.
                        ClearSnInfo(publicData);
                        // The length checks make entries 6 and 7 optional, so a six-element
                        // argument array is accepted.
                        if (strArrInfos.Length > 6 && strArrInfos[6] != "")
                        {
                            SetSnInfo(publicData, strArrInfos[6]);
                            AddPostKey2(httpTool, "RecMac", strArrInfos[6]);
                        }
                        if (strArrInfos.Length > 7)
                        {
                            AddPostKey2(httpTool, DecryptString(452918), strArrInfos[7]);
                        }
                        // The flag is reset on each pass and turned on only when weChatAccount is
                        // non-empty, so it does not keep a value from an earlier attempt.
                        BrowserStartupHelper.IsEnabled = false;
                        if (!string.IsNullOrEmpty(weChatAccount))
                        {
                            AddPostKey2(httpTool, DecryptString(452926), weChatAccount);
                            AddPostKey2(httpTool, DecryptString(452942), weChatSessionKey);
                            BrowserStartupHelper.IsEnabled = true;
                        }
                        // The stored history password is decrypted using
                        // BrowserStartupHelper.AgentName as the key. The result is kept in
                        // Delimiter and posted only when decryption yields a non-empty string.
                        if (!string.IsNullOrEmpty(GetHistoryPassword(settings) as string))
                        {
                            BrowserStartupHelper.Delimiter = DecryptWithKey(GetHistoryPassword(settings), BrowserStartupHelper.AgentName);
                            if (!string.IsNullOrEmpty(BrowserStartupHelper.Delimiter))
                            {
                                AddPostKey2(httpTool, DecryptString(452958), BrowserStartupHelper.Delimiter);
                            }
                        }
                        // Cancellation is checked right before each request, so a cancelled login
                        // sends nothing further. e.Cancel marks the run as cancelled for the
                        // RunWorkerCompleted handler.
                        BackgroundWorker worker = sender as BackgroundWorker;
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // The server address is derived only when empty, so a value left by an
                        // earlier login or retry is reused. If GetServerUrl's result lacks the
                        // DecryptString(2072) text (ignoring case), one of three fallbacks
                        // applies. A full site id matching DecryptString(452966) selects a fixed
                        // address. A prefix matching DecryptString(453064) builds an address with
                        // suffix 453074. Any other prefix uses suffix 453128.
                        if (string.IsNullOrEmpty(publicData.serverurl))
                        {
                            publicData.serverurl = (string)GetServerUrl(strArrInfos[2]);
                            // Remove(3) keeps only the first three characters, the same site
                            // prefix as strSiteId.
                            string strWebAddr = strArrInfos[2].Remove(3);
                            if (publicData.serverurl.IndexOf((string)DecryptString(2072), StringComparison.OrdinalIgnoreCase) == -1)
                            {
                                if (CompareStringsIgnoreCase(strArrInfos[2], DecryptString(452966), true) == 0)
                                {
                                    publicData.serverurl = (string)DecryptString(452992);
                                }
                                else if (CompareStringsIgnoreCase(strWebAddr, DecryptString(453064), true) == 0)
                                {
                                    publicData.serverurl = string.Concat(DecryptString(2054), strWebAddr, DecryptString(453074));
                                }
                                else
                                {
                                    publicData.serverurl = string.Concat(DecryptString(2054), strWebAddr, DecryptString(453128));
                                }
                            }
                        }
                        // The URL is serverurl, a fixed path, the current requestState and the
                        // query built above. requestState also decides which reply format is
                        // parsed below. The returned reader can be null, and the text path checks
                        // for that.
                        reader = (StreamReader)GetUrlStream4(httpTool, string.Concat(publicData.serverurl, DecryptString(453164), requestState, strQuery));
                        if (HasError(httpTool))
                        {
                            // A transport error whose message contains "http" switches
                            // requestState for the next attempt, unless serverurl already points
                            // at a maint.htm page.
                            if (((string)GetErrorMessage(httpTool)).IndexOf("http") > -1 && publicData.serverurl.IndexOf("maint.htm") == -1)
                            {
                                requestState = (string)DecryptString(453208);
                            }
                            // On the first failure, serverurl is reset to GetServerUrl's value,
                            // which drops any fallback chosen above, and the request is sent once
                            // more. On the second failure the method stops, returns the error
                            // message with a machine identifier, and logs the status code and
                            // response text.
                            nRetryCount++;
                            if (nRetryCount == 1)
                            {
                                publicData.serverurl = (string)GetServerUrl(strArrInfos[2]);
                                continue;
                            }
                            // The appended identifier depends on settings. GetHardwareIdentifier
                            // is used when the language equals DecryptString(0) and a proxy is in
                            // use, and GetDeviceIdentifier otherwise. The log format differs in
                            // the same way.
                            if ((string)GetLanguage(settings) == (string)DecryptString(0) && GetUseProxy(settings))
                            {
                                e.Result = string.Concat(GetErrorMessage(httpTool), GetHardwareIdentifier());
                                WriteLog(string.Format((string)DecryptString(668272), GetErrorMessage(httpTool), GetHttpStatusCode(httpTool), GetResponseText(httpTool)));
                                return;
                            }
                            e.Result = string.Concat(GetErrorMessage(httpTool), GetDeviceIdentifier());
                            WriteLog(string.Format((string)DecryptString(668496), GetErrorMessage(httpTool), GetHttpStatusCode(httpTool), GetResponseText(httpTool)));
                            return;
                        }
                        strRet = null;
                        // Folder name for this site's cached skin files, derived from the site
                        // prefix.
                        strSitePath = (string)GetSiteFolderName(strArrInfos[2].Substring(0, 3));
                        // When requestState equals DecryptString(452740), the body is text with
                        // one key|value pair per line, and every value is read from siteInfo and
                        // returned from inside the loop. Otherwise control falls to the header
                        // path below, where values come from response headers and a compressed
                        // body.
                        if (CompareStrings(requestState, DecryptString(452740)) == 0)
                        {
                            // Read before the body so that a reply with parsed pairs but no
                            // positive content length can be detected afterwards.
                            long nContentLength = GetContentLength(GetWebResponse(httpTool));
                            Hashtable siteInfo = new Hashtable();
                            if (reader != null)
                            {
                                string strLine;
                                // Lines are read until the end of the stream, with cancellation
                                // checked on each line. Only the first two |-separated parts are
                                // used, and lines with fewer parts are skipped. For a repeated key
                                // the first value wins, because Contains is checked before Add.
                                // Example: "a|x" followed by "a|y" stores a = decoded x.
                                while ((strLine = reader.ReadLine()) != null)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    string[] strArrValue = strLine.Split('|');
                                    if (strArrValue.Length >= 2 && !siteInfo.Contains(strArrValue[0]))
                                    {
                                        siteInfo.Add(strArrValue[0], UrlDecodeText(strArrValue[1]));
                                    }
                                }
                                // Pairs were parsed although the response reported a content
                                // length of zero or less. That combination sets IsDisabled.
                                if (siteInfo.Count > 0 && nContentLength <= 0L)
                                {
                                    BrowserStartupHelper.IsDisabled = true;
                                }
                                // Closed and set to null here so the finally block skips it.
                                reader.Close();
                                reader = null;
                            }
                            else
                            {
                                // No stream came back, so the cached skin files for this site and
                                // language are removed. If a fallback server was in use, the
                                // request is repeated against GetServerUrl's address. On the
                                // default server, control falls through with an empty siteInfo, so
                                // strRet stays null, every failure lookup below yields null, and
                                // e.Result becomes null.
                                string strSkinRoot = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecryptString(37790), GetAppFolderName(), DecryptString(453308));
                                string strSkinFile = string.Concat(strSkinRoot, strSitePath, DecryptString(453334), GetLanguage(settings), DecryptString(453350));
                                string strMobileSkinFile = string.Concat(strSkinRoot, strSitePath, DecryptString(453362), GetLanguage(settings), DecryptString(453350));
                                if (File.Exists(strSkinFile))
                                {
                                    File.Delete(strSkinFile);
                                }
                                if (File.Exists(strMobileSkinFile))
                                {
                                    File.Delete(strMobileSkinFile);
                                }
                                if (publicData.serverurl != (string)GetServerUrl(strArrInfos[2]))
                                {
                                    publicData.serverurl = (string)GetServerUrl(strArrInfos[2]);
                                    continue;
                                }
                            }
                            // strRet holds the status, which equals DecryptString(9148) on
                            // success. errorMessage is set from the reply whatever the status.
                            strRet = siteInfo[DecryptString(14742)] as string;
                            errorMessage = siteInfo[DecryptString(258230)] as string;
                            // admin_mobile and the file-server host are replaced only when the
                            // reply carries a non-empty value. Otherwise their earlier values
                            // stay, and NormalizeHost runs only on a non-empty host.
                            if (!string.IsNullOrEmpty(siteInfo[DecryptString(453378)] as string))
                            {
                                publicData.admin_mobile = siteInfo[DecryptString(453378)] as string;
                            }
                            if (!string.IsNullOrEmpty(siteInfo[DecryptString(668720)] as string))
                            {
                                publicData.SWT_NEWFILESERVER_HOST = siteInfo[DecryptString(668720)] as string;
                                if (!string.IsNullOrEmpty(publicData.SWT_NEWFILESERVER_HOST))
                                {
                                    publicData.SWT_NEWFILESERVER_HOST = (string)NormalizeHost(publicData.SWT_NEWFILESERVER_HOST);
                                }
                            }
                            // Success branch: copies the site settings from the reply into
                            // PublicData, settings and static helpers. The code below runs only
                            // for a successful status.
                            if (CompareStrings(strRet, DecryptString(9148)) == 0)
                            {
                                BrowserStartupHelper.SiteVersion = CheckDouble(siteInfo[DecryptString(453386)] as string);
                                string strColorKinds = siteInfo[DecryptString(453394)] as string;
                                string strColorKinds2 = siteInfo[DecryptString(453418)] as string;
                                // The two colour lists are taken only when both strings are
                                // present, so the arrays are always replaced together.
                                if (!string.IsNullOrEmpty(strColorKinds) && !string.IsNullOrEmpty(strColorKinds2))
                                {
                                    publicData.colorkinds0 = strColorKinds.Split('|');
                                    publicData.colorkinds1 = strColorKinds2.Split('|');
                                }
                                SetLoginName(settings, siteInfo[DecryptString(15234)] as string);
                                publicData.fonts = siteInfo[DecryptString(453442)] as string;
                                // The font list needs at least six |-separated entries. With five
                                // or fewer, the DecryptString(145534) default is used instead, and
                                // that default must itself split into six or more parts. Entry 5
                                // is then overwritten, and only entries 0 to 5 are rejoined with
                                // the DecryptString(40784) separator, so extra entries are
                                // dropped. Example: "a|b|c|d|e|f|g" keeps a to e plus the fixed
                                // sixth value.
                                string[] fontList = publicData.fonts.Split('|');
                                if (fontList.Length <= 5)
                                {
                                    publicData.fonts = (string)DecryptString(145534);
                                    fontList = publicData.fonts.Split('|');
                                }
                                fontList[5] = (string)DecryptString(453456);
                                publicData.fonts = string.Concat(new object[] { fontList[0], DecryptString(40784), fontList[1], DecryptString(40784), fontList[2], DecryptString(40784), fontList[3], DecryptString(40784), fontList[4], DecryptString(40784), fontList[5] });
                                publicData.serverkinds = siteInfo[DecryptString(271666)] as string;
                                string strUpFileMaxSize = siteInfo[DecryptString(179864)] as string;
                                // The upload size changes only when a value is sent. quanxianint
                                // is overwritten every time and drives the operator-kind checks
                                // further down.
                                if (!string.IsNullOrEmpty(strUpFileMaxSize))
                                    publicData.uploadfilemaxsize = CheckInt(strUpFileMaxSize);
                                publicData.quanxianint = CheckLong(siteInfo[DecryptString(179654)]);
                                publicData.tel_id = siteInfo[DecryptString(29076)] as string;
                                publicData.robotname = siteInfo[DecryptString(453476)] as string;
                                publicData.dingdan_url = siteInfo[DecryptString(453498)] as string;
                                // ServerKeepXSTChatMinutes falls back to 5 when the value is zero
                                // or negative, or when parsing it throws. When the key is absent,
                                // the static value stays as it was.
                                try
                                {
                                    string strKeepMinutes = siteInfo[DecryptString(668728)] as string;
                                    if (!string.IsNullOrEmpty(strKeepMinutes))
                                    {
                                        PublicData.ServerKeepXSTChatMinutes = CheckInt(strKeepMinutes);
                                        if (PublicData.ServerKeepXSTChatMinutes <= 0)
                                        {
                                            PublicData.ServerKeepXSTChatMinutes = 5;
                                        }
                                    }
                                }
                                catch
                                {
                                    PublicData.ServerKeepXSTChatMinutes = 5;
                                }
                                // Chat kinds and owner domains are reloaded only when present.
                                // RemoveEmptyEntries drops blank parts, so "a,,b" yields two owner
                                // domains.
                                string strChatKind = siteInfo[DecryptString(16938)] as string;
                                if (!string.IsNullOrEmpty(strChatKind))
                                {
                                    ReloadChatKind4(publicData, strChatKind);
                                }
                                string strOwnerDomains = siteInfo[DecryptString(453524)] as string;
                                if (!string.IsNullOrEmpty(strOwnerDomains))
                                {
                                    publicData.ownerdomains = strOwnerDomains.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                publicData.yuyue_server = (string)UrlDecodeText(siteInfo[DecryptString(453532)] as string);
                                // yiaitaouser is true when the reply value equals
                                // DecryptString(10860), the same value posted as Model, or when
                                // the account name matches either of two fixed names. An absent
                                // value gives false unless the name matches.
                                publicData.yiaitaouser = !string.IsNullOrEmpty(siteInfo[DecryptString(453540)] as string) && CompareStrings(siteInfo[DecryptString(453540)] as string, DecryptString(10860)) == 0;
                                if (CompareStrings(GetAccountName(settings), DecryptString(453548)) == 0 || CompareStrings(GetAccountName(settings), DecryptString(453574)) == 0)
                                {
                                    publicData.yiaitaouser = true;
                                }
                                // A weixin value containing a comma is split into server and eid.
                                // For example, "s,e" sets wx mode 1, server s and KYJManage.eid e,
                                // and then GetSign runs. Without a comma, a fixed substring
                                // replacement is applied to the stored server value instead.
                                SetWeixinServer(publicData, UrlDecodeText(siteInfo[DecryptString(453600)] as string));
                                if (!string.IsNullOrEmpty(GetWeixinServer(publicData) as string))
                                {
                                    string[] strWeixinInfo = ((string)GetWeixinServer(publicData)).Split(',');
                                    if (strWeixinInfo.Length > 1)
                                    {
                                        SetWxMode(publicData, 1);
                                        SetWeixinServer(publicData, strWeixinInfo[0]);
                                        KYJManage.eid = strWeixinInfo[1];
                                        GetSign();
                                    }
                                    else
                                    {
                                        SetWeixinServer(publicData, ((string)GetWeixinServer(publicData)).Replace((string)DecryptString(668736), (string)DecryptString(668778)));
                                    }
                                }
                                // The ydl value is used only when it splits into exactly two
                                // non-empty parts: the id first, then the server, after which
                                // StartYdlCheck begins. One part or three parts leave the ydl
                                // settings untouched.
                                if (!string.IsNullOrEmpty(siteInfo[DecryptString(453608)] as string))
                                {
                                    string[] strYdlInfo = (siteInfo[DecryptString(453608)] as string).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strYdlInfo.Length == 2)
                                    {
                                        SetYdlcId(publicData, strYdlInfo[0]);
                                        SetYdlServer(publicData, strYdlInfo[1]);
                                        StartYdlCheck(publicData);
                                    }
                                }
                                // expired is built with the DateTime(long) constructor, so the
                                // reply's number is read as a tick count.
                                if (!string.IsNullOrEmpty(siteInfo[DecryptString(453618)] as string))
                                {
                                    publicData.expired = new DateTime(CheckLong(siteInfo[DecryptString(453618)] as string));
                                }
                                // A server-sent SN value overrides the one set from argument entry
                                // 6 earlier in this pass.
                                if (!string.IsNullOrEmpty(siteInfo[DecryptString(452918)] as string))
                                {
                                    SetSnInfo(publicData, siteInfo[DecryptString(452918)] as string);
                                }
                                publicData.UpdateMsg = siteInfo[DecryptString(453636)] as string;
                                // Only the value 1 suppresses a password reset; any other or
                                // missing value clears the flag. The saved login data is applied
                                // right after it is read.
                                suppressPasswordReset = CheckInt(siteInfo[DecryptString(453644)]) == 1;
                                loginToken = siteInfo[DecryptString(217140)] as string;
                                savedLoginData = siteInfo[DecryptString(453652)] as string;
                                publicData.operatorid = CheckInt(siteInfo[DecryptString(14698)]);
                                RestoreLoginFromSavedData(savedLoginData);
                                SetNoticeSetting3(publicData, siteInfo[DecryptString(453660)] as string);
                                publicData.MMesLength = CheckInt(siteInfo[DecryptString(453668)] as string);
                                publicData.WTMax = CheckInt(siteInfo[DecryptString(453676)] as string);
                                publicData.MWTMax = CheckInt(siteInfo[DecryptString(453684)] as string);
                                SetSiteIdList(siteInfo[DecryptString(453692)] as string);
                                string strCityRelocation = siteInfo[DecryptString(453700)] as string;
                                // City relocation is reloaded even when the reply has no value;
                                // ReloadCityRelocation4 receives the value as it is.
                                ReloadCityRelocation4(publicData, strCityRelocation);
                                publicData.friends = siteInfo[DecryptString(179672)] as string;
                                publicData.keywordds = (SolteTro.LR.DS.KeyWordDS)BuildKeywordTable(siteInfo[DecryptString(453708)] as string);
                                // Reconciles chat-list visibility with the friend list. With no
                                // saved setting, the list is rebuilt from every friend except the
                                // logged-in user, compared ignoring case. Otherwise only names
                                // that were shown before and still appear in friends are kept.
                                // Each kept name is followed by the DecryptString(40784)
                                // separator, and the lookup wraps the name in that separator on
                                // both sides, so a name that is only part of a longer entry does
                                // not match.
                                if (!string.IsNullOrEmpty(publicData.friends))
                                {
                                    string[] strFrdList = publicData.friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (string.IsNullOrEmpty(GetChatlistNodeShow(settings) as string))
                                    {
                                        SetChatlistNodeShow(settings, DecryptString(40784));
                                        for (int i = 0; i < strFrdList.Length; i++)
                                        {
                                            if (CompareStringsIgnoreCase(GetUserName(settings), strFrdList[i], true) != 0)
                                            {
                                                SetChatlistNodeShow(settings, string.Concat(GetChatlistNodeShow(settings), strFrdList[i], DecryptString(40784)));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string[] strFrds = ((string)GetChatlistNodeShow(settings)).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        SetChatlistNodeShow(settings, DecryptString(40784));
                                        foreach (string strFriend in strFrds)
                                        {
                                            if (publicData.friends.IndexOf(string.Concat(DecryptString(40784), strFriend, DecryptString(40784))) != -1)
                                            {
                                                SetChatlistNodeShow(settings, string.Concat(GetChatlistNodeShow(settings), strFriend, DecryptString(40784)));
                                            }
                                        }
                                    }
                                }
                                // The boolean flags are true only when the value equals
                                // DecryptString(10860); history_must_wx needs the number 1.
                                publicData.sitepv = CheckLong(siteInfo[DecryptString(164658)] as string);
                                publicData.chatwin_always_ssl = (siteInfo[DecryptString(453716)] as string) == (string)DecryptString(10860);
                                publicData.chatend_on = (siteInfo[DecryptString(453756)] as string) == (string)DecryptString(10860);
                                publicData.chatendtime = CheckInt(siteInfo[DecryptString(453764)] as string);
                                publicData.history_must_wx = CheckInt(siteInfo[DecryptString(453772)] as string) == 1;
                                string strGuestFilters = siteInfo[DecryptString(453780)] as string;
                                // Guest filters need a string longer than four characters that
                                // splits into exactly four |-separated parts. Slots 0 and 2 are
                                // filled only when SensitiveFilter validates, and slots 1 and 3
                                // only when SensitiveKeyword does; otherwise the slot holds an
                                // empty string. Example: "a|b|c|d" without the keyword right gives
                                // [a, "", c, ""] after URL-decoding.
                                if (!string.IsNullOrEmpty(strGuestFilters) && strGuestFilters.Length > 4)
                                {
                                    string[] strFilters = strGuestFilters.Split('|');
                                    if (strFilters.Length == 4)
                                    {
                                        publicData.guestfilters = new string[4];
                                        bool bSensitiveFilters = ValidateAccessToken(BrowserStartupHelper.PageFlags.SensitiveFilter);
                                        bool bSensitiveKeyword = ValidateAccessToken(BrowserStartupHelper.PageFlags.SensitiveKeyword);
                                        publicData.guestfilters[0] = bSensitiveFilters ? (string)UrlDecodeText(strFilters[0]) : "";
                                        publicData.guestfilters[1] = bSensitiveKeyword ? (string)UrlDecodeText(strFilters[1]) : "";
                                        publicData.guestfilters[2] = bSensitiveFilters ? (string)UrlDecodeText(strFilters[2]) : "";
                                        publicData.guestfilters[3] = bSensitiveKeyword ? (string)UrlDecodeText(strFilters[3]) : "";
                                    }
                                }
                                string strIndexHead = siteInfo[DecryptString(453788)] as string;
                                int nSiteOperator = CheckInt(siteInfo[DecryptString(453804)] as string);
                                // The index head is formatted into the GetSessionKey() template
                                // and appended to sms, so existing sms text is kept.
                                if (strIndexHead != null)
                                {
                                    sms += string.Format((string)GetSessionKey(), strIndexHead);
                                }
                                // The operator count is added to sms only when it is positive and
                                // the user either passes the k2 purview check or has the k10 bit
                                // set in quanxianint. GetMachineName's text has its
                                // DecryptString(36730) placeholder replaced by the count.
                                if (nSiteOperator > 0)
                                {
                                    SetOperatorFrm.operatorkind op = (SetOperatorFrm.operatorkind)publicData.quanxianint;
                                    if (CheckPurviewLevel(SetOperatorFrm.operatorkind.k2) != 0L || (op & SetOperatorFrm.operatorkind.k10) != 0)
                                    {
                                        sms += ((string)GetMachineName()).Replace((string)DecryptString(36730), nSiteOperator.ToString());
                                    }
                                }
                                // ReferrerName starts at a default value, and a language value
                                // from the reply replaces it. When that value differs from the
                                // stored history version (ignoring case), the service cache is
                                // cleared first.
                                string strLanguage = siteInfo[DecryptString(453828)] as string;
                                BrowserStartupHelper.ReferrerName = DecryptString(102434);
                                if (strLanguage != null)
                                {
                                    if (CompareStringsIgnoreCase(strLanguage, GetHistoryVersion(settings), true) != 0)
                                    {
                                        ClearServiceCache();
                                    }
                                    BrowserStartupHelper.ReferrerName = strLanguage;
                                }
                                // Both directory levels are created before the files are written.
                                // File.Delete is then called without an existence check, because
                                // it does not throw for a missing file; it does need the directory
                                // to exist.
                                string strSkinDir = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecryptString(37790), GetAppFolderName(), DecryptString(61692));
                                if (!Directory.Exists(strSkinDir))
                                {
                                    Directory.CreateDirectory(strSkinDir);
                                }
                                strSkinDir = string.Concat(strSkinDir, DecryptString(453834));
                                if (!Directory.Exists(strSkinDir))
                                {
                                    Directory.CreateDirectory(strSkinDir);
                                }
                                string strSkinFile = string.Concat(strSkinDir, strSitePath, DecryptString(453334), GetLanguage(settings), DecryptString(453350));
                                File.Delete(strSkinFile);
                                string strSkins = siteInfo[DecryptString(453848)] as string;
                                if (!string.IsNullOrEmpty(strSkins))
                                {
                                    // The file was just deleted, so the append writer starts an
                                    // empty file holding only this reply's skin text. With no skin
                                    // text, the file stays deleted.
                                    StreamWriter sw = (StreamWriter)AppendTextWriter(strSkinFile);
                                    sw.Write(strSkins);
                                    sw.Flush();
                                    sw.Close();
                                }
                                // The mobile skin file is deleted and rewritten the same way, from
                                // its own reply value.
                                strSkinFile = string.Concat(strSkinDir, DecryptString(37790), strSitePath, DecryptString(453362), GetLanguage(settings), DecryptString(453350));
                                File.Delete(strSkinFile);
                                string strMobileSkin = siteInfo[DecryptString(453858)] as string;
                                if (!string.IsNullOrEmpty(strMobileSkin))
                                {
                                    StreamWriter sw = (StreamWriter)AppendTextWriter(strSkinFile);
                                    sw.Write(strMobileSkin);
                                    sw.Flush();
                                    sw.Close();
                                }
                                MainFrm mainForm = (MainFrm)GetOwnerForm(this);
                                // The server's guest-data timestamp is compared with argument
                                // entry 3. When the server's value is newer (for example 1200
                                // against 1000), a background download starts; otherwise a
                                // background thread reads the local copy. CannDS is created when
                                // missing, before the download thread starts.
                                cannTimeStamp = CheckLong(siteInfo[DecryptString(452898)] as string);
                                if (cannTimeStamp > CheckLong(strArrInfos[3]))
                                {
                                    if (publicData.CannDS == null)
                                    {
                                        publicData.CannDS = new SolteTro.LR.DS.CannDS();
                                    }
                                    DownLoadCannForLogin cannForLogin = new DownLoadCannForLogin();
                                    cannForLogin.mainForm = mainForm;
                                    // Background threads do not keep the process alive when the
                                    // application exits.
                                    Thread t = new Thread(cannForLogin.DownCann);
                                    t.IsBackground = true;
                                    t.Start();
                                }
                                else
                                {
                                    DownLoadCannForLogin cannForLogin = new DownLoadCannForLogin();
                                    cannForLogin.mainForm = mainForm;
                                    Thread t = new Thread(cannForLogin.ReadCnnFromLocal);
                                    t.IsBackground = true;
                                    t.Start();
                                }
                                // Inline guest rows: records are split by the DecryptString(40770)
                                // separator and fields by a single space. A record needs at least
                                // eight fields. An empty field 2 stores -1, and fields 4, 5 and 7
                                // are set only when non-empty. A row that fails to build or add is
                                // dropped by the empty catch, and parsing goes on with the next
                                // record.
                                string strWordCnn = siteInfo[DecryptString(453868)] as string;
                                if (!string.IsNullOrEmpty(strWordCnn))
                                {
                                    if (publicData.CannDS == null)
                                    {
                                        publicData.CannDS = new SolteTro.LR.DS.CannDS();
                                    }
                                    string[] wordCnns = strWordCnn.Split(new string[] { (string)DecryptString(40770) }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string cnn in wordCnns)
                                    {
                                        string[] strArrGuest = cnn.Split(' ');
                                        if (strArrGuest.Length > 7)
                                        {
                                            try
                                            {
                                                DataRow row = (DataRow)NewDataRow(GetCannValue(publicData.CannDS));
                                                SetRowValue(row, DecryptString(14698), UrlDecodeText(strArrGuest[0]));
                                                SetRowValue(row, DecryptString(29396), UrlDecodeText(strArrGuest[1]));
                                                if (string.IsNullOrEmpty(strArrGuest[2]))
                                                {
                                                    SetRowValue(row, DecryptString(430454), -1);
                                                }
                                                else
                                                {
                                                    SetRowValue(row, DecryptString(430454), UrlDecodeText(strArrGuest[2]));
                                                }
                                                if (strArrGuest[4] != "")
                                                {
                                                    SetRowValue(row, DecryptString(430474), UrlDecodeText(strArrGuest[4]));
                                                }
                                                if (strArrGuest[5] != "")
                                                {
                                                    SetRowValue(row, DecryptString(430496), UrlDecodeText(strArrGuest[5]));
                                                }
                                                SetRowValue(row, DecryptString(1238), UrlDecodeText(strArrGuest[6]));
                                                if (strArrGuest[7] != "")
                                                {
                                                    SetRowValue(row, DecryptString(430508), UrlDecodeText(strArrGuest[7]));
                                                }
                                                AddDataRow(GetDataRows(GetCannValue(publicData.CannDS)), row);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    // cannTimeStamp is read again from the same key after the
                                    // inline rows are added.
                                    cannTimeStamp = CheckLong(siteInfo[DecryptString(452898)] as string);
                                }
                                // App keys arrive as '|'-separated "key,secret" pairs. A trailing
                                // '|' is trimmed first, items without a comma are skipped, and
                                // parts after the second comma-separated part are ignored. Each
                                // pair is appended to the static app-key list in PublicData.
                                string strAppKeys = siteInfo[DecryptString(668828)] as string;
                                if (!string.IsNullOrEmpty(strAppKeys))
                                {
                                    string[] svrArr = strAppKeys.TrimEnd('|').Split('|');
                                    if (svrArr.Length > 0)
                                    {
                                        foreach (string svrItem in svrArr)
                                        {
                                            if (!string.IsNullOrEmpty(svrItem) && svrItem.Split(',').Length > 1)
                                            {
                                                List<BaiDuAppKey> list = PublicData.baiDuAppKeyList;
                                                BaiDuAppKey baiDuAppKey = new BaiDuAppKey();
                                                SetBaiDuAppKey(baiDuAppKey, svrItem.Split(',')[0].ToString());
                                                SetBaiDuAppSecret(baiDuAppKey, svrItem.Split(',')[1].ToString());
                                                list.Add(baiDuAppKey);
                                            }
                                        }
                                    }
                                }
                                // IP data is fetched only when the CheckIpMap flag validates, and
                                // only after the full site id is set on the IP manager instance.
                                if (ValidateAccessToken(BrowserStartupHelper.PageFlags.CheckIpMap))
                                {
                                    ((SolteTro.LR.IPManager.IPManageData)GetIpManageInstance()).FullSiteID = strArrInfos[2];
                                    DownloadIpData(GetIpManageInstance());
                                }
                                // Session-wide state: the static site prefix is set, the face
                                // domain is filled from the account name only when still empty,
                                // and the static open-state flags are reset to false for the new
                                // session.
                                PublicData.siteid = strSiteId;
                                if (string.IsNullOrEmpty(publicData.FaceDomainInfo) && !string.IsNullOrEmpty(GetAccountName(settings) as string))
                                {
                                    publicData.FaceDomainInfo = (string)CheckServerUrlDomain(GetAccountName(settings));
                                }
                                PublicData.XSTOpenState = false;
                                PublicData.ByteDanceOpenState = false;
                                PublicData.WeiboPower = false;
                                PublicData.IsHasBuildNodeState = false;

                                SetUnShowBaiduRecommendWord(GetAccountName(settings));
                                // Rights caching runs on a background thread, so the login worker
                                // can finish without waiting for it.
                                InitApiFunctionRight initRights = new InitApiFunctionRight();
                                initRights.mainForm = mainForm;
                                Thread rightsThread = new Thread(initRights.InitRightsCache);
                                rightsThread.IsBackground = true;
                                rightsThread.Start();

                                // The MAC address is looked up only while the static value is
                                // empty, so later logins reuse it.
                                if (string.IsNullOrEmpty(PublicData.CurrentMachineMacAddress))
                                {
                                    SetCurrentMacAddress();
                                }
                            }
                            // No status came back, so the reply's failure keys are checked in a
                            // fixed order and the last one present wins. The first three keys only
                            // need to exist, and strRet becomes the key string itself. Example:
                            // with both 453878 and 453950 present, strRet becomes
                            // DecryptString(453950). A non-empty 453924 text gives the 453936
                            // prefix followed by that text, unless 453950 is also present.
                            if (string.IsNullOrEmpty(strRet))
                            {
                                string strFailure = siteInfo[DecryptString(453878)] as string;
                                if (strFailure != null)
                                {
                                    strRet = (string)DecryptString(453878);
                                }
                                strFailure = siteInfo[DecryptString(453892)] as string;
                                if (strFailure != null)
                                {
                                    strRet = (string)DecryptString(453892);
                                }
                                strFailure = siteInfo[DecryptString(453908)] as string;
                                if (strFailure != null)
                                {
                                    strRet = (string)DecryptString(453908);
                                }
                                string strFailureText = siteInfo[DecryptString(453924)] as string;
                                if (!string.IsNullOrEmpty(strFailureText))
                                {
                                    strRet = string.Concat(DecryptString(453936), strFailureText);
                                }
                                if (!string.IsNullOrEmpty(siteInfo[DecryptString(453950)] as string))
                                {
                                    strRet = (string)DecryptString(453950);
                                }
                            }
                            // The text path ends here on success and on failure, without reaching
                            // the header code after the loop.
                            e.Result = strRet;
                            return;
                        }
                        // Header-reply path: the status comes from a response header. An empty
                        // status while on a fallback server retries against GetServerUrl's
                        // address. On the default server the loop ends with strRet empty or null.
                        strRet = (string)GetNameValue(GetHeaders(httpTool), DecryptString(14742));
                        if (!string.IsNullOrEmpty(strRet))
                        {
                            break;
                        }
                        if (publicData.serverurl == (string)GetServerUrl(strArrInfos[2]))
                        {
                            break;
                        }
                        publicData.serverurl = (string)GetServerUrl(strArrInfos[2]);
                    }
                    // The three length headers give the byte sizes of the sections inside the
                    // decompressed body. The first section goes to the desktop skin cache file,
                    // the second to the mobile one, and the guest rows run to the end of the body.
                    errorMessage = (string)GetNameValue(GetHeaders(httpTool), DecryptString(258230));
                    string strHotLength = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453958));
                    string strRespTimeLength = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453966));
                    string strGuestLength = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453974));
                    // Only a success status reads the body and the headers into PublicData. Any
                    // other status goes straight to e.Result, with errorMessage already set.
                    if (strRet == (string)DecryptString(9148))
                    {
                        BrowserStartupHelper.SiteVersion = CheckDouble(GetNameValue(GetHeaders(httpTool), DecryptString(453386)));
                        // ReadJieyaStream returns the body as a MemoryStream. An empty stream
                        // means no cached files came with the reply, so the old files are deleted
                        // in the else branch.
                        MemoryStream dataStream = (MemoryStream)ReadJieyaStream(httpTool, reader, false);
                        if (dataStream.Length > 0L)
                        {
                            long nReadTotal = 0L;
                            byte[] buffer = new byte[32768];
                            long nHotTotal = 0L;
                            long nRespTimeTotal = 0L;
                            long nGuestTotal = 0L;
                            string strSkinDir = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecryptString(37790), GetAppFolderName(), DecryptString(61692));
                            if (!Directory.Exists(strSkinDir))
                            {
                                Directory.CreateDirectory(strSkinDir);
                            }
                            strSkinDir = string.Concat(strSkinDir, DecryptString(453834));
                            if (!Directory.Exists(strSkinDir))
                            {
                                Directory.CreateDirectory(strSkinDir);
                            }
                            string strCacheFile = string.Concat(strSkinDir, strSitePath, DecryptString(453334), GetLanguage(settings), DecryptString(453350));
                            File.Delete(strCacheFile);
                            // The first section is copied in chunks of up to 32768 bytes until
                            // nHotTotal bytes have been counted. nReadTotal advances by the
                            // requested size rather than by what Read returned, so the loop ends
                            // after the declared length even when the stream is shorter. Example:
                            // 40000 bytes are copied as 32768 and then 7232.
                            if (strHotLength != null)
                            {
                                nHotTotal = ToInt64FromString(strHotLength);
                                // OpenOrCreate is used on a path deleted just above, so the file
                                // starts empty.
                                FileStream fs = new FileStream(strCacheFile, FileMode.OpenOrCreate);
                                while (nReadTotal < nHotTotal)
                                {
                                    int num = buffer.Length;
                                    if (nHotTotal - nReadTotal < buffer.Length)
                                    {
                                        num = ToInt32FromLong(nHotTotal - nReadTotal);
                                    }
                                    nReadTotal += num;
                                    if ((num = dataStream.Read(buffer, 0, num)) != 0)
                                    {
                                        fs.Write(buffer, 0, num);
                                    }
                                }
                                fs.Flush();
                                fs.Close();
                            }
                            strCacheFile = string.Concat(strSkinDir, DecryptString(37790), strSitePath, DecryptString(453362), GetLanguage(settings), DecryptString(453350));
                            File.Delete(strCacheFile);
                            // The second section continues where the first stopped. nReadTotal is
                            // not reset, so the loop bound is nHotTotal + nRespTimeTotal. Example:
                            // sections of 40000 and 10000 bytes copy bytes 40000 to 49999 here.
                            // When the first header is missing, nHotTotal is 0 and this section
                            // starts at the beginning of the stream.
                            if (strRespTimeLength != null)
                            {
                                nRespTimeTotal = ToInt64FromString(strRespTimeLength);
                                FileStream fs = new FileStream(strCacheFile, FileMode.OpenOrCreate);
                                while (nReadTotal < nHotTotal + nRespTimeTotal)
                                {
                                    int num = buffer.Length;
                                    if (nHotTotal + nRespTimeTotal - nReadTotal < buffer.Length)
                                    {
                                        num = ToInt32FromLong(nHotTotal + nRespTimeTotal - nReadTotal);
                                    }
                                    nReadTotal += num;
                                    if ((num = dataStream.Read(buffer, 0, num)) != 0)
                                    {
                                        fs.Write(buffer, 0, num);
                                    }
                                }
                                fs.Flush();
                                fs.Close();
                            }
                            // Whatever remains in the stream is read line by line as guest rows,
                            // in the same space-separated layout as the text path.
                            if (strGuestLength != null)
                            {
                                nGuestTotal = ToInt64FromString(strGuestLength);
                                StreamReader guestReader = new StreamReader(dataStream);
                                if (publicData.CannDS == null)
                                {
                                    publicData.CannDS = new SolteTro.LR.DS.CannDS();
                                }
                                string strLine;
                                while ((strLine = guestReader.ReadLine()) != null)
                                {
                                    string[] strArrGuest = strLine.Split(' ');
                                    if (strArrGuest.Length > 7)
                                    {
                                        try
                                        {
                                            DataRow row = (DataRow)NewDataRow(GetCannValue(publicData.CannDS));
                                            SetRowValue(row, DecryptString(14698), UrlDecodeText(strArrGuest[0]));
                                            SetRowValue(row, DecryptString(29396), UrlDecodeText(strArrGuest[1]));
                                            if (string.IsNullOrEmpty(strArrGuest[2]))
                                            {
                                                SetRowValue(row, DecryptString(430454), -1);
                                            }
                                            else
                                            {
                                                SetRowValue(row, DecryptString(430454), UrlDecodeText(strArrGuest[2]));
                                            }
                                            if (strArrGuest[4] != "")
                                            {
                                                SetRowValue(row, DecryptString(430474), UrlDecodeText(strArrGuest[4]));
                                            }
                                            if (strArrGuest[5] != "")
                                            {
                                                SetRowValue(row, DecryptString(430496), UrlDecodeText(strArrGuest[5]));
                                            }
                                            SetRowValue(row, DecryptString(1238), UrlDecodeText(strArrGuest[6]));
                                            if (strArrGuest[7] != "")
                                            {
                                                SetRowValue(row, DecryptString(430508), UrlDecodeText(strArrGuest[7]));
                                            }
                                            AddDataRow(GetDataRows(GetCannValue(publicData.CannDS)), row);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                guestReader.Close();
                                dataStream.Close();
                                // cannTimeStamp is updated only when a guest section length was
                                // sent.
                                cannTimeStamp = CheckLong(GetNameValue(GetHeaders(httpTool), DecryptString(452898)));
                            }
                        }
                        else
                        {
                            // Empty body: the stale skin cache files for this site and language
                            // are removed.
                            string strSkinRoot = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecryptString(37790), GetAppFolderName(), DecryptString(453308));
                            string strSkinFile = string.Concat(strSkinRoot, strSitePath, DecryptString(453334), GetLanguage(settings), DecryptString(453350));
                            string strMobileSkinFile = string.Concat(strSkinRoot, strSitePath, DecryptString(453362), GetLanguage(settings), DecryptString(453350));
                            if (File.Exists(strSkinFile))
                            {
                                File.Delete(strSkinFile);
                            }
                            if (File.Exists(strMobileSkinFile))
                            {
                                File.Delete(strMobileSkinFile);
                            }
                        }
                        // From here the header path repeats the success handling of the text path.
                        // Several values, including login name, tel_id, robotname, owner domains
                        // and friends, are URL-decoded here after being read from the headers.
                        string strColorKinds = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453394));
                        string strColorKinds2 = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453418));
                        if (!string.IsNullOrEmpty(strColorKinds) && !string.IsNullOrEmpty(strColorKinds2))
                        {
                            publicData.colorkinds0 = strColorKinds.Split('|');
                            publicData.colorkinds1 = strColorKinds2.Split('|');
                        }
                        SetLoginName(settings, UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(15234))));
                        publicData.fonts = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453442));
                        string[] fontList = publicData.fonts.Split('|');
                        if (fontList.Length <= 5)
                        {
                            publicData.fonts = (string)DecryptString(145534);
                            fontList = publicData.fonts.Split('|');
                        }
                        fontList[5] = (string)DecryptString(453456);
                        publicData.fonts = string.Concat(new object[] { fontList[0], DecryptString(40784), fontList[1], DecryptString(40784), fontList[2], DecryptString(40784), fontList[3], DecryptString(40784), fontList[4], DecryptString(40784), fontList[5] });
                        publicData.serverkinds = (string)GetNameValue(GetHeaders(httpTool), DecryptString(271666));
                        string strUpFileMaxSize = (string)GetNameValue(GetHeaders(httpTool), DecryptString(179864));
                        if (!string.IsNullOrEmpty(strUpFileMaxSize))
                            publicData.uploadfilemaxsize = CheckInt(strUpFileMaxSize);
                        publicData.quanxianint = CheckLong(GetNameValue(GetHeaders(httpTool), DecryptString(179654)));
                        publicData.tel_id = (string)UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(29076)));
                        publicData.robotname = (string)UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(453476)));
                        string strOwnerDomains = (string)UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(453524)));
                        if (!string.IsNullOrEmpty(strOwnerDomains))
                        {
                            publicData.ownerdomains = strOwnerDomains.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        publicData.yuyue_server = (string)UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(453532)));
                        publicData.yiaitaouser = !string.IsNullOrEmpty(GetNameValue(GetHeaders(httpTool), DecryptString(453540)) as string) && CompareStrings(GetNameValue(GetHeaders(httpTool), DecryptString(453540)), DecryptString(10860)) == 0;
                        if (CompareStrings(GetAccountName(settings), DecryptString(453548)) == 0 || CompareStrings(GetAccountName(settings), DecryptString(453574)) == 0)
                        {
                            publicData.yiaitaouser = true;
                        }
                        // The weixin value is stored as received, with no comma split or substring
                        // replacement.
                        SetWeixinServer(publicData, UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(453600))));
                        if (!string.IsNullOrEmpty(GetNameValue(GetHeaders(httpTool), DecryptString(452918)) as string))
                        {
                            SetSnInfo(publicData, GetNameValue(GetHeaders(httpTool), DecryptString(452918)));
                        }
                        publicData.MMesLength = CheckInt(GetNameValue(GetHeaders(httpTool), DecryptString(453668)));
                        publicData.WTMax = CheckInt(GetNameValue(GetHeaders(httpTool), DecryptString(453676)));
                        publicData.MWTMax = CheckInt(GetNameValue(GetHeaders(httpTool), DecryptString(453684)));
                        string strCityRelocation = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453700));
                        ReloadCityRelocation4(publicData, strCityRelocation);
                        publicData.friends = (string)UrlDecodeText(GetNameValue(GetHeaders(httpTool), DecryptString(179672)));
                        publicData.keywordds = (SolteTro.LR.DS.KeyWordDS)BuildKeywordTable(GetNameValue(GetHeaders(httpTool), DecryptString(453708)));
                        // Same reconciliation of shown chat-list names as in the text path, using
                        // the decoded friend list.
                        if (!string.IsNullOrEmpty(publicData.friends))
                        {
                            string[] strFrdList = publicData.friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            if (string.IsNullOrEmpty(GetChatlistNodeShow(settings) as string))
                            {
                                SetChatlistNodeShow(settings, DecryptString(40784));
                                for (int i = 0; i < strFrdList.Length; i++)
                                {
                                    if (CompareStringsIgnoreCase(GetUserName(settings), strFrdList[i], true) != 0)
                                    {
                                        SetChatlistNodeShow(settings, string.Concat(GetChatlistNodeShow(settings), strFrdList[i], DecryptString(40784)));
                                    }
                                }
                            }
                            else
                            {
                                string[] strFrds = ((string)GetChatlistNodeShow(settings)).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                SetChatlistNodeShow(settings, DecryptString(40784));
                                foreach (string strFriend in strFrds)
                                {
                                    if (publicData.friends.IndexOf(string.Concat(DecryptString(40784), strFriend, DecryptString(40784))) != -1)
                                    {
                                        SetChatlistNodeShow(settings, string.Concat(GetChatlistNodeShow(settings), strFriend, DecryptString(40784)));
                                    }
                                }
                            }
                        }
                        publicData.sitepv = CheckLong(GetNameValue(GetHeaders(httpTool), DecryptString(164658)));
                        publicData.chatwin_always_ssl = (GetNameValue(GetHeaders(httpTool), DecryptString(453716)) as string) == (string)DecryptString(10860);
                        publicData.chatend_on = (GetNameValue(GetHeaders(httpTool), DecryptString(453756)) as string) == (string)DecryptString(10860);
                        publicData.chatendtime = CheckInt(GetNameValue(GetHeaders(httpTool), DecryptString(453764)));
                        publicData.dingdan_url = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453498));
                        string strGuestFilters = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453780));
                        // Same four-slot filter rule as in the text path, with the same right
                        // checks per slot.
                        if (!string.IsNullOrEmpty(strGuestFilters) && strGuestFilters.Length > 4)
                        {
                            string[] strFilters = strGuestFilters.Split('|');
                            if (strFilters.Length == 4)
                            {
                                publicData.guestfilters = new string[4];
                                bool bSensitiveFilters = ValidateAccessToken(BrowserStartupHelper.PageFlags.SensitiveFilter);
                                bool bSensitiveKeyword = ValidateAccessToken(BrowserStartupHelper.PageFlags.SensitiveKeyword);
                                publicData.guestfilters[0] = bSensitiveFilters ? (string)UrlDecodeText(strFilters[0]) : "";
                                publicData.guestfilters[1] = bSensitiveKeyword ? (string)UrlDecodeText(strFilters[1]) : "";
                                publicData.guestfilters[2] = bSensitiveFilters ? (string)UrlDecodeText(strFilters[2]) : "";
                                publicData.guestfilters[3] = bSensitiveKeyword ? (string)UrlDecodeText(strFilters[3]) : "";
                            }
                        }
                        string strIndexHead = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453788));
                        int nSiteOperator = CheckInt(GetNameValue(GetHeaders(httpTool), DecryptString(453804)));
                        if (strIndexHead != null)
                        {
                            sms += string.Format((string)GetSessionKey(), strIndexHead);
                        }
                        if (nSiteOperator > 0)
                        {
                            SetOperatorFrm.operatorkind op = (SetOperatorFrm.operatorkind)publicData.quanxianint;
                            if (CheckPurviewLevel(SetOperatorFrm.operatorkind.k2) != 0L || (op & SetOperatorFrm.operatorkind.k10) != 0)
                            {
                                sms += ((string)GetMachineName()).Replace((string)DecryptString(36730), nSiteOperator.ToString());
                            }
                        }
                        string strLanguage = (string)GetNameValue(GetHeaders(httpTool), DecryptString(453828));
                        BrowserStartupHelper.ReferrerName = DecryptString(102434);
                        if (strLanguage != null)
                        {
                            if (CompareStringsIgnoreCase(strLanguage, GetHistoryVersion(settings), true) != 0)
                            {
                                ClearServiceCache();
                            }
                            BrowserStartupHelper.ReferrerName = strLanguage;
                        }
                        // Session-wide state is set as in the text path, including the background
                        // rights thread and the one-time MAC address lookup.
                        PublicData.siteid = strSiteId;
                        if (string.IsNullOrEmpty(publicData.FaceDomainInfo) && !string.IsNullOrEmpty(GetAccountName(settings) as string))
                        {
                            publicData.FaceDomainInfo = (string)CheckServerUrlDomain(GetAccountName(settings));
                        }
                        PublicData.XSTOpenState = false;
                        PublicData.ByteDanceOpenState = false;
                        PublicData.WeiboPower = false;
                        PublicData.IsHasBuildNodeState = false;

                        SetUnShowBaiduRecommendWord(GetAccountName(settings));
                        InitApiFunctionRight initRights = new InitApiFunctionRight();
                        MainFrm mainForm = (MainFrm)GetOwnerForm(this);
                        initRights.mainForm = mainForm;
                        Thread rightsThread = new Thread(initRights.InitRightsCache);
                        rightsThread.IsBackground = true;
                        rightsThread.Start();

                        if (string.IsNullOrEmpty(PublicData.CurrentMachineMacAddress))
                        {
                            SetCurrentMacAddress();
                        }
                    }
                    // Reached only after the loop breaks. strRet can be empty or null here when no
                    // status header came back.
                    e.Result = strRet;
                }
                catch (Exception ex)
                {
                    // Any exception from the request, parsing or file work becomes the result text
                    // and is logged, so the completion handler receives a string rather than an
                    // error.
                    e.Result = GetExceptionMessage(ex);
                    WriteLog(string.Concat(DecryptString(668836), ex.ToString()));
                }
            }
            finally
            {
                // Closes a reader still open after an early return or an exception. A failure
                // while closing is ignored, so it cannot replace the result.
                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch
                {
                }
            }
        }
    }
}
