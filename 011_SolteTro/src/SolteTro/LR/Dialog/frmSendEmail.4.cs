/*
 * Adds a nested delegate type to this part of the form class.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Mail;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 发送邮件窗口
    /// </summary>
    public partial class frmSendEmail : Form
    {
        /// <summary>
        /// Handlers get the sender and message info, both typed as Object, and return nothing.
        /// </summary>
        public delegate void OnSendAfterHandler(Object sender,Object  theMsgInfo);
    }
}
