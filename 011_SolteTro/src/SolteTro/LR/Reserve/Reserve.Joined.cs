// What the reservation dialogs call and no file holds, written from their calls. Resources: the strings these files
// read as `Resources.X` (Properties.Resources' entries, which the repo does not hold: null until a resource file
// carries them). The other texts are strings the repo does not hold either: markers made from their names.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    public class PageChangingEventArgs : EventArgs { }

    public partial class frmReserve
    {
    }

    internal static class Resources
    {
        static string Get(string name) => Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
        internal static string SexMale => Get(nameof(SexMale));
        internal static string SexFemale => Get(nameof(SexFemale));
        internal static string AgeNotNumeric => Get(nameof(AgeNotNumeric));
        internal static string NumNotNumeric => Get(nameof(NumNotNumeric));
        internal static string PromptTitle => Get(nameof(PromptTitle));
        internal static string SubmittingText => Get(nameof(SubmittingText));
        internal static string DiseaseNameText => Get(nameof(DiseaseNameText));
        internal static string MessageCaption => Get(nameof(MessageCaption));
        internal static string LoadingText => Get(nameof(LoadingText));
        internal static string ReadyText => Get(nameof(ReadyText));
        internal static string DoctorName => Get(nameof(DoctorName));
        internal static string AppTitle => Get(nameof(AppTitle));
        internal static string String3 => Get(nameof(String3));
        internal static string String4 => Get(nameof(String4));
        internal static string String17 => Get(nameof(String17));
        internal static string String18 => Get(nameof(String18));
        internal static string String20 => Get(nameof(String20));
        internal static string String21 => Get(nameof(String21));
        internal static string Str20230613161107 => Get(nameof(Str20230613161107));
        internal static string Str20230613164038 => Get(nameof(Str20230613164038));
        internal static string Str20230613164156 => Get(nameof(Str20230613164156));
        internal static string Str20230613164801 => Get(nameof(Str20230613164801));
    }

    internal static partial class ReserveData
    {
        /// <summary>The search lists of frmAdvSearch: departments, doctors and diseases from the open reservation
        /// window's cache; every operator for admins and the k33 right (allOperators), else the signed-in one.</summary>
        internal static void LoadSearchData(bool allOperators, ref string[] departments, ref string[] doctors, ref string[] diseases, ref string[] operators)
        {
            DSReserve ds = Application.OpenForms.OfType<frmReserve>().FirstOrDefault()?.DSCache ?? new DSReserve();
            departments = ds.Department.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
            doctors = ds.Doctor.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray();
            diseases = ds.Disease.Rows.Cast<DataRow>().Select(r => r["DiseaseName"].ToString()).ToArray();
            operators = allOperators ? PublicData.Instance.ods.Operatortb.Rows.Cast<DataRow>().Select(r => r["Operator"].ToString()).ToArray()
                : new[] { Properties.Settings.Default.loginname };
        }
    }

    internal static class FormFont { internal static object FF_SYS_21() => SolteTro.LR.Common.AppFont.DefaultFont; }
    internal static class AppFonts { internal static Font GetDefaultFont() => SolteTro.LR.Common.AppFont.DefaultFont; }
    internal static class PublicFont { internal static Font DefaultFont => SolteTro.LR.Common.AppFont.DefaultFont; }
    internal static class FontSetting { internal static Font DefaultFont => SolteTro.LR.Common.AppFont.DefaultFont; }

    internal static class UiStrings
    {
        static string Text(string name) => "[res:UiStrings." + name + "]";
        internal static string StatusLoading() => Text(nameof(StatusLoading));
        internal static string StatusReady() => Text(nameof(StatusReady));
        internal static string StatusSubmitting() => Text(nameof(StatusSubmitting));
        internal static string SelectColumnName() => Text(nameof(SelectColumnName));
        internal static string ErrorTitle() => Text(nameof(ErrorTitle));
    }

    internal static class ErrorTexts { internal static string NetworkError() => "[res:ErrorTexts.NetworkError]"; }
    internal static class PublicMessage { internal static string ServerError => "[res:PublicMessage.ServerError]"; }
    internal static class CommonResources { internal static string ConnectFailed => "[res:CommonResources.ConnectFailed]"; }
}
