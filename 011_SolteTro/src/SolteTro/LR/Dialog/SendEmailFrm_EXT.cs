using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.Mail;
using CSkin;
using SolteTro.LR.Dialog;
using SolteTro.LR.Error;
using LiveReception;
using LiveMail;
using Utilities.Common;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 連絡メール作成モジュール
    /// </summary>
    public partial class SendEmailFrm_Ext : System.Windows.Forms.Form
    {

    }
}
