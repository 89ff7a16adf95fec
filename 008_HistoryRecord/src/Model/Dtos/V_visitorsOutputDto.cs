/*
 * Holds one row of visitor and chat history as a flat set of public settable properties, with no
 * methods and no checks on what is assigned. Most properties carry LocalizedDisplayName, whose
 * named arguments give one caption per language, and some also carry ColumnIgnoreDisplay, so code
 * that reads these attributes by reflection can tell the marked columns from the plain ones.
 * Strings start as null and Int32 values start at 0 until a caller sets them. Dates, times and
 * durations are held as strings, so their format is whatever the filling code writes. The type is
 * partial, so other declarations with this name in the same namespace merge into it at compile
 * time.
 */
using System;
using HistoryRecord.Common;
using HistoryRecord.Common.CustomAttributes;

namespace HistoryRecord.Model.Dtos
{
    public partial class V_visitorsOutputDto
    {
        #region Property

        /// <summary>Ad-platform chat ids and names, the chat session and its platform, read by the Excel export.</summary>
        public string AssistantId { get; set; }
        /// <summary>
        /// UserId has no attribute, unlike the captioned columns further down, so any attribute
        /// lookup on it finds no LocalizedDisplayName; it stays null unless a caller assigns it.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Nothing in the type ties AssistantName to its id or UserName to UserId, so a caller that
        /// sets an id must also set the matching name itself if the two are to agree.
        /// </summary>
        public string AssistantName { get; set; }
        /// <summary>
        /// UserName differs from the lowercase username declared further down only by case; C#
        /// treats them as two separate properties, but lookups by name that ignore case, such as
        /// binders or serializers set that way, may not tell them apart.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// SessionId is a plain string with no format check, so an empty or null value is kept
        /// exactly as given.
        /// </summary>
        public string SessionId { get; set; }
        /// <summary>
        /// WechatType is a string rather than an enum, so whatever set of allowed values exists is
        /// kept by the code that writes it, not by this type.
        /// </summary>
        public string WechatType { get; set; }

        /// <summary>
        /// 上次回访时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "上次回访时间")]
        [ColumnIgnoreDisplay]
        public string revisittime { get; set; }

        /// <summary>
        /// 回访状态
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "回访状态")]
        [ColumnIgnoreDisplay]
        public string revisitstatus { get; set; }

        /// <summary>
        /// 回访失败原因
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "回访失败原因")]
        [ColumnIgnoreDisplay]
        public string revisitfailedreason { get; set; }

        /// <summary>
        /// 本页全选
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "本页全选")]
        [ColumnIgnoreDisplay]
        public string selectrevisit { get; set; }

        /// <summary>
        /// 操作
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "操作", ZhchtName = "OPT", JaName = "OPT", KokrName = "OPT", EnName = "OPT")]
        [ColumnIgnoreDisplay]
        public string opt { get; set; }
        /// <summary>
        /// 编号
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "编号", ZhchtName = "No", JaName = "编号", KokrName = "编号", EnName = "编号")]
        public int id { get; set; }
        /// <summary>
        /// 永久身份
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "永久身份", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string cid { get; set; }
        /// <summary>
        /// 临时身份
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "临时身份", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string sid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "名称", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string cname { get; set; }
        /// <summary>
        /// 备注
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "备注", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string adminnote { get; set; }
        /// <summary>
        /// 对话类型 
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "对话类型", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string chatkind { get; set; }
        /// <summary>
        /// colors is an Int32 captioned "colors" and also marked ColumnIgnoreDisplay, while the
        /// string colornames below carries its own caption; the type does not derive one from the
        /// other, so both must be filled by the caller, and colors reads 0 when unset.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "colors", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public Int32 colors { get; set; }
        /// <summary>
        /// 客人类别 
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "客人类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string colornames { get; set; }
        /// <summary>
        /// IP
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "IP", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string ip { get; set; }
        /// <summary>
        /// 语言类型
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "语言类型", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string lng { get; set; }
        /// <summary>
        /// 操作系统
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "操作系统", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string os { get; set; }
        /// <summary>
        /// 分辨率
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "分辨率", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string resolution { get; set; }
        /// <summary>
        /// 颜色深度
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "颜色深度", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public Int32 monitor { get; set; }
        /// <summary>
        /// 浏览器
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "浏览器", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string browser { get; set; }
        /// <summary>
        /// 首次访问
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "首次访问", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string firstvisit { get; set; }
        /// <summary>
        /// 上次访问时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "上次访问时间", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string lastvisit { get; set; }
        /// <summary>
        /// 之前访问次数
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "之前访问次数", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public Int32 visitcount { get; set; }
        /// <summary>
        /// 之前访问页数
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "之前访问页数", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public Int32 pvcount { get; set; }
        /// <summary>
        /// 对话来源
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "对话来源", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string pageurl { get; set; }
        /// <summary>
        /// 访客评价
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "访客评价", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string pingjia { get; set; }
        /// <summary>
        /// 初始接待客服
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "初始接待客服", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string Operator { get; set; }
        /// <summary>
        /// 参与接待客服
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "参与接待客服", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string Operators { get; set; }
        /// <summary>
        /// 对话时长
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "对话时长", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string timespan { get; set; }
        /// <summary>
        /// 客人讯息数
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "客人讯息数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public Int32 wordscount { get; set; }
        /// <summary>
        /// 客服讯息数
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "客服讯息数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public Int32 owordscount { get; set; }
        /// <summary>
        /// 开始方式
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "开始方式", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string startkind { get; set; }
        /// <summary>
        /// 结束方式
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "结束方式", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string endkind { get; set; }
        /// <summary>
        /// 时区
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "时区", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string timezone { get; set; }
        /// <summary>
        /// 访问来源
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "访问来源", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string refer { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "关键词", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string searchkey { get; set; }
        /// <summary>
        /// 开始访问时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "开始访问时间", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string vtime { get; set; }
        /// <summary>
        /// 浏览器标头
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "浏览器标头", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string useragent { get; set; }
        /// <summary>
        /// IP定位
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "IP定位", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string ipfrom { get; set; }
        /// <summary>
        /// IP说明
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "IP说明", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string ipfrom1 { get; set; }
        /// <summary>
        /// 本次访问页数
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "本次访问页数", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public Int32 cpv { get; set; }
        /// <summary>
        /// 客人说明
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "客人说明", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string explain { get; set; }
        /// <summary>
        /// 开始对话时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "开始对话时间", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string chattime { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "会员名称", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]

        public string username { get; set; }
        /// <summary>
        /// 会员资料
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "会员资料", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string usernote { get; set; }
        /// <summary>
        /// 初次访问网址
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "初次访问网址", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string firstURl { get; set; }
        /// <summary>
        /// 参与邀请客服
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "参与邀请客服", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string Operators1 { get; set; }
        /// <summary>
        /// 对话类别
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "对话类别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string sidkind { get; set; }
        /// <summary>
        /// 经纬度
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "经纬度", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string jdwd { get; set; }
        /// <summary>
        /// 停留时长
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "停留时长", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string staytime { get; set; }
        /// <summary>
        /// 百度推广身份ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广身份ID", ZhchtName = "百度推广身份ID", JaName = "百度推广身份ID", KokrName = "百度推广身份ID", EnName = "百度推广身份ID")]
        [ColumnIgnoreDisplay]
        public string xst_id { get; set; }
        /// <summary>
        /// 百度推广购买词
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广购买词", ZhchtName = "百度推广购买词", JaName = "百度推广购买词", KokrName = "百度推广购买词", EnName = "百度推广购买词")]
        public string xst_buykey { get; set; }
        /// <summary>
        /// 百度推广查询词
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广查询词", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_querykey { get; set; }
        /// <summary>
        /// 百度推广地区
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广地区", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_ragin { get; set; }
        /// <summary>
        /// 百度推广访客可唤醒状态
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广访客可唤醒状态", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_gender { get; set; }
        /// <summary>
        /// 百度访客UID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度访客UID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_age { get; set; }
        /// <summary>
        /// 百度回访信息内容
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度回访信息内容", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_industry { get; set; }
        /// <summary>
        /// 百度推广产品类别
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广产品类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_consumeleve { get; set; }
        /// <summary>
        /// 百度推广来源名称
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广来源名称", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_conscalmenexry { get; set; }
        /// <summary>
        /// 百度推广渠道
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广渠道", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_hobby { get; set; }
        /// <summary>
        /// 访客最后消息时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "访客最后消息时间", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_education { get; set; }
        /// <summary>
        /// 百度推广来源类别
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广来源类别", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_intentionality { get; set; }
        /// <summary>
        /// 百度柠檬爱美物料数据信息
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度柠檬爱美物料数据信息", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_followcontent { get; set; }
        /// <summary>
        /// 未使用
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "未使用", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_jobposition { get; set; }
        /// <summary>
        /// 百度推广来源
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广来源", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_source { get; set; }
        /// <summary>
        /// 百度推广账户ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度推广账户ID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string col1 { get; set; }
        /// <summary>
        /// col2 through col5 carry only ColumnIgnoreDisplay and no LocalizedDisplayName, unlike
        /// col1 above, so a caption lookup on them returns no attribute at all rather than an empty
        /// name.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string col2 { get; set; }
        /// <summary>
        /// col3 has the same attribute set as col2, so code driven by those attributes handles the
        /// two alike; only the property name tells them apart.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string col3 { get; set; }
        /// <summary>
        /// col4 follows the same pattern and stays null until set.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string col4 { get; set; }
        /// <summary>
        /// col5 closes the run of four uncaptioned columns; giving one a caption means adding a
        /// LocalizedDisplayName attribute like the one on col1.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string col5 { get; set; }
        /// <summary>
        /// ipv6 is captioned "IPV6" and not marked ColumnIgnoreDisplay, so it is handled like the
        /// other unmarked columns. It is a separate string from ip above, so deciding which address
        /// goes where is left to the code that writes them.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "IPV6", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string ipv6 { get; set; }
        /// <summary>
        /// 百度关键词ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "百度关键词ID", ZhchtName = "No", JaName = "", KokrName = "", EnName = "")]
        public string xst_keywordid { get; set; }
        /// <summary>
        /// endtime has no caption attribute and is marked ColumnIgnoreDisplay. Like the other time
        /// values it is a string, so comparing it with vtime or chattime needs parsing by the
        /// caller.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string endtime { get; set; }
        /// <summary>
        /// del is a string rather than a bool, so the values it holds follow whatever convention
        /// the writer uses; it carries no caption.
        /// </summary>
        [ColumnIgnoreDisplay]
        public string del { get; set; }
        /// <summary>
        /// 商品消息数量
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "商品消息数量")]
        [ColumnIgnoreDisplay]
        public string NMProductCount { get; set; }
        /// <summary>
        /// 优惠券消息数量
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "优惠券消息数量")]
        [ColumnIgnoreDisplay]
        public string NMCouponCount { get; set; }

        /// <summary>
        /// From score through yiaitao, every property carries a LocalizedDisplayName with all five
        /// language names set to empty strings, together with ColumnIgnoreDisplay. score is the
        /// only Int32 among them and reads 0 when unset.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public Int32 score { get; set; }
        /// <summary>
        /// remarks is separate from adminnote and explain above, and the type copies no text
        /// between them.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string remarks { get; set; }
        /// <summary>
        /// dc is held as a string with the same attribute set as its neighbours in this group.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string dc { get; set; }
        /// <summary>
        /// skey is a string separate from searchkey above, and nothing here links the two.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string skey { get; set; }
        /// <summary>
        /// m0 is held as a string with the same empty captions and ColumnIgnoreDisplay as the rest
        /// of this group.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string m0 { get; set; }
        /// <summary>
        /// m1 has the same attribute set as m0, so attribute-driven code handles the two alike.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string m1 { get; set; }

        /// <summary>
        /// p1 is a string with the same empty captions and ColumnIgnoreDisplay as its neighbours.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string p1 { get; set; }

        /// <summary>
        /// r1 follows the same pattern as p1 and stays null until set.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string r1 { get; set; }

        /// <summary>
        /// siteid is a string, so a numeric id is stored as text and any comparison with other site
        /// keys is a string comparison.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string siteid { get; set; }
        /// <summary>
        /// yiaitao is the last of the group with empty captions; the extendfield properties that
        /// follow mostly carry non-empty Chinese captions.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string yiaitao { get; set; }
        /// <summary>
        /// extendfield1 and extendfield2 get Chinese captions naming an ad platform's promotion
        /// type and source page title, and neither is marked ColumnIgnoreDisplay. Because the
        /// property names are generic, the caption is the only thing in this type that says what
        /// each slot holds.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音推广类别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield1 { get; set; }
        /// <summary>
        /// extendfield2 accepts a page title of any length and any content, as does every other
        /// string here.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "头条抖音来源页面标题", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield2 { get; set; }
        /// <summary>
        /// extendfield3 has a caption about identifying a third-party visitor source but is also
        /// marked ColumnIgnoreDisplay, so having a caption does not by itself decide whether a
        /// column is marked.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "第三方访客来源识别标志", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string extendfield3 { get; set; }
        /// <summary>
        /// 搜狗推广查询词
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "搜狗推广查询词", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield4 { get; set; }
        /// <summary>
        /// extendfield5 holds the purchased promotion keyword according to its caption and pairs
        /// with the query word in extendfield4, but nothing here links the two values.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "搜狗推广购买词", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield5 { get; set; }
        /// <summary>
        /// extendfield6, the promotion channel per its caption, is marked ColumnIgnoreDisplay,
        /// while its neighbours extendfield4, 5 and 7 are not.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "搜狗推广渠道", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string extendfield6 { get; set; }
        /// <summary>
        /// extendfield7 holds an account id as a string, so leading zeros or non-numeric ids are
        /// kept unchanged.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "搜狗推广账户ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield7 { get; set; }

        /// <summary>
        /// extendfield8's caption names a promotion region; it is a free string with no fixed list
        /// of regions.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "搜狗推广区域", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield8 { get; set; }
        /// <summary>
        /// extendfield9 holds the keyword identifier named in its caption, stored as text like the
        /// other ids in this type.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "搜狗推广关键词标识", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield9 { get; set; }
        /// <summary>
        /// 客服首次响应时间
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "客服首次响应时间", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield10 { get; set; }
        /// <summary>
        /// 推广来源名称
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "推广来源名称", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield11 { get; set; }
        /// <summary>
        /// 搜狗访客身份ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "搜狗访客身份ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield12 { get; set; }
        /// <summary>
        /// 搜狗访客会话ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "搜狗访客会话ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string extendfield13 { get; set; }
        /// <summary>
        /// extendfield14 and extendfield15 carry empty captions and ColumnIgnoreDisplay, the same
        /// pattern as the group from score to yiaitao.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string extendfield14 { get; set; }
        /// <summary>
        /// extendfield15 has the same attribute set as extendfield14, and both stay null until set.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string extendfield15 { get; set; }
        /// <summary>
        /// 头条抖音访客ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音访客ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield1 { get; set; }
        /// <summary>
        /// xst_extendfield2 carries empty captions and ColumnIgnoreDisplay, while its neighbours
        /// xst_extendfield1 and xst_extendfield3 carry captions and are not marked.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_extendfield2 { get; set; }
        /// <summary>
        /// 头条抖音访客昵称
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音访客昵称", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield3 { get; set; }
        /// <summary>
        /// xst_extendfield4 likewise has empty captions and ColumnIgnoreDisplay within an otherwise
        /// captioned run. Since the numbered names do not follow the captions, each slot's meaning
        /// comes only from its attribute.
        /// </summary>
        [LocalizedDisplayName(ZhcnName = "", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        [ColumnIgnoreDisplay]
        public string xst_extendfield4 { get; set; }
        /// <summary>
        /// 头条抖音访客性别
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音访客性别", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield5 { get; set; }
        /// <summary>
        /// 头条抖音访客头像
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音访客头像", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield6 { get; set; }
        /// <summary>
        /// 头条抖音咨询页ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音咨询页ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield7 { get; set; }
        /// <summary>
        /// 头条抖音广告主ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音广告主ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield8 { get; set; }
        /// <summary>
        /// 头条抖音创意ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音创意ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield9 { get; set; }
        /// <summary>
        /// 头条抖音广告计划ID
        /// </summary>	 
        [LocalizedDisplayName(ZhcnName = "头条抖音广告计划ID", ZhchtName = "", JaName = "", KokrName = "", EnName = "")]
        public string xst_extendfield10 { get; set; }

        #endregion
    }
}
