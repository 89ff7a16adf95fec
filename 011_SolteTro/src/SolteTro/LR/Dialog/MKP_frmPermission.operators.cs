// MKP_frmPermission's parts that its pieces use and no piece holds, written from their callers and from the other
// versions of this dialog (PermissionFrm, frmPermission): the constructor MKP_SetOperator calls (the operator manager,
// the function list: "N.name" to its operatorkind bits, the rights entries it edited before, its dataset and the
// selected operator), the wizard's state and lists, the column and key names its pieces use, the HTTP client under
// the member names its two workers call, and the small helper classes its pieces name (Help, SystemLog, Message,
// Common), each holding only what is called. Texts the pieces fetch by id or from hidden hosts give markers.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_frmPermission
    {
        private readonly MKP_SetOperator operatorSet;
        /// <summary>The functions: "N.name" to the operatorkind bits the item grants.</summary>
        private readonly Hashtable entryTable;
        /// <summary>The rights entries (key to value) sent to the server; the role templates are one of them.</summary>
        public Hashtable PurviewList;
        /// <summary>The role templates: name to rights mask.</summary>
        private Hashtable originalValues = new Hashtable();
        public bool RolesChanged, TemplateChanged;
        private bool isLoaded, isReadOnly;
        /// <summary>The fixed last item of the function list: it grants no bit and stands for the operator level.</summary>
        private string filterPattern = "";
        private string currentUser = "", hashKey = "";
        private double progressValue;
        private const string K_MaskInDataSet = MKP_SetOperator.FielName.Operator_RoleType, K_operatorcode = "OperatorCode";
        private static readonly string K_Evadmin = MKP_SetOperator.AlsBMPmQmkB0aWjXBWsu(6962);

        public MKP_frmPermission(MKP_SetOperator frm, Hashtable functions, Hashtable purviewList, OperatorsDS_Ext operators, string operatorName)
        {
            InitializeComponent();
            operatorSet = frm;
            entryTable = functions ?? new Hashtable();
            if (purviewList != null)
            {
                // Opened again in the same session: the entries edited before are shown as they are.
                TemplateChanged = true;
                PurviewList = purviewList;
                UpdateButtonStates();
            }
            else
            {
                PurviewList = new Hashtable();
                UpdateButtonStates();
                RefreshPurviewState();
            }
            if (operatorName != null && permissionList.Items.Contains(operatorName))
                permissionList.SetItemChecked(permissionList.Items.IndexOf(operatorName), true);
        }

        /// <summary>The operators, as permissionList lists them.</summary>
        private void B4QFRGg5KN4()
        {
            permissionList.Items.Clear();
            foreach (DataRow row in operatorSet.operatorsDS1.Operators.Select("", "name", DataViewRowState.CurrentRows))
                permissionList.Items.Add(row["name"]);
        }

        /// <summary>The functions in their numbered order, then the fixed level item.</summary>
        private void bUVFRRpOyCs()
        {
            operatorList.Items.Clear();
            for (int i = 1; i <= entryTable.Count; i++)
                foreach (DictionaryEntry entry in entryTable)
                    if (entry.Key.ToString().StartsWith(i + "."))
                        operatorList.Items.Add(entry.Key);
            filterPattern = (operatorList.Items.Count + 1) + ".";
            operatorList.Items.Add(filterPattern);
        }

        private void iYBFpRPNj5Q() => UpdateTabRegions();
        private static string PurviewKey() => "RoleNames" + Settings.Default.Language;
        private static object ow9fWbj4FdK6Y5CjgcHT() => Settings.Default;
        private static object uUr6Ajj4KKOF3fDYb8ua(object settings) => "RoleNames" + ((Settings)settings).Language;
        private static string KT3xsijBeojvbJoAAMEM() => "";
        private static int f_CountChkList(string level) => Convert.ToInt32(level);
        /// <summary>The signed-in operator's own level: the same column, set at sign-in.</summary>
        private static int CountChkList() => PublicData.Instance.uploadfilemaxsize;

        private static class Help
        {
            internal static string GetCultureName(string language) => string.IsNullOrEmpty(language) ? "" : language;
            internal static string GetLanguage() => Settings.Default.Language;
            internal static string[] GetJsonKeys(JObject json) => json.Properties().Select(p => p.Name).ToArray();
            internal static string GetDefaultPurview() => PublicData.EmptyPurview;
        }

        private static class SystemLog
        {
            internal static void Insert(string text) => DebugLogger.debug(text);
        }

        private static class Message
        {
            internal static void Show(string text) => MessageBox.Show(text);
        }

        /// <summary>The download's client certificate and sign-in query: none here (sign-in is a stand-in).</summary>
        private static class Common
        {
            internal const string DownloadURLName = "";
            internal static string GetCardPath() => "";
            internal static string GetLoginQuery() => "";
        }

        private enum HttpMethod { Get, Post }

        /// <summary>The program's HTTP client (Zoos_Http.HttpHandler) under the member names the two workers call.</summary>
        private class HttpHandler : Zoos_Http.HttpHandler
        {
            private string body = "";
            public HttpMethod Method;
            public int cType;
            public bool useStream;
            public bool IsError => Error;
            public JObject ResultJson => body.TrimStart().StartsWith("{") ? JObject.Parse(body) : new JObject();
            public void AddParameter(string key, string value) => AddPostKey(key, value);
            public void AddHttpPost(string key, Stream stream) => AddFile(key, stream);
            public void useClientCer(string name, string path) { }
            public void Request(string url) => body = GetUrl(url);
            public void Begin_Request(string url) => Request(url);
            public bool GetResult() => !Error;
            public object getXmlStream(string element) => ReadElementVal(body, element);
        }
    }
}
