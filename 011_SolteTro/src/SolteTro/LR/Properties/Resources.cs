// The program's resources (SolteTro.LR.Properties.Resources), which the first commit uses but does not hold: its
// .resx and images are not in the repo. Images come back as blank 16x16 bitmaps so drawing code keeps working;
// strings and the hidden-string lookup (numeric ids) come back as markers made from their name or id.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SolteTro.LR.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;
        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new MissingResources());
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap kSW1xklVgy() => (Bitmap)ResourceManager.GetObject("kSW1xklVgy", Culture);
        internal static Bitmap HAX1T14NdC() => (Bitmap)ResourceManager.GetObject("HAX1T14NdC", Culture);
        internal static Bitmap lld1kZv0XD() => (Bitmap)ResourceManager.GetObject("lld1kZv0XD", Culture);
        internal static Bitmap oh5zpSyDK7() => (Bitmap)ResourceManager.GetObject("oh5zpSyDK7", Culture);
        internal static Bitmap ATfzJpFy3v() => (Bitmap)ResourceManager.GetObject("ATfzJpFy3v", Culture);
        internal static Bitmap TYVH8ohXcu() => (Bitmap)ResourceManager.GetObject("TYVH8ohXcu", Culture);
        internal static object LoadResource() => ResourceManager.GetObject("LoadResource", Culture);
        internal static object pYMH5wsEEn() => ResourceManager.GetObject("pYMH5wsEEn", Culture);
        internal static ResourceManager S5jZlE0jxM => ResourceManager;
        internal static ResourceManager GetResourceManager() => ResourceManager;
        internal static string GetResourceText() => ResourceManager.GetString("GetResourceText", Culture);
        // Resources the dialogs name (images blank, strings markers).
        internal static Icon AppIcon => Icon.FromHandle(((Bitmap)ResourceManager.GetObject("AppIcon", Culture)).GetHicon());
        internal static string CannotDeleteLastRole => ResourceManager.GetString("CannotDeleteLastRole", Culture);
        internal static Bitmap Close => (Bitmap)ResourceManager.GetObject("Close", Culture);
        internal static Bitmap Close_OnMouseHover => (Bitmap)ResourceManager.GetObject("Close_OnMouseHover", Culture);
        internal static string ConfirmCaption => ResourceManager.GetString("ConfirmCaption", Culture);
        internal static string ConfirmDeleteRole => ResourceManager.GetString("ConfirmDeleteRole", Culture);
        internal static Bitmap Cross => (Bitmap)ResourceManager.GetObject("Cross", Culture);
        internal static Bitmap CrossGray => (Bitmap)ResourceManager.GetObject("CrossGray", Culture);
        internal static string DeleteOperatorCaption => ResourceManager.GetString("DeleteOperatorCaption", Culture);
        internal static string DeleteOperatorConfirm => ResourceManager.GetString("DeleteOperatorConfirm", Culture);
        internal static string EditOperatorIdCaption => ResourceManager.GetString("EditOperatorIdCaption", Culture);
        internal static string EditOperatorIdTitle => ResourceManager.GetString("EditOperatorIdTitle", Culture);
        internal static string ExportFilePrefix => ResourceManager.GetString("ExportFilePrefix", Culture);
        internal static string ExportFilter => ResourceManager.GetString("ExportFilter", Culture);
        internal static string ExportingStatus => ResourceManager.GetString("ExportingStatus", Culture);
        internal static Bitmap Eyizn4vcx1() => (Bitmap)ResourceManager.GetObject("Eyizn4vcx1", Culture);
        internal static string FileDateFormat => ResourceManager.GetString("FileDateFormat", Culture);
        internal static string FirstPage => ResourceManager.GetString("FirstPage", Culture);
        internal static Bitmap FlagOff => (Bitmap)ResourceManager.GetObject("FlagOff", Culture);
        internal static Bitmap FlagOn => (Bitmap)ResourceManager.GetObject("FlagOn", Culture);
        internal static Bitmap Fw8zvPOft6() => (Bitmap)ResourceManager.GetObject("Fw8zvPOft6", Culture);
        internal static Bitmap GetResourceAsset() => (Bitmap)ResourceManager.GetObject("GetResourceAsset", Culture);
        internal static Bitmap GetResourceValue() => (Bitmap)ResourceManager.GetObject("GetResourceValue", Culture);
        internal static string GoToPage => ResourceManager.GetString("GoToPage", Culture);
        internal static string InvalidEmailFormat => ResourceManager.GetString("InvalidEmailFormat", Culture);
        internal static string KeyWord_Caption => ResourceManager.GetString("KeyWord_Caption", Culture);
        internal static string KeyWord_DeleteDone => ResourceManager.GetString("KeyWord_DeleteDone", Culture);
        internal static string KeyWord_DistrictDone => ResourceManager.GetString("KeyWord_DistrictDone", Culture);
        internal static string KeyWord_ExportDone => ResourceManager.GetString("KeyWord_ExportDone", Culture);
        internal static string KeyWord_ImportErrors => ResourceManager.GetString("KeyWord_ImportErrors", Culture);
        internal static string KeyWord_ImportFailed => ResourceManager.GetString("KeyWord_ImportFailed", Culture);
        internal static string KeyWord_NoKeyWord => ResourceManager.GetString("KeyWord_NoKeyWord", Culture);
        internal static string KeyWord_NoResult => ResourceManager.GetString("KeyWord_NoResult", Culture);
        internal static string KeyWord_PageInfo => ResourceManager.GetString("KeyWord_PageInfo", Culture);
        internal static string KeyWord_Ready => ResourceManager.GetString("KeyWord_Ready", Culture);
        internal static string KeyWord_SaveDone => ResourceManager.GetString("KeyWord_SaveDone", Culture);
        internal static string KeyWord_StateDone => ResourceManager.GetString("KeyWord_StateDone", Culture);
        internal static string KeyWord_UpdateDone => ResourceManager.GetString("KeyWord_UpdateDone", Culture);
        internal static string LastPage => ResourceManager.GetString("LastPage", Culture);
        internal static string LoadingStatus => ResourceManager.GetString("LoadingStatus", Culture);
        internal static string LoginLogFilePrefix => ResourceManager.GetString("LoginLogFilePrefix", Culture);
        internal static Bitmap MinimizeForm => (Bitmap)ResourceManager.GetObject("MinimizeForm", Culture);
        internal static Bitmap MinimizeFormMouseHover => (Bitmap)ResourceManager.GetObject("MinimizeFormMouseHover", Culture);
        internal static string MsgDeleting => ResourceManager.GetString("MsgDeleting", Culture);
        internal static string MsgProcessing => ResourceManager.GetString("MsgProcessing", Culture);
        internal static string NextPage => ResourceManager.GetString("NextPage", Culture);
        internal static string NoOtherAdministrator => ResourceManager.GetString("NoOtherAdministrator", Culture);
        internal static string OperatorIdExists => ResourceManager.GetString("OperatorIdExists", Culture);
        internal static string OperatorInUseFormat => ResourceManager.GetString("OperatorInUseFormat", Culture);
        internal static string PreviousPage => ResourceManager.GetString("PreviousPage", Culture);
        internal static Bitmap Q5Ezi4diAv() => (Bitmap)ResourceManager.GetObject("Q5Ezi4diAv", Culture);
        internal static string RenameRoleTitle => ResourceManager.GetString("RenameRoleTitle", Culture);
        internal static string RoleNameExists => ResourceManager.GetString("RoleNameExists", Culture);
        internal static string SearchHint => ResourceManager.GetString("SearchHint", Culture);
        internal static string SiteDisable => ResourceManager.GetString("SiteDisable", Culture);
        internal static string SiteEnable => ResourceManager.GetString("SiteEnable", Culture);
        internal static string SiteInfo => ResourceManager.GetString("SiteInfo", Culture);
        internal static string SiteOF => ResourceManager.GetString("SiteOF", Culture);
        internal static string SiteON => ResourceManager.GetString("SiteON", Culture);
        internal static string SyncFinished => ResourceManager.GetString("SyncFinished", Culture);
        internal static Bitmap UUvzMWTuvx() => (Bitmap)ResourceManager.GetObject("UUvzMWTuvx", Culture);
        internal static Bitmap Uh7Gk4ICs6() => (Bitmap)ResourceManager.GetObject("Uh7Gk4ICs6", Culture);
        internal static string UpdateDateEmptyText => ResourceManager.GetString("UpdateDateEmptyText", Culture);
        internal static Bitmap VerifyImage() => (Bitmap)ResourceManager.GetObject("VerifyImage", Culture);
        internal static Bitmap VerifyLogo => (Bitmap)ResourceManager.GetObject("VerifyLogo", Culture);
        internal static string WeekSuffix => ResourceManager.GetString("WeekSuffix", Culture);
        internal static Bitmap bV5Hj3jG4M() => (Bitmap)ResourceManager.GetObject("bV5Hj3jG4M", Culture);
        internal static Bitmap cY3GT7PRer() => (Bitmap)ResourceManager.GetObject("cY3GT7PRer", Culture);
        internal static Bitmap e_haosou => (Bitmap)ResourceManager.GetObject("e_haosou", Culture);
        internal static Bitmap e_so => (Bitmap)ResourceManager.GetObject("e_so", Culture);
        internal static Bitmap fNgGxH1mVl() => (Bitmap)ResourceManager.GetObject("fNgGxH1mVl", Culture);
        internal static Bitmap kPiZtfVbl3() => (Bitmap)ResourceManager.GetObject("kPiZtfVbl3", Culture);
        internal static Bitmap kuqLOhjFm0() => (Bitmap)ResourceManager.GetObject("kuqLOhjFm0", Culture);
        internal static Icon online => Icon.FromHandle(((Bitmap)ResourceManager.GetObject("online", Culture)).GetHicon());
        internal static Bitmap save => (Bitmap)ResourceManager.GetObject("save", Culture);
        internal static Bitmap srlQpCKJ8W => (Bitmap)ResourceManager.GetObject("srlQpCKJ8W", Culture);
        internal static Bitmap weixin => (Bitmap)ResourceManager.GetObject("weixin", Culture);
        internal static Bitmap wxtip => (Bitmap)ResourceManager.GetObject("wxtip", Culture);
        internal static Bitmap x4Fx3w3oYc() => (Bitmap)ResourceManager.GetObject("x4Fx3w3oYc", Culture);
        internal static string sxppNwxC8bhpE(int id) => "[str:" + id + "]";

        internal static string EmptyInputTip => ResourceManager.GetString("EmptyInputTip", Culture);
        internal static string DateRangeTip1 => ResourceManager.GetString("DateRangeTip1", Culture);
        internal static string DateRangeTip2 => ResourceManager.GetString("DateRangeTip2", Culture);
        internal static string CIDTip => ResourceManager.GetString("CIDTip", Culture);
        internal static string IPTip => ResourceManager.GetString("IPTip", Culture);
        internal static string addresserr => ResourceManager.GetString("addresserr", Culture);
        internal static string cellerr => ResourceManager.GetString("cellerr", Culture);
        internal static string contenterr => ResourceManager.GetString("contenterr", Culture);
        internal static string selecterr => ResourceManager.GetString("selecterr", Culture);
        internal static string sitename => ResourceManager.GetString("sitename", Culture);
        internal static string urlerr => ResourceManager.GetString("urlerr", Culture);

        internal static string ShareFileList => ResourceManager.GetString("ShareFileList", Culture);
        internal static string RichErrUser => ResourceManager.GetString("RichErrUser", Culture);
        internal static string RichErr => ResourceManager.GetString("RichErr", Culture);
        internal static string RichErrLong => ResourceManager.GetString("RichErrLong", Culture);
        internal static string RichEx => ResourceManager.GetString("RichEx", Culture);
        internal static string Loading => ResourceManager.GetString("Loading", Culture);
        internal static string Ready => ResourceManager.GetString("Ready", Culture);
        internal static string UploadErr => ResourceManager.GetString("UploadErr", Culture);
        internal static string UploadErr1 => ResourceManager.GetString("UploadErr1", Culture);
        internal static string NoShareFile => ResourceManager.GetString("NoShareFile", Culture);
        internal static string ErrUpload1 => ResourceManager.GetString("ErrUpload1", Culture);
        internal static string Deleting => ResourceManager.GetString("Deleting", Culture);
        internal static string DeleteErr => ResourceManager.GetString("DeleteErr", Culture);
        internal static string UrlExists => ResourceManager.GetString("UrlExists", Culture);
        internal static Bitmap msg_close_hover => (Bitmap)ResourceManager.GetObject("msg_close_hover", Culture);
        internal static Bitmap msg_close => (Bitmap)ResourceManager.GetObject("msg_close", Culture);
        internal static Bitmap msg_btn_hover => (Bitmap)ResourceManager.GetObject("msg_btn_hover", Culture);
        internal static Bitmap msg_btn => (Bitmap)ResourceManager.GetObject("msg_btn", Culture);
        internal static Bitmap msg_notice_bg => (Bitmap)ResourceManager.GetObject("msg_notice_bg", Culture);
        internal static Bitmap ReDao => (Bitmap)ResourceManager.GetObject("ReDao", Culture);
        internal static Bitmap AboutBackground => (Bitmap)ResourceManager.GetObject("AboutBackground", Culture);
        internal static string AboutBody => ResourceManager.GetString("AboutBody", Culture);
        internal static string YouWebsites => ResourceManager.GetString("YouWebsites", Culture);

        internal static string TxtMyContactsServiceTypeCaption => ResourceManager.GetString("TxtMyContactsServiceTypeCaption", Culture);
        internal static string TxtMyContactsServiceTypeExists => ResourceManager.GetString("TxtMyContactsServiceTypeExists", Culture);
        internal static string TxtMyContactsServiceTypeDel => ResourceManager.GetString("TxtMyContactsServiceTypeDel", Culture);
        internal static string TxtMyContactsServiceTypeNotSelected => ResourceManager.GetString("TxtMyContactsServiceTypeNotSelected", Culture);
        internal static Bitmap IdentifyCodeTip => (Bitmap)ResourceManager.GetObject("IdentifyCodeTip", Culture);
        internal static Bitmap Valider4_over => (Bitmap)ResourceManager.GetObject("Valider4_over", Culture);
        internal static Bitmap Valider4 => (Bitmap)ResourceManager.GetObject("Valider4", Culture);

        internal static Bitmap close_noir_2 => (Bitmap)ResourceManager.GetObject("close_noir_2", Culture);

        internal static Bitmap close_noir => (Bitmap)ResourceManager.GetObject("close_noir", Culture);

        internal static Bitmap document_refresh => (Bitmap)ResourceManager.GetObject("document_refresh", Culture);

        internal static string AddKindTitle => ResourceManager.GetString("AddKindTitle", Culture);
        internal static string ApiPage => ResourceManager.GetString("ApiPage", Culture);
        internal static string DoneText => ResourceManager.GetString("DoneText", Culture);
        internal static string EditKindTitle => ResourceManager.GetString("EditKindTitle", Culture);
        internal static string ErrorText => ResourceManager.GetString("ErrorText", Culture);
        internal static string FailText => ResourceManager.GetString("FailText", Culture);
        internal static string LoadingText => ResourceManager.GetString("LoadingText", Culture);
        internal static string SavingText => ResourceManager.GetString("SavingText", Culture);

        private sealed class MissingResources : ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture) => new Bitmap(16, 16);
            public override string GetString(string name, CultureInfo culture) => "[res:" + name + "]";
            public override object GetObject(string name) => GetObject(name, null);
            public override string GetString(string name) => GetString(name, null);
        }
    }
}
