/*
 * Keeps the history-record screen's shared state in one object that is created on first use and
 * reached through Instance. The private constructor gives each list and model an empty value and
 * takes the page, app type and robot name from Constant, so readers need no null checks. The
 * report and column-width folder paths are built on every read from the current
 * HistoryInitData.websiteid through DBConn.GetLRDataPath. The default report name is loaded from
 * ComReportConfig on its first read and then cached.
 */
using System.Collections.Generic;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model;
using HistoryRecord.Model.SqliteModel;
using static HistoryRecord.BusinessLogic.HistoryRecord.Condition;
using HistoryRecord.Model.Jsons.SaveSearch;
using System.Media;
using Newtonsoft.Json;
using HistoryRecord.Common.Enums;

namespace HistoryRecord.Common
{
    public partial class PublicData
    {

        /// <summary>
        /// Cache behind DefaultReportName; null or empty means it has not been loaded yet.
        /// </summary>
        private string _defaultReportName;

        private static PublicData _instance;

        #region 全局属性
        /// <summary>
        /// 全局留言信息
        /// </summary>
        public List<LeaveMsgs> LeaveMsgList { get; set; }
        /// <summary>
        /// 历史记录查询页面数据
        /// </summary>
        public HistoryRecordInitData HistoryInitData { get; set; }
        /// <summary>
        /// 历史记录查询条件设置全局属性
        /// </summary>
        public RecordsFilters HisDyRecordsFilters { get; set; }
        /// <summary>
        /// 列表展示的方式
        /// </summary>
        public List<ColWidth> ColList { get; set; }
        public string DefaultReportName
        {
            get
            {
                // An empty string also counts as not loaded, so assigning "" makes the next read
                // fetch the name from ComReportConfig again.
                if (string.IsNullOrEmpty(_defaultReportName))
                {
                    _defaultReportName = ComReportConfig.GetDefaultReportName();
                }
                return _defaultReportName;
            }
            set
            {
                _defaultReportName = value;
            }
        }
        /// <summary>
        /// 自己制作的报表的保存路径
        /// </summary>
        public string SelfReportPath
        {
            get
            {
                // Built on each read, so it follows later changes to websiteid; it goes through
                // Instance rather than this object, so it reads whichever instance is current.
                return DBConn.GetLRDataPath(Instance.HistoryInitData.websiteid, "Report/MyReport");
            }
        }

        /// <summary>
        /// Same lookup as SelfReportPath, but for the folder that holds column width settings.
        /// </summary>
        public string ColWidthConfigPath
        {
            get
            {
                return DBConn.GetLRDataPath(Instance.HistoryInitData.websiteid, "Report/WidthConfig");
            }
        }
        /// <summary>
        /// 默认的查询条件
        /// </summary>
        public SearchFiltersModel HisSearchFilters { get; set; }

        public string SortProperty { get; set; }

        public string SortDirection { get; set; }
        /// <summary>
        /// 滚动条位置
        /// </summary>
        public int ScrollLeft { get; set; }
        /// <summary>
        /// 历史记录查询中滚动条左右移动时的音乐播放器
        /// </summary>
        public SoundPlayer SPlayer { get; set; }
        /// <summary>
        /// 加载历史记录的页面地址
        /// </summary>
        public string HtmlPage { get; set; }
        /// <summary>
        /// 当前加载的系统类型（历史记录、复查）
        /// </summary>
        public OtherAppType AppType { get; set; }
        /// <summary>
        /// 当前机器人名称
        /// </summary>
        public string RobotName { get; set; }
        /// <summary>
        /// 是否显示调试按钮,默认不现是
        /// </summary>
        public bool IsShowDebugButton { get; set; }
        /// <summary>
        /// 是否显示客户申请单信息
        /// </summary>
        public bool IsShowApplyInfo { get; set; }
        /// <summary>
        /// 是否等待同步数据
        /// </summary>
        public bool IsSyncData { get; set; }
        /// <summary>
        /// 是否复查系统
        /// </summary>
        public bool IsXstRevisit { get { return AppType == OtherAppType.XstRevisit; } }
        #endregion

        /// <summary>
        /// Built on the first read; the setter can replace the shared object, and setting null
        /// makes the next read create a fresh default one.
        /// </summary>
        public static PublicData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PublicData();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Private, so the only ways to get an instance are this class's own code or Instance.
        /// </summary>
        private PublicData()
        {
            //留言列表
            LeaveMsgList = new List<LeaveMsgs>();
            HistoryInitData = new HistoryRecordInitData();
            HisDyRecordsFilters = new RecordsFilters();
            ColList = new List<ColWidth>();
            HisSearchFilters = new SearchFiltersModel();
            SortProperty = string.Empty;
            SortDirection = string.Empty;
            // Zero is the leftmost scroll position.
            ScrollLeft = 0;
            SPlayer = new SoundPlayer();
            HtmlPage = Constant.PAGE_HISTORY_RECORD;
            AppType = OtherAppType.HistoryRecord;
            RobotName = Constant.XST_ROBOT;
            // IsShowDebugButton and IsSyncData are not set here, so they start as false, the bool
            // default.
            IsShowApplyInfo = false;
        }

    }
}
