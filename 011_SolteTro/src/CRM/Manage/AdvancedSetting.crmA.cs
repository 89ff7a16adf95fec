// The rest of AdvancedSetting (the CRM's advanced settings: client recovery and its groups, the groups' access masks,
// sharing): the designer's fields, the constructor, the dialog's state and the small helpers its pieces call and no
// piece holds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using CRM.Models;
using WeiXin.Common;

namespace CRM.Manage
{
    public partial class AdvancedSetting
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button closeButton;
        private SolteTro.LR.DS.OperatorsDS_Ext operatorsDS1;
        private System.ComponentModel.BackgroundWorker loadWorker;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.TabControl settingsTabControl;
        private System.Windows.Forms.TabPage recoveryTabPage;
        private System.Windows.Forms.Label recoveryNoteLabel;
        private System.Windows.Forms.CheckBox openRecoveryCheckBox;
        private System.Windows.Forms.GroupBox recoveryGroupBox;
        private System.Windows.Forms.Label recoveryHintLabel;
        private System.Windows.Forms.DateTimePicker recoveryDatePicker;
        private System.Windows.Forms.Label recoveryDateLabel;
        private System.Windows.Forms.GroupBox userGroupBox;
        private System.Windows.Forms.Button addGroupButton;
        private System.Windows.Forms.Label userListLabel;
        private System.Windows.Forms.Button syncGroupsButton;
        private System.Windows.Forms.Label chosenUsersLabel;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.TreeView userGroupTree;
        private System.Windows.Forms.TreeView tvOListchosen;
        private System.Windows.Forms.Button newGroupButton;
        private System.Windows.Forms.TreeView tvOList;
        private System.Windows.Forms.Label recoveryTimeUnitLabel;
        private System.Windows.Forms.TextBox recoveryTimeTextBox;
        private System.Windows.Forms.Label recoveryTimeLabel;
        private System.Windows.Forms.TabPage accessTabPage;
        private System.Windows.Forms.GroupBox accessGroupBox;
        private System.Windows.Forms.GroupBox dataAccessGroupBox;
        private System.Windows.Forms.CheckBox EditAccessBox;
        private System.Windows.Forms.CheckBox ViewAccessBox;
        private System.Windows.Forms.GroupBox operationAccessGroupBox;
        private System.Windows.Forms.CheckBox PrintAccessBox;
        private System.Windows.Forms.CheckBox ReviewAccessBox;
        private System.Windows.Forms.CheckBox ManageAccessBox;
        private System.Windows.Forms.CheckBox TransferAccessBox;
        private System.Windows.Forms.CheckBox DeleteAccessBox;
        private System.Windows.Forms.CheckBox ExportAccessBox;
        private System.Windows.Forms.CheckBox AddAccessBox;
        private System.Windows.Forms.CheckBox ModifyAccessBox;
        private System.Windows.Forms.CheckBox ApproveAccessBox;
        private System.Windows.Forms.CheckBox ShareAccessBox;
        private System.Windows.Forms.CheckBox ArchiveAccessBox;
        private System.Windows.Forms.CheckBox ImportAccessBox;
        private System.Windows.Forms.CheckBox BrowseAccessBox;
        private System.Windows.Forms.CheckBox NotifyAccessBox;
        private System.Windows.Forms.TreeView GroupTree;
        private System.Windows.Forms.TabPage otherTabPage;
        private System.Windows.Forms.GroupBox otherGroupBox;
        private System.Windows.Forms.Label otherHintLabel;
        private System.Windows.Forms.CheckBox otherOptionCheckBox;
        /// <summary>The designer places no control under this name: the signed-in user's name is kept, not shown.</summary>
        private readonly Label bmmcery22Sq = new Label();

        /// <summary>Which pass the worker runs: the load (operators and settings) or the save.</summary>
        private string pendingAction = string.Empty;
        /// <summary>The recovery values copied for the recovery request's thread.</summary>
        private string recoveryStartValue, currentUserName;
        /// <summary>The operators not yet in a recovery group (key = value = name), which a new group may take.</summary>
        private Dictionary<string, string> PdFcenOFmpI = new Dictionary<string, string>();
        /// <summary>Each group's access mask by its node key.</summary>
        private Dictionary<string, string> TreeNodeKeyMap = new Dictionary<string, string>();
        private List<RecoveryUserInfo> RecoveryUsers = new List<RecoveryUserInfo>();
        /// <summary>The mask of a group with every box checked (the default, not stored).</summary>
        private const string ReservedName = "1111111111111111";
        /// <summary>The access boxes in the order of the mask's flags.</summary>
        private CheckBox[] accessBoxes;

        public AdvancedSetting()
        {
            InitializeComponent();
            accessBoxes = new[] { NotifyAccessBox, BrowseAccessBox, ImportAccessBox, ArchiveAccessBox, ShareAccessBox, ApproveAccessBox,
                PrintAccessBox, ModifyAccessBox, ExportAccessBox, DeleteAccessBox, AddAccessBox, TransferAccessBox, ReviewAccessBox,
                ViewAccessBox, EditAccessBox, ManageAccessBox };
        }

        internal static object GetCurrentUser() => Global.UserName;
        internal static object NormalizeText(object text) => ((string)text).Trim();
        internal static object EncodeEntity(object entity) => EntityCodingExtend.ToEncode(entity);
        internal static void LogDebug(object text) => SolteTro.LR.DebugLogger.debug(Convert.ToString(text));
        internal static void SetPostMode(object http, int mode) => ((Zoos_Http.HttpHandler)http).PostMode = mode;
        internal static void SetKeepAlive(object http, bool on) => ((Zoos_Http.HttpHandler)http).KeepAlive = on;
        internal static void AddPostParameter(object http, object key, object value) => ((Zoos_Http.HttpHandler)http).AddPostKey((string)key, (string)value);
        internal static object GetSnInfo(object publicData) => ((SolteTro.LR.PublicData)publicData).GetSNInfo();
        internal static object GetPublicDataInstance() => SolteTro.LR.PublicData.Instance;
        internal static object GetConfigSource() => Access.BrowserStartupHelper.ReadConfigValue();
        internal static object FormatThreeArgs(object format, object a, object b) => string.Format((string)format, a, b);
        internal static object FormatFourArgs(object format, object a, object b, object c) => string.Format((string)format, a, b, c);
        internal static object GetCachedCrmToken() => Global.CRMToken;
        internal static object GetSiteCode() => Global.SiteId;
        internal static bool HasError(object http) => ((Zoos_Http.HttpHandler)http).Error;
        internal static object GetErrorMessage(object http) => ((Zoos_Http.HttpHandler)http).ErrorMsg;
        internal static object GetHeaders(object http) => ((Zoos_Http.HttpHandler)http).Headers;
        internal static object GetNamedValue(object values, object name) => ((NameValueCollection)values)[(string)name];
        internal static object ReadStreamContent(object http, object reader, bool noZip) => ((Zoos_Http.HttpHandler)http).jieya_Stream((StreamReader)reader, noZip);
        internal static DialogResult ShowMessage(object text) => MessageBox.Show((string)text);
        internal static object ConcatThreeStrings(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);
        internal static object ConcatStringArray(object parts) => string.Concat((string[])parts);
        internal static void ClearTreeNodes(object nodes) => ((TreeNodeCollection)nodes).Clear();
        internal static object GetNodeName(object node) => ((TreeNode)node).Name;
        internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;
        internal static bool IsEmptyText(object text) => string.IsNullOrEmpty((string)text);
        internal static System.Drawing.Color GetWhiteColor() => System.Drawing.Color.White;
        internal static System.Drawing.Color GetBlackColor() => System.Drawing.Color.Black;
        internal static System.Drawing.Image GetSaveIcon() => SolteTro.LR.Properties.Resources.save;
        internal static System.Drawing.Image GetDefaultResource() => SolteTro.LR.Properties.Resources.Close;

        /// <summary>The reply text of a GET (the global proxy is used when asked).</summary>
        internal static object HttpGetText(object url, bool useGlobalProxy)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                if (!useGlobalProxy) client.Proxy = null;
                return client.DownloadString((string)url);
            }
        }

        /// <summary>The reply text of a POST of the body (the global proxy is used when asked).</summary>
        internal static object HttpPostText(object url, object body, bool useGlobalProxy)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                if (!useGlobalProxy) client.Proxy = null;
                return client.UploadString((string)url, (string)body);
            }
        }
    }
}
