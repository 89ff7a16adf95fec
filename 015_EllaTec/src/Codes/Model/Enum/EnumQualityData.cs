using System;

namespace EllaTec.Codes.Model.Enum
{
    /// <summary>
    /// 客户端设置类型
    /// </summary>
    public enum EnumAppConfigNodeType
    {
        /// <summary>
        /// 网站设置
        /// </summary>
        Site = 0,

        /// <summary>
        /// 会话过滤
        /// </summary>
        SessionFilter = 1,

        /// <summary>
        /// 系统参数设置
        /// </summary>
        SystemParaSetting = 2,

        /// <summary>
        /// 提醒
        /// </summary>
        Remind = 3,

        /// <summary>
        /// 快捷回复
        /// </summary>
        ChatInputSetting = 4,

        /// <summary>
        /// 历史记录
        /// </summary>
        HistoryChatType = 5,

        /// <summary>
        /// 其他
        /// </summary>
        Others = 6,
    }

    /// <summary>
    /// BDTG来源类型
    /// </summary>
    public enum EnumBdtgSourceType
    {
        /// <summary>
        /// Swt is 0, so an unset source type reads as Swt.
        /// </summary>
        Swt = 0,
        ZhiNengZiXun = 1,
        NewZhiNengZiXun = 2,
        BaiduBox = 3
    }

    /// <summary>
    /// BDTG邀请类型
    /// </summary>
    public enum EnumBdtgInviteKind
    {
        /// <summary>
        /// No member is 0, so default(EnumBdtgInviteKind) is not a named kind.
        /// </summary>
        QuickInvite = 1,
        CustomizeInvite = 2
    }

    /// <summary>
    /// 发送Tg机器人步骤
    /// </summary>
    public enum EnumSendTGRobotStepType
    {
        /// <summary>
        /// Values rise 0 to 3 in declaration order. Code that compares steps numerically depends on
        /// keeping that order.
        /// </summary>
        KaiChangBai = 0,
        XinXiCaiJi = 1,
        GetPhone = 2,
        PhoneObtained = 3
    }

    /// <summary>
    /// 消息来源 0=系统消息 1=访客消息 2=客服消息 3=轨迹消息 4=评价信息 5=访客留言电话 6=访客留言 
    /// 7=访客信息采集 8=表单系统消息
    /// </summary>
    public enum EnumMsgSource
    {
        /// <summary>
        /// 系统消息
        /// </summary>
        System = 0,

        /// <summary>
        /// 访客消息
        /// </summary>
        Visitor = 1,

        /// <summary>
        /// 客服消息
        /// </summary>
        Operator = 2,

        /// <summary>
        /// 轨迹消息
        /// </summary>
        Track = 3,

        /// <summary>
        /// 评价信息
        /// </summary>
        Evaluate = 4,

        /// <summary>
        /// 访客留言电话
        /// </summary>
        LeaveTelephone = 5,

        /// <summary>
        /// 访客留言
        /// </summary>
        LeaveMsg = 6,

        /// <summary>
        /// 访客信息采集
        /// </summary>
        VisotorInfoCaiji = 7,

        /// <summary>
        /// 表单系统消息
        /// </summary>
        FormSystem = 8
    }

    /// <summary>
    /// 快捷键设置
    /// </summary>
    public enum EnumHotKeyType
    {
        /// <summary>
        /// 截屏
        /// </summary>
        ScreenShot = 500,

        /// <summary>
        /// 强制会话
        /// </summary>
        ForceChat = 600,

        /// <summary>
        /// 快速查询访客
        /// </summary>
        QuickQueryVisitor = 700,

        /// <summary>
        /// 快速查询访客(下一个)
        /// </summary>
        QuickQueryVisitorNext = 701,

        /// <summary>
        /// 筛选访客
        /// </summary>
        FilterVisitor = 800,

        /// <summary>
        /// 设置为亲
        /// </summary>
        SetFriendly = 900,

        /// <summary>
        /// 设置为OO等待接入
        /// </summary>
        SetOOChat = 1000,

        /// <summary>
        /// 移除屏蔽访客
        /// </summary>
        RemovePingBiVisitor = 1100,

        /// <summary>
        /// 切换页面类型(显示继续会话,非会话,邀请,会话,等待,申请,黑名单)
        /// </summary>
        ChangePageType = 1200,
    }

    /// <summary>
    /// 登陆类型
    /// </summary>
    public enum EnumLoginType
    {
        /// <summary>
        /// 直接登录
        /// </summary>
        DirectLogin = 0,

        /// <summary>
        /// 账户登录
        /// </summary>
        AccountLogin = 1
    }

    /// <summary>
    /// 结束会话类型
    /// </summary>
    public enum EnumEndChatType
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultEndChat = 0,

        /// <summary>
        /// 操作员下线
        /// </summary>
        OperatorEndChat = 1,

        /// <summary>
        /// 黑名单结束会话
        /// </summary>
        BlackListEndCaht = 2
    }

    /// <summary>
    /// 百度模拟消息类型
    /// </summary>
    public enum EnumBdmaMsgType
    {
        /// <summary>
        /// EnumBdmaMsgType, EnumWkbMsgType and EnumLkbMsgType use the same numbers for Text, Image
        /// and Audio. An int cast between them keeps the meaning only while the three stay aligned.
        /// </summary>
        Text = 0,
        Image = 1,
        Audio = 2
    }

    /// <summary>
    /// 旺客帮消息类型
    /// </summary>
    public enum EnumWkbMsgType
    {
        /// <summary>
        /// Must stay numbered like EnumBdmaMsgType and EnumLkbMsgType: Text 0, Image 1, Audio 2.
        /// </summary>
        Text = 0,
        Image = 1,
        Audio = 2
    }

    /// <summary>
    /// 来客吧消息类型
    /// </summary>
    public enum EnumLkbMsgType
    {
        /// <summary>
        /// Must stay numbered like EnumBdmaMsgType and EnumWkbMsgType: Text 0, Image 1, Audio 2.
        /// </summary>
        Text = 0,
        Image = 1,
        Audio = 2
    }

    /// <summary>
    /// 对话类型
    /// </summary>
    public enum ChatKind
    {
        /// <summary>
        /// Values 0 to 10 are explicit. 未分类 is 0 and is therefore the default for an unset field.
        /// </summary>
        未分类 = 0,
        仅访问 = 1,
        客服未接受 = 2,
        客服无讯息 = 3,
        客人无讯息 = 4,
        一般对话 = 5,
        较好对话 = 6,
        极佳对话 = 7,
        内部对话 = 8,
        已删除对话 = 9,
        有效对话 = 10
    }

    /// <summary>
    /// 授权码
    /// </summary>
    public enum EnumAuthCode
    {
        /// <summary>
        /// Success is 0, so an uninitialized EnumAuthCode reads as Success, not as an error.
        /// </summary>
        Success = 0,
        Err = 1,
        DataConvertNull = 2,
        NoData = 3,
        AuthServiceErr = 4,
        ResponseEmpty = 5,
        Exception = 6,
        QueryBeforeSave = 7,
        OutLimit = 8,
        NotAuth = 9,
    }

    /// <summary>
    /// Account接口返回结果类型
    /// </summary>
    public enum EnumAccountResultType
    {
        /// <summary>
        /// Per the summary these are the result codes of the Account interface, so the numbers must
        /// match what it returns. ok is 0, and errors run without gaps from 10000 to 10034. Casting
        /// a code outside this range gives a value that is not a named member.
        /// </summary>
        ok = 0,
        internal_error = 10000,
        phone_error = 10001,
        pwd_empty_error = 10002,
        phone_or_pwd_error = 10003,
        admin_phone_error = 10004,
        api_error = 10005,
        param_read_error = 10006,
        no_account_error = 10007,
        phone_repeat_error = 10008,
        insert_error = 10009,
        update_error = 10010,
        authcontent_error = 10011,
        authtype_error = 10012,
        authorize_error = 10013,
        param_empty_error = 10014,
        maxtime_error = 10015,
        no_swt_site = 10016,
        no_phone_error = 10017,
        cmac_error = 10018,
        dynamic_pwd_error = 10019,
        phone_or_sn_error = 10020,
        cip_error = 10021,
        need_wxverify = 10022,
        wxverify_code_error = 10023,
        ip_white_error = 10024,
        openid_error = 10025,
        openid_repeate_error = 10026,
        param_isforcewxbind_error = 10027,
        need_force_bind_wxverify = 10028,
        name_repeat_error = 10029,
        param_phonecode_error = 10030,
        phonecode_error = 10031,
        site_repeat_error = 10032,
        swt_sn_error = 10033,
        phone_codecount_error = 10034,
    }

    /// <summary>
    /// 字节跳动来源类型
    /// </summary>
    public enum EnumByteDanceSourceType
    {
        /// <summary>
        /// 今日头条
        /// </summary>
        TouTiao = 1,

        /// <summary>
        /// 抖音
        /// </summary>
        DouYin = 2,

        /// <summary>
        /// 西瓜
        /// </summary>
        XiGua = 3,

        /// <summary>
        /// 火山
        /// </summary>
        HuoShan = 4,

        /// <summary>
        /// 未识别
        /// </summary>
        NotRecognize = 9
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named state.
    /// </summary>
    public enum EnumSwtActKind
    {
        //上线状态
        OnLine = 1,
        //忙碌
        Busy = 2,
        //离开
        Leave = 3,
        //下线
        LoginOut = 4
    }
}
