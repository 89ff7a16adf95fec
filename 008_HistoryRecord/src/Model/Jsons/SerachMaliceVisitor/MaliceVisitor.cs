namespace HistoryRecord.Model.Jsons.SerachMaliceVisitor
{
    /// <summary>
    /// API接口-查询恶意访客-获取所有数据
    /// </summary>
    public class MaliceVisitor
    {
        /// <summary>
        ///  目标id
        /// </summary>
        public string m0 { get; set; }

        /// <summary>
        /// 频道Id
        /// </summary>
        public string m1 { get; set; }

        /// <summary>
        ///  对话ID
        /// </summary>
        public string p1 { get; set; }

        /// <summary>
        ///  匹配原因
        /// </summary>
        public string r1 { get; set; }

        /// <summary>
        ///  目标ID
        /// </summary>
        public string siteid { get; set; }

        /// <summary>
        ///  易爱淘
        /// </summary>
        public string yiaitao { get; set; }

        /// <summary>
        ///  京东微动
        /// </summary>
        public string jdwd { get; set; }

        /// <summary>
        ///  手淘ID
        /// </summary>
        public string xst_id { get; set; }

        /// <summary>
        ///  有意向
        /// </summary>
        public string xst_buykey { get; set; }

        /// <summary>
        ///  想咨询的问题
        /// </summary>
        public string xst_querykey { get; set; }

        /// <summary>
        ///  地域
        /// </summary>
        public string xst_ragin { get; set; }

        /// <summary>
        ///  性别
        /// </summary>
        public string xst_gender { get; set; }

        /// <summary>
        ///  年龄
        /// </summary>
        public string xst_age { get; set; }

        /// <summary>
        ///  行业
        /// </summary>
        public string xst_industry { get; set; }

        /// <summary>
        ///  消费水平
        /// </summary>
        public string xst_consumeleve { get; set; }

        /// <summary>
        ///  星座
        /// </summary>
        public string xst_conscalmenexry { get; set; }

        /// <summary>
        ///  兴趣爱好
        /// </summary>
        public string xst_hobby { get; set; }

        /// <summary>
        ///  文化程度
        /// </summary>
        public string xst_education { get; set; }

        /// <summary>
        ///  购买意向
        /// </summary>
        public string xst_intentionality { get; set; }

        /// <summary>
        ///  跟进内容
        /// </summary>
        public string xst_followcontent { get; set; }

        /// <summary>
        ///  工作职位
        /// </summary>
        public string xst_jobposition { get; set; }

        /// <summary>
        ///  渠道来源
        /// </summary>
        public string xst_source { get; set; }

        /// <summary>
        ///  来访类型
        /// </summary>
        public string sidkind { get; set; }

        /// <summary>
        ///  对话备注
        /// </summary>
        public string remarks { get; set; }

        /// <summary>
        ///  客服备注
        /// </summary>
        public string Operators1 { get; set; }

        /// <summary>
        ///  停留时间
        /// </summary>
        public string staytime { get; set; }

        /// <summary>
        ///  长标记
        /// </summary>
        public string dc { get; set; }

        /// <summary>
        ///  短标记
        /// </summary>
        public string skey { get; set; }

        /// <summary>
        /// 评价分数
        /// </summary>
        public int? score { get; set; }


        /// <summary>
        /// 来源Url
        /// </summary>
        public string firstURl { get; set; }


        /// <summary>
        /// 恶意访客数量
        /// </summary>
        public int MaliceVisitcount { set; get; }



        #region MyRegion

        /// <summary>
        /// 表中主键ID，不和表中通用
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 访客ID
        /// </summary>
        public string cid { get; set; }

        /// <summary>
        /// 会话ID
        /// </summary>
        public string sid { get; set; }

        /// <summary>
        /// 访问名字
        /// </summary>
        public string cname { get; set; }

        /// <summary>
        /// 留言内容
        /// </summary>
        public string adminnote { get; set; }

        /// <summary>
        /// 会话类型
        /// </summary>
        public int? chatkind { get; set; }

        /// <summary>
        /// 标记
        /// </summary>
        public int? colors { get; set; }

        /// <summary>
        /// 标记颜色名
        /// </summary>
        public string colornames { get; set; }

        /// <summary>
        /// 访客IP
        /// </summary>
        public string ip { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string ipfrom { get; set; }

        /// <summary>
        /// IP地址1
        /// </summary>
        public string ipfrom1 { get; set; }

        /// <summary>
        /// 经纬度
        /// </summary>
        public string lng { get; set; }

        /// <summary>
        /// 访客操作系统
        /// </summary>
        public string os { get; set; }

        /// <summary>
        /// 屏幕分辨率
        /// </summary>
        public string resolution { get; set; }

        /// <summary>
        /// 是否24小时
        /// </summary>
        public int? monitor { get; set; }

        /// <summary>
        /// 浏览器名
        /// </summary>
        public string browser { get; set; }

        /// <summary>
        /// 首次访问时间
        /// </summary>
        public string firstvisit { get; set; }

        /// <summary>
        /// 最后访问时间
        /// </summary>
        public string lastvisit { get; set; }

        /// <summary>
        /// 访客次数
        /// </summary>
        public int? visitcount { get; set; }

        /// <summary>
        /// 浏览记录
        /// </summary>
        public int? pvcount { get; set; }

        /// <summary>
        /// 时区
        /// </summary>
        public string timezone { get; set; }

        /// <summary>
        /// 来源URL
        /// </summary>
        public string refer { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string searchkey { get; set; }

        /// <summary>
        /// 用户代理
        /// </summary>
        public string useragent { get; set; }

        /// <summary>
        /// 对话发生的时间
        /// </summary>
        public System.DateTime? vtime { get; set; }

        /// <summary>
        /// 客户端对应的页面浏览记录数量
        /// </summary>
        public int? cpv { get; set; }

        /// <summary>
        /// 留言说明内容
        /// </summary>
        public string explain { get; set; }

        /// <summary>
        /// 客服名称
        /// </summary>
        public string username { get; set; }

        /// <summary>
        /// 留言标记
        /// </summary>
        public int? notekind { get; set; }

        /// <summary>
        /// 留言发生时间
        /// </summary>
        public string endtime { get; set; }

        /// <summary>
        /// 当前接待客服
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 客服name
        /// </summary>
        public string Operators { get; set; }

        /// <summary>
        /// 在线时长
        /// </summary>
        public int? timespan { get; set; }

        /// <summary>
        /// 访客输入字数
        /// </summary>
        public int? wordscount { get; set; }

        /// <summary>
        /// 客服输入字数
        /// </summary>
        public int? owordscount { get; set; }

        /// <summary>
        /// 访客所在URL
        /// </summary>
        public string pageurl { get; set; }

        /// <summary>
        /// 会话满意度评价
        /// </summary>
        public string pingjia { get; set; }

        /// <summary>
        /// 访客开始对话方式
        /// 0-未留言
        /// 1-留言
        /// 2-电话
        /// 3-邮件
        /// 4-短信
        /// 5-微信
        /// </summary>
        public int? startkind { get; set; }

        /// <summary>
        /// 访客最后对话方式 0-未留言, 1-留言, 2-电话, 3-邮件, 4-短信, 5-微信
        /// </summary>
        public int? endkind { get; set; }

        /// <summary>
        /// 对话时间
        /// </summary>
        public string chattime { get; set; }

        /// <summary>
        /// 服务器类型 0-正常数据 1-测试 2-BuildIn外部调试数据
        /// </summary>
        public int? ServerKind { get; set; }

        /// <summary>
        /// 最近一次留言客服姓名 
        /// </summary>
        public string lastoperator { get; set; }

        #endregion MyRegion




    }
}
