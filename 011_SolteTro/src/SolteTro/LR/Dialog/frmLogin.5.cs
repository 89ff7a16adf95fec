/*
 * Runs the login request as a BackgroundWorker job and leaves its outcome in e.Result as a string.
 * The argument is a string array whose slots 0 to 8 are read: user, secret, site id, two
 * version/location values, an optional code, an optional id and eid, and the login mode. From
 * these a URL-encoded POST is built, a server URL is resolved if none is stored yet, and the post
 * is sent, with one retry after a network error. The reply is read as pipe-delimited key/value
 * lines into a Hashtable. On success, many values are copied into the shared static state under
 * LiveReception, two data files are written and a table is filled, so later code can read them
 * after the worker finishes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Management;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : System.Windows.Forms.Form
    {
        private void backgroundWorkerLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            // A worker thread does not take the UI thread's culture here, so the configured
            // language is applied before any parsing. Convert.ToDateTime and the numeric
            // conversions below then follow that culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(GetCultureName(LiveReception.Config.Language));
            string[] obj = (string[])e.Argument;

            StreamReader sr = null;
            try
            {
                // The first three characters of the site id become the site part used for password
                // encryption. An id shorter than three characters throws, and the outer catch
                // turns that into the returned message.
                var site = obj[2].Substring(0, 3);
                Zoos_Http.wwHttp httpPost = new Zoos_Http.wwHttp();
                httpPost.HttpVersion = 2;
                httpPost.WriteBinary = true;
                int tryN = 0;
                Hashtable response = null;
                string result = null;
                string siteKey = null;
                // Each pass posts once. It leaves by break once a response stream is read or the
                // default server URL has already been tried. It leaves by return on cancellation,
                // on a second network error, or when the path segment no longer matches the
                // expected one.
                while (true)
                {
                    // tryN counts failed posts, so every pass after the first adds an extra empty
                    // "r" variable.
                    if (tryN > 0)
                        httpPost.AddUrlEncodedVar("r", "");
                    httpPost.AddUrlEncodedVar("ver", strState);
                    string purl = GetText(194266) + HttpUtility.UrlEncode(obj[0]);
                    purl = purl + GetText(69456) + HttpUtility.UrlEncode(obj[4]);
                    // usr_nopara is reset on every pass and set to true again only in the QR-code
                    // and identify-code modes, or when txtSt is present.
                    LiveReception.chatremote.usr_nopara = false;
                    httpPost.AddUrlEncodedVar("usr", obj[0]);
                    // obj[8] selects the mode: "0" password, "1" QR key, "2" identify code. Any
                    // other value sends no credential fields and leaves g_cur_login_type
                    // unchanged.
                    if (obj[8] == (0).ToString())
                    {
                        g_cur_login_type = LoginType.PasswordLogin;
                        // The plain "pwd" field carries the secret only when it matches the
                        // password saved in Config, leaving "pws" empty. Any other secret goes out
                        // encrypted with the site part in "pws", and "pwd" is sent empty.
                        if (string.Compare(obj[1], LiveReception.Config.Password) == 0)
                        {
                            httpPost.AddUrlEncodedVar("pwd", obj[1]);
                            httpPost.AddUrlEncodedVar("pws", "");
                        }
                        else
                        {
                            httpPost.AddUrlEncodedVar("pws", Lz_PassEncrypt(obj[1], site));
                            httpPost.AddUrlEncodedVar("pwd", "");
                        }
                    }
                    else if (obj[8] == (1).ToString())
                    {
                        g_cur_login_type = LoginType.QRCodeLogin;
                        httpPost.AddUrlEncodedVar("qrkey", obj[1]);
                        httpPost.AddUrlEncodedVar("qrcode", uuid);
                        LiveReception.chatremote.usr_nopara = true;
                    }
                    else if (obj[8] == (2).ToString())
                    {
                        g_cur_login_type = LoginType.IdentifyCodeLogin;
                        httpPost.AddUrlEncodedVar("cc", obj[1]);
                        httpPost.AddUrlEncodedVar("qrcode", uuid);
                        LiveReception.chatremote.usr_nopara = true;
                    }
                    httpPost.AddUrlEncodedVar("lt", obj[2]);
                    httpPost.AddUrlEncodedVar("ver_bf", obj[3]);
                    httpPost.AddUrlEncodedVar("lo", obj[4]);
                    httpPost.AddUrlEncodedVar("sn", GetLanguageCode(LiveReception.Config.Language));
                    if (obj[5] != "")
                        httpPost.AddUrlEncodedVar("code", obj[5]);
                    // sn is cleared first, so a value from an earlier login does not remain when
                    // obj[6] is empty. A successful reply may replace it again from "specify_eid".
                    LiveReception.PublicData.sn = "";
                    if (obj.Length > 6 && obj[6] != "")
                    {
                        LiveReception.PublicData.sn = obj[6];
                        httpPost.AddUrlEncodedVar("id", obj[6]);
                    }
                    if (obj.Length > 7)
                    {
                        httpPost.AddUrlEncodedVar("specify_eid", obj[7]);
                    }
                    if (!string.IsNullOrEmpty(txtSt))
                    {
                        httpPost.AddUrlEncodedVar("sysdown_info", txtSt);
                        httpPost.AddUrlEncodedVar("qrcode", uuid);
                        LiveReception.chatremote.usr_nopara = true;
                    }
                    if (!string.IsNullOrEmpty(LiveReception.Config.tel_i_d))
                    {
                        // The encoded address is computed from tel_i_d and ipkey, and it is posted
                        // only when EncodeIP returns a non-empty string.
                        LiveReception.chatremote.myIP = EncodeIP(LiveReception.Config.tel_i_d, LiveReception.chatremote.ipkey);
                        if (!string.IsNullOrEmpty(LiveReception.chatremote.myIP))
                        {
                            httpPost.AddUrlEncodedVar("ip", LiveReception.chatremote.myIP);
                        }
                    }
                    BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                    // Cancellation is checked after the form is built but before any network call,
                    // so a cancelled login sends nothing.
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The server URL is resolved only when no URL is stored yet. If the URL from
                    // GetServerUrl lacks the text of GetText(29174), it is replaced by one chosen
                    // from the full site id, or else built from the domain part after the first
                    // three characters.
                    if (string.IsNullOrEmpty(LiveReception.PublicData.serverurl))
                    {
                        LiveReception.PublicData.serverurl = GetServerUrl(obj[2]);
                        string sldomain = obj[2].Substring(3);
                        if (LiveReception.PublicData.serverurl.IndexOf(GetText(29174), StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            if (string.Compare(obj[2], GetText(194390), true) == 0)
                            {
                                LiveReception.PublicData.serverurl = "https://f.server.example";
                            }
                            else if (string.Compare(sldomain, GetText(194488), true) == 0)
                            {
                                LiveReception.PublicData.serverurl = GetText(29140) + sldomain + GetText(194498);
                            }
                            else
                            {
                                LiveReception.PublicData.serverurl = GetText(29140) + sldomain + GetText(194552);
                            }
                        }
                    }

                    // The full address is the server URL, the fixed API prefix, the path segment
                    // held in serveeeee, and the query built from the user and obj[4].
                    sr = httpPost.HttpPostStream(LiveReception.PublicData.serverurl + "/api/v2/" + serveeeee + purl);
                    if (httpPost.Error)
                    {
                        // When the error text contains a certain marker and the URL is not plain
                        // http, the path segment is switched for later passes. That change also
                        // makes the check below end the worker without a result.
                        if (httpPost.ErrorMsg.IndexOf(GetText(194598)) > -1 && LiveReception.PublicData.serverurl.IndexOf("http://") == -1)
                        {
                            serveeeee = GetText(194642);
                        }
                        tryN++;
                        // After the first failure, the URL is reset to the GetServerUrl default
                        // and the post is repeated. After a second failure, the error text plus a
                        // network hint is returned.
                        if (tryN == 1)
                        {
                            LiveReception.PublicData.serverurl = GetServerUrl(obj[2]);
                            continue;
                        }
                        // A different hint resource is chosen only for one language and only when
                        // LoginTicket returns true.
                        if (LiveReception.Config.Language == GetText(63752) && LiveReception.Config.LoginTicket())
                        {
                            e.Result = httpPost.ErrorMsg + Resource.NetErrorTip;
                            return;
                        }
                        e.Result = httpPost.ErrorMsg + Resource.NetErrorText;
                        return;
                    }
                    result = null;

                    siteKey = obj[2].Substring(0, 3).ToLower();

                    // Parsing continues only while serveeeee still holds the expected segment.
                    // Otherwise the worker returns with e.Result left unset.
                    if (string.Compare(serveeeee, GetText(193970)) != 0)
                    {
                        return;
                    }
                    long errorCode = Convert.ToInt64(httpPost.ErrorCode);
                    response = new Hashtable();
                    // A null stream without an error skips parsing and falls through to the
                    // cleanup below. That path deletes cached files and may retry against the
                    // default URL.
                    if (sr != null)
                    {
                        char sp = '|';
                        string str;
                        // Each line is split on '|'. The first field is the key and the second,
                        // passed through CC2UTF8, is the value. Lines with fewer than two fields
                        // are skipped, and extra fields are ignored, so "a|b|c" stores a→b.
                        while ((str = sr.ReadLine()) != null)
                        {
                            if (backgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            string[] nvp = str.Split(sp);
                            if ((nvp.Length < 2))
                                continue;
                            // For a key that appears more than once, the first occurrence is kept
                            // and later ones are dropped.
                            if (response.ContainsKey(nvp[0]) == false)
                            {
                                response.Add(nvp[0], CC2UTF8(nvp[1]));
                            }
                        }

                        // The logined flag is set only when at least one pair was read and the
                        // HTTP error code is zero or below.
                        if (response.Count > 0 && errorCode <= 0)
                        {
                            LiveReception.chatremote.logined = true;
                        }
                        sr.Close();
                        // Nulling sr after closing it keeps the finally block from closing the
                        // same reader twice.
                        sr = null;

                        break;
                    }
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + GetText(74808) + GetMac() + GetText(194668);

                    string systemdownfex = string.Concat(new string[] { folder, siteKey, GetText(194694), LiveReception.Config.Language, GetText(194710) });

                    string systemdownfex2 = string.Concat(new string[] { folder, siteKey, GetText(194722), LiveReception.Config.Language, GetText(194710) });

                    // With no stream to read, the two cached files for this site and language are
                    // passed to TSoft.CleanFile if they exist.
                    if (File.Exists(systemdownfex))
                    {
                        TSoft.CleanFile(systemdownfex);
                    }
                    if (File.Exists(systemdownfex2))
                    {
                        TSoft.CleanFile(systemdownfex2);
                    }

                    // If the stored URL already equals the default, the loop ends with an empty
                    // response. Otherwise the default is stored and the loop posts once more.
                    if (LiveReception.PublicData.serverurl == GetServerUrl(obj[2]))
                    {
                        break;
                    }

                    LiveReception.PublicData.serverurl = GetServerUrl(obj[2]);
                }

                // The value under this key decides the outcome. Only a match with GetText(12220)
                // takes the success branch that fills the shared state.
                result = response[GetText(18746)] as string;
                loginCode = response["code"] as string;
                if (!string.IsNullOrEmpty(response[GetText(194738)] as string))
                {
                    LiveReception.PublicData.admin_mobile = response[GetText(194738)] as string;
                }
                if (string.Compare(result, GetText(12220)) == 0)
                {
                    // The server time is parsed with the culture set at the top. A missing or
                    // unparsable value throws, and the login result becomes the exception message.
                    LiveReception.chatremote.servertime = Convert.ToDateTime(response[GetText(194746)] as string);
                    string colors0 = response[GetText(194754)] as string;
                    string colors1 = response[GetText(194778)] as string;
                    // The color lists are replaced only when both values are present, so a reply
                    // with one of them keeps the earlier pair.
                    if (!string.IsNullOrEmpty(colors0) && !string.IsNullOrEmpty(colors1))
                    {
                        LiveReception.PublicData.colorkinds0 = colors0.Split('|');
                        LiveReception.PublicData.colorkinds1 = colors1.Split('|');
                    }
                    LiveReception.Config.OperatorName = response[GetText(19402)] as string;
                    LiveReception.PublicData.fonts = response[GetText(194802)] as string;
                    // When the font string has five parts or fewer, a default font string is used
                    // instead. Slot 5 is then overwritten, and only slots 0 to 5 are rejoined with
                    // the GetText(26760) separator. For example, "a|b|c|d|e|f|g" keeps a to e plus
                    // the new slot 5 and drops g.
                    string[] fontParts = LiveReception.PublicData.fonts.Split('|');
                    if (fontParts.Length <= 5)
                    {
                        LiveReception.PublicData.fonts = GetText(68908);
                        fontParts = LiveReception.PublicData.fonts.Split('|');
                    }
                    fontParts[5] = GetText(194816);
                    string fontSep = GetText(26760);
                    LiveReception.PublicData.fonts = string.Concat(new string[] { fontParts[0], fontSep, fontParts[1], fontSep, fontParts[2], fontSep, fontParts[3], fontSep, fontParts[4], fontSep, fontParts[5] });
                    LiveReception.PublicData.serverkinds = response[GetText(194836)] as string;
                    string maxSize = response[GetText(185716)] as string;
                    if (!string.IsNullOrEmpty(maxSize))
                        LiveReception.PublicData.uploadfilemaxsize = Convert.ToInt32(maxSize);
                    // Convert on a missing key yields 0 here and in the other numeric reads of
                    // this branch. Text that is not a number throws instead.
                    LiveReception.PublicData.quanxianint = Convert.ToInt64(response[GetText(185310)]);
                    LiveReception.PublicData.tel_id = response[GetText(190590)] as string;
                    LiveReception.PublicData.robotname = response[GetText(194860)] as string;
                    LiveReception.PublicData.dingdan_url = response[GetText(194882)] as string;
                    string siteDomain = response[GetText(194908)] as string;
                    if (!string.IsNullOrEmpty(siteDomain))
                    {
                        LiveReception.PublicData.site_domain = siteDomain;
                    }
                    string ownerDomains = response[GetText(194926)] as string;
                    if (!string.IsNullOrEmpty(ownerDomains))
                    {
                        LiveReception.PublicData.ownerdomains = ownerDomains.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    LiveReception.PublicData.yuyue_server = CC2UTF8(response[GetText(194934)] as string);
                    string yiaitao = response[GetText(194942)] as string;
                    // The flag is true only when the value equals GetText(16558). It is then
                    // forced true for either of two viewing channels, whatever the server sent.
                    LiveReception.PublicData.yiaitaouser = !string.IsNullOrEmpty(yiaitao) && string.Compare(yiaitao, GetText(16558)) == 0;
                    if (string.Compare(LiveReception.Config.Curr_View_Channel, GetText(194950)) == 0 || string.Compare(LiveReception.Config.Curr_View_Channel, GetText(194976)) == 0)
                    {
                        LiveReception.PublicData.yiaitaouser = true;
                    }
                    LiveReception.PublicData.kyj_account = CC2UTF8(response[GetText(195002)] as string);
                    // An account value with a comma is split. The part before it stays as the
                    // account, the part after it goes to KYJManage.eid, and kyj_mode becomes 1.
                    // For example, "abc,42" gives account abc and eid 42. A value without a comma
                    // is kept whole.
                    if (!string.IsNullOrEmpty(LiveReception.PublicData.kyj_account))
                    {
                        string[] kyjParts = LiveReception.PublicData.kyj_account.Split(',');
                        if (kyjParts.Length > 1)
                        {
                            LiveReception.PublicData.kyj_mode = 1;
                            LiveReception.PublicData.kyj_account = kyjParts[0];
                            KYJManage.eid = kyjParts[1];
                        }
                    }
                    if (!string.IsNullOrEmpty(response[GetText(195010)] as string))
                    {
                        // The value is used only when it splits into exactly two non-empty parts,
                        // host and port. Both are stored before InitWsServer is called, so it sees
                        // the new values.
                        string[] wsParts = (response[GetText(195010)] as string).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (wsParts.Length == 2)
                        {
                            LiveReception.PublicData.ws_host = wsParts[0];
                            LiveReception.PublicData.ws_port = wsParts[1];
                            LiveReception.PublicData.InitWsServer();
                        }
                    }
                    if (!string.IsNullOrEmpty(response[GetText(195020)] as string))
                    {
                        // The number is taken as a tick count for the DateTime constructor.
                        LiveReception.PublicData.expired = new DateTime(Convert.ToInt64(response[GetText(195020)] as string));
                    }
                    if (!string.IsNullOrEmpty(response["specify_eid"] as string))
                    {
                        LiveReception.PublicData.sn = response["specify_eid"] as string;
                    }
                    LiveReception.PublicData.UpdateMsg = response[GetText(195038)] as string;
                    // forceUpdate is true only for the value 1. A missing value converts to 0.
                    forceUpdate = Convert.ToInt32(response[GetText(195046)]) == 1;
                    updateUrl = response[GetText(102962)] as string;
                    noticeText = response[GetText(195054)] as string;
                    LiveReception.PublicData.operatorid = Convert.ToInt32(response["lt"]);
                    ShowNotice(noticeText);
                    LiveReception.PublicData.welcome_msg = response[GetText(195062)] as string;
                    LiveReception.PublicData.MMesLength = Convert.ToInt32(response[GetText(195070)] as string);
                    LiveReception.PublicData.WTMax = Convert.ToInt32(response[GetText(195078)] as string);
                    LiveReception.PublicData.MWTMax = Convert.ToInt32(response[GetText(195086)] as string);
                    LoadGroups(response[GetText(195094)] as string);
                    string serverConfig = response[GetText(195102)] as string;
                    LiveReception.PublicData.ServerConfig = serverConfig;
                    LiveReception.PublicData.friends = response[GetText(100034)] as string;
                    LiveReception.PublicData.keywordds = (SolteTro.LR.DS.KeywordDS)LoadKeywordDS(response[GetText(195110)] as string);
                    // When no friends are saved locally, the list is built from the server list,
                    // leaving out the user's own name, compared case-insensitively. The list
                    // starts with the separator and each name is followed by one. When friends are
                    // saved, only those that appear wrapped in separators in the server string are
                    // kept. For example, saved "|a|b|" against server "|b|c|" leaves "|b|".
                    if (!string.IsNullOrEmpty(LiveReception.PublicData.friends))
                    {
                        string[] friendList = LiveReception.PublicData.friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (string.IsNullOrEmpty(LiveReception.Config.Friends))
                        {
                            LiveReception.Config.Friends = GetText(26760);
                            for (int i = 0; i < friendList.Length; i++)
                            {
                                if (string.Compare(LiveReception.Config.UserName, friendList[i], true) != 0)
                                {
                                    LiveReception.Config.Friends = LiveReception.Config.Friends + friendList[i] + GetText(26760);
                                }
                            }
                        }
                        else
                        {
                            string[] savedFriends = LiveReception.Config.Friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            LiveReception.Config.Friends = GetText(26760);
                            foreach (string friend in savedFriends)
                            {
                                if (LiveReception.PublicData.friends.IndexOf(GetText(26760) + friend + GetText(26760)) != -1)
                                {
                                    LiveReception.Config.Friends = LiveReception.Config.Friends + friend + GetText(26760);
                                }
                            }
                        }
                    }
                    LiveReception.PublicData.sitepv = Convert.ToInt64(response[GetText(71578)] as string);
                    LiveReception.PublicData.chatwin_always_ssl = (response[GetText(195118)] as string) == GetText(16558);
                    LiveReception.PublicData.chatend_on = (response[GetText(195158)] as string) == GetText(16558);
                    LiveReception.PublicData.chatendtime = Convert.ToInt32(response[GetText(195166)] as string);
                    LiveReception.PublicData.history_must_wx = Convert.ToInt32(response[GetText(195174)] as string) == 1;
                    string guestFilter = response[GetText(195182)] as string;
                    // Filters are applied only when the value is longer than four characters and
                    // splits into exactly four parts. Slots 0 and 2 require the GuestFilterA right
                    // and slots 1 and 3 require GuestFilterB. A slot without its right is set to
                    // an empty string.
                    if (!string.IsNullOrEmpty(guestFilter) && guestFilter.Length > 4)
                    {
                        string[] filterParts = guestFilter.Split('|');
                        if (filterParts.Length == 4)
                        {
                            LiveReception.PublicData.guestfilters = new string[4];
                            bool filterA = HasRight(LiveReception.chatremote.Rights.GuestFilterA);
                            bool filterB = HasRight(LiveReception.chatremote.Rights.GuestFilterB);
                            LiveReception.PublicData.guestfilters[0] = filterA ? CC2UTF8(filterParts[0]) : "";
                            LiveReception.PublicData.guestfilters[1] = filterB ? CC2UTF8(filterParts[1]) : "";
                            LiveReception.PublicData.guestfilters[2] = filterA ? CC2UTF8(filterParts[2]) : "";
                            LiveReception.PublicData.guestfilters[3] = filterB ? CC2UTF8(filterParts[3]) : "";
                        }
                    }
                    string smsInfo = response[GetText(195190)] as string;
                    int smsLeft = Convert.ToInt32(response[GetText(195206)] as string);
                    if (smsInfo != null)
                    {
                        // Text is appended to sms, so it adds to whatever sms already holds.
                        sms = sms + string.Format(Resource.SmsCountFormat, smsInfo);
                    }
                    // The low-balance warning is added only when the count is positive and the
                    // permission value has flag k2 or k10 set. The count is substituted for the
                    // GetText(25746) placeholder.
                    if (smsLeft > 0)
                    {
                        SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)LiveReception.PublicData.quanxianint;
                        if ((kind & SetOperatorFrm.operatorkind.k2) != 0 || (kind & SetOperatorFrm.operatorkind.k10) != 0)
                        {
                            sms = sms + Resource.SmsWarnText.Replace(GetText(25746), smsLeft.ToString());
                        }
                    }
                    string serverVersion = response[GetText(195230)] as string;
                    // A default version string is stored first, so serverversion is always set
                    // even when the reply has none.
                    LiveReception.chatremote.serverversion = GetText(1670);
                    if (serverVersion != null)
                    {
                        // A server version that differs, ignoring case, from Config.LastVersion
                        // triggers ClearLocalCache before the new version is stored.
                        if (string.Compare(serverVersion, LiveReception.Config.LastVersion, true) != 0)
                        {
                            ClearLocalCache();
                        }
                        LiveReception.chatremote.serverversion = serverVersion;
                    }
                    // The data folder and its subfolder are created one level at a time, so the
                    // file paths below point into existing directories.
                    string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + GetText(74808) + GetMac() + GetText(74814);
                    if (!Directory.Exists(dataFolder))
                    {
                        Directory.CreateDirectory(dataFolder);
                    }
                    dataFolder = dataFolder + GetText(195236);
                    if (!Directory.Exists(dataFolder))
                    {
                        Directory.CreateDirectory(dataFolder);
                    }
                    string dataFile = string.Concat(new string[] { dataFolder, siteKey, GetText(194694), LiveReception.Config.Language, GetText(194710) });
                    // Each file is passed to TSoft.CleanFile whether or not the reply has new
                    // content for it. The file is written only when the value is non-empty.
                    TSoft.CleanFile(dataFile);
                    string fileContent = response[GetText(195250)] as string;
                    if (!string.IsNullOrEmpty(fileContent))
                    {
                        StreamWriter sw = new StreamWriter(dataFile);
                        sw.Write(fileContent);
                        sw.Flush();
                        sw.Close();
                    }
                    dataFile = string.Concat(new string[] { dataFolder, GetText(74808), siteKey, GetText(194722), LiveReception.Config.Language, GetText(194710) });
                    TSoft.CleanFile(dataFile);
                    fileContent = response[GetText(195260)] as string;
                    if (!string.IsNullOrEmpty(fileContent))
                    {
                        StreamWriter sw = new StreamWriter(dataFile);
                        sw.Write(fileContent);
                        sw.Flush();
                        sw.Close();
                    }
                    string cannText = response[GetText(195270)] as string;
                    if (!string.IsNullOrEmpty(cannText))
                    {
                        char sp = ' ';
                        if (LiveReception.PublicData.CannDS == null)
                        {
                            LiveReception.PublicData.CannDS = new LR_CannDS();
                        }
                        // Records are split on the GetText(26488) separator and their fields on
                        // single spaces. Records with eight fields or fewer are skipped because
                        // fields[7] is read.
                        string[] lines = cannText.Split(new string[] { GetText(26488) }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string line in lines)
                        {
                            string[] fields = line.Split(sp);
                            if (fields.Length <= 7)
                                continue;
                            try
                            {
                                DataRow row = LiveReception.PublicData.CannDS.LR_Cann.NewRow();
                                row["lt"] = CC2UTF8(fields[0]);
                                row[GetText(26032)] = CC2UTF8(fields[1]);
                                // An empty third field is stored as -1. Empty fifth, sixth and
                                // eighth fields leave those columns unset.
                                if (fields[2] != "")
                                    row[GetText(97436)] = CC2UTF8(fields[2]);
                                else
                                    row[GetText(97436)] = -1;
                                if (fields[4] != "")
                                    row[GetText(97456)] = CC2UTF8(fields[4]);
                                if (fields[5] != "")
                                    row[GetText(97478)] = CC2UTF8(fields[5]);
                                row[GetText(26060)] = CC2UTF8(fields[6]);
                                if (fields[7] != "")
                                    row[GetText(97490)] = CC2UTF8(fields[7]);
                                LiveReception.PublicData.CannDS.LR_Cann.Rows.Add(row);
                            }
                            catch
                            {
                            }
                        }
                        // The table version comes from "ver_bf" only when table text was present.
                        // Otherwise cannVersion keeps its earlier value.
                        cannVersion = Convert.ToInt64(response["ver_bf"] as string);
                    }
                    if (HasRight(LiveReception.chatremote.Rights.IPManage))
                    {
                        // FullSiteID must be set before Load, so the IP data loaded belongs to
                        // this site.
                        SolteTro.LR.IPManager.IPManageData.Current.FullSiteID = obj[2];
                        SolteTro.LR.IPManager.IPManageData.Current.Load();
                    }
                }
                // Without a success value, the error keys are checked in a fixed order, and each
                // match overwrites the previous one. A server error message gets a prefix, and the
                // last key, when non-empty, takes priority over all earlier ones.
                if (string.IsNullOrEmpty(result))
                {
                    if (response[GetText(23490)] as string != null)
                    {
                        result = GetText(23490);
                    }
                    if (response[GetText(195280)] as string != null)
                    {
                        result = GetText(195280);
                    }
                    if (response[GetText(195296)] as string != null)
                    {
                        result = GetText(195296);
                    }
                    string errmsg = response[GetText(195312)] as string;
                    if (!string.IsNullOrEmpty(errmsg))
                    {
                        result = GetText(195324) + errmsg;
                    }
                    if (!string.IsNullOrEmpty(response[GetText(195338)] as string))
                    {
                        result = GetText(195338);
                    }
                }
                e.Result = result;
                return;
            }
            catch (Exception ex)
            {
                // An exception anywhere in the login gives its message as the result, and the full
                // details are written to the log file.
                e.Result = ex.Message;
                TSoft.WriteLogFile("LoginTransferException:" + ex.ToString());
            }
            finally
            {
                // The reader is closed here only if an early return or an exception left it open.
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }
    }
}
