/*
 * Holds one visitor and chat row as plain auto-properties with no logic, so nothing here fills,
 * checks or converts any value. The attributes carry the presentation data instead:
 * LocalizedDisplayName sets a caption for each language through ZhcnName, ZhchtName, JaName,
 * KokrName and EnName, and ColumnIgnoreDisplay is placed on a subset of the properties. Whoever
 * fills an instance decides the text format of every string value. Unset string properties stay
 * null and unset int properties stay 0, so a reader cannot tell a real zero count from a value
 * that was never set.
 */
using HistoryRecord.Common.CustomAttributes;
using System;
namespace HistoryRecord.Model.Dtos
{
    public class V_visitorsOutputDto_default
    {
        /// <summary>
        /// revisittime, revisitstatus and revisitfailedreason all carry ColumnIgnoreDisplay and a
        /// Simplified Chinese caption only. They are strings, so a time or a status arrives in
        /// whatever text form the filler produces.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "上次回访时间")]
        public string revisittime { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "回访状态")]
        public string revisitstatus { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "回访失败原因")]
        public string revisitfailedreason { get; set; }

        /// <summary>
        /// The caption here is a select-all-on-this-page label, but the property is a string like
        /// the others, so any selection state must be written as text by the code that sets it.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "本页全选")]
        public string selectrevisit { get; set; }

        /// <summary>
        /// The Simplified Chinese caption differs from the OPT caption given for all four other
        /// languages. This property carries ColumnIgnoreDisplay like the revisit fields above it.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "操作", ZhchtName = "OPT", JaName = "OPT", KokrName = "OPT", EnName = "OPT")]
        public string opt { get; set; }

        /// <summary>
        /// id is an int, so an instance built without setting it reports 0 rather than null.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "编号", ZhchtName = "No", JaName = "编号", KokrName = "编号", EnName = "编号")]
        public int id { get; set; }

        /// <summary>
        /// From cid onward most captions set a real ZhcnName, put No in ZhchtName and leave the
        /// rest as written, so any language other than Simplified Chinese gets exactly those
        /// literal values.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "永久身份", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string cid { get; set; }

        [LocalizedDisplayName(ZhcnName = "临时身份", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string sid { get; set; }

        [LocalizedDisplayName(ZhcnName = "名称", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string cname { get; set; }

        [LocalizedDisplayName(ZhcnName = "备注", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string adminnote { get; set; }

        [LocalizedDisplayName(ZhcnName = "对话类型", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string chatkind { get; set; }

        /// <summary>
        /// colors holds a number and colornames holds separate text, and nothing in this class
        /// keeps the two consistent. Code that fills one has to set the other as well, and only
        /// colors carries ColumnIgnoreDisplay.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "colors", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public int colors { get; set; }

        [LocalizedDisplayName(ZhcnName = "客人类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string colornames { get; set; }

        /// <summary>
        /// ip is independent of ipv6 further down; an instance can hold either, both or neither.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "IP", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string ip { get; set; }

        [LocalizedDisplayName(ZhcnName = "语言类型", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string lng { get; set; }

        [LocalizedDisplayName(ZhcnName = "操作系统", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string os { get; set; }

        [LocalizedDisplayName(ZhcnName = "分辨率", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string resolution { get; set; }

        /// <summary>
        /// The caption describes colour depth, and the value is an int, so it is 0 whenever it is
        /// not set.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "颜色深度", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public int monitor { get; set; }

        [LocalizedDisplayName(ZhcnName = "浏览器", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string browser { get; set; }

        /// <summary>
        /// firstvisit, lastvisit, vtime and chattime hold times as strings. Comparing or sorting
        /// them works character by character, which puts them in time order only if every value
        /// uses the same fixed-width format.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "首次访问", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string firstvisit { get; set; }

        [LocalizedDisplayName(ZhcnName = "上次访问时间", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string lastvisit { get; set; }

        /// <summary>
        /// visitcount and pvcount are labelled as counts from earlier visits, while cpv further
        /// down holds pages for this visit. Keep the two kinds of count apart when filling them.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "之前访问次数", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public int visitcount { get; set; }

        [LocalizedDisplayName(ZhcnName = "之前访问页数", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public int pvcount { get; set; }

        [LocalizedDisplayName(ZhcnName = "对话来源", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string pageurl { get; set; }

        [LocalizedDisplayName(ZhcnName = "访客评价", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string pingjia { get; set; }

        [LocalizedDisplayName(ZhcnName = "初始接待客服", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string Operator { get; set; }

        [LocalizedDisplayName(ZhcnName = "参与接待客服", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string Operators { get; set; }

        /// <summary>
        /// timespan is a string rather than a System.TimeSpan, so any duration arithmetic needs
        /// parsing by the caller first.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "对话时长", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string timespan { get; set; }

        /// <summary>
        /// wordscount is captioned as the visitor's message count and owordscount as the agent's.
        /// Both are ints that default to 0.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "客人讯息数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public int wordscount { get; set; }

        [LocalizedDisplayName(ZhcnName = "客服讯息数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public int owordscount { get; set; }

        [LocalizedDisplayName(ZhcnName = "开始方式", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string startkind { get; set; }

        [LocalizedDisplayName(ZhcnName = "结束方式", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string endkind { get; set; }

        [LocalizedDisplayName(ZhcnName = "时区", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string timezone { get; set; }

        [LocalizedDisplayName(ZhcnName = "访问来源", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string refer { get; set; }

        [LocalizedDisplayName(ZhcnName = "关键词", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string searchkey { get; set; }

        [LocalizedDisplayName(ZhcnName = "开始访问时间", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string vtime { get; set; }

        [LocalizedDisplayName(ZhcnName = "浏览器标头", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string useragent { get; set; }

        /// <summary>
        /// ipfrom and ipfrom1 are captioned as the IP location and the IP description. They are
        /// separate strings with no link between them here.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "IP定位", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string ipfrom { get; set; }

        [LocalizedDisplayName(ZhcnName = "IP说明", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string ipfrom1 { get; set; }

        /// <summary>
        /// cpv counts pages in the current visit, unlike pvcount, which counts pages from previous
        /// visits.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "本次访问页数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public int cpv { get; set; }

        [LocalizedDisplayName(ZhcnName = "客人说明", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string explain { get; set; }

        [LocalizedDisplayName(ZhcnName = "开始对话时间", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string chattime { get; set; }

        [LocalizedDisplayName(ZhcnName = "会员名称", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string username { get; set; }

        [LocalizedDisplayName(ZhcnName = "会员资料", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string usernote { get; set; }

        [LocalizedDisplayName(ZhcnName = "初次访问网址", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string firstURl { get; set; }

        /// <summary>
        /// Operators1 is captioned as the agents who took part in the invitation, which is distinct
        /// from Operators above, the agents who took part in the reception.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "参与邀请客服", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string Operators1 { get; set; }

        [LocalizedDisplayName(ZhcnName = "对话类别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string sidkind { get; set; }

        [LocalizedDisplayName(ZhcnName = "经纬度", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string jdwd { get; set; }

        [LocalizedDisplayName(ZhcnName = "停留时长", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string staytime { get; set; }

        /// <summary>
        /// xst_id and xst_buykey are the only properties whose five captions all repeat the
        /// Simplified Chinese text.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "百度推广身份ID", ZhchtName = "百度推广身份ID", JaName = "百度推广身份ID", KokrName = "百度推广身份ID", EnName = "百度推广身份ID")]
        public string xst_id { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广购买词", ZhchtName = "百度推广购买词", JaName = "百度推广购买词", KokrName = "百度推广购买词", EnName = "百度推广购买词")]
        public string xst_buykey { get; set; }

        /// <summary>
        /// From xst_querykey on, several properties use String. It is the same System.String type
        /// as string, so the mix of spellings changes nothing.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "百度推广查询词", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_querykey { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广地区", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_ragin { get; set; }

        /// <summary>
        /// The captions on xst_gender and xst_age describe a wake-up status and a visitor UID
        /// rather than the words in their names. Go by the caption to know what value belongs here.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "百度推广访客可唤醒状态", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_gender { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度访客UID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_age { get; set; }

        /// <summary>
        /// xst_industry carries ColumnIgnoreDisplay, unlike its neighbours in the xst_ group, so
        /// only this one in that stretch is marked that way.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "百度推广行业", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_industry { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广产品类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_consumeleve { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广来源名称", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_conscalmenexry { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广渠道", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_hobby { get; set; }

        /// <summary>
        /// The caption on xst_education is the visitor's last message time, although the name
        /// suggests otherwise. The value is a string, so its time format is set by the filler.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "访客最后消息时间", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_education { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广来源类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_intentionality { get; set; }

        /// <summary>
        /// xst_followcontent and xst_jobposition both carry ColumnIgnoreDisplay in addition to
        /// their captions.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "百度柠檬爱美物料信息", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_followcontent { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "百度推广职位", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_jobposition { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度推广来源", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public String xst_source { get; set; }

        /// <summary>
        /// col1 has a caption as a promotion account ID. col2 to col5 below have no caption.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "百度推广账户ID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string col1 { get; set; }

        /// <summary>
        /// col2 to col5 carry ColumnIgnoreDisplay but no LocalizedDisplayName, so any reflection
        /// lookup for that attribute on them returns nothing.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string col2 { get; set; }

        [ColumnIgnoreDisplay]
        public string col3 { get; set; }

        [ColumnIgnoreDisplay]
        public string col4 { get; set; }

        [ColumnIgnoreDisplay]
        public string col5 { get; set; }

        /// <summary>
        /// ipv6 is a separate string from ip; neither one is derived from the other in this class.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "IPV6", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string ipv6 { get; set; }

        [LocalizedDisplayName(ZhcnName = "百度关键词ID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_keywordid { get; set; }

        /// <summary>
        /// endtime and del carry ColumnIgnoreDisplay only and have no caption attribute, like col2
        /// to col5.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string endtime { get; set; }

        [ColumnIgnoreDisplay]
        public string del { get; set; }

        /// <summary>
        /// NMProductCount and NMCouponCount are counts stored as strings, unlike the int message
        /// counts above. Numeric use needs parsing, and an unset value is null, not 0.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "商品消息数量")]
        public string NMProductCount { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "优惠券消息数量")]
        public string NMCouponCount { get; set; }

        /// <summary>
        /// score through yiaitao all carry ColumnIgnoreDisplay with the five captions set to empty
        /// strings. score is the only int among them.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public int score { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string remarks { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string dc { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string skey { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string m0 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string m1 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string p1 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string r1 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string siteid { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string yiaitao { get; set; }

        /// <summary>
        /// extendfield1 and extendfield2 are the only extendfield properties without
        /// ColumnIgnoreDisplay. Each has a caption for a short-video platform's promotion type and
        /// source page title.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音推广类别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield1 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音来源页面标题", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield2 { get; set; }

        /// <summary>
        /// extendfield3 to extendfield15 all carry ColumnIgnoreDisplay with the five captions set
        /// to empty strings, so none of them has display text of its own.
        /// </summary>
        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield3 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield4 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield5 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield6 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield7 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield8 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield9 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield10 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield11 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield12 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield13 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield14 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield15 { get; set; }

        /// <summary>
        /// In the xst_extendfield group, only xst_extendfield2 and xst_extendfield4 carry
        /// ColumnIgnoreDisplay. The rest have Simplified Chinese captions for visitor and
        /// advertising identifiers.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音访客ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield1 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield2 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音访客昵称", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield3 { get; set; }

        [ColumnIgnoreDisplay]
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield4 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音访客性别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield5 { get; set; }

        /// <summary>
        /// xst_extendfield6 is captioned as the visitor's avatar but is stored as a plain string
        /// like the other identifiers in this group.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音访客头像", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield6 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音咨询页ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield7 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音广告主ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield8 { get; set; }

        [LocalizedDisplayName(ZhcnName = "头条抖音创意ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield9 { get; set; }

        /// <summary>
        /// xst_extendfield10 closes the class; a new column added after it needs its own
        /// LocalizedDisplayName, since the captions above apply only to their own properties.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音广告计划ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public String xst_extendfield10 { get; set; }
    }
}
