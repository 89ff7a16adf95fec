/*
 * Holds the main window's state: a native window-moving entry point, a marshalling struct for
 * shell file operations, the SOAP service client, in-memory room, check-in, floor and file tables,
 * door and hotel settings, and login details. It also defines the numeric result codes and the
 * message enum used to route window actions. Most fields start at null, false or zero until the
 * form assigns them. The login fields can only be read from outside, through property wrappers.
 * Value and Value2 share one backing field, and swhToken asks the remote service for a fresh value
 * on every read.
 */
namespace SolteTro.LR {
using CommService;
using DPFP;
using CCWin.Video;
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Xml;
using System.Web.Services;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Threading;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using SolteTro.LR.ssz;
using CRM.Manage.UC;
using CRM.ClassLibrary;
using CRM.Models;
using SolteTro.LR.classes;
using SolteTro.LR.Common;
using SolteTro.LR.newui.basic;
using SolteTro.LR.newui.basic.Splashes;
using SolteTro.LR.newui.basic.Callbacks;
using SolteTro.LR.uis;
using SolteTro.LR.newui.sub.userinfo;
using SharePresenceLib;
    public partial class MainForm2 : Form {
        #region 自定义
        #region 属性,字段,枚举
        //设置Form位置
        [DllImport("user32.dll")]
        public static extern int MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool re);

        /// <summary>
        /// Created empty with the form, so callers can add threads without a null check.
        /// </summary>
        public List<Thread> listgift = new List<Thread>();
        public string ComingAiCallName = string.Empty;
        public string ComingAiCallFrom = string.Empty;
        public string ComingAiCallToID = string.Empty;
        /// <summary>
        /// Plain integer flag with a default of 0; no values other than the default are set here.
        /// </summary>
        public int AiCall = 0;

        public int CisAiPage = 0;

        TranslateManager translateManager;


        /// <summary>
        /// 是不是刷新前台
        /// </summary>
        private int isRefresh = 0;

        /// <summary>
        /// 是否在指纹界面中
        /// </summary>
        private bool isInFinger = false;
        /*是否显示电压和信息*/
        private bool isVoltageInfo = false;
        /// <summary>
        /// Simple wrapper over isVoltageInfo, so it reads false until something sets it.
        /// </summary>
        public bool IsVoltageInfo
        {
            get { return isVoltageInfo; }
            set { isVoltageInfo = value; }
        }


        /// <summary>
        /// Both helper forms start as null, so any use must check for or create an instance first.
        /// </summary>
        HUMTcpForm humtcpform = null;
        MJCheckIn mjcheckin = null;
        /// <summary>
        /// These three lists are created empty with the form and are never null after construction;
        /// duplicates are not prevented.
        /// </summary>
        public List<int> IsInHotelRoomNumber = new List<int>();
        public List<string> AssistantRoomNumber = new List<string>();
        public List<string> AssistantIDCardnumber = new List<string>();

        public Boolean _Renew = false;
        public Boolean _RenewisNot = true;
        public Boolean _IFCMejor = false;
        public Boolean _IsNotVideoAni = false;



        /** 
        * 文件系统信息类型
        */
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            /// <summary>
            /// Field order and types follow the Win32 shell file-operation structure, and
            /// Sequential layout keeps that order. Reordering or retyping a field would shift every
            /// later offset the native side reads.
            /// </summary>
            public IntPtr hwnd;
            /// <summary>
            /// wFunc is marshalled as a 4-byte unsigned value, so the int is passed bit for bit.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int wFunc;
            /// <summary>
            /// With CharSet.Unicode these strings are marshalled as UTF-16. The shell API expects
            /// each path list to end in a double null, which a plain .NET string does not add.
            /// </summary>
            public string pFrom;
            public string pTo;
            /// <summary>
            /// A 16-bit flag word; widening it to int would shift hNameMappings and the fields
            /// after it.
            /// </summary>
            public short fFlags;
            /// <summary>
            /// The int is marshalled as a 4-byte Win32 BOOL, where any non-zero value means true.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }




        #region 常量
        // 标记显示帮助
        const string MSG_SHOW_CHM = @"LiveM帮助文档.chm";

        // 系统变量===开始

        private CommService.ServiceSoapClient remoteOpService = new CommService.ServiceSoapClient();      // 与服务端联系的对象
        /// <summary>
        /// Unlike the data tables below, this wrapper is created with the form, so it is never
        /// null.
        /// </summary>
        private RemoteComm remoteComm = new RemoteComm();               // 对远程服务器通讯封装
        /// <summary>
        /// The four tables have no initializer and stay null until loaded; reading rows or columns
        /// before then throws NullReferenceException.
        /// </summary>
        private System.Data.DataTable dsRooms;                          // 房间内存数据
        private System.Data.DataTable dsInRooms;                   // 入住数据集
        private System.Data.DataTable dsFloors;                         // 楼层内存数据
        private System.Data.DataTable dsRoomFile;                   // 房间附属文件

        /// <summary>
        /// Holds a cursor position; as a struct it starts at (0,0), not null.
        /// </summary>
        private Point mouseDownPoint;                                   // 鼠标触点

        /// <summary>
        /// Created with the form, so shared values can be read from it right away; each is at its
        /// type's default until set.
        /// </summary>
        private MidInfo mids = new MidInfo();                           // 共享主要变量（静态变量除外）

        private string baseDir = string.Empty;                          // 软件运行主目录
        /// <summary>
        /// A bare relative file name: file APIs given only this name resolve it against the process
        /// working directory, not against baseDir.
        /// </summary>
        private const string mUserSettingFilePath = "LiveSettings.cfg";      // 用户设置文件

        private string BaseDir2 = String.Empty;        // 新消息路径
        /// <summary>
        /// Starts as null rather than an empty string, so a null check and an empty-string check
        /// give different answers.
        /// </summary>
        private string  isCreateCanvasNode =null;
        private string version;                                       // 当前软件版本号
        private File_Ini Ini;                                           // 自动同步配置文件

        /// <summary>
        /// Flags from here down start as false (explicitly or by default), so an unset flag reads
        /// as "not happened".
        /// </summary>
        private bool isError = false;                                     // 是否错误终止
        private bool isMove;                                          // 是否移动
        private bool isAutoClose = false;                             // 是否已经自动退房
        /// <summary>
        /// Port 0 is only the default; a usable port must be assigned before connecting to the door
        /// device.
        /// </summary>
        private int mDoorPort = 0;                          // 开门设备端口
        private string mDoorIP = "192.168.11.13";            // 开门设备IP地址
        private int doorType;                               // 开门类型
        private int passageDelay;                           // 延时毫秒数
        /// <summary>
        /// No initializer, so it defaults to false.
        /// </summary>
        private bool isAsk;                                 // 是否询问
        private string userPwd;                             // 用户名密码
        private string banner;                         // 连锁管理公司名称
        private string banner_comp;                         // 连锁管理公司名称
        private string appShortName;                             // 应用程序名称
        private string givepeace;                             //酒店信息下发

        private bool allowAppModify;                         // 是否允许应用程序变化
        private bool isOpCancel = false;                     // 获取脚印或身份证的禁止标记

        /// <summary>
        /// No initializer, so it is null until created.
        /// </summary>
        private KeyTable keyTable;                           // 密码键盘缓冲
        private bool extendFloor2IdCard = false;             // 未模块扩展楼层设置使之有身份证履历
        private bool isAutoReadCard = false;
        private bool isAutoBili = false;
        /// <summary>
        /// Defaults to 0 until a login type is assigned.
        /// </summary>
        private int checkType;                               // 登入类型
      
        private bool isReadResult;							// 身份证成功读取

        private bool isChecking = false;               // 正在检查是否有新短信或任务（1--W模式专用）
        private bool isWhiteBoarding = false;           // 自己正在白板对话
        private bool isExited = false;                  // 手工调用退出程序
        private bool isExiting = false;                 // 正在程序退出过程中
        private List<Control> controlListForForm = null;            // 当前窗口所有的控件列表
        private Control controlComboFirst = null;     // 组合控依赖关系之主元素

        /** 初始化出错原因代码定义*/
        public const int OK = 0;                    // 执行成功
        /// <summary>
        /// Initialization result codes are not contiguous: 6, 7, 9, 10, 15 and 16 have no name
        /// here, so a switch over these constants needs a default branch.
        /// </summary>
        public const int WRONG_FILE = 1;            // 缺少核心组件
        public const int NOTICE_FILE = 2;           // 通知消息文件错误
        public const int NO_INTERFACE = 3;          // 服务端通讯出错
        public const int NET_DAMAGED = 4;           // 网络中断
        public const int NO_AUTH = 5;				// 与服务端连接失败
        public const int WRONG_WS = 8;              // 远程通讯的网站地址错误
        public const int REMOTE_CLOSE = 11;	        //"远程服务器关闭"
        public const int REMOTE_ERROR = 12;	        //"远程服务器内部发生错误"；
        public const int HOTEL_CLOSED = 13;		    //"酒店已暂停使用
        public const int SYS_INACTIVE = 14;			//"系统使用未激活"
        public const int SYNC_TIME_OUT = 17;		//"自动更新操作异常跳出"
        public const int APP_TIME_OUT = 18;	        //"应用使用已到期(服务端原因)"
        public const int MODULE_ERROR = 19;			//模块出错
        public const int INI_MODULE_ERROR = 20;    //模块初始化出错

        /// <summary>
        /// Codes 91 to 98 sit far above the error range so they cannot collide with the
        /// initialization results 0 to 20.
        /// </summary>
        public const int WRONG_SYNC_XML = 91;            // AutoSync.xml 不正常
        public const int LIVE_SHOW_AD = 92;              // 播出门外视频
        public const int BOARD_PIC_FORWARD = 93;         // 白板发生变化
        public const int BOARD_PIC_POINT = 94;           // 白板发生变化：鼠标位置变化
        public const int BOARD_PIC_BACK = 95;            // 白板：退回一页面
        public const int BOARD_PIC_HUA_PING = 96;        // 白板：主动开启共享屏幕
        public const int BOARD_PIC_HUA_PING_CLOSE = 97;  // 白板：主动关闭共享屏幕 
        public const int BOARD_PIC_CATCH_SCREEN_URL = 98;// 白板；截屏图片地址传递
        /** 实时广播出错原因代码定义 */
        public const int IP_ID_FALSE = 2;			// 酒店ID错误
        /// <summary>
        /// The broadcast codes reuse numbers from the initialization codes (OVER_TIME and
        /// NO_INTERFACE are both 3, NOT_SERVICE and NET_DAMAGED are both 4). A raw number is only
        /// meaningful together with the group it came from.
        /// </summary>
        public const int OVER_TIME = 3;				// 服务端请求超时
        public const int NOT_SERVICE = 4;		    // 服务端没有该功能
        public const int LICENSE_ADD = 5;			// License不足
        public const int HOTEL_PAUSE = 7;			// 酒店服务已停止
        public const int ROOM_TYPE = 12;			// 房间规格不同
        public const int BLOCA_SEE = 14;			// 封锁不能广播
        public const int GUARD_TIME = 20;			//定时布防服务未启用

        public const string Encryption_PK_PUBLICKEY = @"<RSAKeyValue><Modulus>xniHCa4rEVEY3Zct51shBksa2GGKnC6vA3YmSq9ExAKEC7y9t1lQeht24jCwEG0R99r1Qk7Ajv/MtZJg8s0DKBuBGmY6Nye3dXkPuN3ceImyFzswLGducPdPrg+MbzMjFi1a2D7YL3yndyoKkgW+iqR9NwbKKDCwMlA086Shm+8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        #region 全局消息枚举定义 : public enum MH_MSG 
        /// <summary>
        /// 全局消息枚举定义
        /// </summary>
        public enum MH_MSG
        {
            /* 系统类消息: 1-99 */
            KEY_BOARD = 11,                 // 键盘输入消息
            /// <summary>
            /// Members without an explicit value take the previous value plus one: KEY_BOARD is 11,
            /// so this is 12, INIT_FORM 13, NEW_VERSION_NO_NEED_EAPP_UPD 14 and OPEN_CHAT_WIN 15.
            /// </summary>
            RECEIVE_HOTEL_DIAN_HUA,         // 收到酒店的电话过来
            INIT_FORM,                      // 增加窗口              
            NEW_VERSION_NO_NEED_EAPP_UPD,
            OPEN_CHAT_WIN, // 通知 打开聊天窗口          
            /* 主体业务类消息: 101-199 */
            SEARCH_ROOM = 111,			    // 搜索房间信息
            /// <summary>
            /// Counting on from SEARCH_ROOM = 111: SYNC_INFO is 112, BROADCAST_CLOSING 113,
            /// POWEROFF_BROADCAST 114, OPEN_HUA_WIN 115 and DATA_SINGLE 116. Inserting a member
            /// anywhere above the end renumbers every member after it.
            /// </summary>
            SYNC_INFO,			            // 自动更新
            BROADCAST_CLOSING, 	            // 广播关机
            POWEROFF_BROADCAST, 	        // 优雅的广播关机

            OPEN_HUA_WIN,                   // 打开白板窗口

            DATA_SINGLE,                    // 刷新传递主数据
            DATA_MLT_ROOM,                  // 刷新批处理房间数据
            FROMED_BASIC_WITH_CURRENT,      // 基本信息窗口

            /// <summary>
            /// The day-rent group runs from 119 (FROMED_DAY_OPEN_WITH_CURRENT) to 125
            /// (FROMED_DAY_FEE_WITH_CURRENT), and the hourly group that follows runs from 126 to
            /// 131.
            /// </summary>
            FROMED_DAY_OPEN_WITH_CURRENT,   // 日租房开房窗口
            FROMED_DAY_OPEN_RENEW_WITH_CURRENT,
            FROMED_DAY_RENEW_WITH_CURRENT,  // 日租房续房窗口
            FROMED_DAY_CHANGE_WITH_CURRENT, // 日租房换房窗口
            FROMED_DAY_GOON_WITH_CURRENT,   // 日租房叠加窗口
            FROMED_DAY_BALANCE_WITH_CURRENT,// 日租房平帐窗口
            FROMED_DAY_FEE_WITH_CURRENT,    // 日租房杂费子窗口

            FROMED_TIME_OPEN_WITH_CURRENT,  // 钟点房开房窗口
            FROMED_TIME_RENEW_WITH_CURRENT, // 钟点房续房窗口
            FROMED_TIME_CHANGE_WITH_CURRENT,// 钟点房换房窗口
            FROMED_TIME_GOON_WITH_CURRENT,  // 钟点房叠加窗口
            FROMED_TIME_BALANCE_WITH_CURRENT,// 钟点房平帐窗口
            FROMED_TIME_FEE_WITH_CURRENT,   // 钟点房杂费子窗口

            FROMED_INFO_WITH_CURRENT,       // 修改住客基本信息窗口
            FROMED_CHG_NAME_WITH_CURRENT,   // 解决银行卡与身份证同窗口时姓名不唯一的现象
            FROMED_OPEN_WITH_CURRENT,       // 开房窗口
            FROMED_OPEN_IN_ONE_WITH_CURRENT,// 一步式开房窗口
            FROMED_BALANCE_WITH_CURRENT,    // 平帐窗口
            FROMED_WIFIBALANCE_WITH_CURRENT,// wifi 平帐窗口
            FROMED_ADD_FOLIO_WITH_CURRENT,  // 增加杂费
            FROMED_RECEIVED_WITH_CURRENT,   // 收银
            FROMED_RECEIVED_OK_WITH_CURRENT,    // 收银成功
            FROMED_RECEIVED_ERROR_WITH_CURRENT,    // 收银错误
            FROMED_PERCENT_WITH_CURRENT,    // 预付
            FROMED_MONEY_OUT_WITH_CURRENT,  // 退款

            FROMED_CHANGE_ROOM_WITH_CURRENT,  // 换房信息
            FROMED_GOON_WITH_CURRENT,   // 叠加信息

            FROMED_CLEAN_WITH_CURRENT,     // 打扫
            FROMED_REPAIR_WITH_CURRENT,    // 维修
            FROMED_EXIT_WITH_CURRENT,      // 退出
            FROMED_EXIT_ERROR_WITH_CURRENT,      // 退出
            FROMED_EXIT_OK_WITH_CURRENT,   // 退出OK

            FROMED_EXIT_NEXT_DAY_WITH_CURRENT, //退出至次日04点
            FROMED_EXIT_NEXT_DAY_OK_WITH_CURRENT,   // 退出至次日04点OK

            FROMED_LIVE_NOT_DISTURBING_WITH_CURRENT,    // 请勿打扰
            FROMED_LIVE_NOT_BED_WITH_CURRENT,           // 请勿打扫

            FROMED_BILL_PRINT_WITH_CURRENT,     // 账单打印
            FROMED_CARD_READ_WITH_CURRENT,      // 读卡窗口
            FROMED_TO_CURRENT_WITH_MODIFY,

            FROMED_SELECT_ROOMS_WITH_CURRENT,        // 选择房间
            FROMED_GRID_WITH_CURRENT,                // 网格形式显示房间数据
            FROMED_OTHERS_WITH_CURRENT,              // 其它

            FROMED_LIVEIN_CONTROL_WITH_CURRENT,

            FROMED_SMGetBalanceInfoWithCurrent,
            FROMED_LVGetBalanceInfoWithCurrent,

            /// <summary>
            /// By implicit numbering PMSCALLBACK is 164 and the three jump messages after it are
            /// 165 to 167.
            /// </summary>
            PMSCALLBACK,//pms回调

            FROMED_JUMP_TO_RWBKKJ_WITH_CURRENT,
            FROMED_JUMP_TO_MAJOR_KESHI_WITH_CURRENT, //跳往主机客房设备
            FROMED_JUMP_TO_XPRJ_WITH_CURRENT,

            // 子元件的其它消息
            VOIP_CALL_OVER,     // 通知 网络电话拨打完毕
            /// <summary>
            /// These sub-control messages have no explicit start value, so they continue the
            /// business numbering: VOIP_CALL_OVER is 168 and BOARD_PIC_CLOSE ends the enum at 175,
            /// still inside the 101-199 block.
            /// </summary>
            PHONE_NAME_JUMP,    // 通知 跳往某用户
            PHONE_ROOM_CANCEL,  // 通知 取消某用户
            PHONE_SEAL_MINIMIZE,// 通知 通讯录聊天窗口最小化
            WIN_SHOWAGAIN_TOASK,// 已经存在聊天窗口，再点聊天，直接提示顶层
            ADVERTISE_WIN_CLOSED, // 广告窗口关闭了
            ASYNC_PLAYREC_INFO,   // 无插件电话录音齐备
            BOARD_PIC_CLOSE,      // 白板窗口关闭

        }
        #endregion
        #endregion

        #region 变量定义
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string ZJindex = "";
        // 设置房间工作标志
        public bool[] allocFlag = new bool[100];

        // 是否接待就绪与原始预算
        public bool isFixed = false;
        /// <summary>
        /// Paired with isFixed above: both start cleared, as false and 0.
        /// </summary>
        public double preTotal = 0;
        /// <summary>
        /// Two separate XmlDocument instances are created with the form; loading one does not
        /// affect the other.
        /// </summary>
        public XmlDocument myxmlDoc = new XmlDocument();
        /** 系统变量===结束 */
        // 全局变量
        XmlDocument xmldocument = new XmlDocument();

        /** 消息窗口变量===开始*/
        string m_msg;                       // 当前窗口作用数据 
        /// <summary>
        /// Backing field for Index; it defaults to 0, which is also a valid index value.
        /// </summary>
        int m_index;                        // 召唤者编号 

        UserControl_MyContacts MyContactsTab;                     // 聊天对话框
        UserControl_History HisTab;                      // 历史消息对话框
        /// <summary>
        /// Both cancel flags default to false.
        /// </summary>
        public bool canceled1;                            // 取消初始化
        public bool canceled2;
        public string isExit;
        /// <summary>
        /// These switches are strings, "1" by default, so a check against "1" fails for any other
        /// text, including "true".
        /// </summary>
        public string isAutoEChange = "1";                  // 切屏终止
        public string isAutoEdzs="1";                    // 自动二代证读取
        public string  isPrintBillS="1";                           //前台入住登记打印

        public LocalFeeData LocalFee;
        public bool isNeibuguke = false;
        public bool isNeibu = false;
        /// <summary>
        /// The login fields have no public setter. Outside code reads them through useridd, powe,
        /// username and RoomCounts, while only this class can change them.
        /// </summary>
        private string logined_USERID;      // 登录用户ID
        private string logined_PWD;      // 登录密码
        private Int32 logined_POWER;      // 登录权限
        private string logined_USERNAME;      // 登录用户名
        private Int32 Room_counts;  //选中的房间数目

        //----------以下这么做，只是为了兼容第三方调用-------|
        public string useridd   // 登录用户ID
        {
            // Returns null until a login ID has been stored.
            get
            {
                return logined_USERID;
            }
        }

        /// <summary>
        /// Returns the stored permission level, which is 0 until a login stores one.
        /// </summary>
        public int powe     // 登录权限
        {
            get
            {
                return logined_POWER;
            }
        }

        public string  username  // 登录用户名
        {
            get
            {
                return logined_USERNAME;
            }
        }

        /// <summary>
        /// Selected-room count, 0 by default.
        /// </summary>
        public int RoomCounts  // 选中的房间数目
        {
            get
            {
                return Room_counts;
            }
        }
        
        //--------------------------------------------|
        private Thread ChangRoomStatesWaiterThread = null;
        /// <summary>
        /// Both the waiter thread and its form start as null and must be created before use.
        /// </summary>
        private ChangeRoomStatesWaiter ChangRoomStatesWaiterForm = null;

        // 消息窗口属性定义 
        /// <summary> 属性: 消息窗口目标召唤者的房间编号 </summary>
        public string Value
        {
            // Reads the same m_msg field as Value2.
            get { return m_msg; }
            set { m_msg = value; }
        }

        /// <summary> 属性: 消息窗口要增加订单的房间编号</summary>
        public string Value2
        {
            // Shares m_msg with Value, so setting Value2 also replaces what Value returns, and the
            // reverse.
            get { return m_msg; }
            set { m_msg = value; }
        }

        /// <summary> 属性: 消息窗口目标召唤者的索引 </summary>
        public int Index
        {
            // Plain wrapper over m_index with no range check.
            get { return m_index; }
            set { m_index = value; }
        }
        /** 消息窗口变量===结束*/
        #endregion
        #region  从私有方法提升而来的成员属性
        public string swhToken
        {
            get
            {
                // Each read makes a synchronous SOAP call with the current login ID, so every
                // access costs a network round trip and can throw if the service cannot be
                // reached. Before login the ID passed is null.
                return remoteOpService.getSWH(logined_USERID);
            }
        }



        #endregion

        #region 在 N 模块中不再需要的旧暂不使用的变量
        /// <summary>
        /// Starts as false.
        /// </summary>
        private bool leftmarginon = false;  //用来判断房态界面左边列表是展开还是隐藏
        private int Locatenum;
        private int Flat;
        private int Flong;

        /// <summary>
        /// The toolbar button fields below have no initializer and stay null until constructed.
        /// </summary>
        private System.Windows.Forms.ToolStripButton nAuthorizationTQ;
        private System.Windows.Forms.ToolStripButton nTopmostTQ;
        private System.Windows.Forms.ToolStripButton nAlternateTQ;
        private System.Windows.Forms.ToolStripButton nYELower;
        private System.Windows.Forms.ToolStripButton nLayersTQ;
        private System.Windows.Forms.ToolStripSeparator nStripSeparatorTQ2;
        private System.Windows.Forms.ToolStripButton nTopGird;
        private System.Windows.Forms.ToolStripButton nYEhide;
        private System.Windows.Forms.ToolStripButton nTLhide;

        /// <summary>
        /// Explicitly null until a container is assigned.
        /// </summary>
        private SplitContainer GirdSplitContainer = null;

        #endregion
        #endregion
        #endregion
    }
}
