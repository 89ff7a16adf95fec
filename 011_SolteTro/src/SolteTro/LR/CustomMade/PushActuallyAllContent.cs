/*
 * Gathers one visitor's chat-row data into a single JSON object and posts it to a fixed URL. The
 * constructor does all the building: it splits a space-separated client field and a page field
 * from the row, URL-decodes parts, chooses among row columns and those parts for each value, and
 * then adds a visitor block, an archive block, color kinds, tags, chat messages, tracks and the
 * login name to pushData. Post serializes pushData and sends it, so it must be called after
 * construction. Each optional block sits in its own try, so a failed block is logged and only its
 * key is left out. A failure in the first parsing steps stops every later key.
 */
using SolteTro.LR.Common;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using SolteTro.LR.Model;
using SolteTro.LR.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;

namespace SolteTro.LR.CustomMade
{
    /// <summary>
    /// 为了外网开启访客实时监控功能，需推送所有的访客对象至云端，这个类为推送数据提供方法
    /// </summary>
    public class PushActuallyAllContent
    {
        #region 字段
        
        ModelForPush modelForPush;

        /// <summary>
        /// Filled key by key in the constructor and read only by Post. JObject.Add throws on a
        /// repeated key, so each section adds its key exactly once.
        /// </summary>
        Newtonsoft.Json.Linq.JObject pushData;
        /// <summary>
        /// Resolved once from the string table when the type is first used, and shared by every
        /// instance as the target of Post.
        /// </summary>
        private static string postUrl = LookupText(1034616);

        #endregion

        #region 新加服务子类：用于构建请求数据

        /// <summary>
        /// 服务初始化基本数据对象
        /// </summary>
        public class ModelForPush
        {
            /// <summary>
            /// 事件类型:0表示访客登录、1表示访客再次登录、2发送消息、3新建客服、4更新客服、5分配访客、6转接访客、7取消分配、8新建访客、9删除访客、10新店对话
            /// </summary>
            public string kind { get; set; }//:0
            /// <summary>
            /// 对话的时间
            /// </summary>
            public string amendtime { get; set; }//:"1441595303"
            /// <summary>
            /// 消息原始存储格式不含html的纯文本字符串
            /// </summary>
            public string text { get; set; }//:"文本1"
            /// <summary>
            /// 对话的客服
            /// </summary>
            public string currentoperator { get; set; }//:""
            /// <summary>
            /// 访客的id
            /// </summary>
            public string siteid { get; set; }
            /// <summary>
            /// 访客登陆对应的ip地址
            /// </summary>
            public string ip { get; set; }//:"127.0.0.1"
            /// <summary>
            /// ip国家
            /// </summary>
            public string ipfrom { get; set; }//:""
            /// <summary>
            /// ip城市对应的名称
            /// </summary>
            public string ipfrom1 { get; set; }//:""
            /// <summary>
            /// 访客登陆对应的经度
            /// </summary>
            public string lng { get; set; }//:"113.75"
            /// <summary>
            /// 访客客户端操作系统
            /// </summary>
            public string os { get; set; }//:"Windows 8.1"
            /// <summary>
            /// 访客的名称
            /// </summary>
            public string cname { get; set; }
            /// <summary>
            /// 访客交流过程中可能对访客做得一个简单说明
            /// </summary>
            public string adminnote { get; set; }//:""
            /// <summary>
            /// 用来判断访客来自于哪个搜索引擎
            /// </summary>
            public string searchkey { get; set; }
            /// <summary>
            /// 访客使用的浏览器
            /// </summary>
            public string browser { get; set; }//:"火狐浏览器"
            /// <summary>
            /// 访客的url
            /// </summary>
            public string pageurl { get; set; }
            /// <summary>
            /// 访客第一次登陆所使用的url
            /// </summary>
            public string firstURl { get; set; }
            /// <summary>
            /// 对话所属的分类id
            /// </summary>
            public string cid { get; set; }//:"1360C0AD-481B-911C-7F21-95AD168BA43E"
            /// <summary>
            /// 当前登录用户的所属商户
            /// </summary>
            public string sign { get; set; }
        }

        /// <summary>
        /// 访客访问服务器使用的对象
        /// </summary>
        public class VisitorInfoForSubmit
        {
            /// <summary>
            /// Filled from the websiteid setting, not from the row.
            /// </summary>
            public string siteid { get; set; }
            /// <summary>
            /// Taken from the same row column that later decides whether the archive and tag
            /// lookups run.
            /// </summary>
            public string cid { get; set; }
            /// <summary>
            /// 发起对话时间
            /// </summary>
            public string opentime { get; set; }
            /// <summary>
            /// 访客流程
            /// </summary>
            public int vcounts { get; set; }
            /// <summary>
            /// 访客真实姓名一般都是服务端返回的值
            /// </summary>
            public string lastoname { get; set; }

            /// <summary>
            /// 提交的访客名称
            /// </summary>
            public string cname { get; set; }
            /// <summary>
            /// 访客对话前的说明
            /// </summary>
            public string cnote { get; set; }
            /// <summary>
            /// 访客来源
            /// </summary>
            public string sourceurl { get; set; }
            /// <summary>
            /// 访客第一个访问页面
            /// </summary>
            public string firsturl { get; set; }
            /// <summary>
            /// 访客当前访问页面
            /// </summary>
            public string currenturl { get; set; }

            /// <summary>
            /// 当前访问页面的标题
            /// </summary>
            public string currenturltitle { get; set; }
            /// <summary>
            /// 访客ip地址
            /// </summary>
            public string ip { get; set; }
            /// <summary>
            /// 访客ip对应的维度数据
            /// </summary>
            public string ipinfo { get; set; }
            /// <summary>
            /// 访客ip对应的国家城市数据
            /// </summary>
            public string iplocation { get; set; }
            /// <summary>
            /// 访客显示器的分辨率
            /// </summary>
            public string resolution { get; set; }

            /// <summary>
            /// 访客显示器的颜色色深
            /// </summary>
            public string monitorcolor { get; set; }
            /// <summary>
            /// 访客客户端的经度
            /// </summary>
            public string lng { get; set; }
            /// <summary>
            /// 访客使用客户端时区
            /// </summary>
            public string timezone { get; set; }
            /// <summary>
            /// 操作系统
            /// </summary>
            public string os { get; set; }
            /// <summary>
            /// 浏览器
            /// </summary>
            public string browser { get; set; }
            /// <summary>
            /// ua数据
            /// </summary>
            public string ua { get; set; }
            /// <summary>
            /// 说明
            /// </summary>
            public string explain { get; set; }
            /// <summary>
            /// 搜索词
            /// </summary>
            public string searchkey { get; set; }
            /// <summary>
            /// 搜索引擎
            /// </summary>
            public string searchengine { get; set; }
            /// <summary>
            /// 最后一个访问该访客的客服
            /// </summary>
            public string currentoname { get; set; }
        }

        #endregion

        #region 字段属性方法
        /// <summary>
        /// 发送请求
        /// </summary>
        public void Post()
        {
            // Exceptions thrown while serializing or sending are logged here rather than passed to
            // the caller.
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();


                // The only extra form parameter sent with the JSON body; its name is literal and
                // its value comes from the string table.
                parameters.Add("notes", LookupText(1034552));

                // Sends whatever pushData holds at this point, which may be a partial object if
                // the constructor stopped early. The last two arguments pass the global proxy
                // setting and a true flag through to HttpUtil.
                HttpUtil.SendHttpPost(postUrl, JsonConvert.SerializeObject(pushData),
                    parameters, PublicData.IsUseGlobalProxyValue, true);

            }
            catch (System.Exception ex)
            {
                MyDebug.debug(string.Format("发送访客公共请求错误{0}", ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Working values parsed by the constructor before they are copied into
        /// VisitorInfoForSubmit. Any value that finds no non-empty source stays null and serializes
        /// as null.
        /// </summary>
        private string visitorIp;
        private string rowIp;
        private string ipLocation;
        private string ipInfo;
        private string monitorColor;
        private string resolution;
        private string lng;
        private string timezone;
        private string os;
        private string browser;
        private string ua;
        private string searchKey;
        private string sourceUrl;
        private string currentUrlTitle;
        private string explain;
        private string searchEngine;
        /// <summary>
        /// 当前登录客户端对应的数据
        /// </summary>
        public ModVisitorArchivesItem CurrentClientInFoForNewArchive { get; set; }
        /// <summary>
        /// 为提交公共服务提供支持
        /// </summary>
        /// <param name="row">数据库</param>
        /// <param name="kind">事件类型：0表示访客登录、1表示访客再次登录、2发送消息、3新建客服、4更新客服、5分配访客、6转接访客、7取消分配、8新建访客、9删除访客、10新店对话</param>
        public PushActuallyAllContent(VisitorChatDS.ChattbRow row, ModChatMsgItem chatMsgItem, int kind)
        {
            this.modelForPush = new ModelForPush();

            // Created before the try, so Post has an object to serialize even when parsing fails
            // at the first step.
            this.pushData = new Newtonsoft.Json.Linq.JObject();

            try
            {
                // The client field holds space-separated, URL-encoded parts that are read by
                // position. A field with fewer than 13 parts makes one of the fixed indexes up to
                // 12 throw; the outer catch logs it and pushData is still empty at that point.
                string[] clientInfo = CheckData.Check_String(row[LookupText(118366)]).Split(' ');
                if (clientInfo != null && clientInfo.Length > 0)
                {
                    for (int i = 0; i < clientInfo.Length; i++)
                    {
                        // Decoding happens in place, so every later positional read gets decoded
                        // text.
                        clientInfo[i] = System.Web.HttpUtility.UrlDecode(clientInfo[i]);
                    }
                }
                // The first part gives the IP, but a non-empty IP column in the row replaces it:
                // part A and column B yield B, while part A and an empty column yield A.
                string value = clientInfo[0];
                if (!string.IsNullOrEmpty(value))
                {
                    visitorIp = value;
                }
                rowIp = System.Web.HttpUtility.UrlDecode(CheckData.Check_String(row[LookupText(33064)]));
                if (!string.IsNullOrEmpty(rowIp))
                {
                    visitorIp = rowIp;
                }
                value = clientInfo[1];
                string[] locations = null;
                // The location column is split on '|' with empty entries dropped, so "X||Y" gives
                // ["X","Y"]. When it has entries, a non-admin operator for whom the k57 purview
                // check returns 0 gets the first entry. Otherwise, or when the column is empty,
                // part 1 of the client field is used if it is non-empty, and if not, no location
                // is set.
                if (!string.IsNullOrEmpty(CheckData.Check_String(row[LookupText(32198)])))
                {
                    locations = CheckData.Check_String(row[LookupText(32198)]).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                }
                if (locations != null && locations.Length > 0)
                {
                    if (!PublicData.Instance.IsAdmin && PublicData.CheckOperatorPurviewForCommon(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k57) == 0)
                    {
                        ipLocation = locations[0];
                    }
                    else if (!string.IsNullOrEmpty(value))
                    {
                        ipLocation = value;
                    }
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    ipLocation = value;
                }
                value = clientInfo[2];
                string ipInfoValue = clientInfo[3];
                // Precedence for ipInfo: a non-empty part 3 wins over everything. Otherwise the
                // row column is used only when part 2 is non-empty, and part 2 itself is used when
                // the column is empty. With column C, part 2 P and an empty part 3, the result is
                // C; with C empty it is P; with P empty it stays null.
                if (!string.IsNullOrEmpty(CheckData.Check_String(row[LookupText(411038)])))
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        ipInfo = CheckData.Check_String(row[LookupText(411038)]);
                    }
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    ipInfo = value;
                }
                if (!string.IsNullOrEmpty(ipInfoValue))
                {
                    ipInfo = ipInfoValue;
                }
                // Parts 7 to 12 map by fixed position onto resolution, color depth, the lng field,
                // time zone, OS and browser. Parts 4 to 6 and 13 to 16 are not read here.
                value = clientInfo[7];
                if (!string.IsNullOrEmpty(value))
                {
                    resolution = value;
                }
                value = clientInfo[8];
                if (!string.IsNullOrEmpty(value))
                {
                    // Color depth is parsed as an integer before CheckData converts it to text.
                    value = CheckData.colorDepthTostring(CheckData.Check_Int(value));
                    monitorColor = value;
                }
                value = clientInfo[9];
                if (!string.IsNullOrEmpty(value))
                {
                    lng = value;
                }
                value = clientInfo[10];
                if (!string.IsNullOrEmpty(value))
                {
                    // Time zone text goes through CheckData's conversion instead of being stored
                    // as received.
                    value = CheckData.TimeZonetoString(value);
                    timezone = value;
                }
                value = clientInfo[11];
                if (!string.IsNullOrEmpty(value))
                {
                    os = value;
                }
                value = clientInfo[12];
                if (!string.IsNullOrEmpty(value))
                {
                    browser = value;
                }
                // The UA part is optional and is read only when there are at least 18 parts,
                // unlike the required fixed indexes above.
                if (clientInfo.Length > 17)
                {
                    value = clientInfo[17];
                    if (!string.IsNullOrEmpty(value))
                    {
                        ua = value;
                    }
                }
                // The page field is split on spaces but not decoded up front, so each part used is
                // decoded where it is read. Source and search key prefer their own row columns and
                // fall back to parts 1 and 6. Fewer than 4 parts always throws when part 3 is
                // read. Fewer than 7 parts throws when the search-key column is empty.
                string[] pageInfo = CheckData.Check_String(row[LookupText(118332)]).Split(' ');
                string source = string.IsNullOrEmpty(CheckData.Check_String(row[LookupText(118346)])) ? System.Web.HttpUtility.UrlDecode(pageInfo[1]) : CheckData.Check_String(row[LookupText(118346)]);
                searchKey = string.IsNullOrEmpty(CheckData.Check_String(row[LookupText(33176)])) ? System.Web.HttpUtility.UrlDecode(pageInfo[6]) : CheckData.Check_String(row[LookupText(33176)]);
                if (!TypeOperation.IsNullOrEmpty(source))
                {
                    sourceUrl = source;
                }
                currentUrlTitle = System.Web.HttpUtility.UrlDecode(pageInfo[3]);
                explain = CheckData.Check_String(row[LookupText(411024)]);
                searchKey = string.IsNullOrEmpty(searchKey) ? System.Web.HttpUtility.UrlDecode(pageInfo[6]) : searchKey;
                // Search engine is set to the source only when a search key exists, so a visit
                // with a source but no key leaves it null.
                if (!string.IsNullOrEmpty(searchKey))
                {
                    searchEngine = source;
                }
                string currentUrl = string.Empty;
                // currentUrl starts empty and is filled through the ref argument by that helper;
                // Check_String is applied again when the value is copied.
                BrowserLaunch.AppHelper.TryParseRowFields(row, ref currentUrl);
                // Packs the parsed values and further row columns into the submit object. siteid
                // comes from settings, and vcounts is converted to an int by CheckData.
                VisitorInfoForSubmit visitorInfo = new VisitorInfoForSubmit();
                visitorInfo.siteid = SolteTro.LR.Properties.Settings.Default.websiteid;
                visitorInfo.cid = CheckData.Check_String(row[LookupText(244924)]);
                visitorInfo.cname = CheckData.Check_String(row[LookupText(33198)]);
                visitorInfo.cnote = CheckData.Check_String(row[LookupText(34368)]);
                visitorInfo.opentime = CheckData.Check_String(row[LookupText(503850)]);
                visitorInfo.vcounts = CheckData.Check_Int(row[LookupText(723912)]);
                visitorInfo.lastoname = CheckData.Check_String(row[LookupText(410820)]);
                visitorInfo.firsturl = CheckData.Check_String(row[LookupText(92538)]);
                visitorInfo.sourceurl = sourceUrl;
                visitorInfo.currenturl = CheckData.Check_String(currentUrl);
                visitorInfo.currenturltitle = currentUrlTitle;
                visitorInfo.ip = visitorIp;
                visitorInfo.ipinfo = ipInfo;
                visitorInfo.iplocation = ipLocation;
                visitorInfo.resolution = resolution;
                visitorInfo.monitorcolor = monitorColor;
                visitorInfo.lng = lng;
                visitorInfo.timezone = timezone;
                visitorInfo.os = os;
                visitorInfo.browser = browser;
                visitorInfo.ua = ua;
                visitorInfo.explain = explain;
                visitorInfo.searchkey = searchKey;
                visitorInfo.searchengine = searchEngine;
                visitorInfo.currentoname = CheckData.Check_String(row[LookupText(16080)]);
                // The object is serialized to JSON text and passed through
                // CheckData.Check_JObject, and the result becomes the value of the first key in
                // pushData.
                pushData.Add(LookupText(1034112), CheckData.Check_JObject(JsonConvert.SerializeObject(visitorInfo)));
                // Read from the same column as visitorInfo.cid. An empty value skips the archive
                // block and also skips the tag lookup.
                string cid = CheckData.Check_String(row[LookupText(244924)]);
                // Each remaining section has its own try, so one failing lookup or parse is logged
                // and leaves out only its own key. Later sections and the login name can still be
                // added.
                try
                {
                    if (!string.IsNullOrEmpty(cid))
                    {
                        int appType = SwtNewArchivesManage.GetArchivesAppType(CommonEnum.EnumAppType.SWT);
                        // The lookup result is cast to ModVisitorArchivesItem. A cast or lookup
                        // exception is caught below, and no archive key is added.
                        this.CurrentClientInFoForNewArchive = (ModVisitorArchivesItem)SwtNewArchivesManage.GetVisitorArchives(SolteTro.LR.Properties.Settings.Default.websiteid.ToUpper(), SolteTro.LR.Properties.Settings.Default.loginname, appType, cid);
                        Newtonsoft.Json.Linq.JObject archive = new Newtonsoft.Json.Linq.JObject();
                        // A record counts as found only when it is non-null and has a non-empty
                        // ID. Otherwise the same keys are written with empty values, so the pushed
                        // archive block has the same set of keys either way.
                        if (this.CurrentClientInFoForNewArchive != null && !string.IsNullOrEmpty(this.CurrentClientInFoForNewArchive.ID))
                        {
                            archive[LookupText(16528)] = CurrentClientInFoForNewArchive.Name;
                            archive[LookupText(169558)] = CurrentClientInFoForNewArchive.Mobile;
                            archive[LookupText(1034126)] = CurrentClientInFoForNewArchive.WXCode;
                            archive[LookupText(1034142)] = CurrentClientInFoForNewArchive.GuiShuOperator;
                            archive[LookupText(391362)] = CurrentClientInFoForNewArchive.Remark;
                            archive[LookupText(1034174)] = CurrentClientInFoForNewArchive.VisitorType;
                            archive[LookupText(414954)] = CurrentClientInFoForNewArchive.QQ;
                            archive[LookupText(190536)] = CurrentClientInFoForNewArchive.Sex;
                            archive[LookupText(414854)] = CurrentClientInFoForNewArchive.Age;
                            archive[LookupText(473464)] = CurrentClientInFoForNewArchive.Email;
                            archive[LookupText(980654)] = CurrentClientInFoForNewArchive.Tag;
                            archive[LookupText(190800)] = CurrentClientInFoForNewArchive.Address;
                            archive[LookupText(1034200)] = CurrentClientInFoForNewArchive.Tag;
                            archive[LookupText(1034220)] = CurrentClientInFoForNewArchive.Tag;
                            archive[LookupText(1034258)] = CurrentClientInFoForNewArchive.Tag;
                        }
                        else
                        {
                            archive[LookupText(16528)] = "";
                            archive[LookupText(169558)] = "";
                            archive[LookupText(1034126)] = "";
                            archive[LookupText(1034142)] = "";
                            archive[LookupText(391362)] = "";
                            // -1 marks no value for the two keys that are filled from VisitorType
                            // and Age in the found branch; the rest get empty strings.
                            archive[LookupText(1034174)] = -1;
                            archive[LookupText(414954)] = "";
                            archive[LookupText(190536)] = "";
                            archive[LookupText(414854)] = -1;
                            archive[LookupText(473464)] = "";
                            archive[LookupText(980654)] = "";
                            archive[LookupText(190800)] = "";
                            archive[LookupText(1034200)] = "";
                            archive[LookupText(1034220)] = "";
                            archive[LookupText(1034258)] = "";
                        }
                        // Added only when cid is non-empty; otherwise pushData has no archive key
                        // at all.
                        pushData.Add(LookupText(1034294), archive);
                    }
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(string.Format(LookupText(1034312), ex.Message));
                }
                try
                {
                    // Builds one entry for each non-empty code in colorkinds0, paired with the
                    // colorkinds1 name at the same original index when that array is long enough.
                    // With colorkinds0 ["1","","3"] and colorkinds1 ["a","b"], the result has two
                    // entries: one for "1" named "a", and one for "3" with no name, because index
                    // 2 is past the end of colorkinds1.
                    List<CustomerColorType> colorTypes = new List<CustomerColorType>();
                    if (PublicData.Instance.colorkinds0 != null && PublicData.Instance.colorkinds0.Length > 0)
                    {
                        for (int i = 0; i < PublicData.Instance.colorkinds0.Length; i++)
                        {
                            if (string.IsNullOrEmpty(PublicData.Instance.colorkinds0[i]))
                            {
                                continue;
                            }
                            CustomerColorType colorType = new CustomerColorType();
                            // The code is passed through Check_Int and back to text, so the stored
                            // value is the integer form CheckData produces, not the raw string.
                            colorType.colorIndex = CheckData.Check_Int(PublicData.Instance.colorkinds0[i]).ToString();
                            if (PublicData.Instance.colorkinds1 != null && PublicData.Instance.colorkinds1.Length > 0 && PublicData.Instance.colorkinds1.Length > i)
                            {
                                colorType.colorName = System.Web.HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[i]);
                            }
                            colorTypes.Add(colorType);
                        }
                    }
                    // Added even when no colors exist, as an empty array.
                    pushData.Add(LookupText(1034332), Newtonsoft.Json.Linq.JArray.FromObject(colorTypes));
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(string.Format(LookupText(1034354), ex.Message));
                }
                try
                {
                    Newtonsoft.Json.Linq.JObject visitorTag = new Newtonsoft.Json.Linq.JObject();
                    // The tag lookup uses only the website id and login name, but it runs only
                    // when the row has a cid. Otherwise an empty object is pushed under the tag
                    // key.
                    if (!string.IsNullOrEmpty(cid))
                    {
                        visitorTag = (Newtonsoft.Json.Linq.JObject)SwtNewArchivesManage.GetVisitorTag(SolteTro.LR.Properties.Settings.Default.websiteid.ToUpper(), SolteTro.LR.Properties.Settings.Default.loginname);
                    }
                    pushData.Add(LookupText(1034382), visitorTag);
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(string.Format(LookupText(1034400), ex.Message));
                }
                try
                {
                    List<ModChatMsgItem> chatMsgItems = null;
                    // An empty column, or JSON that deserializes to null, yields an empty array.
                    // Malformed JSON throws into the catch, and the message key is left out.
                    string chatMsgJson = CheckData.Check_String(row[LookupText(360702)]);
                    if (!string.IsNullOrEmpty(chatMsgJson))
                    {
                        chatMsgItems = JsonConvert.DeserializeObject<List<ModChatMsgItem>>(chatMsgJson);
                    }
                    if (chatMsgItems == null)
                    {
                        chatMsgItems = new List<ModChatMsgItem>();
                    }
                    pushData.Add(LookupText(1034424), Newtonsoft.Json.Linq.JArray.FromObject(chatMsgItems));
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(string.Format(LookupText(1034442), ex.Message));
                }
                try
                {
                    JArray tracks = new JArray();
                    // Checking for the column first keeps the row indexer from throwing on tables
                    // without a track column; in that case an empty array is pushed.
                    if (row != null && row.Table.Columns.Contains(LookupText(540280)))
                    {
                        string trackJson = row[LookupText(540280)].ToString();
                        if (!string.IsNullOrEmpty(trackJson))
                        {
                            List<ModSwtTrackInfo> trackInfos = JsonConvert.DeserializeObject<List<ModSwtTrackInfo>>(trackJson);
                            if (trackInfos != null && trackInfos.Count > 0)
                            {
                                // Each track becomes an object holding the URL-decoded track text
                                // and the time text as stored.
                                foreach (ModSwtTrackInfo trackInfo in trackInfos)
                                {
                                    JObject track = new JObject();
                                    track.Add(LookupText(1034466), System.Web.HttpUtility.UrlDecode(trackInfo.TrackText));
                                    track.Add(LookupText(211734), trackInfo.TimeText);
                                    tracks.Add(track);
                                }
                            }
                        }
                    }
                    pushData.Add(LookupText(91760), tracks);
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(string.Format(LookupText(1034490), ex.Message));
                }
                // Added last and outside the inner tries, so it is present only if the client,
                // page and visitor steps above finished without an exception.
                pushData.Add(LookupText(1034506), SolteTro.LR.Properties.Settings.Default.loginname);
            }
            catch (System.Exception ex)
            {
                // Reached when an early step throws. pushData keeps the keys added before the
                // failure, and Post will still send them.
                MyDebug.debug(string.Format("发布访客公共数据出错或者序列化json出错{0}", ex.Message));
            }
        }

        /// <summary>
        /// 取得字符串表中的文本
        /// </summary>
        private static string LookupText(int id)
        {
            // Returns the string-table text for an id, cast to string. Key names, row column
            // names, most log formats and the post URL in this class all come from here.
            return (string)global::Resources2.StringTable.tT7Og0ed8MU(id);
        }
    }

}
