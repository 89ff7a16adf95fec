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
