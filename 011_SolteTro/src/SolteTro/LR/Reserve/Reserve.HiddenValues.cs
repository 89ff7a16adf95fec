// Stand-ins for the hidden-value hosts and helpers the reservation dialogs read and no file holds. The texts decode
// nothing (markers made from their names); a dialog's font is the program's default dialog font.
using System.Drawing;

namespace SolteTro.LR.Reserve
{
    internal static class CommonPageLib
    {
        internal static Font Get_Font(string formName) => SolteTro.LR.Common.AppFont.DefaultFont;
    }

    internal static class HtmlStyle
    {
        internal static string GetMeta() => "[str:HtmlStyle.GetMeta]";
        internal static string GetCss() => "[str:HtmlStyle.GetCss]";
    }

    internal static class MessageText
    {
        internal static string GetErrorMessage() => "[str:MessageText.GetErrorMessage]";
    }
}
namespace KZK18UQeJseKtpCT9Fk
{
    internal static partial class VWL2u5QuV8dWFeFiTkP
    {
        internal static string YYGSntBA01b() => "[str:VWL2u5QuV8dWFeFiTkP.YYGSntBA01b]";
        internal static string WUDSnnGS4uR() => "[str:VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR]";
    }
}
namespace Jbj2bL9jXcBTFrTQVPY
{
    internal static partial class ROIT3U95o1vZfSsNTRJ
    {
        internal static object Us9MIbadGal() => "[str:ROIT3U95o1vZfSsNTRJ.Us9MIbadGal]";
        internal static object MCcMnuxC4tq() => "[str:ROIT3U95o1vZfSsNTRJ.MCcMnuxC4tq]";
        internal static object xZoMnTa0FbV() => "[str:ROIT3U95o1vZfSsNTRJ.xZoMnTa0FbV]";
        internal static object Sv5MIlJhQFW() => "[str:ROIT3U95o1vZfSsNTRJ.Sv5MIlJhQFW]";
        internal static object IO1MIOJlli3() => "[str:ROIT3U95o1vZfSsNTRJ.IO1MIOJlli3]";
        internal static object IGrMnkW5YqA() => "[str:ROIT3U95o1vZfSsNTRJ.IGrMnkW5YqA]";
    }
}
