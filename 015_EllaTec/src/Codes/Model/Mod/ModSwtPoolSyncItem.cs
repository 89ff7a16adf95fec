/*
 * Turns one raw chat message string into a ModChatMsgItem, rewriting the text through a fixed
 * sequence of app-type-specific steps before filling the item's fields. Along the way it may
 * extract voice payloads and push them to the page through ExecuteJavaScript, convert image, file,
 * location and attachment markup into compact JSON, and download and thumbnail images. It also
 * updates shared chat state: NewTime, the pending notice ids on the ModChatItem, and optionally a
 * background robot reply. Most failures inside the main try block discard the item and return
 * null. Some sub-steps log or swallow their own errors so the message is still returned.
 * IsPlainFileName screens names taken from URLs before they become local file paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Pool;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Web;

namespace EllaTec.Codes.Model.Mod{
    public partial class ModSwtPoolSyncItem{
        /// <summary>
        /// Accepts a name only when it is non-empty, passes the IsValidFileName extension, has none
        /// of Path.GetInvalidFileNameChars, and is not made only of dots. For example ".." trims to
        /// "" and is rejected, while "a.jpg" passes. Callers replace a rejected name with a new
        /// GUID-based one before joining it to the download directory.
        /// </summary>
        private static bool IsPlainFileName(string name){
            return !string.IsNullOrEmpty(name) && name.IsValidFileName() &&
                   name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 &&
                   name.Trim('.').Length > 0;
        }

        /// <summary>
        /// Returns null when the text is filtered out for the app type, or when any step inside the
        /// main try throws. The kind argument can be rewritten to 2 in one-on-one chats. That value
        /// flows into StringToMsgSource and MsgKind. The chatitem argument is mutated: NewTime and
        /// the pending notice ids are set here.
        /// </summary>
        public ModChatMsgItem GetMsgItem(int kind, string text, string operatorname, string id, DateTime time, ModChatItem chatitem, bool issystemautomsg, EnumMsgType msgtype, bool iscanchehui = false){
            // Runs outside the try block, so a null text or chatitem raises an exception to the
            // caller here instead of being logged. A filtered message returns before chatitem is
            // touched.
            if (new List<EnumAppType>{ EnumAppType.WeChat, EnumAppType.DouYinKF, EnumAppType.QQAdvert }.Contains(chatitem.AppType)) {
                if (text.StartsWith("\n")){
                    return null;
                }
            }

            // Created before the try so the catch can replace it with null.
            ModChatMsgItem chatmsgitem = new ModChatMsgItem();
            try{
                // In OoChating state, text of the form "name|content" with exactly one '|' is
                // split. If the name differs from GetCName(), kind becomes 2. For example, "A|hi"
                // with CName "B" leaves text "hi" and kind 2. Text containing two '|' characters
                // is left whole.
                if (chatitem.Status == EnumChatState.OoChating){
                    string[] tst = text.Split('|');
                    if (tst.Length == 2){
                        text = tst[1];
                        if (tst[0] != chatitem.GetCName()){
                            kind = 2;
                        }
                    }
                }

                // Set before any conversion, so the chat's NewTime advances even if a later step
                // throws and null is returned.
                chatitem.NewTime = time;

                // Line breaks become Host-prefixed break tags, except in list markup or text
                // carrying the "$EWM$" marker, which keep their raw breaks.
                if (text.Contains("\n") && !text.Contains("<li>") && !text.Contains("$EWM$")){
                    text = text.Replace("\n", string.Concat(Host, "<br />"));
                }


                // Stays empty unless a WeiboVoice payload supplies Ticks. It is copied into every
                // voice JSON below and into chatmsgitem.Ticks at the end.
                string ticks = string.Empty;
                // The WeiboVoice text is parsed as JSON, and its VUrl is re-prefixed with the
                // voice marker so the voice step below handles it. Seconds goes to VideoToText. If
                // parsing returns null, the text is left unchanged.
                if (msgtype == EnumMsgType.WeiboVoice){
                    var xo = text.ToJObject(false);
                    if (xo != null){
                        string vurl = xo["VUrl"].ToObjectString();
                        text = "\n" + vurl;
                        ticks = xo["Ticks"].ToObjectString();
                        if (xo.ContainsKey("Seconds")){
                            chatmsgitem.VideoToText = (string)xo["Seconds"];
                        }
                    }
                }
                if (chatitem.AppType == EnumAppType.BDTG){
                    if (XstManager.IsXstMsgID(text)){
                        string txt = XstManager.GetXstHtmlMsgNormal(text);
                        text = "\n" + txt;
                    }
                }

                // The cast to ModSoGouTGInfo and the HTML conversion are wrapped so that a chat
                // without that info falls through with its text unchanged.
                if (chatitem.AppType == EnumAppType.SouGouTG){
                    try{
                        bool isSouGouZNZX = ((ModSoGouTGInfo)chatitem.SoGouTGInfo).SourceType ==
                                            EnumSoGouTG.EnumSoGouTGSourceType.Chat_SoGouZNZX;
                        if (isSouGouZNZX && IsHtml(text)){
                            string txt = SoGouTGManage.GetSoGouMsgHtmlNormal(text);
                            text = "\n" + txt;
                        }
                    }catch{
                        // ignored
                    }
                }


                if (text.StartsWith("\n")){
                    msgtype = EnumMsgType.Voice;
                    string[] s = text.Split('|');
                    if (s.Length >= 3){
                        string sst = s[2];
                        if (sst != null){
                            string vpath = sst.Substring(sst.LastIndexOf('/') + 1);
                            vpath = vpath.Substring(0, vpath.LastIndexOf(".aac"));
                            chatmsgitem.VideoID = vpath;
                            JObject jo = new JObject{
                                ["SessionID"] = chatitem.SessionID,
                                ["MsgVoiceUrl"] = sst,
                                ["MsgVoiceionID"] = vpath,
                                ["MsgID"] = id.ToObjectString(),
                                ["\n"] = 0,
                                ["Ticks"] = ticks
                            };
                            // Sends the voice description (session, URL, voice id, message id,
                            // ticks) as compact JSON to the page script, with "Js2NetExecJsResult"
                            // as the second argument.
                            ExecuteJavaScript(
                                "\n"+jo.ToString(Newtonsoft.Json.Formatting.None)+"\n", "Js2NetExecJsResult");
                        }
                    }
                }


                // Cuts the WeChat voice text just after the first marker, parses it as JSON, and
                // rewrites the SWT_WXBIZ_SERVER_HOSTMoni host to SWT_WXBIZ_SERVER_HOST in
                // MsgContent. The VideoID derivation matches the generic voice step. Errors are
                // logged here, so a bad payload does not null the whole item.
                if (chatitem.AppType == EnumAppType.WeChat) {
                    if (text.StartsWith("\n")) {
                        try {
                            var sff = text.Contains("\n");
                            if (sff) {
                                text = text.Substring(0, text.IndexOf("\n") + 1);
                            }

                            JObject jObject = text.ToJObject(false);
                            var isConverted = jObject != null;
                            if (isConverted) {
                                string decryptData = jObject["MsgContent"].ToObjectString()
                                    .Replace(SystemPara.SWT_WXBIZ_SERVER_HOSTMoni, SystemPara.SWT_WXBIZ_SERVER_HOST);
                                if (decryptData != null) {
                                    string vpath = decryptData.Substring(decryptData.LastIndexOf('/') + 1);
                                    vpath = vpath.Substring(0, vpath.LastIndexOf(".aac"));
                                    chatmsgitem.VideoID = vpath;
                                    JObject jo = new JObject {
                                        ["SessionID"] = chatitem.SessionID,
                                        ["MsgVoiceUrl"] = decryptData,
                                        ["MsgVoiceionID"] = vpath,
                                        ["MsgID"] = id.ToObjectString(),
                                        ["\n"] = 0,
                                        ["Ticks"] = ticks
                                    };
                                    ExecuteJavaScript(
                                        "\n" +
                                        jo.ToString(Newtonsoft.Json.Formatting.None) + "\n",
                                        "Js2NetExecJsResult");
                                }
                            }
                        }
                        catch (Exception ex) {
                            ErrorLog.AddErrorLog(ex, "微信小程序语音处理");
                        }
                    }

                    // Keeps only the text from the first marker onward, with every marker
                    // occurrence removed. Exceptions here are ignored and the text is kept as is.
                    if (text.Contains("\n")) {
                        try {
                            text = text.Substring(text.IndexOf("\n"))
                                .Replace("\n", "");
                        }
                        catch (Exception) {
                        }
                    }
                }

                // The XiaoyuXiaoke voice URL is built from SWT_XYXK_HOST plus MsgContent.VPath,
                // then handled like the WeChat voice step. Errors are logged locally.
                if (chatitem.AppType == EnumAppType.XiaoyuXiaoke){
                    if (text.StartsWith("\n")){
                        try{
                            JObject wxdecode = text.ToJObject(false);
                            var istsConverted = wxdecode != null;
                            if (istsConverted){
                                string decryptData = string.Concat(SystemPara.SWT_XYXK_HOST, "\n",
                                    wxdecode["MsgContent"]["VPath"].ToObjectString());
                                if (decryptData != null){
                                    string vpath = decryptData.Substring(decryptData.LastIndexOf('/') + 1);
                                    vpath = vpath.Substring(0, vpath.LastIndexOf(".aac"));
                                    chatmsgitem.VideoID = vpath;
                                    JObject jo = new JObject{
                                        ["SessionID"] = chatitem.SessionID,
                                        ["MsgVoiceUrl"] = decryptData,
                                        ["MsgVoiceionID"] = vpath,
                                        ["MsgID"] = id.ToObjectString(),
                                        ["\n"] = 0,
                                        ["Ticks"] = ticks
                                    };
                                    ExecuteJavaScript(
                                        "\n"+jo.ToString(Newtonsoft.Json.Formatting.None)+"\n",
                                        "Js2NetExecJsResult");
                                }
                            }
                        }
                        catch (Exception ex){
                            ErrorLog.AddErrorLog(ex, "微信小程序语音处理");
                        }
                    }
                }


                if (kind == 15 || (kind == 3 && StringUtil.RemoveHtmlTag(text).Length == 0 && !text.ToLower().Contains("\n") && text.ToLower().Contains("\n"))){
                    try{
                        if (text.ToLower().Contains("\n") || text.ToLower().Contains("\n")){
                            // The image branch builds JSON from three parts: a caption from the
                            // plain text after the marker (skipping 5 characters past it), the
                            // first anchor URL passed through ToVisitURL, and the first img src.
                            // Missing parts are stored as empty strings.
                            msgtype = EnumMsgType.Image;
                            JObject jo = new JObject();
                            string tks = StringUtil.RemoveHtmlTag(text);
                            if (tks.Contains("\n")){
                                jo.Add("\n", tks.Substring(tks.IndexOf("\n") + 5));
                            }
                            else{
                                jo.Add("\n", "");
                            }

                            List<string> list2 = StringUtil.GetHtmlATagUrl(text);
                            if (list2.Count > 0){
                                jo.Add("\n", list2[0].ToVisitURL());
                            }
                            else{
                                jo.Add("\n", "");
                            }

                            List<string> list = StringUtil.GetHtmlImgTagUrl(text);
                            if (list.Count > 0){
                                jo.Add("\n", list[0]);

                                // When IsFileUploadUrlSwt is set, a background task thumbnails the
                                // local image unless Algorithm is 3. The task runs when the size,
                                // rounded up to whole KB, exceeds 1024, or when either side
                                // exceeds 500 px. For example, 1,048,577 bytes gives
                                // ceil(1024.001) = 1025 and is thumbnailed, while 1,048,576 bytes
                                // gives exactly 1024 and is not. The thumbnail file is named from
                                // the file's MD5.
                                if (SwtLoginResult.IsFileUploadUrlSwt){
                                    try{
                                        TaskFactory tf = new TaskFactory();
                                        tf.StartNew(() =>{
                                            try{
                                                FileInfo fi = new FileInfo(list[0]);
                                                Image yzimg = Image.FromFile(list[0]);
                                                if (
                                                    ((Math.Ceiling(fi.Length / 1024.0) > 1024) ||
                                                     (yzimg.Width > 500 || yzimg.Height > 500)) &&
                                                    (chatitem.Algorithm != 3)){
                                                    string filepath = list[0].Replace(fi.Name,
                                                        "\n" + fi.GetFileMD5());
                                                    ImageUtil.MakeThumbnail(yzimg, filepath);
                                                    list[0] = filepath;
                                                }
                                            }
                                            catch (Exception ex){
                                                ErrorLog.AddErrorLog(ex, "客户端发送消息后生成缩略图失败");
                                            }
                                        });
                                    }
                                    catch (Exception ex){
                                        ErrorLog.AddErrorLog(ex, "writer2serveriamgefile");
                                    }
                                }
                            }
                            else{
                                jo.Add("\n", "");
                            }

                            text = jo.ToString(Newtonsoft.Json.Formatting.None);
                        }
                        else{
                            // The file branch takes the name from the text after the marker. If
                            // the marker is absent, IndexOf gives -1 and -1 + 5 = 4, so the name
                            // starts at character 4. Text shorter than 4 characters throws, and
                            // the exception is logged at the catch below with the HTML kept.
                            msgtype = EnumMsgType.File;
                            JObject jo = new JObject();
                            string tks = StringUtil.RemoveHtmlTag(text);
                            jo.Add("\n", tks.Substring(tks.IndexOf("\n") + 5));


                            List<string> list2 = StringUtil.GetHtmlATagUrl(text);
                            if (list2.Count > 0){
                                jo.Add("\n", list2[0].GetLocalPath(SiteId));
                            }
                            else{
                                jo.Add("\n", "");
                            }


                            text = jo.ToString(Newtonsoft.Json.Formatting.None);
                        }
                    }
                    catch (Exception ex){
                        // Logged here rather than rethrown, so a failed image or file conversion
                        // still returns the item with its original text.
                        ErrorLog.AddErrorLog(ex, "\n");
                    }
                }


                //老站点，wkb,lkb图片消息2016年8月29日 如果是wkb,lkb图片消息，又是wkb,lkb图片消息则转换为要求格式
                if ((chatitem.AppType == EnumAppType.WKB || chatitem.AppType == EnumAppType.LKB ||
                     chatitem.AppType == EnumAppType.BDMA) && (text.ToLower().Contains("\n") &&
                                                               !text.ToLower().Contains("\n")) &&
                    StringUtil.GetHtmlImgTagUrl(text).Count == 1){
                    // WKB, LKB and BDMA messages with exactly one img tag become an Image JSON
                    // that holds that single URL.
                    JObject jo = new JObject();
                    msgtype = EnumMsgType.Image;
                    List<string> list = StringUtil.GetHtmlImgTagUrl(text);
                    if (list.Count() > 0){
                        jo.Add("\n", list[0]);
                    }
                    else{
                        jo.Add("\n", "".GetLocalPath(SiteId));
                    }

                    text = jo.ToString(Newtonsoft.Json.Formatting.None);
                }

                //如果是百度推广有来源的话，就转换为图片消息
                if (((chatitem.AppType == EnumAppType.BDTG &&
                      chatitem.BaiduTuiGuangInfo.SourceType != EnumBdtgSourceType.None) ||
                     (chatitem.AppType == EnumAppType.SouGouTG && chatitem.SoGouTGInfo.SourceType != 0) ||
                     (chatitem.AppType == EnumAppType.ByteDanceTG ||
                      chatitem.AppType == EnumAppType.QQAdvert)) && text.Contains("\n") &&
                    StringUtil.RemoveHtmlTag(text).Length == 0){
                    // Promotion-sourced messages containing only image markup become Image JSON.
                    // The style text carries right alignment for kind 2 and left alignment
                    // otherwise, plus an app-specific type string.
                    msgtype = EnumMsgType.Image;
                    JObject jo = new JObject();
                    string typ = string.Empty;
                    if (chatitem.AppType == EnumAppType.BDTG){
                        typ = "\n*\n";
                    }
                    else if (chatitem.AppType == EnumAppType.ByteDanceTG){
                        typ = "\n";
                    }
                    else if (chatitem.AppType == EnumAppType.SouGouTG){
                        typ = "\n";
                    }
                    else if (chatitem.AppType == EnumAppType.QQAdvert){
                        typ = "\n";
                    }

                    jo.Add("\n",
                        string.Format("\n", typ,
                            kind == 2 ? "text-align:right" : "text-align:left"));
                    List<string> list = StringUtil.GetHtmlImgTagUrl(text);
                    if (list.Count > 0){
                        string src = list[0];
                        jo.Add("\n", list[0]);
                        try{
                            string fileName = "";
                            // When the URL matches the query-string check, the file name and
                            // extension are read from its '&'-separated parameters, and the last
                            // matching parameter wins. A missing name becomes a new GUID, and an
                            // unusable one becomes a GUID-based name.
                            if (src.ToLower().Contains("\n")){
                                string src2 = src.ToLower().Split('?')[1];
                                fileName = null;
                                string ext = "\n";
                                string[] vs = src2.Split('&');
                                for (int i = 0; i < vs.Length; i++){
                                    string w = vs[i];
                                    if (w.Contains("\n")){
                                        fileName = w.Replace("\n", "");
                                    }

                                    if (w.Contains("\n")){
                                        ext = w.Replace("\n", "");
                                    }
                                }

                                if (string.IsNullOrEmpty(fileName)){
                                    fileName = Guid.NewGuid().ToString();
                                }

                                fileName = fileName + ext;
                                if (!IsPlainFileName(fileName)){
                                    fileName = GuidParse.GetNewGuidString() + "\n";
                                }
                            }
                            else{
                                // Otherwise the last '/' segment of the URL is the file name,
                                // subject to the same IsPlainFileName check.
                                fileName = src.Split('/')[src.Split('/').Length - 1];
                                bool isFileName = IsPlainFileName(fileName);
                                if (!isFileName){
                                    fileName = GuidParse.GetNewGuidString() + "\n";
                                }
                            }

                            // The image is downloaded only when no file with that name exists yet,
                            // so repeated messages reuse the cached copy. The SiteId check skips
                            // downloading for one site value.
                            fileName = SystemPara.DownLoadBigImagePath(SiteId) + fileName;
                            if (!File.Exists(fileName) && SiteId != "\n"){
                                FileUtil.DownloadFileWithBreakPoint(src, fileName, null, "");
                            }

                            if (File.Exists(fileName)){
                                FileInfo f = new FileInfo(fileName);
                                Image img = Image.FromFile(fileName);
                                // Uses the same 1024 KB or 500 px thresholds as above. The
                                // thumbnail name comes from the file's MD5, so identical content
                                // maps to the same thumbnail path. The local path is added to the
                                // JSON only when the file exists.
                                if (Math.Ceiling(f.Length / 1024.0) > 1024 || img.Width > 500 || img.Height > 500){
                                    string fn2 = fileName.Replace(f.Name,
                                        "\n" + f.GetFileMD5());
                                    ImageUtil.MakeThumbnail(img, fn2);
                                    fileName = fn2;
                                }
                                else{
                                    img.Dispose();
                                }

                                jo.Add("\n", fileName);
                            }
                        }
                        catch (Exception ex){
                            ErrorLog.AddErrorLog(ex, "writer2serveriamgefile");
                        }
                    }
                    else{
                        jo.Add("\n", "");
                    }

                    text = jo.ToString(Newtonsoft.Json.Formatting.None);
                }

                //如果是百度推广智能咨询来源的话，就需要过滤html代码
                if (chatitem.AppType == EnumAppType.BDTG &&
                    chatitem.BaiduTuiGuangInfo.SourceType == EnumBdtgSourceType.NewZhiNengZiXun){
                    // Only kind 2 and 3 texts from the NewZhiNengZiXun source pass through
                    // GetBdzntMsg. Other kinds keep their markup.
                    if (kind == 2 || kind == 3){
                        text = XstManager.GetBdzntMsg(text);
                    }
                }

                if (chatitem.AppType == EnumAppType.ByteDanceTG){
                    if (kind == 2 || kind == 3){
                        text = ByteDanceTGApp.GetByteDaceTextMsg(text);
                    }
                }


                // Location text is split on the marker with empty pieces removed, and the first
                // piece is dropped. The rest are URL-decoded, and pieces 0, 2 and 3 are stored.
                // For example, [p, a, b, c, d] becomes [a, b, c, d], which stores a, c and d and
                // skips b. Fewer than five pieces throws, and the outer catch returns null.
                if (text.StartsWith("\n") &&
                    new List<EnumAppType>{ EnumAppType.WKB, EnumAppType.TouTiao, EnumAppType.DouYin }.Contains(
                        chatitem.AppType)){
                    //验证是否是位置解析
                    var tmp = text.Split(new[]{
                        "\n"
                    }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    tmp.RemoveAt(0);
                    for (int i = 0; i < tmp.Count; i++){
                        tmp[i] = HttpUtility.UrlDecode(tmp[i]);
                    }

                    text = new JObject{
                        ["\n"] = tmp[0],
                        ["\n"] = tmp[2],
                        ["\n"] = tmp[3]
                    }.ToString(Newtonsoft.Json.Formatting.None);
                    msgtype = EnumMsgType.WXMMLocatioin;
                }


                // Handles attachment text by URL-decoding the remainder after the prefix. QQAdvert
                // always yields an Image. QQKF drops two more characters and picks Image, Video or
                // File by sub-prefix. Other apps read a name and type from '&'-separated pairs,
                // where the type decides Image or File and the last matching pair wins.
                if (text.StartsWith("\n")){
                    string text1 = HttpUtility.UrlDecode(
                        text.Remove(0, "\n".Length));
                    if (chatitem.AppType == EnumAppType.QQAdvert){
                        JObject jo = new JObject();
                        msgtype = EnumMsgType.Image;
                        jo.Add("\n", text1);
                        text = jo.ToString(Newtonsoft.Json.Formatting.None);
                    }
                    else if (chatitem.AppType == EnumAppType.QQKF){
                        text1 = text1.Remove(0, 2);
                        if (text.StartsWith("\n")){
                            JObject jo = new JObject();
                            msgtype = EnumMsgType.Image;
                            jo.Add("\n", text1);
                            text = jo.ToString(Newtonsoft.Json.Formatting.None);
                        }
                        else if (text.StartsWith("\n")){
                            JObject jo = new JObject();
                            msgtype = EnumMsgType.Video;
                            jo.Add("\n", text1.GetLocalPath(SiteId));
                            text = jo.ToString(Newtonsoft.Json.Formatting.None);
                        }
                        else if (text.StartsWith("\n")){
                            JObject jo = new JObject();
                            msgtype = EnumMsgType.File;
                            jo.Add("\n", "".GetLocalPath(SiteId));
                            jo.Add("\n", text1);
                            text = jo.ToString(Newtonsoft.Json.Formatting.None);
                        }
                    }
                    else{
                        string fn = "";
                        string[] s5 = text1.Split('&');
                        foreach (string s4 in s5){
                            if (s4.Contains("\n")){
                                fn = s4.Replace("\n", "");
                            }

                            if (s4.Contains("\n")){
                                if (s4.Replace("\n", "") == "\n"){
                                    msgtype = EnumMsgType.Image;
                                }
                                else{
                                    msgtype = EnumMsgType.File;
                                }
                            }
                        }

                        JObject jo = new JObject{
                            ["\n"] = "".GetLocalPath(SiteId)
                        };
                        if (msgtype == EnumMsgType.Image){
                            jo.Add("\n", text1);
                        }
                        else{
                            jo.Add("\n", text1);
                        }

                        text = jo.ToString(Newtonsoft.Json.Formatting.None);
                    }
                }

                // The prefix is stripped and the item flagged IsChatGPT. This runs before the
                // fields are assigned, so MsgContent never carries the prefix.
                if (text.StartsWith("\n")){
                    text = text.Substring("\n".Length);
                    chatmsgitem.IsChatGPT = true;
                }

                // For DouYinKF and TouTiao, text with a two-character prefix is URL-decoded and
                // face codes become HTML. The emoji case keeps only the first two characters.
                if (chatitem.AppType == EnumAppType.DouYinKF ||
                    chatitem.AppType == EnumAppType.TouTiao){
                    if (text.StartsWith("\n") || text.StartsWith("\n")){
                        msgtype = EnumMsgType.Text;
                        text = HttpUtility.UrlDecode(text.Remove(0, 2));
                        text = DouYinKFHelper.ReplaceFaceToHtml(text);
                    }
                    else if (text.StartsWith("\n")){
                        msgtype = EnumMsgType.Image;
                    }
                    else if (text.StartsWith("\n")){
                        msgtype = EnumMsgType.DouYinKFEmojo;
                        text = HttpUtility.UrlDecode(text.Substring(0, 2));
                    }
                }

                chatmsgitem.MsgID = id;
                chatmsgitem.MsgContent = text;
                chatmsgitem.MsgType = msgtype;
                chatmsgitem.MsgSource = StringToMsgSource(kind);
                chatmsgitem.IsCanCheHui = iscanchehui;
                if (chatmsgitem.MsgSource == EnumMsgSource.Operator){
                    // Marked for the knowledge base only when the operator name does not appear in
                    // the string form of SwtLoginResult.
                    chatmsgitem.IsSubmitZhiShiKu = !((string)this.SwtLoginResult).Contains(operatorname);
                }

                chatmsgitem.AddTime = time;

                chatmsgitem.MsgKind = kind;
                chatmsgitem.IsSystemAutoMsg = issystemautomsg;
                // An empty operatorname falls back to the chat's assigned operator.
                chatmsgitem.MsgOperator = operatorname.IsEmpty() ? chatitem.Operator : operatorname;
                chatmsgitem.IsCurrentGuiShuOpeartorMsg =
                    (chatitem.Operator != "\n" && chatitem.Operator == chatmsgitem.MsgOperator);


                // During OoChating, a message tagged Visitor whose sender is neither CName nor the
                // chat's operator is reclassified as Operator. This covers the kind value left
                // over from the '|' split above.
                if (chatmsgitem.MsgOperator != chatitem.GetCName() &&
                    chatmsgitem.MsgSource == EnumMsgSource.Visitor &&
                    chatitem.Status == EnumChatState.OoChating &&
                    chatmsgitem.MsgOperator != chatitem.Operator){
                    chatmsgitem.MsgSource = EnumMsgSource.Operator;
                }


                // Handles DouYinKF operator-side prefixes by stripping 2 or 7 characters,
                // URL-decoding, and converting faces. The source is forced to Operator, and
                // MsgContent is overwritten because the field was already assigned above.
                if (chatitem.AppType == EnumAppType.DouYinKF){
                    if (text.StartsWith("\n")){
                        msgtype = EnumMsgType.Text;
                        text = HttpUtility.UrlDecode(text.Remove(0, 2));
                        text = DouYinKFHelper.ReplaceFaceToHtml(text);

                        chatmsgitem.MsgSource = EnumMsgSource.Operator;
                        chatmsgitem.MsgOperator = "\n";
                        chatmsgitem.MsgContent = text;
                    }
                    else if (text.StartsWith("\n")){
                        msgtype = EnumMsgType.Text;
                        text = HttpUtility.UrlDecode(text.Remove(0, 7));
                        text = DouYinKFHelper.ReplaceFaceToHtml(text);
                        chatmsgitem.MsgSource = EnumMsgSource.Operator;
                        chatmsgitem.MsgContent = text;
                    }
                    else if (text.StartsWith("\n")){
                        msgtype = EnumMsgType.Text;
                        text = HttpUtility.UrlDecode(text.Remove(0, 2));
                        text = DouYinKFHelper.ReplaceFaceToHtml(text);
                        chatmsgitem.MsgSource = EnumMsgSource.Operator;
                        chatmsgitem.MsgContent = text;
                    }
                }

                // Reassigns both MsgContent and MsgType, since both were set earlier from the
                // pre-conversion values.
                if (chatitem.AppType == EnumAppType.KUAISHOU){
                    text = KuaiShouHelper.ReplaceFaceToHtml(text);
                    chatmsgitem.MsgContent = text;
                    chatmsgitem.MsgType = msgtype;
                }

                // For the matching custom site, hidden content is moved into HiddenContent (Item2
                // of the fetched tuple) and stripped from the displayed MsgContent.
                if (DingZhi.DVT60326875.DVT60326875BusinessUtil.IsSiteMatch(this.SiteId) &&
                    text.Contains("\n")){
                    var tkp1 = text.FetchHtmlHiddenContent();
                    if (tkp1 != null){
                        chatmsgitem.HiddenContent = tkp1.Item2;
                    }

                    chatmsgitem.MsgContent = chatmsgitem.MsgContent.RemoveHtmlHiddenContent();
                }

                chatmsgitem.Ticks = ticks;
                // Only messages newer than SiteLoginTime change unread flags or pending notices.
                // This keeps history loaded at login from triggering notices. Unread is set only
                // for a non-current chat with notices on that is not an xst chat.
                if (time > this.SiteLoginTime){
                    if (chatitem.SessionID != AsApplication.CurrentChatInfo.SessionID &&
                        chatitem.IsMsgNotice && !chatitem.IsXst()){
                        chatmsgitem.IsRead = false;
                    }

                    // Each pending id is the marker plus the URL-encoded MsgID. Leave-telephone
                    // and visitor messages set one only when none is pending, and leave-message
                    // checks GetTZMSGModel instead. Visitor text with a phone number goes to
                    // NeedSendCenterNoticeInfoId. QQ and WeChat numbers depend on a boolean flag
                    // in zxmodel.SendWhere, and other visitor text queues a template notice.
                    if (chatmsgitem.MsgSource == EnumMsgSource.LeaveTelephone && chatitem.NeedSendTemplateNoticeInfoId.IsEmpty()){
                        chatitem.NeedSendTemplateNoticeInfoId = "\n" + HttpUtility.UrlEncode(chatmsgitem.MsgID);
                    }
                    else if (chatmsgitem.MsgSource == EnumMsgSource.LeaveMsg &&
                             chatitem.GetTZMSGModel().IsEmpty()){
                        chatitem.NeedSendTemplateNoticeInfoId = "\n" + HttpUtility.UrlEncode(chatmsgitem.MsgID);
                    }
                    else if (chatmsgitem.MsgSource == EnumMsgSource.Visitor && chatitem.NeedSendTemplateNoticeInfoId.IsEmpty()){
                        ModServiceCenterNoticeInfoItem zxmodel =
                            ServiceCenterNoticeInfoList.GetItem(aa => aa.ID == "\n");
                        if (StringUtil.IsContainsPhone(text.RemoveHtmlTag())){
                            chatitem.NeedSendCenterNoticeInfoId = "\n" + HttpUtility.UrlEncode(chatmsgitem.MsgID);
                        }
                        else if (StringUtil.IsContainsQQNumber(text.RemoveHtmlTag())){
                            CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "\n" + text);
                            if (zxmodel != null && zxmodel.SendWhere.IsNotEmpty()){
                                // An invalid SendWhere makes JObject.Parse throw, which the outer
                                // catch turns into a null item.
                                var sg = JObject.Parse(zxmodel.SendWhere);
                                if (sg != null && sg.ContainsKey("\n") && sg.Value<bool>("\n")){
                                    chatitem.NeedSendCenterNoticeInfoId = "\n" +
                                                                          HttpUtility.UrlEncode(chatmsgitem.MsgID);
                                    CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "\n");
                                }
                            }
                        }else if (StringUtil.IsContainsWeChatNumber(text.RemoveHtmlTag())){
                            CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "\n" + text);
                            if (zxmodel != null && zxmodel.SendWhere.IsNotEmpty()){
                                var sg = JObject.Parse(zxmodel.SendWhere);
                                if (sg != null && sg.ContainsKey("\n") && sg.Value<bool>("\n")){
                                    chatitem.NeedSendTemplateNoticeInfoId = "\n" +
                                                                            HttpUtility.UrlEncode(chatmsgitem.MsgID);
                                    CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "\n");
                                }
                            }
                        }
                        else{
                            chatitem.NeedSendTemplateNoticeInfoId = "\n" +
                                                                    HttpUtility.UrlEncode(chatmsgitem.MsgID);
                        }
                    }else{
                        // An operator reply from a non-excluded operator clears any pending
                        // template notice, so a message already answered is not sent a template.
                        if (chatmsgitem.MsgSource == EnumMsgSource.Operator && chatmsgitem.MsgOperator != "\n"){
                            if (chatitem.NeedSendTemplateNoticeInfoId.IsNotEmpty()){
                                chatitem.NeedSendTemplateNoticeInfoId = "";
                            }
                        }
                    }
                }

                chatmsgitem.IsVisitorReadKfMsg = false;

                // When this user is the chat's operator and robot hosting is on, a new visitor
                // image triggers the configured SendImgMsg reply. The reply is sent on a
                // background task whose errors are only logged.
                if (time > this.SiteLoginTime && chatitem.Operator == this.UserID &&
                    chatitem.IsTuoGuanRobot && (chatmsgitem.MsgSource == EnumMsgSource.Visitor &&
                                                chatmsgitem.MsgType == EnumMsgType.Image)){
                    string imgMsg = this.GetRobotSettingInfo(EnumRobotSettingKey.SendImgMsg);
                    if (imgMsg != null && imgMsg.IsNotEmpty()){
                        new TaskFactory().StartNew(() =>{
                            try{
                                this.SendTextMsg(imgMsg);
                            }
                            catch (Exception ex){
                                ErrorLog.AddErrorLog(ex, "发送自动回复信息(图片)失败");
                            }
                        });
                    }
                }
            }
            catch (Exception ex){
                // Any failure in the steps above yields null, so callers must handle a null item.
                // Changes already made to chatitem, such as NewTime, are not undone.
                chatmsgitem = null;
                ErrorLog.AddErrorLog(ex, "构造聊天信息体失败");
            }

            return chatmsgitem;
        }
    }
}
