/*
 * Carries one chat-record search as a single value holding many criteria: operator account lists,
 * visitor and page attributes, minimum/maximum ranges for message counts and response times, and
 * source fields for each channel. It is a struct, so assigning it or passing it by value copies
 * every member. A method that fills in criteria must therefore take it by ref or return it, or the
 * caller never sees the changes. In a default instance every string is null, every int is 0 and
 * every bool is false.
 */
namespace SolteTro.LR
{
    /// <summary>
    /// No constructor or validation is declared. Whichever code reads these members decides which
    /// ones count as set and how they combine.
    /// </summary>
    public struct RecordsSearch
    {
        public int chatkind;//全部，机器人，客服，访客
        public string theoperator;//当前搜索的客服账号
        public string operators;//所有的相关的客服账号列表(如果是客服账号，则为自己)
        public string operatorsAll;//所有的客服账号，搜索记录时，搜索条件如果是客服账号，不限于当前账号，而是限于同公司组的所有账号
        public string ioperators;//排除系统账号的所有相关客服账号(如果是客服账号，则为空)
        public string searchlink;//搜索引擎
        public string searchkey;//搜索关键词
        public string friendlink;//来路(站外/站内)
        public string pageurl;//登陆页面
        public string lng;//语言
        public string color;//屏幕颜色
        public string colorname;//屏幕颜色
        public string colortype;//屏幕颜色
        public string pingjia;//会话评价
        public int del;
        public string ReceiveChatType;
        public int ChatState;
        /// <summary>
        /// Each Min/Max pair from here to AverageResponseTime_Max is stored as text, not as a
        /// number. Parsing, treating empty text as no limit and checking that Min does not exceed
        /// Max are all left to the reader of the struct.
        /// </summary>
        public string VisitorMsgCount_Min;
        public string VisitorMsgCount_Max;
        public string CSMsgAllCount_Min;
        public string CSMsgAllCount_Max;
        public string CSMsgCount_Min; //最小客服消息数
        public string CSMsgCount_Max; //最大客服消息数
        public string QudaoRobotMsgCount_Min;
        public string QudaoRobotMsgCount_Max;
        public string SWTRobotMsgCount_Min;
        public string SWTRobotMsgCount_Max;
        public string TGRobotMsgCount_Min;
        public string TGRobotMsgCount_Max;
        public string CSFirstResponseTime_Min;
        public string CSFirstResponseTime_Max;
        public string AverageResponseTime_Min;
        public string AverageResponseTime_Max;
        public string words; //由前端生成的查询条件
        public string SystemMsg;
        public int ContactType;
        public string VisitorContactTypeNew;
        public string cname; //访客姓名
        public string explain; //公司名称
        public string useragent; //访问方式
        public string track; //访客扩展量之当前被来访网址
        public string ReferTrack; //访客扩展量之当前被来访网址的来源页面网址
        public string firsttrack;//FirstTrackValue(初次访问地址(网址))
        public string info;//访客扩展量之最新输入内容
        public int sidkind;
        public string resolution; //屏幕分辨率
        public string SessionID; //SessionID
        public string VisitorSpecks_ChannelChatID;
        public string ipfrom;//城市ID
        public int startkind;
        public int endkind;
        public int ExtChat;
        public string visitormsg_searchlink;//推荐搜索引擎名字
        public string visitormsg_friendlink;//推荐外部链接来源
        public string visitormsg_pageurl;//推荐登陆页面
        public string visitormsg_searchkey;//搜索关键词
        public string visitormsg_ChannelChatID;//渠道ChatID
        public string visitormsg_ChannelName;//渠道名称
        public string visitormsg_ChannelQueryWord;//渠道之查询词ChannelQueryWord
        public string visitormsg_ChannelBuyWord;//渠道之购买词ChannelBuyWord
        public string visitormsg_ChannelAduserID;//渠道之推广单元ChannelAduserID
        public string visitormsg_ChannelKeyWordID;//渠道之关键词ChannelKeyWordID
        /// <summary>
        /// From here through tecentTGSourceName the members are auto-properties instead of fields.
        /// They still hold plain string values and are null until assigned.
        /// </summary>
        public string sgTGSkey { get; set; }
        public string sgTGBkey { get; set; }
        public string sgTGZHID { get; set; }
        public string sgTGRegion { get; set; }
        public string sgTGKeyMark { get; set; }
        public string sgTGSourceName { get; set; }
        public string ttKind { get; set; }
        public string ttZixunId { get; set; }
        public string ttAdId { get; set; }
        public string ttCyId { get; set; }
        public string ttProjectId { get; set; }
        public string smTGSkey { get; set; }
        public string smTGBkey { get; set; }
        public string smTGRegion { get; set; }
        public string smTGChannelName { get; set; }
        public string smTGSourceName { get; set; }
        public string tecentTGSkey { get; set; }
        public string tecentTGBkey { get; set; }
        public string tecentTGZHID { get; set; }
        public string tecentTGChannelName { get; set; }
        public string tecentTGKeyMark { get; set; }
        public string tecentTGSourceName { get; set; }
        /// <summary>
        /// Both flags default to false. A search that never sets them applies neither restriction.
        /// </summary>
        public bool OnlyShowXST;//是否只显示灵迎接待的会话
        public bool XSTHasBaiduLingYinCallBackUrlInfo;//是否显示需要销售通灵迎回访【索要百度灵银回访Url任务】的会话
        public string XSTID; //灵迎销售通[商务通id]
        public string XSTBuyKey; //灵迎销售通[购买词](如：买鲜花)
        public string XSTRegion; //灵迎销售通[地域](市区地域)
        public string XSTConscalmenexry; //灵迎销售通[星座]
        public string XSTHobby; //灵迎销售通[兴趣爱好]
        public string XSTQueryKey; //灵迎销售通[点击的查询词](如：鲜花 专卖)
        /// <summary>
        /// A default instance holds 0 here. An unset gender cannot be told apart from an explicit
        /// 0.
        /// </summary>
        public int XSTGender; //灵迎销售通[性别]
        public string XSTGeneralizeId; //灵迎销售通[生意参谋曝光接口访问的推广渠道id值](如果来自生意参谋曝光接口)
        public string XSTUid; //灵迎销售通[唯一访客标识]
        public string XstProductType;//灵迎销售通[产品方案类型]
        public string XstSourceType;
        /// <summary>
        /// The three card flags also default to false. A caller must set them to true to ask for
        /// sessions whose messages contain those cards.
        /// </summary>
        public bool CSMsgContainGoods;//是否含有正确的商品卡片
        public bool CSMsgContainCoupons;//是否含有正确的优惠券卡片
        public bool CSMsgContainAnLis;//是否含有正确的AnLis卡片
        public string XstKeywordID;//灵迎销售通-关键词ID
        public string BaiduRobotChatType;//百度机器人渠道会话性质
        public string QuDao360_QueryKey;
        public string QuDao360_BuyKey;
        public string QuDao360_Region;//Region(Value)(如：江苏-苏州)
        public string QuDao360_KeywordID;
        public string QuDao360_SourceName;
        /// <summary>
        /// Within the QuDao360 group this is the only auto-property. Its neighbours are public
        /// fields, but each one holds its value the same way.
        /// </summary>
        public string QuDao360_AduserID { get; set; }
        public string QuDao360_UID;
        public string QuDao360_RobotChatType;
    }
}
