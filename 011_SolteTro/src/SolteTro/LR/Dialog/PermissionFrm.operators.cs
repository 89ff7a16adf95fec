// PermissionFrm's parts that its pieces use and no piece holds, written from their callers and from the other version
// of this dialog (frmPermission, which stays out): the constructor SetOperatorFrm calls (the operator manager, the
// function list: "N.name" to its operatorkind bits, and the rights entries it edited before), the wizard's state and
// lists (operators, role templates, functions and the fixed level item), the handlers its layout wires, the HTTP
// client under the member names its two workers call, and the small helper classes its pieces name (DbConst: the
// operator table and the columns the save writes; the texts of NVLanguage are the English the code gives). Texts
// the pieces fetch by id are hidden strings: they give markers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm
    {
        private readonly SetOperatorFrm operatorForm;
        /// <summary>The functions: "N.name" to the operatorkind bits the item grants.</summary>
        private readonly Hashtable operatorMap;
        /// <summary>The rights entries (key to value) sent to the server; the role templates are one of them.</summary>
        public Hashtable PurviewList;
        /// <summary>The role templates: name to rights mask, read from PurviewList.</summary>
        private Hashtable accessTable;
        public bool RolesChanged, TemplateChanged;
        private bool isTemplateLocked, IsReadOnly;
        /// <summary>The fixed last item of the function list: it grants no bit and stands for the operator level.</summary>
        private string CurrentFilter = "";
        private string sessionId = "", keyColumn = "";
        private double progressValue;

        public PermissionFrm(SetOperatorFrm frm, Hashtable functions, Hashtable purviewList)
        {
            InitializeComponent();
            operatorForm = frm;
            operatorMap = functions ?? new Hashtable();
            if (purviewList != null)
            {
                // Opened again in the same session: the entries edited before are shown as they are.
                TemplateChanged = true;
                PurviewList = purviewList;
                keyColumn = PurviewList.ContainsKey(GetResourceString(272314) + PublicData.CurrentUser.UserCode) ? PurviewList[GetResourceString(272314) + PublicData.CurrentUser.UserCode].ToString() : "";
                UpdateButtonStates();
            }
            else
            {
                PurviewList = new Hashtable();
                UpdateButtonStates();
                InitializePermissionState();
            }
        }

        private void LoadOperatorList()
        {
            OperatorList.Items.Clear();
            DataTable operators = operatorForm.operatorsDS1.Tables[0];
            foreach (DataRow row in operators.Select("", operators.PrimaryKey[0].ColumnName, DataViewRowState.CurrentRows))
                OperatorList.Items.Add(row[operators.PrimaryKey[0]]);
            // The operator selected in the manager's tree comes checked.
            TreeNode node = operatorForm.tvOList.SelectedNode;
            if (node != null && OperatorList.Items.Contains(node.Text))
                OperatorList.SetItemChecked(OperatorList.Items.IndexOf(node.Text), true);
        }

        private void LoadPurviewList()
        {
            SelectionList.Items.Clear();
            for (int i = 1; i <= operatorMap.Count; i++)
                foreach (DictionaryEntry entry in operatorMap)
                    if (entry.Key.ToString().StartsWith(i + "."))
                        SelectionList.Items.Add(entry.Key);
            CurrentFilter = (SelectionList.Items.Count + 1) + ".";
            SelectionList.Items.Add(CurrentFilter);
        }

        private void LoadRoleList()
        {
            EnsurePurviewCache();
            RoleList.Items.Clear();
            foreach (DictionaryEntry entry in accessTable)
                RoleList.Items.Add(entry.Key);
            if (RoleList.Items.Count > 0)
                RoleList.SelectedIndex = 0;
            RemoveRoleButton.Enabled = RenameRoleButton.Enabled = RoleList.Items.Count > 0;
        }

        private void OnMainTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyTabPermissions();
            closeButton.Enabled = MainTabs.SelectedIndex > 0;
            SaveButton.Enabled = MainTabs.SelectedIndex < MainTabs.TabPages.Count - 1;
            ClearButton.Enabled = MainTabs.SelectedIndex >= 2;
        }

        private void OnOperatorListValidating(object sender, CancelEventArgs e) => CancelButton.Enabled = OperatorList.CheckedItems.Count > 0;
        private void OnOperatorListSelectedIndexChanged(object sender, EventArgs e) => CancelButton.Enabled = OperatorList.CheckedItems.Count > 0;
        private void OnOperatorListMouseDoubleClick(object sender, MouseEventArgs e) { }

        /// <summary>Checks every operator.</summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            for (int i = 0; i < OperatorList.Items.Count; i++) OperatorList.SetItemChecked(i, true);
            CancelButton.Enabled = OperatorList.Items.Count > 0;
        }

        /// <summary>Inverts the operators' checks.</summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            for (int i = 0; i < OperatorList.Items.Count; i++) OperatorList.SetItemChecked(i, !OperatorList.GetItemChecked(i));
            CancelButton.Enabled = OperatorList.CheckedItems.Count > 0;
        }

        private void OnRoleListSelectedIndexChanged(object sender, EventArgs e) => RemoveRoleButton.Enabled = RenameRoleButton.Enabled = RoleList.SelectedItem != null;
        /// <summary>With the box checked the rights come from a role template.</summary>
        private void OnActiveCheckBoxChanged(object sender, EventArgs e) => RoleList.Enabled = ActiveCheckBox.Checked;
        private void OnPermissionFrmLoad(object sender, EventArgs e) { }

        // Hidden strings: markers.
        private static string OperatorLimitSetting() => "";
        private static string SelectOperatorMessage() => "[str:PermissionFrm.SelectOperatorMessage]";
        private static string SelectRoleMessage() => "[str:PermissionFrm.SelectRoleMessage]";
        private static string NoChangesMessage() => "[str:PermissionFrm.NoChangesMessage]";
        private static string SaveAsRoleQuestion() => "[str:PermissionFrm.SaveAsRoleQuestion]";
        private static string ConfirmCaption() => "[str:PermissionFrm.ConfirmCaption]";
        private static string RoleNameTitle() => "[str:PermissionFrm.RoleNameTitle]";
        private static string SaveRoleFailedMessage() => "[str:PermissionFrm.SaveRoleFailedMessage]";
        private static string koXiJNQsVOrX3pIsuASD() => "[str:PermissionFrm.koXiJNQsVOrX3pIsuASD]";
        private static Color GetTabPageBackColor() => SystemColors.Window;
        private static int nQoOwBQ8AYknXH9O5HWU(string value) => Convert.ToInt32(value);
        private static int AGGKlvQ8ydBNjQ2CX5SH(object value) => Convert.ToInt32(value);
        /// <summary>The signed-in operator's own level: the same column, set at sign-in.</summary>
        private static object GGusb9QsF7xcvYdghpce() => globals.operatorLevel;
        private static void uOwV4nQsGoKNEKvd5LMr(object list, bool sorted) => ((ListBox)list).Sorted = sorted;
        private static string ifyBKmQRawE3KXruPVSF(string text) => (string)ToLikeSqlPattern(text);
        private static void SetListEnabled(object list, bool enabled)
        {
            // Clears every check: the callers set the checks again from the chosen mask.
            CheckedListBox box = (CheckedListBox)list;
            for (int i = 0; i < box.Items.Count; i++) box.SetItemChecked(i, enabled);
        }

        private static class globals
        {
            internal static int operatorLevel => PublicData.Instance.uploadfilemaxsize;
        }

        private static class Resources
        {
            internal const string renameTitle = "[res:Resources.renameTitle]", renameError = "[res:Resources.renameError]",
                delError1 = "[res:Resources.delError1]", delCaption = "[res:Resources.delCaption]", delConfirm = "[res:Resources.delConfirm]";
        }

        private static class I18N
        {
            internal static class ls
            {
                internal static string Ready => PublicData.ReadyText;
                internal const string OperationFailed = "[res:I18N.ls.OperationFailed]";
            }
            internal static class MessageBox
            {
                internal static DialogResult Show(string text) => System.Windows.Forms.MessageBox.Show(text);
            }
        }

        private static class NVLanguage
        {
            internal static string getMessage(Form form, string text) => text;
        }

        private static class DAOTools
        {
            internal static bool isCurrentOperator(string name) => name == Settings.Default.loginname;
        }

        /// <summary>The operator table (the first of SetOperatorFrm's dataset) and the columns the save writes: the
        /// rights (STATUS, as SetOperatorFrm.10 reads the same bit 2) and the four texts LoadPermissionFields reads.</summary>
        private static class DbConst
        {
            internal static readonly OperatorColumns tboperators = new OperatorColumns();
            internal class OperatorColumns
            {
                internal readonly string ctstatus = "STATUS", ctTemplate = "sqlSelect", department = "sqlInsert", room = "sqlUpdate", contact = "sqlDelete";
                public static implicit operator int(OperatorColumns table) => 0;
            }
        }

        /// <summary>The program's HTTP client (Zoos_Http.HttpHandler) under the member names the two workers call.</summary>
        private class HttpHandler : Zoos_Http.HttpHandler
        {
            private string body;
            public HttpHandler() { }
            public HttpHandler(int postMode, bool keepAlive) : base(postMode, keepAlive) { }
            public int Retry;
            public bool IsPost;
            public void AddParam(string key, string value) => AddPostKey(key, value);
            public void Send(string url) => Get(url);
            public System.Net.WebHeaderCollection Response => Headers;
            public void Get(string url) => body = GetUrl(url);
            public void Request(string path) => Get(PublicData.Instance.serverurl + path);
            public void FormPost(string path, Stream stream)
            {
                PostMode = (int)PostModes.MultiPart;
                AddFile("file", stream);
                Request(path);
            }
            public bool IsSuccessful => !base.Error;
            public new string Error => ErrorMsg;
            public new object ResponseData => body;
        }
    }
}
