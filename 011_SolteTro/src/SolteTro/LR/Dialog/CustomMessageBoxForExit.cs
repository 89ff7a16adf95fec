/*
 * Shows a modal exit prompt whose caption and message come from the constructor or from
 * MsgTextInfo and CaptionTextInfo, and are copied to the window only when it loads. The exit
 * button closes with Cancel. Both transfer buttons close with OK and differ only in the
 * IsNeedDealTransferChat value they leave behind, so the caller reads that flag after an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class CustomMessageBoxForExit : Form
    {
        /// <summary>
        /// 显示的消息文本
        /// </summary>
        private string msgText;
        /// <summary>
        /// 提示文本・
        /// </summary>
        private string captionText;
        /// <summary>
        /// 本次是否需要处理转交的会话资料・
        /// </summary>
        private bool isNeedDealTransferChat;
        /// <summary>
        /// 显示的消息文本
        /// </summary>
        public string MsgTextInfo
        {
            get { return msgText; }
            set { msgText = value; }
        }
        /// <summary>
        /// 提示文本・
        /// </summary>
        public string CaptionTextInfo
        {
            get { return captionText; }
            set { captionText = value; }
        }
        /// <summary>
        /// 本次是否需要处理转交的会话资料・
        /// </summary>
        public bool IsNeedDealTransferChat
        {
            get { return isNeedDealTransferChat; }
            set { isNeedDealTransferChat = value; }
        }

        /// <summary>
        /// Both texts start empty here, so they stay empty on screen unless the properties are set
        /// before the form is shown.
        /// </summary>
        public CustomMessageBoxForExit()
        {
            captionText = string.Empty;
            msgText = string.Empty;
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }
        /// <param name="msgText">消息</param>
        /// <param name="captionText">标题</param>
        public CustomMessageBoxForExit(string msgText, string captionText)
        {
            isNeedDealTransferChat = false;
            this.captionText = string.Empty;
            this.msgText = string.Empty;
            try
            {
                InitializeComponent();
                this.msgText = CheckData.Check_String(msgText);
                this.captionText = CheckData.Check_String(captionText);
            }
            catch (Exception)
            {
            }
        }

        private void CustomMessageBoxForExit_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = CheckData.Check_String(captionText);
                lblMsg.Text = CheckData.Check_String(msgText);
                // The exit button starts with focus, so pressing Enter closes with Cancel rather
                // than picking a transfer option.
                btnExit.Focus();
            }
            catch (Exception)
            {
            }
        }

        private void btnNoTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                // Both transfer buttons return OK, so this flag is the only thing that tells the
                // two choices apart.
                isNeedDealTransferChat = false;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
            }
        }

        private void btnNeedTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                // True means the caller should handle the transferred chat data before exiting.
                isNeedDealTransferChat = true;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
            }
        }
    }
}
