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
using WebDataClient;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoginDoWork(object sender, DoWorkEventArgs e)
        {
            SetUiCulture(GetCurrentThread(), new CultureInfo((string)UnwrapObject(GetCultureSetting(GetSettings()))));
            string[] args = (string[])GetWorkerArgument(e);
            StreamReader reader = null;
            try
            {
                PublicData.IsHasLoadedCommitDataInfo = false;
                string siteId = (string)SubstringOf(args[2], 0, 3);
                HttpHandler http = new HttpHandler();
                SetPostMode(http, 2);
                SetKeepAlive(http, true);
                int retryCount = 0;
                string result;
                string sitePrefix;
                BackgroundWorker worker;
                while (true)
                {
                    if (retryCount > 0)
                    {
                        AddPostParameter(http, DecryptString(14614), "");
                    }
                    AddPostParameter(http, DecryptString(452840), strState);
                    string query = (string)Concat2(DecryptString(452848), UrlEncodeValue(args[0]));
                    query = (string)Concat3(query, DecryptString(452864), UrlEncodeValue(args[4]));
                    AddPostParameter(http, DecryptString(29158), args[0]);
                    if (CompareStrings(args[1], GetSavedPassword(GetSettings())) == 0)
                    {
                        AddPostParameter(http, DecryptString(452878), args[1]);
                        AddPostParameter(http, DecryptString(452888), "");
                    }
                    else
                    {
                        AddPostParameter(http, DecryptString(452888), EncryptPassword(args[1], siteId));
                        AddPostParameter(http, DecryptString(452878), "");
                    }
                    AddPostParameter(http, DecryptString(14698), args[2]);
                    AddPostParameter(http, DecryptString(452898), args[3]);
                    AddPostParameter(http, DecryptString(16222), args[4]);
                    AddPostParameter(http, DecryptString(16132), GetLanguageCode(GetCultureSetting(GetSettings())));
                    if (StringsDiffer(args[5], ""))
                    {
                        AddPostParameter(http, DecryptString(258230), args[5]);
                    }
                    ClearSnInfo(GetPublicData());
                    if (args.Length > 6 && StringsDiffer(args[6], ""))
                    {
                        SetSnInfo(GetPublicData(), args[6]);
                        AddPostParameter(http, DecryptString(36762), args[6]);
                    }
                    if (args.Length > 7)
                    {
                        AddPostParameter(http, DecryptString(452918), args[7]);
                    }
                    BrowserStartupHelper.IsEnabled = false;
                    if (!IsEmpty(FirstToken))
                    {
                        AddPostParameter(http, DecryptString(452926), FirstToken);
                        AddPostParameter(http, DecryptString(452942), SecondToken);
                        BrowserStartupHelper.IsEnabled = true;
                    }
                    if (!IsEmpty(GetHistoryPassword(GetSettings())))
                    {
                        BrowserStartupHelper.Delimiter = ExtractValue(GetHistoryPassword(GetSettings()), BrowserStartupHelper.AgentName);
                        if (!IsEmpty(BrowserStartupHelper.Delimiter))
                        {
                            AddPostParameter(http, DecryptString(452958), BrowserStartupHelper.Delimiter);
                        }
                    }
                    worker = sender as BackgroundWorker;
                    if (IsCancellationPending(worker))
                    {
                        SetCancel(e, true);
                        return;
                    }
                    if (IsEmpty(((PublicData)GetPublicData()).serverurl))
                    {
                        ((PublicData)GetPublicData()).serverurl = (string)GetDefaultServerUrl(args[2]);
                        string siteSuffix = (string)RemoveCharacters(args[2], 3);
                        if (FindIndexOf(((PublicData)GetPublicData()).serverurl, DecryptString(2072), StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            if (CompareStringsIgnoreCase(args[2], DecryptString(452966), true) == 0)
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)DecryptString(452992);
                            }
                            else if (CompareStringsIgnoreCase(siteSuffix, DecryptString(453064), true) == 0)
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)Concat3(DecryptString(2054), siteSuffix, DecryptString(453074));
                            }
                            else
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)Concat3(DecryptString(2054), siteSuffix, DecryptString(453128));
                            }
                        }
                    }
                    reader = (StreamReader)FetchUrlStream(http, Concat4(((PublicData)GetPublicData()).serverurl, DecryptString(453164), LoginPage, query));
                    if (HasError(http))
                    {
                        if (IndexOfText(GetErrorMessage(http), DecryptString(102112)) > -1 && IndexOfText(((PublicData)GetPublicData()).serverurl, DecryptString(453174)) == -1)
                        {
                            LoginPage = (string)DecryptString(453208);
                        }
                        retryCount++;
                        if (retryCount == 1)
                        {
                            ((PublicData)GetPublicData()).serverurl = (string)GetDefaultServerUrl(args[2]);
                            continue;
                        }
                        if (StringsEqual(GetCultureSetting(GetSettings()), DecryptString(0)) && GetUseProxy(GetSettings()))
                        {
                            SetWorkerResult(e, Concat2(GetErrorMessage(http), GetSavedLoginInfo()));
                            return;
                        }
                        SetWorkerResult(e, Concat2(GetErrorMessage(http), GetConfigValue()));
                        return;
                    }
                    result = null;
                    sitePrefix = (string)ToUpperCase(GetSubstring(args[2], 0, 3));
                    try
                    {
                        InitWeiboPower();
                    }
                    catch (Exception weiboError)
                    {
                        LogError(Concat2(DecryptString(453234), weiboError.ToString()));
                    }
                    WriteLog(GetStartupPath());
                    if (ApiRequestHelper.IsActivated)
                    {
                        ApiRequestHelper.FormatArgument = GetAppSetting();
                    }
                    if (CompareStrings(LoginPage, DecryptString(452740)) == 0)
                    {
                        long contentLength = GetContentLength(GetWebResponse(http));
                        Hashtable values = new Hashtable();
                        if (reader != null)
                        {
                            string line;
                            while ((line = (string)ReadLineFromReader(reader)) != null)
                            {
                                if (IsCancellationPending(worker))
                                {
                                    SetCancel(e, true);
                                    return;
                                }
                                string[] pair = (string[])SplitByChars(line, new char[] { '|' });
                                if (pair.Length >= 2 && !HashtableContains(values, pair[0]))
                                {
                                    AddToHashtable(values, pair[0], UrlDecodeValue(pair[1]));
                                }
                            }
                            if (GetHashtableCount(values) > 0 && contentLength <= 0L)
                            {
                                BrowserStartupHelper.IsDisabled = true;
                            }
                            CloseReader(reader);
                            reader = null;
                        }
                        else
                        {
                            string folder = (string)Concat4(GetFolderPath(Environment.SpecialFolder.MyDocuments), DecryptString(37790), GetAppFolderName(), DecryptString(453308));
                            string firstFile = (string)ConcatAll(new string[] { folder, sitePrefix, (string)DecryptString(453334), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                            string secondFile = (string)ConcatAll(new string[] { folder, sitePrefix, (string)DecryptString(453362), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                            if (FileExists(firstFile))
                            {
                                DeleteFile(firstFile);
                            }
                            if (FileExists(secondFile))
                            {
                                DeleteFile(secondFile);
                            }
                            if (StringsDiffer(((PublicData)GetPublicData()).serverurl, GetDefaultServerUrl(args[2])))
                            {
                                ((PublicData)GetPublicData()).serverurl = (string)GetDefaultServerUrl(args[2]);
                                continue;
                            }
                        }
                        result = GetHashtableValue(values, DecryptString(14742)) as string;
                        ErrorMessage = GetHashtableValue(values, DecryptString(258230)) as string;
                        if (!IsEmpty(GetHashtableValue(values, DecryptString(453378)) as string))
                        {
                            ((PublicData)GetPublicData()).admin_mobile = GetHashtableValue(values, DecryptString(453378)) as string;
                        }
                        if (CompareStrings(result, DecryptString(9148)) == 0)
                        {
                            BrowserStartupHelper.ServerVersion = CheckDouble(GetHashtableValue(values, DecryptString(453386)) as string);
                            string colors0 = GetHashtableValue(values, DecryptString(453394)) as string;
                            string colors1 = GetHashtableValue(values, DecryptString(453418)) as string;
                            if (!IsEmpty(colors0) && !IsEmpty(colors1))
                            {
                                ((PublicData)GetPublicData()).colorkinds0 = (string[])SplitByChars(colors0, new char[] { '|' });
                                ((PublicData)GetPublicData()).colorkinds1 = (string[])SplitByChars(colors1, new char[] { '|' });
                            }
                            SetLoginName(GetSettings(), GetHashtableValue(values, DecryptString(15234)) as string);
                            ((PublicData)GetPublicData()).fonts = GetHashtableValue(values, DecryptString(453442)) as string;
                            string[] fontParts = (string[])SplitByChars(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                            if (fontParts.Length <= 5)
                            {
                                ((PublicData)GetPublicData()).fonts = (string)DecryptString(145534);
                                fontParts = (string[])SplitByChars(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                            }
                            fontParts[5] = (string)DecryptString(453456);
                            ((PublicData)GetPublicData()).fonts = (string)ConcatAll(new string[]
                            {
                                fontParts[0], (string)DecryptString(40784),
                                fontParts[1], (string)DecryptString(40784),
                                fontParts[2], (string)DecryptString(40784),
                                fontParts[3], (string)DecryptString(40784),
                                fontParts[4], (string)DecryptString(40784),
                                fontParts[5]
                            });
                            ((PublicData)GetPublicData()).serverkinds = GetHashtableValue(values, DecryptString(271666)) as string;
                            string maxFileSize = GetHashtableValue(values, DecryptString(179864)) as string;
                            if (!IsEmpty(maxFileSize))
                            {
                                ((PublicData)GetPublicData()).uploadfilemaxsize = CheckInt(maxFileSize);
                            }
                            ((PublicData)GetPublicData()).quanxianint = CheckLong(GetHashtableValue(values, DecryptString(179654)));
                            ((PublicData)GetPublicData()).tel_id = GetHashtableValue(values, DecryptString(29076)) as string;
                            ((PublicData)GetPublicData()).robotname = GetHashtableValue(values, DecryptString(453476)) as string;
                            ((PublicData)GetPublicData()).dingdan_url = GetHashtableValue(values, DecryptString(453498)) as string;
                            string chatKinds = GetHashtableValue(values, DecryptString(16938)) as string;
                            if (!IsEmpty(chatKinds))
                            {
                                ReloadChatKind2(GetPublicData(), chatKinds);
                            }
                            string ownerDomains = GetHashtableValue(values, DecryptString(453524)) as string;
                            if (!IsEmpty(ownerDomains))
                            {
                                ((PublicData)GetPublicData()).ownerdomains = (string[])SplitWithOptions(ownerDomains, new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            }
                            ((PublicData)GetPublicData()).yuyue_server = (string)UrlDecodeValue(GetHashtableValue(values, DecryptString(453532)) as string);
                            ((PublicData)GetPublicData()).yiaitaouser = !IsEmpty(GetHashtableValue(values, DecryptString(453540)) as string)
                                && CompareStrings(GetHashtableValue(values, DecryptString(453540)) as string, DecryptString(10860)) == 0;
                            if (CompareStrings(GetServerDomain(GetSettings()), DecryptString(453548)) == 0 || CompareStrings(GetServerDomain(GetSettings()), DecryptString(453574)) == 0)
                            {
                                ((PublicData)GetPublicData()).yiaitaouser = true;
                            }
                            SetWeixinServer(GetPublicData(), UrlDecodeValue(GetHashtableValue(values, DecryptString(453600)) as string));
                            if (!IsEmpty(GetWeixinServer(GetPublicData())))
                            {
                                string[] weixinParts = (string[])SplitByChars(GetWeixinServer(GetPublicData()), new char[] { ',' });
                                if (weixinParts.Length > 1)
                                {
                                    SetWxMode(GetPublicData(), 1);
                                    SetWeixinServer(GetPublicData(), weixinParts[0]);
                                    KYJManage.eid = weixinParts[1];
                                    GetSignature();
                                }
                            }
                            if (!IsEmpty(GetHashtableValue(values, DecryptString(453608)) as string))
                            {
                                string[] ydlParts = (string[])SplitWithOptions(GetHashtableValue(values, DecryptString(453608)) as string, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                if (ydlParts.Length == 2)
                                {
                                    SetYdlCid(GetPublicData(), ydlParts[0]);
                                    SetYdlServer(GetPublicData(), ydlParts[1]);
                                    StartYdlCheck(GetPublicData());
                                }
                            }
                            if (!IsEmpty(GetHashtableValue(values, DecryptString(453618)) as string))
                            {
                                ((PublicData)GetPublicData()).expired = new DateTime(CheckLong(GetHashtableValue(values, DecryptString(453618)) as string));
                            }
                            if (!IsEmpty(GetHashtableValue(values, DecryptString(452918)) as string))
                            {
                                SetSnInfo(GetPublicData(), GetHashtableValue(values, DecryptString(452918)) as string);
                            }
                            ((PublicData)GetPublicData()).UpdateMsg = GetHashtableValue(values, DecryptString(453636)) as string;
                            NeedResetPassword = CheckInt(GetHashtableValue(values, DecryptString(453644))) == 1;
                            Token = GetHashtableValue(values, DecryptString(217140)) as string;
                            LoginResponse = GetHashtableValue(values, DecryptString(453652)) as string;
                            ((PublicData)GetPublicData()).operatorid = CheckInt(GetHashtableValue(values, DecryptString(14698)));
                            ProcessLoginResponse(LoginResponse);
                            ApplyNoticeSetting(GetPublicData(), GetHashtableValue(values, DecryptString(453660)) as string);
                            ((PublicData)GetPublicData()).MMesLength = CheckInt(GetHashtableValue(values, DecryptString(453668)) as string);
                            ((PublicData)GetPublicData()).WTMax = CheckInt(GetHashtableValue(values, DecryptString(453676)) as string);
                            ((PublicData)GetPublicData()).MWTMax = CheckInt(GetHashtableValue(values, DecryptString(453684)) as string);
                            SetSiteIdList(GetHashtableValue(values, DecryptString(453692)) as string);
                            string cityRelocation = GetHashtableValue(values, DecryptString(453700)) as string;
                            ReloadCityRelocation2(GetPublicData(), cityRelocation);
                            ((PublicData)GetPublicData()).friends = GetHashtableValue(values, DecryptString(179672)) as string;
                            ((PublicData)GetPublicData()).keywordds = (KeyWordDS)BuildKeywordTable(GetHashtableValue(values, DecryptString(453708)) as string);
                            if (!IsEmpty(((PublicData)GetPublicData()).friends))
                            {
                                string[] friendNames = (string[])SplitWithOptions(((PublicData)GetPublicData()).friends, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                if (IsEmpty(GetChatlistNodeShow(GetSettings())))
                                {
                                    SetChatlistNodeShow(GetSettings(), DecryptString(40784));
                                    for (int j = 0; j < friendNames.Length; j++)
                                    {
                                        if (CompareStringsIgnoreCase(GetLoginName(GetSettings()), friendNames[j], true) != 0)
                                        {
                                            SetChatlistNodeShow(GetSettings(), Concat3(GetChatlistNodeShow(GetSettings()), friendNames[j], DecryptString(40784)));
                                        }
                                    }
                                }
                                else
                                {
                                    string[] shownNames = (string[])SplitWithOptions(GetChatlistNodeShow(GetSettings()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    SetChatlistNodeShow(GetSettings(), DecryptString(40784));
                                    foreach (string shownName in shownNames)
                                    {
                                        if (IndexOfText(((PublicData)GetPublicData()).friends, Concat3(DecryptString(40784), shownName, DecryptString(40784))) != -1)
                                        {
                                            SetChatlistNodeShow(GetSettings(), Concat3(GetChatlistNodeShow(GetSettings()), shownName, DecryptString(40784)));
                                        }
                                    }
                                }
                            }
                            ((PublicData)GetPublicData()).sitepv = CheckLong(GetHashtableValue(values, DecryptString(164658)) as string);
                            ((PublicData)GetPublicData()).chatwin_always_ssl = StringsEqual(GetHashtableValue(values, DecryptString(453716)) as string, DecryptString(10860));
                            ((PublicData)GetPublicData()).chatend_on = StringsEqual(GetHashtableValue(values, DecryptString(453756)) as string, DecryptString(10860));
                            ((PublicData)GetPublicData()).chatendtime = CheckInt(GetHashtableValue(values, DecryptString(453764)) as string);
                            ((PublicData)GetPublicData()).history_must_wx = CheckInt(GetHashtableValue(values, DecryptString(453772)) as string) == 1;
                            string guestFilters = GetHashtableValue(values, DecryptString(453780)) as string;
                            if (!IsEmpty(guestFilters) && GetLength(guestFilters) > 4)
                            {
                                string[] filterParts = (string[])SplitByChars(guestFilters, new char[] { '|' });
                                if (filterParts.Length == 4)
                                {
                                    ((PublicData)GetPublicData()).guestfilters = new string[4];
                                    bool firstFilterAllowed = IsValidTask((BrowserStartupHelper.PageFlags)32768L);
                                    bool secondFilterAllowed = IsValidTask((BrowserStartupHelper.PageFlags)4096L);
                                    ((PublicData)GetPublicData()).guestfilters[0] = (string)(firstFilterAllowed ? UrlDecodeValue(filterParts[0]) : "");
                                    ((PublicData)GetPublicData()).guestfilters[1] = (string)(secondFilterAllowed ? UrlDecodeValue(filterParts[1]) : "");
                                    ((PublicData)GetPublicData()).guestfilters[2] = (string)(firstFilterAllowed ? UrlDecodeValue(filterParts[2]) : "");
                                    ((PublicData)GetPublicData()).guestfilters[3] = (string)(secondFilterAllowed ? UrlDecodeValue(filterParts[3]) : "");
                                }
                            }
                            string smsText = GetHashtableValue(values, DecryptString(453788)) as string;
                            int smsCount = CheckInt(GetHashtableValue(values, DecryptString(453804)) as string);
                            if (smsText != null)
                            {
                                sms = (string)Concat2(sms, FormatString(GetUserInfo(), smsText));
                            }
                            if (smsCount > 0)
                            {
                                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                                if (CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L || (kind & SetOperatorFrm.operatorkind.k10) != 0)
                                {
                                    sms = (string)Concat2(sms, ReplaceText(GetDefaultSetting(), DecryptString(36730), smsCount.ToString()));
                                }
                            }
                            string historyVersion = GetHashtableValue(values, DecryptString(453828)) as string;
                            BrowserStartupHelper.ReferrerName = DecryptString(102434);
                            if (historyVersion != null)
                            {
                                if (CompareStringsIgnoreCase(historyVersion, GetHistoryVersion(GetSettings()), true) != 0)
                                {
                                    ResetState();
                                }
                                BrowserStartupHelper.ReferrerName = historyVersion;
                            }
                            string cacheFolder = (string)Concat4(GetFolderPath(Environment.SpecialFolder.MyDocuments), DecryptString(37790), GetAppFolderName(), DecryptString(61692));
                            if (!DirectoryExists(cacheFolder))
                            {
                                CreateDirectory(cacheFolder);
                            }
                            cacheFolder = (string)Concat2(cacheFolder, DecryptString(453834));
                            if (!DirectoryExists(cacheFolder))
                            {
                                CreateDirectory(cacheFolder);
                            }
                            string cacheFile = (string)ConcatAll(new string[] { cacheFolder, sitePrefix, (string)DecryptString(453334), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                            DeleteFile(cacheFile);
                            string firstContent = GetHashtableValue(values, DecryptString(453848)) as string;
                            if (!IsEmpty(firstContent))
                            {
                                StreamWriter writer = (StreamWriter)OpenAppendText(cacheFile);
                                WriteToWriter(writer, firstContent);
                                FlushWriter(writer);
                                CloseWriter(writer);
                            }
                            cacheFile = (string)ConcatAll(new string[] { cacheFolder, (string)DecryptString(37790), sitePrefix, (string)DecryptString(453362), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                            DeleteFile(cacheFile);
                            string secondContent = GetHashtableValue(values, DecryptString(453858)) as string;
                            if (!IsEmpty(secondContent))
                            {
                                StreamWriter writer = (StreamWriter)OpenAppendText(cacheFile);
                                WriteToWriter(writer, secondContent);
                                FlushWriter(writer);
                                CloseWriter(writer);
                            }
                            string cannText = GetHashtableValue(values, DecryptString(453868)) as string;
                            if (!IsEmpty(cannText))
                            {
                                if (((PublicData)GetPublicData()).CannDS == null)
                                {
                                    ((PublicData)GetPublicData()).CannDS = new CannDS();
                                }
                                string[] cannLines = (string[])SplitByStrings(cannText, new string[] { (string)DecryptString(40770) }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string cannLine in cannLines)
                                {
                                    string[] fields = (string[])SplitByChars(cannLine, new char[] { ' ' });
                                    if (fields.Length > 7)
                                    {
                                        try
                                        {
                                            DataRow dataRow = (DataRow)NewDataRow(GetCann(((PublicData)GetPublicData()).CannDS));
                                            SetDataRowValue(dataRow, DecryptString(14698), UrlDecodeValue(fields[0]));
                                            SetDataRowValue(dataRow, DecryptString(29396), UrlDecodeValue(fields[1]));
                                            if (IsEmpty(fields[2]))
                                            {
                                                SetDataRowValue(dataRow, DecryptString(430454), -1);
                                            }
                                            else
                                            {
                                                SetDataRowValue(dataRow, DecryptString(430454), UrlDecodeValue(fields[2]));
                                            }
                                            if (StringsDiffer(fields[4], ""))
                                            {
                                                SetDataRowValue(dataRow, DecryptString(430474), UrlDecodeValue(fields[4]));
                                            }
                                            if (StringsDiffer(fields[5], ""))
                                            {
                                                SetDataRowValue(dataRow, DecryptString(430496), UrlDecodeValue(fields[5]));
                                            }
                                            SetDataRowValue(dataRow, DecryptString(1238), UrlDecodeValue(fields[6]));
                                            if (StringsDiffer(fields[7], ""))
                                            {
                                                SetDataRowValue(dataRow, DecryptString(430508), UrlDecodeValue(fields[7]));
                                            }
                                            AddDataRow(GetDataRows(GetCann(((PublicData)GetPublicData()).CannDS)), dataRow);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                LastSyncTicks = CheckLong(GetHashtableValue(values, DecryptString(452898)) as string);
                            }
                            if (IsValidTask((BrowserStartupHelper.PageFlags)34359738368L))
                            {
                                ((IPManageData)GetIpManagerInstance()).FullSiteID = args[2];
                                DownloadIpData(GetIpManagerInstance());
                            }
                            PublicData.siteid = siteId;
                            if (IsEmpty(((PublicData)GetPublicData()).FaceDomainInfo))
                            {
                                if (!IsEmpty(GetServerDomain(GetSettings())))
                                {
                                    ((PublicData)GetPublicData()).FaceDomainInfo = (string)CheckServerUrlDomain(GetServerDomain(GetSettings()));
                                }
                            }
                            PublicData.XSTOpenState = false;
                            PublicData.ByteDanceOpenState = false;
                            PublicData.WeiboPower = false;
                            PublicData.IsHasBuildNodeState = false;
                            SetBaiduRecommendWordHidden(GetServerDomain(GetSettings()));
                            InitApiFunctionRight rightsInit = new InitApiFunctionRight();
                            MainFrm mainForm = (MainFrm)GetOwnerForm(this);
                            rightsInit.mainForm = mainForm;
                            Thread rightsThread = new Thread(new ThreadStart(rightsInit.InitRightsCache));
                            SetThreadIsBackground(rightsThread, true);
                            StartThread(rightsThread);
                            if (IsEmpty(PublicData.CurrentMachineMacAddress))
                            {
                                InitMacAddress();
                            }
                        }
                        if (IsEmpty(result))
                        {
                            if (GetHashtableValue(values, DecryptString(453878)) as string != null)
                            {
                                result = (string)DecryptString(453878);
                            }
                            if (GetHashtableValue(values, DecryptString(453892)) as string != null)
                            {
                                result = (string)DecryptString(453892);
                            }
                            if (GetHashtableValue(values, DecryptString(453908)) as string != null)
                            {
                                result = (string)DecryptString(453908);
                            }
                            string reason = GetHashtableValue(values, DecryptString(453924)) as string;
                            if (!IsEmpty(reason))
                            {
                                result = (string)Concat2(DecryptString(453936), reason);
                            }
                            if (!IsEmpty(GetHashtableValue(values, DecryptString(453950)) as string))
                            {
                                result = (string)DecryptString(453950);
                            }
                        }
                        SetWorkerResult(e, result);
                        return;
                    }
                    result = (string)GetNameValueItem(GetHeaders(http), DecryptString(14742));
                    if (!IsEmpty(result))
                    {
                        break;
                    }
                    if (!StringsDiffer(((PublicData)GetPublicData()).serverurl, GetDefaultServerUrl(args[2])))
                    {
                        break;
                    }
                    ((PublicData)GetPublicData()).serverurl = (string)GetDefaultServerUrl(args[2]);
                }
                ErrorMessage = (string)GetNameValueItem(GetHeaders(http), DecryptString(258230));
                string firstLength = (string)GetNameValueItem(GetHeaders(http), DecryptString(453958));
                string secondLength = (string)GetNameValueItem(GetHeaders(http), DecryptString(453966));
                string cannLength = (string)GetNameValueItem(GetHeaders(http), DecryptString(453974));
                if (StringsEqual(result, DecryptString(9148)))
                {
                    BrowserStartupHelper.ServerVersion = CheckDouble(GetNameValueItem(GetHeaders(http), DecryptString(453386)));
                    MemoryStream body = (MemoryStream)ReadCompressedStream(http, reader, false);
                    if (GetStreamLength(body) > 0L)
                    {
                        long position = 0L;
                        byte[] buffer = new byte[32768];
                        long firstSize = 0L;
                        long secondSize = 0L;
                        string cacheFolder = (string)Concat4(GetFolderPath(Environment.SpecialFolder.MyDocuments), DecryptString(37790), GetAppFolderName(), DecryptString(61692));
                        if (!DirectoryExists(cacheFolder))
                        {
                            CreateDirectory(cacheFolder);
                        }
                        cacheFolder = (string)Concat2(cacheFolder, DecryptString(453834));
                        if (!DirectoryExists(cacheFolder))
                        {
                            CreateDirectory(cacheFolder);
                        }
                        string cacheFile = (string)ConcatAll(new string[] { cacheFolder, sitePrefix, (string)DecryptString(453334), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                        DeleteFile(cacheFile);
                        if (firstLength != null)
                        {
                            firstSize = ConvertStringToInt64(firstLength);
                            FileStream file = new FileStream(cacheFile, FileMode.OpenOrCreate);
                            while (position < firstSize)
                            {
                                int count = buffer.Length;
                                if (firstSize - position < buffer.Length)
                                {
                                    count = ConvertInt64ToInt32(firstSize - position);
                                }
                                position += count;
                                if ((count = ReadStreamBytes(body, buffer, 0, count)) != 0)
                                {
                                    WriteStreamBytes(file, buffer, 0, count);
                                }
                            }
                            FlushStream(file);
                            CloseStream(file);
                        }
                        cacheFile = (string)ConcatAll(new string[] { cacheFolder, (string)DecryptString(37790), sitePrefix, (string)DecryptString(453362), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                        DeleteFile(cacheFile);
                        if (secondLength != null)
                        {
                            secondSize = ConvertStringToInt64(secondLength);
                            FileStream file = new FileStream(cacheFile, FileMode.OpenOrCreate);
                            while (position < firstSize + secondSize)
                            {
                                int count = buffer.Length;
                                if (firstSize + secondSize - position < buffer.Length)
                                {
                                    count = ConvertInt64ToInt32(firstSize + secondSize - position);
                                }
                                position += count;
                                if ((count = ReadStreamBytes(body, buffer, 0, count)) != 0)
                                {
                                    WriteStreamBytes(file, buffer, 0, count);
                                }
                            }
                            FlushStream(file);
                            CloseStream(file);
                        }
                        if (cannLength != null)
                        {
                            long cannSize = ConvertStringToInt64(cannLength);
                            StreamReader cannReader = new StreamReader(body);
                            if (((PublicData)GetPublicData()).CannDS == null)
                            {
                                ((PublicData)GetPublicData()).CannDS = new CannDS();
                            }
                            string cannLine;
                            while ((cannLine = (string)ReadLineFromReader(cannReader)) != null)
                            {
                                string[] fields = (string[])SplitByChars(cannLine, new char[] { ' ' });
                                if (fields.Length > 7)
                                {
                                    try
                                    {
                                        DataRow dataRow = (DataRow)NewDataRow(GetCann(((PublicData)GetPublicData()).CannDS));
                                        SetDataRowValue(dataRow, DecryptString(14698), UrlDecodeValue(fields[0]));
                                        SetDataRowValue(dataRow, DecryptString(29396), UrlDecodeValue(fields[1]));
                                        if (IsEmpty(fields[2]))
                                        {
                                            SetDataRowValue(dataRow, DecryptString(430454), -1);
                                        }
                                        else
                                        {
                                            SetDataRowValue(dataRow, DecryptString(430454), UrlDecodeValue(fields[2]));
                                        }
                                        if (StringsDiffer(fields[4], ""))
                                        {
                                            SetDataRowValue(dataRow, DecryptString(430474), UrlDecodeValue(fields[4]));
                                        }
                                        if (StringsDiffer(fields[5], ""))
                                        {
                                            SetDataRowValue(dataRow, DecryptString(430496), UrlDecodeValue(fields[5]));
                                        }
                                        SetDataRowValue(dataRow, DecryptString(1238), UrlDecodeValue(fields[6]));
                                        if (StringsDiffer(fields[7], ""))
                                        {
                                            SetDataRowValue(dataRow, DecryptString(430508), UrlDecodeValue(fields[7]));
                                        }
                                        AddDataRow(GetDataRows(GetCann(((PublicData)GetPublicData()).CannDS)), dataRow);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            CloseReader(cannReader);
                            CloseStream(body);
                            LastSyncTicks = CheckLong(GetNameValueItem(GetHeaders(http), DecryptString(452898)));
                        }
                    }
                    else
                    {
                        string folder = (string)Concat4(GetFolderPath(Environment.SpecialFolder.MyDocuments), DecryptString(37790), GetAppFolderName(), DecryptString(453308));
                        string firstFile = (string)ConcatAll(new string[] { folder, sitePrefix, (string)DecryptString(453334), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                        string secondFile = (string)ConcatAll(new string[] { folder, sitePrefix, (string)DecryptString(453362), (string)GetCultureSetting(GetSettings()), (string)DecryptString(453350) });
                        if (FileExists(firstFile))
                        {
                            DeleteFile(firstFile);
                        }
                        if (FileExists(secondFile))
                        {
                            DeleteFile(secondFile);
                        }
                    }
                    string colors0 = (string)GetNameValueItem(GetHeaders(http), DecryptString(453394));
                    string colors1 = (string)GetNameValueItem(GetHeaders(http), DecryptString(453418));
                    if (!IsEmpty(colors0) && !IsEmpty(colors1))
                    {
                        ((PublicData)GetPublicData()).colorkinds0 = (string[])SplitByChars(colors0, new char[] { '|' });
                        ((PublicData)GetPublicData()).colorkinds1 = (string[])SplitByChars(colors1, new char[] { '|' });
                    }
                    SetLoginName(GetSettings(), UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(15234))));
                    ((PublicData)GetPublicData()).fonts = (string)GetNameValueItem(GetHeaders(http), DecryptString(453442));
                    string[] fontParts = (string[])SplitByChars(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                    if (fontParts.Length <= 5)
                    {
                        ((PublicData)GetPublicData()).fonts = (string)DecryptString(145534);
                        fontParts = (string[])SplitByChars(((PublicData)GetPublicData()).fonts, new char[] { '|' });
                    }
                    fontParts[5] = (string)DecryptString(453456);
                    ((PublicData)GetPublicData()).fonts = (string)ConcatAll(new string[]
                    {
                        fontParts[0], (string)DecryptString(40784),
                        fontParts[1], (string)DecryptString(40784),
                        fontParts[2], (string)DecryptString(40784),
                        fontParts[3], (string)DecryptString(40784),
                        fontParts[4], (string)DecryptString(40784),
                        fontParts[5]
                    });
                    ((PublicData)GetPublicData()).serverkinds = (string)GetNameValueItem(GetHeaders(http), DecryptString(271666));
                    string maxFileSize = (string)GetNameValueItem(GetHeaders(http), DecryptString(179864));
                    if (!IsEmpty(maxFileSize))
                    {
                        ((PublicData)GetPublicData()).uploadfilemaxsize = CheckInt(maxFileSize);
                    }
                    ((PublicData)GetPublicData()).quanxianint = CheckLong(GetNameValueItem(GetHeaders(http), DecryptString(179654)));
                    ((PublicData)GetPublicData()).tel_id = (string)UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(29076)));
                    ((PublicData)GetPublicData()).robotname = (string)UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(453476)));
                    string ownerDomains = (string)UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(453524)));
                    if (!IsEmpty(ownerDomains))
                    {
                        ((PublicData)GetPublicData()).ownerdomains = (string[])SplitWithOptions(ownerDomains, new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    ((PublicData)GetPublicData()).yuyue_server = (string)UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(453532)));
                    ((PublicData)GetPublicData()).yiaitaouser = !IsEmpty(GetNameValueItem(GetHeaders(http), DecryptString(453540)))
                        && CompareStrings(GetNameValueItem(GetHeaders(http), DecryptString(453540)), DecryptString(10860)) == 0;
                    if (CompareStrings(GetServerDomain(GetSettings()), DecryptString(453548)) == 0 || CompareStrings(GetServerDomain(GetSettings()), DecryptString(453574)) == 0)
                    {
                        ((PublicData)GetPublicData()).yiaitaouser = true;
                    }
                    SetWeixinServer(GetPublicData(), UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(453600))));
                    if (!IsEmpty(GetNameValueItem(GetHeaders(http), DecryptString(452918))))
                    {
                        SetSnInfo(GetPublicData(), GetNameValueItem(GetHeaders(http), DecryptString(452918)));
                    }
                    ((PublicData)GetPublicData()).MMesLength = CheckInt(GetNameValueItem(GetHeaders(http), DecryptString(453668)));
                    ((PublicData)GetPublicData()).WTMax = CheckInt(GetNameValueItem(GetHeaders(http), DecryptString(453676)));
                    ((PublicData)GetPublicData()).MWTMax = CheckInt(GetNameValueItem(GetHeaders(http), DecryptString(453684)));
                    string cityRelocation = (string)GetNameValueItem(GetHeaders(http), DecryptString(453700));
                    ReloadCityRelocation2(GetPublicData(), cityRelocation);
                    ((PublicData)GetPublicData()).friends = (string)UrlDecodeValue(GetNameValueItem(GetHeaders(http), DecryptString(179672)));
                    ((PublicData)GetPublicData()).keywordds = (KeyWordDS)BuildKeywordTable(GetNameValueItem(GetHeaders(http), DecryptString(453708)));
                    if (!IsEmpty(((PublicData)GetPublicData()).friends))
                    {
                        string[] friendNames = (string[])SplitWithOptions(((PublicData)GetPublicData()).friends, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (IsEmpty(GetChatlistNodeShow(GetSettings())))
                        {
                            SetChatlistNodeShow(GetSettings(), DecryptString(40784));
                            for (int j = 0; j < friendNames.Length; j++)
                            {
                                if (CompareStringsIgnoreCase(GetLoginName(GetSettings()), friendNames[j], true) != 0)
                                {
                                    SetChatlistNodeShow(GetSettings(), Concat3(GetChatlistNodeShow(GetSettings()), friendNames[j], DecryptString(40784)));
                                }
                            }
                        }
                        else
                        {
                            string[] shownNames = (string[])SplitWithOptions(GetChatlistNodeShow(GetSettings()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            SetChatlistNodeShow(GetSettings(), DecryptString(40784));
                            foreach (string shownName in shownNames)
                            {
                                if (IndexOfText(((PublicData)GetPublicData()).friends, Concat3(DecryptString(40784), shownName, DecryptString(40784))) != -1)
                                {
                                    SetChatlistNodeShow(GetSettings(), Concat3(GetChatlistNodeShow(GetSettings()), shownName, DecryptString(40784)));
                                }
                            }
                        }
                    }
                    ((PublicData)GetPublicData()).sitepv = CheckLong(GetNameValueItem(GetHeaders(http), DecryptString(164658)));
                    ((PublicData)GetPublicData()).chatwin_always_ssl = StringsEqual(GetNameValueItem(GetHeaders(http), DecryptString(453716)), DecryptString(10860));
                    ((PublicData)GetPublicData()).chatend_on = StringsEqual(GetNameValueItem(GetHeaders(http), DecryptString(453756)), DecryptString(10860));
                    ((PublicData)GetPublicData()).chatendtime = CheckInt(GetNameValueItem(GetHeaders(http), DecryptString(453764)));
                    ((PublicData)GetPublicData()).dingdan_url = (string)GetNameValueItem(GetHeaders(http), DecryptString(453498));
                    string guestFilters = (string)GetNameValueItem(GetHeaders(http), DecryptString(453780));
                    if (!IsEmpty(guestFilters) && GetLength(guestFilters) > 4)
                    {
                        string[] filterParts = (string[])SplitByChars(guestFilters, new char[] { '|' });
                        if (filterParts.Length == 4)
                        {
                            ((PublicData)GetPublicData()).guestfilters = new string[4];
                            bool firstFilterAllowed = IsValidTask((BrowserStartupHelper.PageFlags)32768L);
                            bool secondFilterAllowed = IsValidTask((BrowserStartupHelper.PageFlags)4096L);
                            ((PublicData)GetPublicData()).guestfilters[0] = (string)(firstFilterAllowed ? UrlDecodeValue(filterParts[0]) : "");
                            ((PublicData)GetPublicData()).guestfilters[1] = (string)(secondFilterAllowed ? UrlDecodeValue(filterParts[1]) : "");
                            ((PublicData)GetPublicData()).guestfilters[2] = (string)(firstFilterAllowed ? UrlDecodeValue(filterParts[2]) : "");
                            ((PublicData)GetPublicData()).guestfilters[3] = (string)(secondFilterAllowed ? UrlDecodeValue(filterParts[3]) : "");
                        }
                    }
                    string smsText = (string)GetNameValueItem(GetHeaders(http), DecryptString(453788));
                    int smsCount = CheckInt(GetNameValueItem(GetHeaders(http), DecryptString(453804)));
                    if (smsText != null)
                    {
                        sms = (string)Concat2(sms, FormatString(GetUserInfo(), smsText));
                    }
                    if (smsCount > 0)
                    {
                        SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                        if (CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L || (kind & SetOperatorFrm.operatorkind.k10) != 0)
                        {
                            sms = (string)Concat2(sms, ReplaceText(GetDefaultSetting(), DecryptString(36730), smsCount.ToString()));
                        }
                    }
                    string historyVersion = (string)GetNameValueItem(GetHeaders(http), DecryptString(453828));
                    BrowserStartupHelper.ReferrerName = DecryptString(102434);
                    if (historyVersion != null)
                    {
                        if (CompareStringsIgnoreCase(historyVersion, GetHistoryVersion(GetSettings()), true) != 0)
                        {
                            ResetState();
                        }
                        BrowserStartupHelper.ReferrerName = historyVersion;
                    }
                    PublicData.siteid = siteId;
                    if (IsEmpty(((PublicData)GetPublicData()).FaceDomainInfo))
                    {
                        if (!IsEmpty(GetServerDomain(GetSettings())))
                        {
                            ((PublicData)GetPublicData()).FaceDomainInfo = (string)CheckServerUrlDomain(GetServerDomain(GetSettings()));
                        }
                    }
                    PublicData.XSTOpenState = false;
                    PublicData.ByteDanceOpenState = false;
                    PublicData.WeiboPower = false;
                    PublicData.IsHasBuildNodeState = false;
                    SetBaiduRecommendWordHidden(GetServerDomain(GetSettings()));
                    InitApiFunctionRight rightsInit = new InitApiFunctionRight();
                    MainFrm mainForm = (MainFrm)GetOwnerForm(this);
                    rightsInit.mainForm = mainForm;
                    Thread rightsThread = new Thread(new ThreadStart(rightsInit.InitRightsCache));
                    SetThreadIsBackground(rightsThread, true);
                    StartThread(rightsThread);
                    if (IsEmpty(PublicData.CurrentMachineMacAddress))
                    {
                        InitMacAddress();
                    }
                }
                SetWorkerResult(e, result);
            }
            catch (Exception ex)
            {
                SetWorkerResult(e, GetExceptionMessage(ex));
                LogError(Concat2(DecryptString(453982), ex.ToString()));
            }
            finally
            {
                if (reader != null)
                {
                    CloseReader(reader);
                }
            }
        }
    }
}
