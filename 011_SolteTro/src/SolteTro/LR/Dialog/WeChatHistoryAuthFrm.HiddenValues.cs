// Stand-ins for the hidden hosts WeChatHistoryAuthFrm (frmWXHistoryAuth.cs) names through its using aliases: a font
// host and a text host whose tables the repo does not hold. They decode nothing: the font is the default one, each
// text a marker made from its name. Partial, so other classes naming the same hosts can add their members.
namespace hul4eVQ6XcE1Hgiqx58
{
    internal static partial class cqhitEQiZo21CKuelwN
    {
        internal static System.Drawing.Font Qh8EjJb9nPX() => System.Windows.Forms.Control.DefaultFont;
    }
}

namespace KZK18UQeJseKtpCT9Fk
{
    internal static partial class VWL2u5QuV8dWFeFiTkP
    {
        static string M(string name) => "[str:VWL2u5QuV8dWFeFiTkP." + name + "]";
        internal static string FaoSHUobMQI() => M(nameof(FaoSHUobMQI));
        internal static string x8wSHYqJMkX() => M(nameof(x8wSHYqJMkX));
        internal static string jIuSHksKYMd() => M(nameof(jIuSHksKYMd));
        internal static string d21SHcp56LW() => M(nameof(d21SHcp56LW));
        internal static string a4OSHgN8rmL() => M(nameof(a4OSHgN8rmL));
        internal static string FZFSHx0tDq5() => M(nameof(FZFSHx0tDq5));
        internal static string FhrSHT54rqn() => M(nameof(FhrSHT54rqn));
        internal static string SZUSHEhfu8l() => M(nameof(SZUSHEhfu8l));
        internal static string uYFSHecZ6uS() => M(nameof(uYFSHecZ6uS));
        internal static string RVpSHJx3Tv5() => M(nameof(RVpSHJx3Tv5));
        internal static string A4tSH4rdxqa() => M(nameof(A4tSH4rdxqa));
        internal static string ejESHnGCIyn() => M(nameof(ejESHnGCIyn));
        internal static string jrDSHQwF9wb() => M(nameof(jrDSHQwF9wb));
        internal static string XTZSHmcYsOf() => M(nameof(XTZSHmcYsOf));
    }
}
