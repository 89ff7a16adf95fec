using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Dapper;
using static HistoryRecord.BusinessLogic.HistoryRecord.Condition;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.PLocation;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Common
{
    /// 公共类
    public static partial class PublicClass
    {
        public const string RobotServiceUrl = "http://lrbot.chatvendor.example";
        public const char SplitChar = '\u001A';
        public const string RegexPhoneStr = "[0-9]{7}<a target=_blank href=http://down.chatvendor.example/gettelhelp.aspx#LRhiddenTel";
        public const string RegexQQStr = "^[0-9]{5,}$";
        public const string RegexEmailStr = "\\w+?@\\w+?.com";
        public const string TencentipStr = "【tencentip】";
        public const string TencenfinallStr = "。如果您在对话中发现客人的IP定位不正确，可以使用腾讯位置服务，帮您提高识别精准度。开启位置如下【参数设置=>通用设置=>访客位置服务】。";
        public const string ForbidCid = "('weibo_','LRWXBIZ_','LRDYKF_','LRWT_LRDY','_LRTT_','LRBD_','LRQQKF_')";
        public static string EncryptKey;

        /// <summary>
        ///     短站点编号
        /// </summary>
        public static string GetShortSiteid
        {
            get
            {
                // Assumes siteid has at least 11 characters; a shorter one throws
                // ArgumentOutOfRangeException. Example: "abc12345678xyz" gives "12345678".
                return ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).websiteid.Substring(3, 8);
            }
        }

        /// <summary>
        ///     IP转换地区
        /// </summary>
        public static PLocation_json_input SearchIPLocation(string ip, string lng)
        {
            PLocation_json_input jsonresult = null;
            try
            {
                // Bounds are compared as plain strings, not as numbers. This only matches
                // correctly if ip_min, ip_max and ip share one fixed-width text form. When ranges
                // overlap, the first match in list order wins.
                List<IPItem> searchediplist =
                    ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).ipList.Where(
                        o => o.ip_min.CompareTo(ip) <= 0 && o.ip_max.CompareTo(ip) >= 0).ToList();

                bool searchediplistcounthasele = searchediplist.Count > 0;

                if (searchediplistcounthasele)
                {
                    jsonresult = new PLocation_json_input();

                    jsonresult.cl = (searchediplist[0].cl ?? "");
                    jsonresult.city = (searchediplist[0].city ?? "");
                    jsonresult.pro = (searchediplist[0].pro ?? "");
                    jsonresult.dir = (searchediplist[0].dir ?? "");
                    jsonresult.cover = (searchediplist[0].coverage ?? "");
                }
            }
            catch (Exception)
            {
            }

            // Returns null when nothing matches or when the lookup throws, so callers must check
            // for null. The lng argument is not read here.
            return jsonresult ?? null;
        }

#if SEARCH_OTHER_VERSION // other version: reads IDal.PageGetHistoryByAccountSsGuidid and ResultOuts, which no piece holds
        /// <summary>
        ///     @parm 分页数据 list类型的localid
        ///     @id   用户管理信息id
        ///     @dtpicker1startdate 开始时间
        ///     @dtpicker2enddate 结束时间
        /// </summary>
        public static async Task<Secrch_json_input> GetSecrch(DateTime startTime, DateTime endTime, int id, IDal _iHistoryRecordService, RecordsFilters _filters)
        {
	        // The filters argument is not used; only the account id and the date range reach the
	        // query.
	        return ResultOuts(await _iHistoryRecordService.PageGetHistoryByAccountSsGuidid(id,startTime,endTime));
        }
#endif

		/// <summary>
        /// 处理索引数据 返回展现的主体数据项
        /// </summary>
        /// <param name="condition">查询用的ES的condition</param>
        /// <returns></returns>
        public static RecordsFilters FilterData(List<SearchConditon> condition)
        {
            // The lists are created inside the try, so if anything throws, the partly filled
            // result is still returned and the error is only logged.
            RecordsFilters result = new RecordsFilters();
            try
            {
                result.friendlink = new ArrayList();
                result.searchlink = new ArrayList();
                result.searchkey = new ArrayList();
                result.ipfrom = new ArrayList();
                result.pageurl = new ArrayList();
                result.pingjias = new ArrayList();

                // The caps (500 search terms, 300 links each, 500 regions, 100 pages and 100
                // ratings) are checked before each add, so later items are dropped silently once a
                // list is full.
                foreach (SearchConditon item in condition)
                {
                    string data = item.SearchKey;
                    string link = item.Refer;
                    if (!string.IsNullOrEmpty(data))
                    {
                        //最多显示500搜索词
                        if (result.searchkey.Count < 500 && !result.searchkey.Contains(data)
                            && !data.StartsWith("http://www.letter.com/pc/views/search/")//站内搜索关键词如果是自动取的就不取
                            && !CheckData.Above65520(data))//超长数据会导致导出报错
                            result.searchkey.Add(data);
                        //搜索词来路
                        if (!string.IsNullOrEmpty(link) && result.searchlink.Count < 300)
                        {
                            //搜索词取来路主域名
                            int x = link.IndexOf("://");
                            if (x == -1)
                                x = 0;
                            else
                                x += 3;//跳过 :// 
                            int i = link.IndexOfAny(new char[] { '/', '?' }, (x == 0 ? 0 : x));
                            if (i > 0)
                                link = link.Substring(x, i - x);
                            if (!result.searchlink.Contains(link) && !CheckData.Above65520(link))
                                result.searchlink.Add(link);
                        }
                    }
                    else //非搜索词来路
                    {
                        if (!string.IsNullOrEmpty(link) && result.friendlink.Count < 300)
                        {
                            //取来路主域名
                            int x = link.IndexOf("://");
                            if (x == -1)
                                x = 0;
                            else
                                x += 3;//跳过 :// 
                            int i = link.IndexOfAny(new char[] { '/', '?' }, (x == 0 ? 0 : x));
                            if (i > 0)
                                link = link.Substring(x, i - x);
                            if (!result.friendlink.Contains(link) && !CheckData.Above65520(link))
                                result.friendlink.Add(link);
                        }
                    }


                    data = item.IpFrom;
                    if (!string.IsNullOrEmpty(data) && result.ipfrom.Count < 500)
                    {
                        // Entries containing the private-IP marker are skipped so they never
                        // appear as a region.
                        if (data.IndexOf(PublicVariable.PublicStaticData.SeachPrivateIp) == -1)
                        {
                            // Cuts the region after the first "市", or else after the first "省", so
                            // district detail collapses into one entry. A match at position 0 is
                            // not cut.
                            int i = data.IndexOf("市");//取市级下的 不需要到区
                            if (i > 0)
                                data = data.Substring(0, i + 1);
                            else
                            {
                                i = data.IndexOf("省");
                                if (i > 0)
                                    data = data.Substring(0, i + 1);
                            }
                            if (!result.ipfrom.Contains(data) && !CheckData.Above65520(data))
                                result.ipfrom.Add(data);
                        }
                    }

                    data = item.PageUrl;
                    if (!string.IsNullOrEmpty(data) && result.pageurl.Count < 100 && !CheckData.Above65520(data))
                    {
                        // The duplicate check uses the full URL, but the stored value is cut to 68
                        // characters. Two long URLs with the same prefix can therefore both be
                        // added, and a long URL that repeats is never recognised as already
                        // present.
                        if (!result.pageurl.Contains(data))
                            result.pageurl.Add(data.Length >= 70 ? data.Substring(0, 68) : data);
                    }

                    data = item.Pingjia;
                    // A null rating passes this check and can be added once.
                    if (data != "" && result.pingjias.Count < 100)
                    {
                        if (!result.pingjias.Contains(data))
                            result.pingjias.Add(data);
                    }

                }

                // ArrayList.Sort uses the default comparer. All entries are strings, so the lists
                // come out in culture-aware string order.
                result.friendlink.Sort();
                result.searchlink.Sort();
                result.searchkey.Sort();
                result.ipfrom.Sort();
                result.pageurl.Sort();
                result.pingjias.Sort();
            }
            catch (Exception ex)
            {
                Logger.debug("索引数据快速生成错误！", ex);
            }

            return result;
        }

		/// <summary>
        /// 获取邀请信标题
        /// </summary>
        /// <param name="xstSource"></param>
        /// <param name="isLandingPage">是否为落地页</param>
        /// <returns></returns>
        internal static string GetXstIntroTxt(object xstSource,bool isLandingPage)
        {
            try
            {
                if (xstSource != null)
                {
                    string tName = "";
                    if (xstSource.GetType() == typeof(Hashtable))
                        tName = ((Hashtable)xstSource)["title"] != null ? ((Hashtable)xstSource)["title"].ToString() : "";
                    else if (xstSource.GetType() == typeof(JObject))
                        tName = ((JObject)xstSource)["title"] != null ? ((JObject)xstSource)["title"].ToString() : "";

                    if (!string.IsNullOrWhiteSpace(tName))
                    {
                        bool is2 = tName.IndexOf(Language.DisplayMsg_xst_2) != -1;
                        bool is3 = tName.IndexOf(Language.DisplayMsg_xst_3) != -1;
                        bool is7 = tName.IndexOf(Language.DisplayMsg_xst_7) != -1;
                        // Type 7 becomes the landing-page variant only when the caller marks this
                        // as a landing page.
                        bool is7p = is7 && isLandingPage;
                        bool is9 = tName.IndexOf(Language.DisplayMsg_xst_9) != -1;
                        bool is9p = tName.IndexOf(Language.DisplayMsg_xst_9Native) != -1;
                        // Titles that match none of the known types are treated as type 1. Type 11
                        // is only used if none of the earlier types match, because is1 is tested
                        // first.
                        bool is1 = !(is2 || is3 || is7 || is9 || is9p);//为1或4时不筛选
                        bool isT = tName.IndexOf(Language.DisplayMsg_xst_11) != -1;

                        string eName = string.Empty;
                        if (is2) eName = Language.DisplayMsg_xst_2;
                        else if (is3) eName = Language.DisplayMsg_xst_3;
                        else if (is7p) eName = Language.DisplayMsg_xst_7P;
                        else if (is7) eName = Language.DisplayMsg_xst_7;
                        else if (is9) eName = Language.DisplayMsg_xst_9;
                        else if (is9p) eName = Language.DisplayMsg_xst_9Native;
                        else if (is1) eName = Language.DisplayMsg_xst_1;
                        else if (isT) eName = Language.DisplayMsg_xst_11;


                       
                            // Builds an entry of the form "title|type" followed by SplitChar. This
                            // entry is appended after the configured list, and every "thisvalue"
                            // in the result is replaced.
                            string Suffix = tName + "|" + eName + PublicClass.SplitChar;
                            string[] tNs = tName.Split(';');
                            // A null xstList or zdList throws here; the catch turns that into an
                            // empty string.
                            string[] yNs = (isLandingPage == false) ? ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).xstList.ToArray() : ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).zdList.ToArray();
                            if (yNs != null && yNs.Length > 0)
                            {
                                // "thisvalue" is replaced by the text before the first ';' in the
                                // title, or by the whole title if there is no ';'. If the
                                // configured list is empty, an empty string is returned.
                                return (string.Join(PublicClass.SplitChar.ToString(), yNs) + PublicClass.SplitChar + Suffix).Replace("thisvalue", ((tNs.Length > 0) ? tNs[0] : tName));
                            }
                    }
                }

              
            }
            catch
            {
                return string.Empty;
            }
            return string.Empty;
        }

		/// <summary>
        /// 获取CDN地址
        /// </summary>
        /// <returns></returns>
        public static string CdnQurey()
        {
            string result = "";
            // Without a cname the plain HTTP text is returned; otherwise the result is cname + "."
            // + CdnUrl.
            if (!((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).useCname)
                result = Language.DisplayMsg_Http;
            else result = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).cname + "." + Language.CdnUrl;

            return result;
        }

        /// <summary>
        /// message.aspx 聊天窗口类型 1视频;2文件;3语音;6易企秀;7发起人工邀请;10活动活动邀请;11活动悬浮窗
        /// </summary>
        /// <param name="kinds"></param>
        /// <returns></returns>
        public static string CheckChatKindText(string kinds)
        {
            string result = "";
            try
            {
                if (string.IsNullOrWhiteSpace(kinds) || ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatCategoryList == null) return result;

                // Kinds are separated by '|'. Empty segments are skipped, and numbers with no
                // matching category or an empty name add nothing. Example: "1||7" gives
                // "name1,name7".
                string[] Numbers = kinds.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (Numbers.Length == 0) return result;

                for (int i = 0; i < Numbers.Length; i++)
                {
                    string number = Numbers[i];
                    ModSwtChatKindItem item = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatCategoryList.Find(m => m.number == number);
                    string s = item != null ? item.name : null;
                    if (!string.IsNullOrEmpty(s)) result = result + s + ",";
                }

                // Removes the trailing comma left by the loop; if nothing matched, the result
                // stays empty.
                result = result.TrimEnd(',');
            }
            catch (Exception ex)
            {
                Logger.debug("会话来源：kinds：", ex);
            }

            return result;
        }

        /// <summary>
        /// 把字节跳动TG来源类型转换为文本
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static string ConvertByteDanceTGKindToText(string kind)
        {
            string result = "";
            try
            {
                // Null or blank input returns an empty string, not the input itself.
                if (!string.IsNullOrWhiteSpace(kind))
                {
                    string v= kind;

                    // Order matters: the "@" markers are checked before the broader prefixes. A
                    // kind containing both "@qr" and "extension_" is reported as the "@qr" case.
                    // Unknown kinds are returned unchanged.
                    if (v.Contains("@expert"))
                        result = "Chrome插件安装体验二维码";
                    else if (v.Contains("@kaipu"))
                        result = "小程序开谱";
                    else if (v.Contains("@qr"))
                        result = "小程序获取";
                    else if (v.Contains("@share"))
                        result = "小程序分享";
                    else if (v.Contains("@app"))
                        result = "小程序APP插件";
                    else if (v.Contains("@yixiuban"))
                        result = "Chrome插件获取";
                    else if (v.Contains("extension_"))
                        result = "Chrome插件";
                    else if (v.Contains("pc_"))
                        result = "直接打开链接";
                    else if (v.Contains("start_"))
                        result = "启动客户端";
                    else
                        result = kind;
                }
            }
            catch(Exception ex) 
            {
                result = kind;
                Logger.debug("把字节跳动TG来源类型转换为文本错误！", ex);
            }

            return result;
        }

        /// <summary>
        ///     按会话类型取访客和客服的消息数
        /// </summary>
        /// <param name="chatkind"></param>
        public static void ChatKindMsgCount(int chatkind, ref int vwordscount, ref int owordscount)
        {
            int c = chatkind;
            // Only kinds 5, 6 and 7 are handled; any other value leaves both ref counts unchanged.
            switch (c)
            {
                case 5:
                    vwordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.vwords5;
                    owordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.owords5;
                    break;
                case 6:
                    vwordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.vwords6;
                    owordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.owords6;
                    break;
                case 7:
                    vwordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.vwords7;
                    owordscount = ((HistoryRecordInitData)PublicVariable.HistoryRecordInitData).chatmsgCountList.owords7;
                    break;
            }
        }
    }
}
