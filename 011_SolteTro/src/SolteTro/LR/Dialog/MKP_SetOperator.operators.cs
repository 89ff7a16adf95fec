// MKP_SetOperator's parts that its pieces use and no piece holds, written from their callers: its state (the worker's
// action and progress, the renamed operators, the rights MKP_frmPermission hands back), the steps its handlers name
// (ApplyPendingChanges uploads the edited rights, as the worker's "Operator" branch does), and the helper wrappers
// (the obfuscated names are read from their calls; where a call is one the other version names plainly, it is joined
// to it: the machine's code, the MAC and IP checks of SetOperatorFrm, the settings and language wrappers of .10).
// The texts the wrappers return (messages, captions, column names) are hidden strings: they give markers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_SetOperator
    {
        private string pendingAction = "";
        private double progressValue;
        /// <summary>Operators renamed in this session: old name to new name.</summary>
        private Hashtable bindNames = new Hashtable();
        private bool hasChanges;
        /// <summary>The rights MKP_frmPermission edited (key to value), uploaded on save; null when none.</summary>
        private Hashtable parameterTable;
        /// <summary>The function list MKP_frmPermission shows; nothing here fills it.</summary>
        private Hashtable PqCcpulT85q;

        /// <summary>The operator rows' rights column (bit 2 the role flag), as MKP_SetOperator.8 reads it.</summary>
        internal static class FielName
        {
            internal const string Operator_RoleType = "Purview";
        }

        internal static DataRow GetOperatorRow(OperatorsDS_Ext ds, string name) => ds.Operators.FindByname(name);

        private static class Connection
        {
            internal static string getLoginName() => Settings.Default.loginname;
        }

        /// <summary>Uploads the edited rights (the worker's "Operator" branch posts parameterTable).</summary>
        private void ApplyPendingChanges()
        {
            vu9cRNKSIGO.Enabled = buttonPanel.Enabled = cancelButton.Enabled = applyButton2.Enabled = false;
            progressBar.Visible = true;
            progressBar.Value = 0;
            pendingAction = "Operator";
            refreshTimer.Enabled = true;
            loadWorker.RunWorkerAsync();
        }

        private void ApplyFormChanges() => ApplyPendingChanges();
        private void ApplyOperatorChanges() => ShowSelectedOperator();
        private void zP5cEGRE9qp() => ShowSelectedOperator();
        private void GoToNextStep() => vu9cRNKSIGO.SelectedIndex = Math.Min(vu9cRNKSIGO.SelectedIndex + 1, vu9cRNKSIGO.TabCount - 1);

        /// <summary>The signed-in operator manages every operator when an administrator, else only himself.</summary>
        private static bool IsOperatorAddAllowed(DataRow loginRow, DataRow row) => PublicData.Instance.IsAdmin || loginRow == row;

        // Hidden strings (numeric ids and obfuscated hosts): markers.
        internal static string AlsBMPmQmkB0aWjXBWsu(int id) => "[str:" + id + "]";
        internal static string DecryptString(int id) => "[str:" + id + "]";
        private static string c7WfV4mfuHm0fqYyDsx1() => "[str:MKP_SetOperator.c7WfV4mfuHm0fqYyDsx1]";
        private static string r8YZVYmf2yQqZDfpq0YV() => "[str:MKP_SetOperator.r8YZVYmf2yQqZDfpq0YV]";
        private static object iR1kARmkIc9SFcQaXQpc() => "[str:MKP_SetOperator.iR1kARmkIc9SFcQaXQpc]";
        private static string OmaZpUmkZRsk3PFJfmBt() => "[str:MKP_SetOperator.OmaZpUmkZRsk3PFJfmBt]";
        private static string HX7OaHmktRSWSZOl1wEZ() => "[str:MKP_SetOperator.HX7OaHmktRSWSZOl1wEZ]";
        private static string c1n4cqmknASISbkghVfI() => "[str:MKP_SetOperator.c1n4cqmknASISbkghVfI]";
        private static string R4EMKnmk6tfi6bG4Z73t() => "[str:MKP_SetOperator.R4EMKnmk6tfi6bG4Z73t]";
        private static string Hd2VlHmk4c6J9XAgu2LD() => "[str:MKP_SetOperator.Hd2VlHmk4c6J9XAgu2LD]";
        private static string eSsrMlmkrsuyev9Twdb0() => "[str:MKP_SetOperator.eSsrMlmkrsuyev9Twdb0]";
        private static string mLskEjmeIAj6j1RC36iT() => "[str:MKP_SetOperator.mLskEjmeIAj6j1RC36iT]";
        private static string GetSelectedOperators() => "[str:MKP_SetOperator.GetSelectedOperators]";
        private static string GetDefaultCodeText() => "[str:MKP_SetOperator.GetDefaultCodeText]";
        private static string GetOperatorSettings() => "[str:MKP_SetOperator.GetOperatorSettings]";
        private static string GetOperatorList() => "[str:MKP_SetOperator.GetOperatorList]";
        private static string GetOperatorSequence() => "[str:MKP_SetOperator.GetOperatorSequence]";
        private static string GetInfoSource() => "[str:MKP_SetOperator.GetInfoSource]";
        private static string GetLocalDataSet() => "[str:MKP_SetOperator.GetLocalDataSet]";
        private static string GetNoChangesMessage() => "[str:MKP_SetOperator.GetNoChangesMessage]";
        private static string GetNoOperatorMessage() => "[str:MKP_SetOperator.GetNoOperatorMessage]";
        private static string GetSavingStatusText() => "[str:MKP_SetOperator.GetSavingStatusText]";
        private static object GetActiveOperator() => "[str:MKP_SetOperator.GetActiveOperator]";
        private static object GetOperatorData() => "[str:MKP_SetOperator.GetOperatorData]";
        private static object GetSessionInfo() => "[str:MKP_SetOperator.GetSessionInfo]";
        private static object GetDefaultConfig() => "[str:MKP_SetOperator.GetDefaultConfig]";
        private static object GetEditFormTitle() => "[str:MKP_SetOperator.GetEditFormTitle]";
        private static object GetNameExistsMessage() => "[str:MKP_SetOperator.GetNameExistsMessage]";
        private static object GetCurrentOperators() => "[str:MKP_SetOperator.GetCurrentOperators]";
        private static object GetEditCaption() => "[str:MKP_SetOperator.GetEditCaption]";
        private static object GetCurrentOperatorMessage() => "[str:MKP_SetOperator.GetCurrentOperatorMessage]";
        private static object GetDeleteDeniedMessage() => "[str:MKP_SetOperator.GetDeleteDeniedMessage]";
        private static object GetDeleteCaption() => "[str:MKP_SetOperator.GetDeleteCaption]";
        private static object GetDeleteConfirmMessage() => "[str:MKP_SetOperator.GetDeleteConfirmMessage]";
        private static object GetInvalidNameMessage() => "[str:MKP_SetOperator.GetInvalidNameMessage]";

        // Joined to the wrappers that name the same thing plainly.
        private static object HpUnDTmkKCFEj0ZccZn8() => SetOperatorFrm.BuildClientDiskId();
        private static bool ALaLbhmkHFMHqBJC9LFh(string s) => SetOperatorFrm.IsMacAddressValid(s);
        private static bool ntPTSxmkiMgi6aLL9tA8(string s) => SetOperatorFrm.IsIpv4Address(s);
        private static object WntC4YmevXhvH0CtudJZ() => GetSettings();
        private static object hMGYWGme1rsrT5TFcnhi(object settings) => GetLanguage(settings);
        private static object yuFsAhmeB2S1JFlYmZrC() => GetPublicData();
        private static void NNngvfmelmBXxK18c5rT(object control, object text) => SetControlText(control, text);
        private static object GetCurrentUser() => Settings.Default;
        private static string GetLoginName(object settings) => ((Settings)settings).loginname;
        private static object GetCurrentOperatorName() => Settings.Default.loginname;
        private static bool ReadIsAdmin(object publicData) => ((PublicData)publicData).IsAdmin;
        private static object GetSerialNumberInfo(object publicData) => ((PublicData)publicData).GetSNInfo();
        private static void UpdateMainFormPermissions(object mainForm) => ((MainFrm)mainForm).UpdateMenuState();
        private static void RefreshMainForm(object mainForm) => ((MainFrm)mainForm).RebuildChatNode();
        private static object uriwXWmfMRytMQrerGkH(object text, object key) => SolteTro.Public.jiami.Encrypt((string)text, (string)key);
        private static object EncodeText(object text, object key) => SolteTro.Public.jiami.Encrypt((string)text, (string)key);

        // Plain wrappers.
        private static DataTable GetOperatorsTable(object ds) => ((OperatorsDS_Ext)ds).Operators;
        private static object GetServerKindsTable(object ds) => ((OperatorsDS_Ext)ds).Operators_ServerKind;
        private static object FindOperatorByName(object table, object name) => ((OperatorsDS_Ext.OperatorsDataTable)table).FindByname((string)name);
        private static object GetTreeViewSelectedNode(object tree) => ((TreeView)tree).SelectedNode;
        private static object GetTreeViewNodes(object tree) => ((TreeView)tree).Nodes;
        private static void SetTreeViewSelectedNode(object tree, object node) => ((TreeView)tree).SelectedNode = (TreeNode)node;
        private static object GetTreeNodeText(object node) => ((TreeNode)node).Text;
        private static void SetTreeNodeName(object node, object text) => ((TreeNode)node).Name = (string)text;
        private static void SetTreeNodeText(object node, object text) => ((TreeNode)node).Text = (string)text;
        private static void SetTreeNodeTag(object node, object tag) => ((TreeNode)node).Tag = tag;
        private static void SetTreeNodeImageIndex(object node, int i) => ((TreeNode)node).ImageIndex = i;
        private static void SetTreeNodeSelectedImageIndex(object node, int i) => ((TreeNode)node).SelectedImageIndex = i;
        private static void SetTreeNodeToolTip(object node, object text) => ((TreeNode)node).ToolTipText = (string)text;
        private static void SetTreeNodeForeColor(object node, Color c) => ((TreeNode)node).ForeColor = c;
        private static void SetTreeNodeBackColor(object node, Color c) => ((TreeNode)node).BackColor = c;
        private static Color GetWhiteColor() => Color.White;
        private static Color GetHighlightColor() => SystemColors.Highlight;
        private static Color nIkhs1mkGRLAqdjYXT5q() => SystemColors.WindowText;
        private static object ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        private static object ConcatObjects(object a, object b, object c) => string.Concat(a, b, c);
        private static object ConcatStringArray(string[] parts) => string.Concat(parts);
        private static object FormatText(object format, object arg) => string.Format((string)format, arg);
        private static object ReplaceString(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
        private static object wZdQMSmfH7vrRyQ1aGkf(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
        private static object GetSubstring(object a, int i, int n) => ((string)a).Substring(i, n);
        private static int FindStringIndex(object a, object b) => ((string)a).IndexOf((string)b);
        private static bool TextStartsWith(object a, object b) => ((string)a).StartsWith((string)b);
        private static bool CjlWQamkuvlcHnpnNKWG(object a, object b) => ((string)a).EndsWith((string)b);
        private static bool EhFZAWmka2ovANYZlAFF(object a, object b) => (string)a == (string)b;
        private static bool IsTextEmpty(object a) => string.IsNullOrEmpty((string)a);
        private static object FHYL6cmfhuuioZSKE0c2(object a) => ((string)a).Trim();
        private static object FormatOperatorName(object a) => ((string)a).Trim();
        private static string DecodeUrlText(string a) => HttpUtility.UrlDecode(a);
        private static object EncodeUrlText(object a) => HttpUtility.UrlEncode((string)a);
        private static object zt7JhimkCVUZtehWqego(object a) => CheckData.ToLikeSql((string)a);
        private static long ToCheckedLong(object a) => CheckData.Check_Long(a);
        private static int ConvertToInt(object a) => Convert.ToInt32(a);
        private static int oJcoxkmf5f8eGNNHC6C4(object a) => Convert.ToInt32(a);
        private static int ConvertFloatToInt(float a) => Convert.ToInt32(a);
        private static int GetLargerInt(int a, int b) => Math.Max(a, b);
        private static object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];
        private static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;
        private static object NewTableRow(object table) => ((DataTable)table).NewRow();
        private static object GetDataRows(object table) => ((DataTable)table).Rows;
        private static void AddDataRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        private static object FindDataRow(object rows, object key) => ((DataRowCollection)rows).Find(key);
        private static void DeleteRow(object row) => ((DataRow)row).Delete();
        private static int GetCollectionCount(object rows) => ((ICollection)rows).Count;
        private static object SelectDataRows(object table, object filter, object sort, DataViewRowState state) => ((DataTable)table).Select((string)filter, (string)sort, state);
        private static object EO0ZwgmkhyxEm0KBps6s(object table, object filter, object sort) => ((DataTable)table).Select((string)filter, (string)sort);
        private static object ComputeValue(object table, object expression, object filter) => ((DataTable)table).Compute((string)expression, (string)filter);
        private static object VXqlODmfAgvuGeCJGXV7(object table, object expression, object filter) => ((DataTable)table).Compute((string)expression, (string)filter);
        private static object C74ciemkS6XCgdGeoNKA(object ds) => ((DataSet)ds).GetChanges();
        private static object GetControlText(object control) => ((Control)control).Text;
        private static void SetControlEnabled(object control, bool enabled) => ((Control)control).Enabled = enabled;
        private static object GetControlFont(object control) => ((Control)control).Font;
        private static object CreateControlGraphics(object control) => ((Control)control).CreateGraphics();
        private static SizeF MeasureTextSize(object graphics, object text, object font) => ((Graphics)graphics).MeasureString((string)text, (Font)font);
        private static bool IsRadioChecked(object radio) => ((RadioButton)radio).Checked;
        private static object GetComboText(object combo) => ((ComboBox)combo).Text;
        private static void SetComboText(object combo, object text) => ((ComboBox)combo).Text = (string)text;
        /// <summary>The first service-kind item (all of the operator's kinds) ticked: the operator list is then fixed.</summary>
        private static bool hDsSKjmfKSgHrE0McuKT(object list) => ((CheckedListBox)list).Items.Count > 0 && ((CheckedListBox)list).GetItemChecked(0);
        private static object GetCheckedListItems(object list) => ((CheckedListBox)list).Items;
        private static void ClearListBoxItems(object items) => ((ListBox.ObjectCollection)items).Clear();
        private static void AddCheckedListItem(object items, object item, bool isChecked) => ((CheckedListBox.ObjectCollection)items).Add(item, isChecked);
        private static int AddListItem(object items, object item) => ((ListBox.ObjectCollection)items).Add(item);
        private static void SetListItem(object items, int index, object item) => ((ListBox.ObjectCollection)items)[index] = item;
        private static void RemoveListItem(object items, object item) => ((ListBox.ObjectCollection)items).Remove(item);
        private static object GetListItem(object items, int index) => ((ListBox.ObjectCollection)items)[index];
        private static int GetItemCount(object items) => ((ListBox.ObjectCollection)items).Count;
        private static void SetListItemChecked(object list, int index, bool isChecked) => ((CheckedListBox)list).SetItemChecked(index, isChecked);
        private static object GetSelectedItem(object list) => ((ListBox)list).SelectedItem;
        private static int GetListSelectedIndex(object list) => ((ListBox)list).SelectedIndex;
        private static void SetListSelectedIndex(object list, int index) => ((ListBox)list).SelectedIndex = index;
        private static void SetListBoxColumnWidth(object list, int width) => ((ListBox)list).ColumnWidth = width;
        private static object GeUAg8mkWGIQZog9V5jg(object box) => ((TextBox)box).Lines;
        private static void XbLh7mmkAXI62awCRyAn(object control) => ((Control)control).Focus();
        private static void Fow6lKmk5WTTNP0qCiM8(object box, int length) => ((TextBox)box).MaxLength = length;
        private static void bebAntmk2Gf8CCsk4aMx(object box, int length) => ((TextBox)box).MaxLength = length;
        private static void oabdCXmkge4nHRqIhELO(object button) => ((Button)button).PerformClick();
        private static DialogResult ShowFormDialog(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);
        private static void ShowMessage(object text) => MessageBox.Show((string)text);
        private static void ShowMessageBox(object owner, object text) => MessageBox.Show((IWin32Window)owner, (string)text);
        private static void fj1G76mfanRAE7Css7Eb(object owner, object text) => MessageBox.Show((IWin32Window)owner, (string)text);
        private static DialogResult scwA3Wmf8boYFWncbisM(object owner, string text, string caption, MessageBoxButtons b, MessageBoxIcon i, MessageBoxDefaultButton d) => MessageBox.Show((IWin32Window)owner, text, caption, b, i, d);
        private static void LogException(object ex) => DebugLogger.debug(ex.ToString());
        private static void LogMessage(object text) => DebugLogger.debug((string)text);
        private static void CompressStream(MemoryStream from, MemoryStream to)
        {
            using (GZipStream gz = new GZipStream(to, CompressionMode.Compress, true)) from.WriteTo(gz);
            to.Position = 0;
        }

        // The program's HTTP client (Zoos_Http.HttpHandler), as the worker calls it.
        private static void SetHttpPostMode(object h, int mode) => ((Zoos_Http.HttpHandler)h).PostMode = mode;
        private static void SetHttpKeepAlive(object h, bool on) => ((Zoos_Http.HttpHandler)h).KeepAlive = on;
        private static void AddHttpPostKey(object h, object key, object value) => ((Zoos_Http.HttpHandler)h).AddPostKey((string)key, (string)value);
        private static void AddHttpPostZipFile(object h, object key, object stream) => ((Zoos_Http.HttpHandler)h).AddPostZipFile((string)key, (Stream)stream);
        private static object ReadUrlStream(object h, object url) => ((Zoos_Http.HttpHandler)h).GetUrlStream((string)url);
        private static object FetchUrlText(object h, object url) => ((Zoos_Http.HttpHandler)h).GetUrl((string)url);
        private static bool HasHttpError(object h) => ((Zoos_Http.HttpHandler)h).Error;
        private static object GetHttpErrorMessage(object h) => ((Zoos_Http.HttpHandler)h).ErrorMsg;
        private static object GetHttpHeaders(object h) => ((Zoos_Http.HttpHandler)h).Headers;
        private static object GetNamedValue(object values, object name) => ((NameValueCollection)values)[(string)name];
        private static object ReadStreamWithEncoding(object h, object reader, bool noZip) => ((Zoos_Http.HttpHandler)h).jieya_Stream((StreamReader)reader, noZip);
    }
}
