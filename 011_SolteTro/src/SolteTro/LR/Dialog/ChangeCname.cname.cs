// Members ChangeCname's pieces (.cs, .2-.6) read and no piece holds: the worker's mode and the loaded contact, and the
// helpers of the other programs they name (LiveReception, Globals, PublicFunction...), nested here so those names stay
// this dialog's. They hand on to the built code where it does the same job (PublicData, ContactsFrm's contacts tables,
// ZipClass, PublicData.WriteLog); texts from other programs' classes are markers; the other program's contact and tel
// lookups (LiveReception, ClientNetFacade) and its SecurityHelper are stand-ins that find nothing. The obfuscated
// helpers ChangeCname.7/.8 call nothing here reads (they stay out, see README).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ChangeCname
    {
        /// <summary>The worker's job (.2 runs, .3 reads the reply by it).</summary>
        string ISfSs9BECIH = "";
        /// <summary>The visitor's contact record, loaded by ChangeCname_Load.</summary>
        string[] xc4Ss6qi4e8;
        /// <summary>The number whose own name this dialog edits (the OK checks run only for the operator's own).</summary>
        string gi8SLzZm2Aa = "";
        string[] arr;
        string msg = "";
        object publicData = PublicData.Instance;

        public string visitorname { get => VisitorName; set => VisitorName = value; }
        public string visitornote { get => VisitorNote; set => VisitorNote = value; }

        void ShowMessage(string text) => MessageBox.Show(text);
        static void WriteLog(string text) => PublicData.WriteLog(text);

        // The export branch ("outputbm", a mode no piece sets) saves and opens a file the server has: none here.
        static string SaveExport(MemoryStream data) => "";
        static string GetExportPath(string name) => Path.Combine(Path.GetTempPath(), Path.GetFileName(name ?? ""));
        static void OpenExportedFile(string path) { }

        static class PublicFunction
        {
            static string M(string name) => "[str:PublicFunction." + name + "]";
            internal static string COMMON_NO24FAILCONTACTERR => M(nameof(COMMON_NO24FAILCONTACTERR));
            internal static string CONTACTCHARERR => M(nameof(CONTACTCHARERR));
            internal static string GETNAMEDATAERROR => M(nameof(GETNAMEDATAERROR));
            internal static string MYNAMECHARERR => M(nameof(MYNAMECHARERR));
            internal static string NOTECHARERR => M(nameof(NOTECHARERR));
            internal static string SELFIPERR1 => M(nameof(SELFIPERR1));
            internal static string SELFNAMEERR => M(nameof(SELFNAMEERR));
            internal static string SELFNAMEFAIL => M(nameof(SELFNAMEFAIL));
            internal static string SELFNAMESUCCESS => M(nameof(SELFNAMESUCCESS));
            internal static string contact_ispeerr => M(nameof(contact_ispeerr));
            internal static string nameerr => M(nameof(nameerr));
            internal static string pleaseinputmyname => M(nameof(pleaseinputmyname));
            internal static string pleaseinputyourname => M(nameof(pleaseinputyourname));
            internal static string timeout => M(nameof(timeout));
        }

        static class GlobalsString
        {
            internal static string Get() => "[str:GlobalsString.Get]";
        }

        static class Debugger
        {
            internal static void LogWS(string text) => PublicData.WriteLog(text);
        }

        static class Globals
        {
            internal static string AddContactsString => "[str:Globals.AddContactsString]";
            internal static string EditContactsString => "[str:Globals.EditContactsString]";
            internal static string LINKLABELTEXT => "[str:Globals.LINKLABELTEXT]";
            internal static Guid getGuid() => Guid.NewGuid();
            internal static string getUserName() => PublicData.loginuser;
            internal static int getUserNumber() => PublicData.Instance.operatorid;
        }

        /// <summary>The signed-in operator's name, which owns the contacts he adds.</summary>
        static class QuanXianXuHeZhiReport
        {
            internal static string uid => PublicData.loginuser;
        }

        static class LORVEVEX
        {
            internal static PublicData data => PublicData.Instance;
        }

        static class LiveReception
        {
            internal static string EditOwnerContactsText => "[str:LiveReception.EditOwnerContactsText]";
            internal static string ManageContactsText => "[str:LiveReception.ManageContactsText]";
            internal static string AddContactsTitle => "[str:LiveReception.AddContactsTitle]";
            internal static DataSet dsCategroy => Kinds(ContactsFrm.CategoryTb);
            internal static DataSet dsServiceType => Kinds(ContactsFrm.ServiceTypeTb);
            static DataSet Kinds(DataTable table) { var ds = new DataSet(); ds.Tables.Add(table.Copy()); return ds; }
            // The other program's contact and tel stores: stand-ins that find nothing.
            internal static string[] GetContactCidsByCid(string cid) => null;
            internal static string[] GetContactCidsByIP(string id) => null;
            internal static object GetTelByRowid(int rowid) => null;
            internal static object GetTelsByGuid(Hashtable tels, string guid) => tels[guid];
            /// <summary>The session row whose guid is that id, or null.</summary>
            internal static DataRow GetRowByGuid(DataTable table, string guid)
            {
                if (string.IsNullOrEmpty(guid) || !table.Columns.Contains("guid")) return null;
                foreach (DataRow row in table.Rows)
                    if (row["guid"].ToString() == guid) return row;
                return null;
            }
        }

        static class ClientNetFacade
        {
            internal static string[] GetRowInfo(string column, string value) => null;
        }

        static class ST
        {
            internal static DataTable GetCategoryTable() => ContactsFrm.CategoryTb;
            internal static DataTable GetServiceTable() => ContactsFrm.ServiceTypeTb;
        }

        static class Generic
        {
            /// <summary>The stored sex code's index in { "", male, female }, or -1.</summary>
            internal static int InStr(string code) => int.TryParse(code, out int n) && n >= 0 && n < 3 ? n : -1;
        }

        static class ZipHelper
        {
            internal static void Compress(Stream source, Stream target) { source.Position = 0; ZipClass.CompressStream(source, target); }
        }

        static class SecurityHelper
        {
            internal enum KeyType { Default }
            // The key is the other program's: encodes nothing.
            internal static string Encrypt(string text, KeyType key) => "";
        }

        static class ClientInfo
        {
            internal static class Current
            {
                internal static string MachineCode => PublicData.MachineCode;
            }
        }
    }
}

namespace SolteTro.LR.Dai
{
    /// <summary>The site and rights ChangeCname's constructor reads.</summary>
    internal static class Global
    {
        internal static string SiteId => SolteTro.LR.Properties.Settings.Default.websiteid ?? "";
        internal static System.Drawing.Icon AppIcon => SolteTro.LR.Properties.Resources.AppIcon;
        internal static bool HasRight(SolteTro.LR.Model.Right right) => PublicData.CheckPurview(right) != 0;
    }
}

namespace SolteTro.LR.Model
{
    /// <summary>Rights as operator kinds: contacts are managed with k26 (the Load also lets k2 through).</summary>
    public enum Right : long
    {
        ManageContacts = (long)SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k26
    }
}

namespace hul4eVQ6XcE1Hgiqx58
{
    // ChangeCname.6's style helpers: no style is enabled, applying one does nothing.
    internal static partial class cqhitEQiZo21CKuelwN
    {
        internal enum c2snTSQbUI2SbwmIMT4 : long { }
        internal static bool hyKEjVWYPkH(c2snTSQbUI2SbwmIMT4 style) => false;
        internal static void N6wEj1JGQ6M(object target) { }
    }
}
