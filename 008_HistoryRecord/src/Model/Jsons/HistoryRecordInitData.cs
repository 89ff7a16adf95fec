using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Model.Jsons
{
    /// <summary>
    /// 存做历史记录相关的初始化信息
    /// </summary>
    public class HistoryRecordInitData
    {
        /// <summary>
        /// 实例化JS_Object对象
        /// </summary>
        public HistoryRecordInitData()
        {
            // BaseApi.Init receives this instance before any collection below is assigned, so it
            // sees the lists as null and the other fields at their defaults; moving this call
            // after the assignments changes what it observes.
            BaseApi.Init(this);
            // The lists start empty rather than null, so code reading an instance built here can
            // enumerate them without a null check even when the startup data leaves them out.
            operatorList = new List<string>();
            chatCategoryList = new List<ModSwtChatKindItem>();
            customerTypeList = new List<CustomerColorType>();
            ipList = new List<IPItem>();
            lngList = new List<LngCategory>();
            // DateTime.MinValue stands for no sync having happened yet; any real sync time
            // compares later than it.
            lastSyncHisTime = DateTime.MinValue;
            // historyChatType is created here so it is never null on a freshly built instance,
            // matching the lists above.
            historyChatType = new HistoryChatType();
        }

        /// <summary>
        /// 数据保存的路径   
        /// </summary>        
        public string dataPath { get; set; }

        /// <summary>
        /// 归档的服务器的IP端口
        /// </summary>
        public string swtArchivesServerurl { get; set; }

        /// <summary>
        /// 归档后提交的服务器
        /// </summary>
        public string submitArchivesServerurl { get; set; }


         /// <summary>
        /// 百度的AppKey相关值
        /// </summary>
        public BaiDuAppKey baiDuAppKey { get; set; }

        /// <summary>
        /// 数据库的密码
        /// </summary>
        public string dbMaliciousPWD { get; set; }

        /// <summary>
        /// IP列表
        /// </summary>
        public List<IPItem> ipList { get; set; }

        /// <summary>
        /// 历史记录数据库专用的服务器地址
        /// </summary>
        public string serverZone { get; set; }

        /// <summary>
        /// 服务器上关联的客服列表.不包含访客用户.
        /// </summary>
        public List<string> operatorList { get; set; }

        /// <summary>
        /// 标签的信息
        /// </summary>
        public JObject tagInfo{ get; set; }

        /// <summary>
        /// 是否显示导出会话ID
        /// </summary>
        public bool showExportSessionid{ get; set; }

        /// <summary>
        /// 机器人的昵称
        /// </summary>
        public string robotName{ get; set; }

        /// <summary>
        /// 请求地址
        /// </summary>
        public string serverurl{ get; set; }

        /// <summary>
        /// 是否判断cdn网站
        /// </summary>
        public bool cdn{ get; set; }

        /// <summary>
        /// 站点ID
        /// </summary>
        public string websiteid{ get; set; }

        /// <summary>
        /// 登录者的账户名
        /// </summary>
        public string loginname{ get; set; }

        /// <summary>
        /// Kept as a string like the other identifiers here; no parsing or range check is applied
        /// to it in this class.
        /// </summary>
        public string swtMainProcessId{ get; set; }

        /// <summary>
        /// 数据库的PWD;
        /// </summary>
        public string dbHistoryPWD{ get; set; }

        /// <summary>
        /// 上一次同步到历史记录中心的时间.
        /// </summary>
        public DateTime lastSyncHisTime{ get; set; }

        /// <summary>
        /// 使用的数据库文件信息.
        /// </summary>
        public string dbHistoryFileName{ get; set; }

        /// <summary>
        /// This property gets no default in the constructor, so it stays null until it is assigned,
        /// as do all the other string, JObject and BaiDuAppKey members.
        /// </summary>
        public string sn{ get; set; }
        public string un { get; set; }
        public string api_url { get; set; }
        public string dbKnowledgePWD { get; set; }
        public string cname { get; set; }
        public bool useCname { get; set; }
        public List<string> xstList { get; set; }
        public List<string> zdList { get; set; }
        public ChatMsgCount chatmsgCountList { get; set; }

        /// <summary>Visitor and operator message counts that class a chat as kind 5, 6 or 7.</summary>
        public class ChatMsgCount
        {
            public int vwords5 { get; set; }
            public int owords5 { get; set; }
            public int vwords6 { get; set; }
            public int owords6 { get; set; }
            public int vwords7 { get; set; }
            public int owords7 { get; set; }
        }
        /// <summary>
        /// 语言类型
        /// </summary>
        public string lng { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public List<CustomerColorType> customerTypeList { get; set; }

        /// <summary>
        /// 会话分类列表
        /// </summary>
        public List<ModSwtChatKindItem> chatCategoryList { get; set; }

        /// <summary>
        /// 语言分类列表
        /// </summary>
        public List<LngCategory> lngList { get; set; }

        /// <summary>
        /// 是否是管理员
        /// </summary>
        public bool isAdmin { get; set; }

        /// <summary>
        /// 是否能查看删除的历史记录
        /// </summary>
        public bool canViewDelHistory { get; set; }

        /// <summary>
        /// 是否可以删除历史记录
        /// </summary>
        public bool canDeleteHistory { get; set; }

        /// <summary>
        /// 是否可以查看原始会话
        /// </summary>
        public bool canViewOrigin { get; set; }

        /// <summary>
        /// 是否可以查看其他人的会话
        /// </summary>
        public bool canViewOtherChat { get; set; }

        /// <summary>
        /// 是否可以设置回话分类
        /// </summary>
        public bool canSetChatCategory { get; set; }

        /// <summary>
        /// 是否可以查看ip权限的服务
        /// </summary>
        public bool canShowIpAuthority { get; set; }

        /// <summary>
        /// 客服导出权限，支持导出会话记录的客服栏；关键词搜索的导出权限；结果条数为0的导出权限
        /// </summary>
        public bool canExport { get; set; }

        /// <summary>
        /// 是否可以查看搜索关键词
        /// </summary>
        public bool canViewSearchKeyWord { get; set; }

        /// <summary>
        /// 是否可以查看其他部门留言
        /// </summary>
        public bool canViewOtherDepartmentLeaveMsg { get; set; }

        /// <summary>
        /// 可查看的部门（serverkind，以|分隔）
        /// </summary>
        public string ServerKinds { get; set; }

        /// <summary>
        /// 是否可以删除留言
        /// </summary>
        public bool canDelLeaveMsg { get; set; }

        /// <summary>
        /// 是否能查看留言
        /// </summary>
        public bool canViewLeaveMsg { get; set; }

        /// <summary>
        /// 是否能查看手机号码
        /// </summary>
        public bool canViewPhoneNum { get; set; }

        /// <summary>
        /// 意向选择值类型
        /// </summary>
        public HistoryChatType historyChatType { get; set; }

        /// <summary>
        /// 是否显示地区
        /// </summary>
        public bool canShowArea;

        /// <summary>
        /// 功能列表
        /// </summary>
        public JObject swtFunctionAuth { get; set; }

        /// <summary>
        /// 查阅信息的状态
        /// </summary>
        public int applyInfoState { get; set; }
    }
}
