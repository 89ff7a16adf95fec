using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.Mail;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 連絡メール作成モジュール
    /// </summary>
    public partial class SendEmailFrm_Ext : System.Windows.Forms.Form
    {

    }
}
