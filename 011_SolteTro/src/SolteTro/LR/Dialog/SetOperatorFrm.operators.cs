// SetOperatorFrm's parts that its pieces use and no piece holds, written from their callers: its state (the worker's
// status text and progress, the renamed operators, the rights PermissionFrm hands back), the HTTP client under the
// member names its two workers call, and the helper wrappers (the obfuscated names are read from their calls). The
// texts the wrappers return (messages, captions, column and filter names) are hidden strings: they give markers.
// The customers' own sites (MRR, MOL, MOG, NAU) are gates that pass only on those sites.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm
    {
        /// <summary>The job the workers run: its text is sent as "s" (hidden texts name the jobs).</summary>
        private string statusMessage = "";
        private double progressValue;
        /// <summary>Operators renamed in this session: old name to new name, sent to the settings service on save.</summary>
        private Hashtable BindNames = new Hashtable();
        /// <summary>The rights PermissionFrm edited (key to value), uploaded on save; null when none.</summary>
        private Hashtable PendingValues;
        /// <summary>The function list PermissionFrm shows ("N.name" to its operatorkind bits); nothing here fills it.</summary>
        private Hashtable roleTable;
        private bool hasUnsavedChanges;

        public SetOperatorFrm()
        {
            InitializeComponent();
        }

        /// <summary>The program's HTTP client (Zoos_Http.HttpHandler) under the member names the save and the paging
        /// workers call.</summary>
        internal class HttpHandler : Zoos_Http.HttpHandler
        {
            public Encoding Encoding = Encoding.UTF8;
            public NameValueCollection Parameters = new NameValueCollection();
            public Dictionary<string, Stream> FormData = new Dictionary<string, Stream>();
            public int TimeoutValue { get => Timeout; set => Timeout = value; }
            public new bool TimeOut;
            public string FullURL = "";
            public Stream Stream;
            public string ErrorText => ErrorMsg;
            public Reply Response => new Reply(Headers);

            public void AddHeadInfo(string name, string value) => AddHeader(name, value);
            public StreamReader Get(string url) { Prepare(); return GetUrlStream(url); }
            public void Upload(string url)
            {
                PostMode = (int)PostModes.MultiPart;
                Prepare();
                foreach (KeyValuePair<string, Stream> f in FormData) AddFile(f.Key, f.Value);
                GetUrlStream(url)?.Close();
            }
            public bool HttpGet() { StreamReader r = Get(FullURL); Stream = r?.BaseStream; return r != null && !Error; }
            public string GetResultByHead(string name) => Headers[name];
            public MemoryStream GetMemoryStream(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
            internal class Reply
            {
                private readonly WebHeaderCollection headers;
                public Reply(WebHeaderCollection headers) { this.headers = headers; }
                public Reply Headers => this;
                public string getValue(string name) => headers[name];
            }
            private void Prepare() { foreach (string k in Parameters.AllKeys) AddPostKey(k, Parameters[k]); Parameters.Clear(); }
        }

        /// <summary>The login-limit fields' button and labels follow the chosen mode.</summary>
        private void ApplyValueState(bool enabled) { parseButton.Enabled = descriptionLabel.Enabled = descriptionLabel2.Enabled = enabled; }
        private void ToggleValueMode(bool enabled) => ApplyValueState(enabled);
        private void SetEditButtonEnabled(bool enabled) => ApplyValueState(enabled);

        private void updateOperators()
        {
            hasUnsavedChanges = true;
        }

        // Hidden strings (numeric ids): markers.
        internal static string jsQX4QJMBqaX8DumI9hJ(int id) => "[str:" + id + "]";
        internal static class EncodingString
        {
            internal static string GetString(int id) => "[str:" + id + "]";
        }
        internal static object GetHardwareSource() => "[str:SetOperatorFrm.GetHardwareSource]";
        internal static string GetSettingsSource() => "[str:SetOperatorFrm.GetSettingsSource]";
        internal static string GetDefaultStatusText() => "[str:SetOperatorFrm.GetDefaultStatusText]";
        internal static object GetNoResultText() => "[str:SetOperatorFrm.GetNoResultText]";
        internal static object GetUserInfo() => "[str:SetOperatorFrm.GetUserInfo]";
        internal static string GetUserContext() => "[str:SetOperatorFrm.GetUserContext]";
        internal static object GetOperatorCache() => "[str:SetOperatorFrm.GetOperatorCache]";
        internal static object GetDepartmentSource() => "[str:SetOperatorFrm.GetDepartmentSource]";
        internal static object GetMenuSource() => "[str:SetOperatorFrm.GetMenuSource]";
        internal static object GetRoleSource() => "[str:SetOperatorFrm.GetRoleSource]";
        internal static object GetPermissionSource() => "[str:SetOperatorFrm.GetPermissionSource]";
        internal static object GetNetworkSource() => "[str:SetOperatorFrm.GetNetworkSource]";
        internal static string GetCurrentSession2() => "[str:SetOperatorFrm.GetCurrentSession2]";
        internal static string GetLocalDataStore() => "[str:SetOperatorFrm.GetLocalDataStore]";
        internal static object GetSharedContext() => "[str:SetOperatorFrm.GetSharedContext]";
        internal static object GetOperatorDataSource() => "[str:SetOperatorFrm.GetOperatorDataSource]";
        internal static object GetCachedSessionInfo() => "[str:SetOperatorFrm.GetCachedSessionInfo]";
        internal static object GetSessionToken() => "[str:SetOperatorFrm.GetSessionToken]";
        internal static string GetUrlSuffix() => "[str:SetOperatorFrm.GetUrlSuffix]";

        // The signed-in operator.
        internal static object GetCurrentUser() => Settings.Default;
        internal static object TxDFpkJotbebrlyYMCjF() => Settings.Default;
        internal static string GetLoginName(object settings) => ((Settings)settings).loginname;
        internal static bool IsOperateAccountLocked() => CustomMadeMethod.IsLockDalnevexYankeUserName(Settings.Default.loginname);
        internal static bool IsUserNameLocked(object name) => CustomMadeMethod.IsLockDalnevexYankeUserName((string)name);
        internal static int GetOperatorStateCode(object pd, string name) => ((PublicData)pd).GetOperatorState(name);
        internal static void ValidateMainFormPurview(object mainForm) => ((MainFrm)mainForm).UpdateMenuState();
        internal static void RebuildMainChatNode(object mainForm) => ((MainFrm)mainForm).RebuildChatNode();
        internal static object GetOperatorTable(object ods) => ((DS.OperatorDS)ods).Operatortb;
        internal static object GetOwnerForm(object form) => ((Form)form).Owner;

        // Customers' own sites.
        internal static bool IsMrrSiteIdValid() => CustomMadeMethod.JudgeSiteId_MRR();
        internal static bool IsNauSiteIdValid() => CustomMadeMethod.JudgeSiteId_NCG_NAD_NCU_NAU_LUT();
        internal static bool IsSecondMolSite() => Settings.Default.websiteid == "[site:MOL_2]";
        internal static bool IsThirdMolSite() => Settings.Default.websiteid == "[site:MOL_3]";
        internal static bool IsFourthMolSite() => Settings.Default.websiteid == "[site:MOL_4]";
        internal static void SetMrrDepartmentAdmin(object a, bool b) => ((CustomMadeMethod.MrrSettingsModel)a).isDepartmentAdmin = b;
        internal static void SetMolUserDepartmentAdmin(object a, bool b) => ((CustomMadeMethod.MolDomainListOfUser)a).isDepartmentAdmin = b;
        internal static void SetMrrDepartmentId(object a, string b) => ((CustomMadeMethod.MrrDepartment)a).departmentId = b;
        internal static void SetMrrDepartmentName(object a, string b) => ((CustomMadeMethod.MrrDepartment)a).name = b;
        internal static void SetMogDomainDepartment(object a, object b) => ((CustomMadeMethod.MogDomainOfDepartment)a).department = (CustomMadeMethod.MogDepartment)b;
        internal static object GetMogDomainDepartment(object a) => ((CustomMadeMethod.MogDomainOfDepartment)a).department;
        internal static void SetMogDepartmentName(object a, string b) => ((CustomMadeMethod.MogDepartment)a).name = b;
        internal static void SetMogDepartmentId(object a, string b) => ((CustomMadeMethod.MogDepartment)a).departmentID = b;
        internal static object GetMogDepartmentName(object a) => ((CustomMadeMethod.MogDepartment)a).name;
        internal static void SetMolDomainDepartment(object a, object b) => ((CustomMadeMethod.MolDomainOfDepartment)a).department = (CustomMadeMethod.MolDepartment)b;
        internal static object GetMolDomainDepartment(object a) => ((CustomMadeMethod.MolDomainOfDepartment)a).department;
        internal static void SetMolDepartmentName(object a, string b) => ((CustomMadeMethod.MolDepartment)a).name = b;
        internal static void SetMolDepartmentId(object a, string b) => ((CustomMadeMethod.MolDepartment)a).departmentID = b;
        internal static object GetMolDepartmentName(object a) => ((CustomMadeMethod.MolDepartment)a).name;

        // Checks of the entered limits.
        internal static bool IsMacAddressValid(string s) => System.Text.RegularExpressions.Regex.IsMatch(s, "^([0-9A-Fa-f]{2}[-:]?){5}[0-9A-Fa-f]{2}$");
        internal static bool IsIpv4Address(string s) => IPAddress.TryParse(s, out IPAddress ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && s.Split('.').Length == 4;
        internal static string BuildClientDiskId() => PublicData.BuildClientDISKID();
        internal static bool PermissionsMatch(string a, string b) => a.TrimEnd('*') == b.TrimEnd('*') || (a.EndsWith("*") && b.StartsWith(a.TrimEnd('*'))) || (b.EndsWith("*") && a.StartsWith(b.TrimEnd('*')));

        // Plain wrappers.
        internal static void ShowMessage(object text) => MessageBox.Show((string)text);
        internal static void ShowMessageWithOptions(object text, string caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show((string)text, caption, b, i);
        internal static void ShowOwnedMessage(object owner, object text) => MessageBox.Show((IWin32Window)owner, (string)text);
        internal static DialogResult ShowFormDialog(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);
        internal static void DisposeComponent(object a) => ((IDisposable)a).Dispose();
        internal static void CloseFormWindow(object a) => ((Form)a).Close();
        internal static void CancelBackgroundWork(object a) => ((System.ComponentModel.BackgroundWorker)a).CancelAsync();
        internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
        internal static int FindCharIndex(object a, char c) => ((string)a).IndexOf(c);
        internal static object SubstringFrom(object a, int i) => ((string)a).Substring(i);
        internal static object SubstringText(object a, int i, int n) => ((string)a).Substring(i, n);
        internal static bool StartsWithText(object a, string b) => ((string)a).StartsWith(b);
        internal static object TrimText(object a) => ((string)a).Trim();
        internal static string CheckStringValue(object a) => Convert.ToString(a);
        internal static int CheckIntValue(object a) => Convert.ToInt32(a);
        internal static short ParseShort(string a) => short.Parse(a);
        internal static object EncryptText(object text, object key) => SolteTro.Public.jiami.Encrypt((string)text, (string)key);
        internal static bool IsCheckBoxChecked(object a) => ((CheckBox)a).Checked;
        internal static object GetSelectedListItem(object a) => ((ListBox)a).SelectedItem;
        internal static bool DataSetHasChanges(object a) => ((DataSet)a).HasChanges();
        internal static object ComputeDataTableValue(object t, object expr, object filter) => ((DataTable)t).Compute((string)expr, (string)filter);
        internal static object CreateDataRow(object t) => ((DataTable)t).NewRow();
        internal static void AddDataRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        internal static object SelectDataRows(object table, object filter) => ((DataTable)table).Select((string)filter);
        internal static object GetDataRowValue(object row, int i) => ((DataRow)row)[i];
        internal static void CompressStreams(MemoryStream from, MemoryStream to)
        {
            using (GZipStream gz = new GZipStream(to, CompressionMode.Compress, true)) from.WriteTo(gz);
            to.Position = 0;
        }
        internal static Color GetHighlightColor() => SystemColors.Highlight;
        internal static Color GetHighlightTextColor() => SystemColors.HighlightText;
        internal static Color GetBlackColor() => Color.Black;
        internal static void SetTreeNodeImageIndex2(object a, int b) => ((TreeNode)a).SelectedImageIndex = b;
        internal static void SetTreeNodeToolTip(object a, object b) => ((TreeNode)a).ToolTipText = (string)b;
        internal static void SetTreeNodeTag(object a, object b) => ((TreeNode)a).Tag = b;
        internal static void SetTreeNodeText(object a, object b) => ((TreeNode)a).Text = (string)b;
        internal static void SetTreeNodeForeColor(object a, Color b) => ((TreeNode)a).ForeColor = b;
        internal static void SetTreeNodeBackColor(object a, Color b) => ((TreeNode)a).BackColor = b;
        internal static void AddTreeNode(object nodes, object node) => ((TreeNodeCollection)nodes).Add((TreeNode)node);
        internal static void InsertTreeNode(object nodes, int i, object node) => ((TreeNodeCollection)nodes).Insert(i, (TreeNode)node);
        internal static int GetTreeNodeCount(object nodes) => ((TreeNodeCollection)nodes).Count;
        internal static object GetTreeNodeAt(object nodes, int i) => ((TreeNodeCollection)nodes)[i];
        internal static void SetSelectedTreeNode(object tree, object node) => ((TreeView)tree).SelectedNode = (TreeNode)node;
        internal static void EndTreeUpdate(object tree) => ((TreeView)tree).EndUpdate();
    }
}
