using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.CustomMade
{
    // The members of CustomMadeMethod that its callers use and no piece holds, written from those callers.
    // Each custom-made customer is known by its site ids, which the repo does not hold: the list for each is a
    // marker that no site id matches, so every site runs the standard jobs and each customer's own rules stay off.
    public partial class CustomMadeMethod
    {
        public class MrrDepartment { public string id; public string departmentId; public string name; }
        public class MrrSettingsModel { public string MrrOperID; public string userName; public bool isDepartmentAdmin; public List<string> domainList; public List<MrrDepartment> departmentIdList; }
        public class MolDepartment { public string departmentID; public string name; }
        public class MolDomainOfDepartment { public MolDepartment department; public List<string> domainList; }
        public class MolDomainListOfUser { public string molOperID; public string userName; public bool isDepartmentAdmin; public List<string> domainList; public List<MolDepartment> departmentList; }
        public class MolSettingsModel { public List<MolDomainListOfUser> molAllUserDomainList = new List<MolDomainListOfUser>(); public List<MolDomainOfDepartment> molDepartmentDomainList = new List<MolDomainOfDepartment>(); }
        public class MogDepartment { public string departmentID; public string name; }
        public class MogDomainOfDepartment { public MogDepartment department; public List<string> domainList; }
        public class MogDomainListOfUser { public string userID; public string userName; public List<string> domainList; public List<MogDepartment> departmentList; }
        public class MogSettingModel { public List<MogDomainListOfUser> mogAllUserDomainList = new List<MogDomainListOfUser>(); public List<MogDomainOfDepartment> mogDepartmentDomainList = new List<MogDomainOfDepartment>(); }
        public class LZTOperatorReceiveTime { public string name; public int startHour1, startMinute1, endHour1, endMinute1, startHour2, startMinute2, endHour2, endMinute2; }
        public class HideOrNoInvite { public bool hided; public bool mrrNoInvite; }

        public static List<MrrSettingsModel> mrrList = new List<MrrSettingsModel>();
        public static MrrSettingsModel mrrCurrentModel = new MrrSettingsModel();
        public static List<MrrDepartment> mrrDepartmentList = new List<MrrDepartment>();
        public static MolSettingsModel molSettingModel = new MolSettingsModel();
        public static MolDomainListOfUser molCurrentSelectDomainListOfUser = new MolDomainListOfUser();
        public static MolDomainListOfUser molCurrentLoginDomainListOfUser = new MolDomainListOfUser();
        public static MolDomainOfDepartment molCurrentDepartmentDomainModel = new MolDomainOfDepartment();
        public static List<MolDomainOfDepartment> molDomainOfDepartmentList = new List<MolDomainOfDepartment>();
        public static List<string> molAllDomainList = new List<string>();
        public static MogSettingModel mogSettingModel = new MogSettingModel();
        public static MogDomainOfDepartment mogCurrentDepartmentDomainModel = new MogDomainOfDepartment();
        public static List<MogDomainOfDepartment> mogDomainOfDepartmentList = new List<MogDomainOfDepartment>();
        public static List<MogDomainListOfUser> mogAllUsersDepartmentAndDomainList = new List<MogDomainListOfUser>();

        static bool IsSite(string customer) => Properties.Settings.Default.websiteid == "[site:" + customer + "]";

        public static bool JudgeSiteId_MRR() => IsSite("MRR");
        public static bool JudgeSiteId_SearchChatType_DCT_AWT() => IsSite("DCT_AWT");
        public static bool JudgeSiteId_MRRAndOperater() => JudgeSiteId_MRR() && mrrList.Count > 0;
        public static bool JudgeSiteMRG() => IsSite("MRG");
        public static bool JudgeSiteId_MOL() => IsSite("MOL") || JudgeSiteId_Only_MOL();
        public static bool JudgeSiteId_Only_MOL() => IsSite("Only_MOL");
        public static bool JudgeSiteId_MOG() => IsSite("MOG");
        public static bool JudgeSiteId_MTS() => IsSite("MTS");
        public static bool JudgeSiteId_KUU() => IsSite("KUU");
        public static bool JudgeSiteId_PDT() => IsSite("PDT");
        public static bool JudgeSiteId_DVT() => IsSite("DVT");
        public static bool JudgeSiteId_RENTEVAN() => IsSite("RENTEVAN");
        public static bool JudgeSiteId_CYBEDOR() => IsSite("CYBEDOR");
        public static bool JudgeSiteCYRERIO() => IsSite("CYRERIO");
        public static bool JudgeSiteId_CALRILIO() => IsSite("CALRILIO");
        public static bool JudgeSiteId_LANREREL() => IsSite("LANREREL");
        public static bool JudgeSiteId_CRM_Only() => IsSite("CRM_Only");
        public static bool JudgeSiteId_CommitDataToCustomCRM() => IsSite("CommitDataToCustomCRM");
        public static bool JudgeSiteId_NCG_NAD_NCU_NAU_LUT() => IsSite("NCG_NAD_NCU_NAU_LUT");
        public static bool JudgeSiteId_NotShowNewVersionTip() => IsSite("NotShowNewVersionTip");
        public static bool JudgeSiteId_NotSaveOnlyVisitHistoryData() => IsSite("NotSaveOnlyVisitHistoryData");
        public static bool JudgeSiteId_SearchChatType_RALNELIA() => IsSite("RALNELIA");
        public static bool JudgeSiteId_SearchChatType_CALRILIO_AWT() => IsSite("CALRILIO_AWT");

        // A customer's own rules grant nothing outside that customer's sites: there each right needs the site.
        // A customer's own rules grant nothing outside that customer's sites.
        public static bool JudgeMrrHistoryRight(string operatorName) => JudgeSiteId_MRR() && IsInDepartment(operatorName, Properties.Settings.Default.loginname);
        public static bool JudgeMolHistoryRight(string operatorName) => JudgeSiteId_MOL();
        public static bool JudgeCybedorHistoryRight(string operatorName) => JudgeSiteId_CYBEDOR();
        public static bool JudgeCYBEDOROperateRight(DataRow row) => JudgeSiteId_CYBEDOR();
        public static bool JudgeCYBEDORDepartmentRight(string department) => JudgeSiteId_CYBEDOR();
        public static bool JudgeCYBEDORCanInvite(DataRow row) => JudgeSiteId_CYBEDOR();
        public static bool JudgeWELRINORCanInvite(DataRow row) => IsSite("WELRINOR");
        public static bool JudgeMRROperateRight(DataRow row) => JudgeSiteId_MRR();
        public static bool JudgeMrrCurrentVisitorIsHasOperater(DataRow row) => JudgeSiteId_MRR();
        public static bool LANREREL_JudgeOperatorCanCreateChat(string operatorId) => JudgeSiteId_LANREREL();
        public static bool KMP_OperatorAdd_Judge(DataRow operatorRow, DataRow targetRow) => IsSite("KMP");
        public static bool IsLockDalnevexYankeUserName(string name) => IsSite("DALNEVEX");
        public static bool DealCustomadeVisitorInfo_CYBEDOR(DataRow row) => JudgeSiteId_CYBEDOR();

        // 判断用户是否在指定的部门: one MRR operator's department ids hold the other's.
        static bool IsInDepartment(string user, string other)
        {
            MrrSettingsModel a = mrrList.Find(m => m.MrrOperID == user), b = mrrList.Find(m => m.MrrOperID == other);
            return a?.departmentIdList != null && b?.departmentIdList != null && a.departmentIdList.Exists(d => b.departmentIdList.Exists(e => e.departmentId == d.departmentId));
        }

        public static string HideOtherChatNum(string text) => text == null ? null : Regex.Replace(text, @"\d{5,}", m => new string('*', m.Length));
        public static string HideOtherChatNumForCALRILIO(string text) => HideOtherChatNum(text);

        public static void AddTab(TabControl tabControl) { }

        public static void ResetAllDomainList()
        {
            molAllDomainList.Clear();
            foreach (MolDomainListOfUser u in molSettingModel.molAllUserDomainList) molAllDomainList.AddRange(u.domainList);
        }

        // Marks an operator's sign-in for the one customer that locks a name to one sign-in; no other site keeps the mark.
        public static void BiaoJiFile(string account, string name, bool isAdd) { }

        /// <summary>A server-data record of the import (ColorKindImporter.5): its two values and the day around its time
        /// (12 hours either side, as the neighbouring record kinds) go into the prepared command, which is run.</summary>
        public static void FromServerHandle(string[] fields, System.Data.SQLite.SQLiteCommand cmd, System.Data.SQLite.SQLiteConnection conn,
            ref System.Data.SQLite.SQLiteParameter p1, ref System.Data.SQLite.SQLiteParameter p2, out string text, out System.DateTime time,
            ref System.Data.SQLite.SQLiteParameter from, ref System.Data.SQLite.SQLiteParameter to)
        {
            p1.Value = System.Web.HttpUtility.UrlDecode(fields[2]);
            p2.Value = System.Web.HttpUtility.UrlDecode(fields[3]);
            text = fields[0].Split(':')[1];
            time = new System.DateTime(long.Parse(text));
            from.Value = time.AddHours(-12.0);
            to.Value = time.AddHours(12.0);
            cmd.ExecuteNonQuery();
        }
    }
}
