using Net.HtmlUI;

namespace EllaTec
{
    /// <summary>
    /// Main window; declares no members, so all behaviour comes from HtmlUIForm.
    /// </summary>
    public partial class frmMain : HtmlUIForm
    {
    }
}
