// OperatorEdit's helpers that its file calls and no file holds (written from their calls). Its messages are
// strings the repo does not hold: each a marker made from its name.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class OperatorEdit
    {
        /// <summary>Set by SetOperatorFrm: the login name cannot be changed (read only); the password still can.</summary>
        public bool IsForbiddenModifyUserName { get => textBox1.ReadOnly; set => textBox1.ReadOnly = value; }

        private static class FontManager
        {
            internal static Font DefaultFont() => Control.DefaultFont;
            internal static void ApplyFont(Control control) => control.Font = DefaultFont();
        }

        private static class LRTexte
        {
            internal const string frmOperatorEdit_OperatorNameMissing = "[res:LRTexte.frmOperatorEdit_OperatorNameMissing]";
            internal const string frmOperatorEdit_PasswordMissing = "[res:LRTexte.frmOperatorEdit_PasswordMissing]";
            internal const string frmOperatorEdit_SpecialCharactersNotAllowed = "[res:LRTexte.frmOperatorEdit_SpecialCharactersNotAllowed]";
        }

        private static class GlobalTexte
        {
            internal const string OperatorPasswordsDontMatch = "[res:GlobalTexte.OperatorPasswordsDontMatch]";
            internal const string frmOperatorEdit_PasswordWeak = "[res:GlobalTexte.frmOperatorEdit_PasswordWeak]";
            internal const string frmOperatorEdit_PasswordWeakCaption = "[res:GlobalTexte.frmOperatorEdit_PasswordWeakCaption]";
        }
    }
}
