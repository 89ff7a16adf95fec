/*
 * Logs a user in over HTTP from a background worker and loads the server's reply into shared
 * application state. A string array from the work argument drives the POST fields, and element 8
 * picks the credential fields. PublicData.serverurl is filled from the site id when it is empty,
 * and each reply line of the form key|value goes into a hashtable. A loop retries once after an
 * HTTP error, and once more when no reply stream comes back and the URL can still be reset. On a
 * success reply the keys are copied into PublicData, settings, cache files and a canned-reply
 * dataset; otherwise error keys choose the result text returned through the event args.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Access;
using SolteTro.LR.DS;
using SolteTro.LR.IPManager;
using Briretro_Http;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_Ext : Form
    {
        /// <summary>
        /// Reads elements 0 to 5 and element 8 of the argument array without a length check, so the
        /// array needs at least nine entries. A shorter array throws, and the catch below returns
        /// that exception's message as the result. Element 8 selects the mode as "0", "1" or "2".
        /// Element 2 supplies the site id and the server URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoLogin(object a, DoWorkEventArgs b)
        {
            // Sets this worker thread's UI culture from the configured language, so text looked up
            // on this thread follows the setting and not the thread's default culture.
            SetThreadUICulture(GetCurrentThread(), new CultureInfo((string)TransformValue(GetLanguage(GetSettings()))));
            string[] list = (string[])GetWorkArgument(b);
            // Declared outside the try so that the finally block can close a reader left open by
            // an early return or an exception.
            StreamReader streamReader = null;
            try
            {
                // Cleared before any request, so a failed or cancelled login does not keep the
                // value from an earlier login.
                PublicData.IsHasLoadedCommitDataInfo = false;
                // Taken from the start of element 2, at offset 0 with length 3. It is passed to
                // the password hash, and after success it becomes PublicData.siteid.
                string siteId = (string)SliceText(list[2], 0, 3);
                // One handler serves every pass of the retry loop, so the post keys of each pass
                // are added to the same handler.
                HttpHandler httpHandler = new HttpHandler();
                SetHttpPostMode(httpHandler, 2);
                SetHttpKeepAlive(httpHandler, true);
                // Counts failed HTTP requests only. A first failure retries, and a second failure
                // ends the method with an error result.
                int attempt = 0;
                BackgroundWorker backgroundWorker;
                string sitePrefix;
                Hashtable hashtable;
                while (true)
                {
                    // Each pass after an HTTP failure adds this extra key with an empty value.
                    if (attempt > 0)
                    {
                        AddHttpPostKey(httpHandler, GetText(14614), "");
                    }
                    AddHttpPostKey(httpHandler, GetText(452840), strState);
                    // The query goes on the end of the request URL at the GetUrlStream3 call.
                    // Elements 0 and 4 are URL-encoded here, while the same values are also posted
                    // unencoded below.
                    string loginQuery = (string)ConcatTwo(GetText(452848), UrlEncodeText(list[0]));
                    loginQuery = (string)ConcatThree(loginQuery, GetText(452864), UrlEncodeText(list[4]));
                    // Reset on each pass. It becomes true again only for modes 1 and 2, or when an
                    // auth code is present.
                    BrowserStartupHelper.IsEnabled = false;
                    AddHttpPostKey(httpHandler, GetText(29158), list[0]);
                    // Mode 0 is a password login. When the typed password equals the saved one, it
                    // is sent unchanged and the hash field is blank. Otherwise only a hash of it,
                    // salted with siteId, is sent and the plain field is blank, so exactly one of
                    // the two fields carries a value.
                    if (TextEquals(list[8], 0.ToString()))
                    {
                        loginMode = LoginType.PasswordLogin;
                        if (CompareText(list[1], GetSavedPassword(GetSettings())) == 0)
                        {
                            AddHttpPostKey(httpHandler, GetText(452878), list[1]);
                            AddHttpPostKey(httpHandler, GetText(452888), "");
                        }
                        else
                        {
                            AddHttpPostKey(httpHandler, GetText(452888), HashPassword(list[1], siteId));
                            AddHttpPostKey(httpHandler, GetText(452878), "");
                        }
                    }
                    else if (TextEquals(list[8], 1.ToString()))
                    {
                        // Mode 1 posts element 1 under its own key together with sessionKey.
                        loginMode = LoginType.QRCodeLogin;
                        AddHttpPostKey(httpHandler, GetText(466156), list[1]);
                        AddHttpPostKey(httpHandler, GetText(452942), sessionKey);
                        BrowserStartupHelper.IsEnabled = true;
                    }
                    else if (TextEquals(list[8], 2.ToString()))
                    {
                        // Mode 2 posts element 1 under a different key, also with sessionKey. Any
                        // value of element 8 other than 0, 1 or 2 leaves loginMode unchanged and
                        // posts no credential field.
                        loginMode = LoginType.IdentifyCodeLogin;
                        AddHttpPostKey(httpHandler, GetText(466166), list[1]);
                        AddHttpPostKey(httpHandler, GetText(452942), sessionKey);
                        BrowserStartupHelper.IsEnabled = true;
                    }
                    AddHttpPostKey(httpHandler, GetText(14698), list[2]);
                    AddHttpPostKey(httpHandler, GetText(452898), list[3]);
                    AddHttpPostKey(httpHandler, GetText(16222), list[4]);
                    // The language code is derived from the same language setting that set the
                    // thread culture above.
                    AddHttpPostKey(httpHandler, GetText(16132), GetLanguageCode(GetLanguage(GetSettings())));
                    // Element 5 is posted only when non-empty. Its key text is the same one used
                    // later to read downloadUrl from the reply.
                    if (TextDiffers(list[5], ""))
                    {
                        AddHttpPostKey(httpHandler, GetText(258230), list[5]);
                    }
                    // Serial info is cleared on each pass and set again from element 6 when that
                    // is non-empty, so a value from a previous login does not carry over.
                    ClearSerialNumberInfo(GetPublicData());
                    if (list.Length > 6 && TextDiffers(list[6], ""))
                    {
                        SetSerialNumberInfo(GetPublicData(), list[6]);
                        AddHttpPostKey(httpHandler, GetText(36762), list[6]);
                    }
                    if (list.Length > 7)
                    {
                        AddHttpPostKey(httpHandler, GetText(452918), list[7]);
                    }
                    // A pending auth code adds its own field plus sessionKey whatever the mode in
                    // element 8.
                    if (!IsEmptyText(weChatAuthCode))
                    {
                        AddHttpPostKey(httpHandler, GetText(452926), weChatAuthCode);
                        AddHttpPostKey(httpHandler, GetText(452942), sessionKey);
                        BrowserStartupHelper.IsEnabled = true;
                    }
                    // The agent token is built from the agent-info setting and the agent name. It
                    // is kept in the static Delimiter and posted only when it comes out non-empty.
                    if (!IsEmptyText(GetAgentInfo(GetSettings())))
                    {
                        BrowserStartupHelper.Delimiter = BuildAgentToken(GetAgentInfo(GetSettings()), BrowserStartupHelper.AgentName);
                        if (!IsEmptyText(BrowserStartupHelper.Delimiter))
                        {
                            AddHttpPostKey(httpHandler, GetText(452958), BrowserStartupHelper.Delimiter);
                        }
                    }
                    // Cancellation is checked before the network call. Setting Cancel and
                    // returning leaves the work result unset.
                    backgroundWorker = a as BackgroundWorker;
                    if (IsCancelPending(backgroundWorker))
                    {
                        SetCancel(b, true);
                        return;
                    }
                    // The URL is resolved only when it is empty, so a URL left by an earlier pass
                    // or an earlier login is reused. It starts from GetServerUrl(element 2). When
                    // that lacks a certain marker text, one fixed site id maps to a fixed URL.
                    // Otherwise the URL is built from a prefix, the site id from index 3 on, and
                    // one of two endings chosen by that suffix. For example, site id "ABC123"
                    // gives the suffix "123".
                    if (IsEmptyText(((PublicData)GetPublicData()).serverurl))
                    {
                        ((PublicData)GetPublicData()).serverurl = (string)GetServerUrl(list[2]);
                        string siteSuffix = (string)SubstringFrom(list[2], 3);
                        if (IndexOfText(((PublicData)GetPublicData()).serverurl, GetText(2072), StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            if (CompareStrings(list[2], GetText(452966), true) == 0)
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)GetText(452992);
                            }
                            else if (CompareStrings(siteSuffix, GetText(453064), true) == 0)
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)ConcatThree(GetText(2054), siteSuffix, GetText(453074));
                            }
                            else
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)ConcatThree(GetText(2054), siteSuffix, GetText(453128));
                            }
                        }
                    }
                    // The request URL joins serverurl, a fixed segment, loginPagePath and the
                    // query.
                    streamReader = (StreamReader)GetUrlStream3(httpHandler, ConcatFour(((PublicData)GetPublicData()).serverurl, GetText(453164), loginPagePath, loginQuery));
                    // On an error whose message contains a certain text, and with a URL that lacks
                    // another, loginPagePath switches to an alternate path that later requests
                    // use.
                    if (HttpHasError(httpHandler))
                    {
                        if (FindText(GetHttpErrorMessage(httpHandler), GetText(102112)) > -1 && FindText(((PublicData)GetPublicData()).serverurl, GetText(453174)) == -1)
                        {
                            loginPagePath = (string)GetText(453208);
                        }
                        // The first failure resets the URL from the site id and loops, so the
                        // request is rebuilt and sent once more.
                        attempt++;
                        if (attempt == 1)
                        {
                            ((PublicData)GetPublicData()).serverurl = (string)GetServerUrl(list[2]);
                            continue;
                        }
                        // A second failure returns the HTTP error message followed by one of two
                        // texts. Which text is used depends on whether the language equals text 0
                        // and whether a proxy is in use.
                        if (TextEquals(GetLanguage(GetSettings()), GetText(0)) && GetUseProxy(GetSettings()))
                        {
                            SetWorkResult(b, ConcatTwo(GetHttpErrorMessage(httpHandler), GetPendingItems()));
                            return;
                        }
                        SetWorkResult(b, ConcatTwo(GetHttpErrorMessage(httpHandler), GetActiveSessions()));
                        return;
                    }
                    // This upper-cased site prefix names the per-site cache files below.
                    sitePrefix = (string)ToUpperText(SubstringText(list[2], 0, 3));
                    // When loginPagePath differs from the default path, the method returns with no
                    // result, and the finally block closes the reader.
                    if (CompareText(loginPagePath, GetText(452740)) != 0)
                    {
                        return;
                    }
                    // The content length is read before parsing and checked once the lines have
                    // been read.
                    long contentLength = GetContentLength(GetWebResponse(httpHandler));
                    hashtable = new Hashtable();
                    // Each reply line is split on '|'. Field 0 becomes the key and field 1,
                    // URL-decoded, becomes the value. Lines with fewer than two fields are
                    // skipped, extra fields are ignored, and the first occurrence of a key wins.
                    // For example, "k|a%20b" stores k → "a b".
                    if (streamReader != null)
                    {
                        char separator = '|';
                        string line;
                        while ((line = (string)ReadLineText(streamReader)) != null)
                        {
                            // Cancellation is also checked per line, so a long reply can be
                            // abandoned partway through.
                            if (IsCancelPending(backgroundWorker))
                            {
                                SetCancel(b, true);
                                return;
                            }
                            string[] parts = (string[])SplitText(line, new char[] { separator });
                            if (parts.Length >= 2 && !HashtableHasKey(hashtable, parts[0]))
                            {
                                AddHashtableEntry(hashtable, parts[0], UrlDecodeText(parts[1]));
                            }
                        }
                        // A reply that produced entries while reporting a zero or negative content
                        // length sets IsDisabled.
                        if (GetHashtableCount(hashtable) > 0 && contentLength <= 0L)
                        {
                            BrowserStartupHelper.IsDisabled = true;
                        }
                        // The reader is nulled after closing so the finally block does not close
                        // it again. The break leaves the loop holding the parsed table.
                        CloseReader(streamReader);
                        streamReader = null;
                        break;
                    }
                    // With no reply stream, the cached language files for this site prefix and
                    // language are deleted before any retry.
                    string cacheFolder = (string)ConcatFour(GetFolderPath(Environment.SpecialFolder.Personal), GetText(37790), GetAppFolderName(), GetText(453308));
                    string languageFile = (string)ConcatAll(new string[] { cacheFolder, sitePrefix, (string)GetText(453334), (string)GetLanguage(GetSettings()), (string)GetText(453350) });
                    string extraFile = (string)ConcatAll(new string[] { cacheFolder, sitePrefix, (string)GetText(453362), (string)GetLanguage(GetSettings()), (string)GetText(453350) });
                    if (FileExists(languageFile))
                    {
                        DeleteFile(languageFile);
                    }
                    if (FileExists(extraFile))
                    {
                        DeleteFile(extraFile);
                    }
                    // The loop ends with an empty table when the URL already equals
                    // GetServerUrl(element 2). Otherwise the URL is reset to that value and the
                    // loop runs again, so the next stream-less pass is bound to exit.
                    if (!TextDiffers(((PublicData)GetPublicData()).serverurl, GetServerUrl(list[2])))
                    {
                        break;
                    }
                    ((PublicData)GetPublicData()).serverurl = (string)GetServerUrl(list[2]);
                }

                // An empty table from the stream-less exit leaves result null. The error checks
                // below then find nothing, so the work result is null.
                string result = GetHashtableItem(hashtable, GetText(14742)) as string;
                downloadUrl = GetHashtableItem(hashtable, GetText(258230)) as string;
                if (!IsEmptyText(GetHashtableItem(hashtable, GetText(453378)) as string))
                {
                    ((PublicData)GetPublicData()).admin_mobile = GetHashtableItem(hashtable, GetText(453378)) as string;
                }
                // Everything up to the error handling runs only when the result value equals the
                // success text.
                if (CompareText(result, GetText(9148)) == 0)
                {
                    BrowserStartupHelper.ServerVersion = CheckDouble(GetHashtableItem(hashtable, GetText(453386)) as string);
                    string colorList0 = GetHashtableItem(hashtable, GetText(453394)) as string;
                    string colorList1 = GetHashtableItem(hashtable, GetText(453418)) as string;
                    // Both colour lists must be present, and each is split on '|'. When either is
                    // missing, the previous arrays stay.
                    if (!IsEmptyText(colorList0) && !IsEmptyText(colorList1))
                    {
                        ((PublicData)GetPublicData()).colorkinds0 = (string[])SplitText(colorList0, new char[] { '|' });
                        ((PublicData)GetPublicData()).colorkinds1 = (string[])SplitText(colorList1, new char[] { '|' });
                    }
                    SetSettingsLoginName(GetSettings(), GetHashtableItem(hashtable, GetText(15234)) as string);
                    ((PublicData)GetPublicData()).fonts = GetHashtableItem(hashtable, GetText(453442)) as string;
                    string[] fontParts = (string[])SplitText(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                    // The font string needs at least six '|' fields. Otherwise a default string
                    // replaces it. Field 5 is then overwritten with a fixed text, and only fields
                    // 0 to 5 are joined back. For example, seven fields "a|b|c|d|e|f|g" keep a to
                    // e, replace f and drop g.
                    if (fontParts.Length <= 5)
                    {
                        ((PublicData)GetPublicData()).fonts = (string)GetText(145534);
                        fontParts = (string[])SplitText(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                    }
                    fontParts[5] = (string)GetText(453456);
                    ((PublicData)GetPublicData()).fonts = (string)ConcatAll(new string[]
                    {
                        fontParts[0], (string)GetText(40784),
                        fontParts[1], (string)GetText(40784),
                        fontParts[2], (string)GetText(40784),
                        fontParts[3], (string)GetText(40784),
                        fontParts[4], (string)GetText(40784),
                        fontParts[5]
                    });
                    ((PublicData)GetPublicData()).serverkinds = GetHashtableItem(hashtable, GetText(271666)) as string;
                    // The upload limit is overwritten only when the reply has the key, so
                    // otherwise the earlier value stays.
                    string maxUploadSize = GetHashtableItem(hashtable, GetText(179864)) as string;
                    if (!IsEmptyText(maxUploadSize))
                    {
                        ((PublicData)GetPublicData()).uploadfilemaxsize = CheckInt(maxUploadSize);
                    }
                    ((PublicData)GetPublicData()).quanxianint = CheckLong(GetHashtableItem(hashtable, GetText(179654)));
                    ((PublicData)GetPublicData()).tel_id = GetHashtableItem(hashtable, GetText(29076)) as string;
                    ((PublicData)GetPublicData()).robotname = GetHashtableItem(hashtable, GetText(453476)) as string;
                    ((PublicData)GetPublicData()).dingdan_url = GetHashtableItem(hashtable, GetText(453498)) as string;
                    string chatKinds = GetHashtableItem(hashtable, GetText(16938)) as string;
                    if (!IsEmptyText(chatKinds))
                    {
                        // The chat kinds are reloaded only when the reply carries them.
                        ReloadChatKind3(GetPublicData(), chatKinds);
                    }
                    // Owner domains are split on commas with empty entries dropped.
                    string ownerDomains = GetHashtableItem(hashtable, GetText(453524)) as string;
                    if (!IsEmptyText(ownerDomains))
                    {
                        ((PublicData)GetPublicData()).ownerdomains = (string[])SplitTextWithOptions(ownerDomains, new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    ((PublicData)GetPublicData()).yuyue_server = (string)UrlDecodeText(GetHashtableItem(hashtable, GetText(453532)) as string);
                    ((PublicData)GetPublicData()).briladoruser = !IsEmptyText(GetHashtableItem(hashtable, GetText(453540)) as string)
                        && CompareText(GetHashtableItem(hashtable, GetText(453540)) as string, GetText(10860)) == 0;
                    // Either of two login domains forces briladoruser to true, whatever the reply
                    // said.
                    if (CompareText(GetLoginDomain(GetSettings()), GetText(453548)) == 0 || CompareText(GetLoginDomain(GetSettings()), GetText(453574)) == 0)
                    {
                        ((PublicData)GetPublicData()).briladoruser = true;
                    }
                    // When the decoded value holds a comma, part 0 becomes the server, part 1 goes
                    // to KYJManage.eid and the mode is set to 1. For example, "s,e" gives server
                    // "s" and eid "e". A value without a comma stays as it is, and the mode is not
                    // changed.
                    SetWeixinServer(GetPublicData(), UrlDecodeText(GetHashtableItem(hashtable, GetText(453600)) as string));
                    if (!IsEmptyText(GetWeixinServer(GetPublicData())))
                    {
                        string[] weixinParts = (string[])SplitText(GetWeixinServer(GetPublicData()), new char[] { ',' });
                        if (weixinParts.Length > 1)
                        {
                            SetWxMode(GetPublicData(), 1);
                            SetWeixinServer(GetPublicData(), weixinParts[0]);
                            KYJManage.eid = weixinParts[1];
                        }
                    }
                    // The check starts only when the value has exactly two non-empty '|' parts:
                    // the cid first and the server second.
                    if (!IsEmptyText(GetHashtableItem(hashtable, GetText(453608)) as string))
                    {
                        string[] ydlParts = (string[])SplitTextWithOptions(GetHashtableItem(hashtable, GetText(453608)) as string, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ydlParts.Length == 2)
                        {
                            SetYdlCid(GetPublicData(), ydlParts[0]);
                            SetYdlServer(GetPublicData(), ydlParts[1]);
                            StartYdlCheck(GetPublicData());
                        }
                    }
                    // The reply value is read as a tick count for the DateTime constructor.
                    if (!IsEmptyText(GetHashtableItem(hashtable, GetText(453618)) as string))
                    {
                        ((PublicData)GetPublicData()).expired = new DateTime(CheckLong(GetHashtableItem(hashtable, GetText(453618)) as string));
                    }
                    // A serial value from the reply replaces the one set from element 6 before the
                    // request.
                    if (!IsEmptyText(GetHashtableItem(hashtable, GetText(452918)) as string))
                    {
                        SetSerialNumberInfo(GetPublicData(), GetHashtableItem(hashtable, GetText(452918)) as string);
                    }
                    ((PublicData)GetPublicData()).UpdateMsg = GetHashtableItem(hashtable, GetText(453636)) as string;
                    // The reset flag is set only when the value parses to 1.
                    needsPasswordReset = CheckInt(GetHashtableItem(hashtable, GetText(453644))) == 1;
                    loginAccount = GetHashtableItem(hashtable, GetText(217140)) as string;
                    loginRecord = GetHashtableItem(hashtable, GetText(453652)) as string;
                    ((PublicData)GetPublicData()).operatorid = CheckInt(GetHashtableItem(hashtable, GetText(14698)));
                    // The login record is parsed before any ValidateAccountRecord call further
                    // down.
                    ParseLoginRecord(loginRecord);
                    SetNoticeSetting2(GetPublicData(), GetHashtableItem(hashtable, GetText(453660)) as string);
                    ((PublicData)GetPublicData()).MMesLength = CheckInt(GetHashtableItem(hashtable, GetText(453668)) as string);
                    ((PublicData)GetPublicData()).WTMax = CheckInt(GetHashtableItem(hashtable, GetText(453676)) as string);
                    ((PublicData)GetPublicData()).MWTMax = CheckInt(GetHashtableItem(hashtable, GetText(453684)) as string);
                    // Sets the site id list from this reply key.
                    SetSiteIdList(GetHashtableItem(hashtable, GetText(453692)) as string);
                    string cityRelocation = GetHashtableItem(hashtable, GetText(453700)) as string;
                    ReloadCityRelocation3(GetPublicData(), cityRelocation);
                    ((PublicData)GetPublicData()).friends = GetHashtableItem(hashtable, GetText(179672)) as string;
                    ((PublicData)GetPublicData()).keywordds = (KeyWordDS)BuildKeywordTable(GetHashtableItem(hashtable, GetText(453708)) as string);
                    // When the chat-list setting is empty, it is rebuilt as the separator text
                    // followed by each friend other than the own login name (compared
                    // case-insensitively), each with a trailing separator. When it is not empty,
                    // only entries that appear in friends wrapped in separators are kept.
                    if (!IsEmptyText(((PublicData)GetPublicData()).friends))
                    {
                        string[] friendList = (string[])SplitTextWithOptions(((PublicData)GetPublicData()).friends, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (IsEmptyText(GetChatlistNodeShow(GetSettings())))
                        {
                            SetChatlistNodeShow(GetSettings(), GetText(40784));
                            // For example, friends "a|me|b" with login name "me" yields separator,
                            // a, separator, b, separator.
                            for (int index = 0; index < friendList.Length; index++)
                            {
                                if (CompareStrings(GetSettingsLoginName(GetSettings()), friendList[index], true) != 0)
                                {
                                    object settings = GetSettings();
                                    SetChatlistNodeShow(settings, ConcatThree(GetChatlistNodeShow(settings), friendList[index], GetText(40784)));
                                }
                            }
                        }
                        else
                        {
                            string[] shownNodes = (string[])SplitTextWithOptions(GetChatlistNodeShow(GetSettings()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            SetChatlistNodeShow(GetSettings(), GetText(40784));
                            foreach (string shownNode in shownNodes)
                            {
                                if (FindText(((PublicData)GetPublicData()).friends, ConcatThree(GetText(40784), shownNode, GetText(40784))) != -1)
                                {
                                    object settings = GetSettings();
                                    SetChatlistNodeShow(settings, ConcatThree(GetChatlistNodeShow(settings), shownNode, GetText(40784)));
                                }
                            }
                        }
                    }
                    ((PublicData)GetPublicData()).sitepv = CheckLong(GetHashtableItem(hashtable, GetText(164658)) as string);
                    ((PublicData)GetPublicData()).chatwin_always_ssl = TextEquals(GetHashtableItem(hashtable, GetText(453716)) as string, GetText(10860));
                    ((PublicData)GetPublicData()).chatend_on = TextEquals(GetHashtableItem(hashtable, GetText(453756)) as string, GetText(10860));
                    ((PublicData)GetPublicData()).chatendtime = CheckInt(GetHashtableItem(hashtable, GetText(453764)) as string);
                    ((PublicData)GetPublicData()).history_must_wx = CheckInt(GetHashtableItem(hashtable, GetText(453772)) as string) == 1;
                    // The filter needs more than four characters and exactly four '|' parts. Parts
                    // 0 and 2 are kept only when the area flag check passes, and parts 1 and 3
                    // only when the keyword flag check passes. Otherwise each becomes "".
                    string guestFilter = GetHashtableItem(hashtable, GetText(453780)) as string;
                    if (!IsEmptyText(guestFilter) && GetTextLength(guestFilter) > 4)
                    {
                        string[] filterParts = (string[])SplitText(guestFilter, new char[] { '|' });
                        if (filterParts.Length == 4)
                        {
                            ((PublicData)GetPublicData()).guestfilters = new string[4];
                            bool canFilterArea = ValidateAccountRecord(BrowserStartupHelper.PageFlags.GuestFilterArea);
                            bool canFilterKeyword = ValidateAccountRecord(BrowserStartupHelper.PageFlags.GuestFilterKeyword);
                            ((PublicData)GetPublicData()).guestfilters[0] = (string)(canFilterArea ? UrlDecodeText(filterParts[0]) : "");
                            ((PublicData)GetPublicData()).guestfilters[1] = (string)(canFilterKeyword ? UrlDecodeText(filterParts[1]) : "");
                            ((PublicData)GetPublicData()).guestfilters[2] = (string)(canFilterArea ? UrlDecodeText(filterParts[2]) : "");
                            ((PublicData)GetPublicData()).guestfilters[3] = (string)(canFilterKeyword ? UrlDecodeText(filterParts[3]) : "");
                        }
                    }
                    string sessionText = GetHashtableItem(hashtable, GetText(453788)) as string;
                    int taskCount = CheckInt(GetHashtableItem(hashtable, GetText(453804)) as string);
                    // The session text is appended whenever the key exists, even when its value is
                    // empty, because the test is against null only.
                    if (sessionText != null)
                    {
                        sms = (string)ConcatTwo(sms, FormatText(GetSavedSession(), sessionText));
                    }
                    // The task count is appended only when it is positive and either the k2
                    // purview level is non-zero or the k10 bit is set in quanxianint.
                    if (taskCount > 0)
                    {
                        SetOperatorFrm.operatorkind purview = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                        if (GetPurviewLevel(SetOperatorFrm.operatorkind.k2) != 0L || (purview & SetOperatorFrm.operatorkind.k10) != 0)
                        {
                            sms = (string)ConcatTwo(sms, ReplaceText(GetNextTask(), GetText(36730), taskCount.ToString()));
                        }
                    }
                    string referrer = GetHashtableItem(hashtable, GetText(453828)) as string;
                    // ReferrerName gets a default first. A reply value replaces it, and when that
                    // value differs case-insensitively from the stored history version, the
                    // cleanup runs first.
                    BrowserStartupHelper.ReferrerName = GetText(102434);
                    if (referrer != null)
                    {
                        if (CompareStrings(referrer, GetHistoryVersion(GetSettings()), true) != 0)
                        {
                            RunStartupCleanup();
                        }
                        BrowserStartupHelper.ReferrerName = referrer;
                    }
                    // Each folder level is created if missing before the files below are written
                    // into it.
                    string dataFolder = (string)ConcatFour(GetFolderPath(Environment.SpecialFolder.Personal), GetText(37790), GetAppFolderName(), GetText(61692));
                    if (!DirectoryExists(dataFolder))
                    {
                        CreateDirectory(dataFolder);
                    }
                    dataFolder = (string)ConcatTwo(dataFolder, GetText(453834));
                    if (!DirectoryExists(dataFolder))
                    {
                        CreateDirectory(dataFolder);
                    }
                    // The file is deleted and then written through an append writer, so it holds
                    // only this reply's content. With no content, it stays deleted.
                    string dataFile = (string)ConcatAll(new string[] { dataFolder, sitePrefix, (string)GetText(453334), (string)GetLanguage(GetSettings()), (string)GetText(453350) });
                    DeleteFile(dataFile);
                    string fileContent = GetHashtableItem(hashtable, GetText(453848)) as string;
                    if (!IsEmptyText(fileContent))
                    {
                        StreamWriter writer = (StreamWriter)AppendTextWriter(dataFile);
                        WriteText(writer, fileContent);
                        FlushWriter(writer);
                        CloseWriter(writer);
                    }
                    // Unlike the first file, this path puts an extra text between the folder and
                    // the site prefix.
                    dataFile = (string)ConcatAll(new string[] { dataFolder, (string)GetText(37790), sitePrefix, (string)GetText(453362), (string)GetLanguage(GetSettings()), (string)GetText(453350) });
                    DeleteFile(dataFile);
                    string extraContent = GetHashtableItem(hashtable, GetText(453858)) as string;
                    if (!IsEmptyText(extraContent))
                    {
                        StreamWriter writer = (StreamWriter)AppendTextWriter(dataFile);
                        WriteText(writer, extraContent);
                        FlushWriter(writer);
                        CloseWriter(writer);
                    }
                    // The canned text is split into lines by a separator text, and each line is
                    // split on spaces. Lines with fewer than eight fields are skipped and field 3
                    // is unused. An empty field 2 is stored as -1. Fields 4, 5 and 7 are stored
                    // only when non-empty.
                    string cannedText = GetHashtableItem(hashtable, GetText(453868)) as string;
                    if (!IsEmptyText(cannedText))
                    {
                        char fieldSeparator = ' ';
                        // New rows are added to whatever the dataset already holds, because
                        // nothing in this method clears it.
                        if (((PublicData)GetPublicData()).CannDS == null)
                        {
                            ((PublicData)GetPublicData()).CannDS = new CannDS();
                        }
                        string[] cannedLines = (string[])SplitByText(cannedText, new string[] { (string)GetText(40770) }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string cannedLine in cannedLines)
                        {
                            string[] fields = (string[])SplitText(cannedLine, new char[] { fieldSeparator });
                            if (fields.Length <= 7)
                            {
                                continue;
                            }
                            // A line that fails to become a row is dropped silently, and the
                            // remaining lines are still processed.
                            try
                            {
                                DataRow row = (DataRow)NewDataRow(GetCannValue(((PublicData)GetPublicData()).CannDS));
                                SetRowValue(row, GetText(14698), UrlDecodeText(fields[0]));
                                SetRowValue(row, GetText(29396), UrlDecodeText(fields[1]));
                                if (IsEmptyText(fields[2]))
                                {
                                    SetRowValue(row, GetText(430454), -1);
                                }
                                else
                                {
                                    SetRowValue(row, GetText(430454), UrlDecodeText(fields[2]));
                                }
                                if (TextDiffers(fields[4], ""))
                                {
                                    SetRowValue(row, GetText(430474), UrlDecodeText(fields[4]));
                                }
                                if (TextDiffers(fields[5], ""))
                                {
                                    SetRowValue(row, GetText(430496), UrlDecodeText(fields[5]));
                                }
                                SetRowValue(row, GetText(1238), UrlDecodeText(fields[6]));
                                if (TextDiffers(fields[7], ""))
                                {
                                    SetRowValue(row, GetText(430508), UrlDecodeText(fields[7]));
                                }
                                AddDataRow(GetDataRows(GetCannValue(((PublicData)GetPublicData()).CannDS)), row);
                            }
                            catch
                            {
                            }
                        }
                        // Set only when canned text was present. It is read under the same key
                        // text that element 3 was posted with.
                        cacheTimestamp = CheckLong(GetHashtableItem(hashtable, GetText(452898)) as string);
                    }
                    // IP data is downloaded for the full site id only when the IP-manage flag
                    // check passes.
                    if (ValidateAccountRecord(BrowserStartupHelper.PageFlags.IpManage))
                    {
                        ((IPManageData)GetIpManager()).FullSiteID = list[2];
                        DownloadIpData(GetIpManager());
                    }
                    PublicData.siteid = siteId;
                    // FaceDomainInfo is filled only when it is empty and a login domain is set.
                    if (IsEmptyText(((PublicData)GetPublicData()).FaceDomainInfo))
                    {
                        if (!IsEmptyText(GetLoginDomain(GetSettings())))
                        {
                            ((PublicData)GetPublicData()).FaceDomainInfo = (string)CheckServerDomain(GetLoginDomain(GetSettings()));
                        }
                    }
                    // These static states are reset on each successful login.
                    PublicData.XSTOpenState = false;
                    PublicData.ByteDanceOpenState = false;
                    PublicData.WeiboPower = false;
                    PublicData.IsHasBuildNodeState = false;
                    SetUnshowBaiduWordParam(GetLoginDomain(GetSettings()));
                    // The rights cache loads on a background thread, so it does not hold up this
                    // worker or keep the process alive. An owner form that is not a MainFrm makes
                    // the cast throw, and the catch turns that into the result.
                    InitApiFunctionRight rightsLoader = new InitApiFunctionRight();
                    MainFrm mainForm = (MainFrm)GetOwnerForm(this);
                    rightsLoader.mainForm = mainForm;
                    Thread rightsThread = new Thread(new ThreadStart(rightsLoader.InitRightsCache));
                    SetThreadBackground(rightsThread, true);
                    StartThread(rightsThread);
                    // The MAC address parameter is set only while it is still empty.
                    if (IsEmptyText(PublicData.CurrentMachineMacAddress))
                    {
                        SetMachineMacAddressParam();
                    }
                }
                // Error keys are checked in order and each match overwrites the one before it, so
                // the last present key wins. For example, if both the first and third keys are
                // present, the result is the third key's text. Only the detail key contributes its
                // value, after a prefix; the others store the key text itself.
                if (IsEmptyText(result))
                {
                    string errorItem = GetHashtableItem(hashtable, GetText(453878)) as string;
                    if (errorItem != null)
                    {
                        result = (string)GetText(453878);
                    }
                    errorItem = GetHashtableItem(hashtable, GetText(453892)) as string;
                    if (errorItem != null)
                    {
                        result = (string)GetText(453892);
                    }
                    errorItem = GetHashtableItem(hashtable, GetText(453908)) as string;
                    if (errorItem != null)
                    {
                        result = (string)GetText(453908);
                    }
                    string errorDetail = GetHashtableItem(hashtable, GetText(453924)) as string;
                    if (!IsEmptyText(errorDetail))
                    {
                        result = (string)ConcatTwo(GetText(453936), errorDetail);
                    }
                    if (!IsEmptyText(GetHashtableItem(hashtable, GetText(453950)) as string))
                    {
                        result = (string)GetText(453950);
                    }
                }
                // The result may be null here, for example after the stream-less exit.
                SetWorkResult(b, result);
            }
            catch (Exception ex)
            {
                // The exception message becomes the result and the full exception is logged.
                SetWorkResult(b, GetExceptionMessage(ex));
                WriteLog(ConcatTwo(GetText(453982), ex.ToString()));
            }
            finally
            {
                // Closes a reader left open by an early return or an exception.
                if (streamReader != null)
                {
                    CloseReader(streamReader);
                }
            }
        }
    }
}
