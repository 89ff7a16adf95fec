using Newtonsoft.Json;

namespace TalleRel.Model
{
    // 表示聊天资料的类
    public class ChatModel
    {
    #region 属性

    /// <summary>
    /// 说话人id
    /// </summary>
    public string Sid { get; set; }

    /// <summary>
    /// 消息编号
    /// </summary>
    public string Tick { get; set; }

        /// <summary>
        /// 消息id
        /// </summary>
        public string Cid { get; set; }   

        /// <summary>
        /// 搜索关键词
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
    public string CreateTime { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public string EndTime { get; set; }

    /// <summary>
    /// ip地址
    /// </summary>
    public string IP { get; set; }

    /// <summary>
    /// ip属地
    /// </summary>
    public string IPMark { get; set; }

    /// <summary>
    /// 上次访客名称
    /// </summary>
    public string LastCustomerName { get; set; }

    /// <summary>
    /// 当前客户名称
    /// </summary>
    public string Nowcusname { get; set; }

    /// <summary>
    /// 对话轨迹
    /// </summary>
    public string Trails { get; set; }

    /// <summary>
    /// 客户消息数量
    /// </summary>
    public int CusMsgCount { get; set; }

    /// <summary>
    /// 访客消息数量
    /// </summary>
    public int VisMsgCount { get; set; }

    /// <summary>
    /// 访问次数
    /// </summary>
    public int VisitCount { get; set; }

    /// <summary>
    /// 系统消息数量
    /// </summary>
    public string Sysmsgcount { get; set; }

    /// <summary>
    /// 移动设备
    /// </summary>
    public string IsMobile { get; set; }

    /// <summary>
    /// 发起访问方式
    /// </summary>
    public string Ots { get; set; }


    /// <summary>
    /// 网站编号
    /// </summary>
    public string Siteid { get; set; }

    /// <summary>
    /// 位置编号
    /// </summary>
    public string Qaid { get; set; }

    /// <summary>
    /// 推送id
    /// </summary>
    public string Pushid { get; set; }

    /// <summary>
    /// 设备品牌
    /// </summary>
    public string Devbrand { get; set; }

    /// <summary>
    /// 来源
    /// </summary>
    public string Source { get; set; }


        #endregion
    }
}
