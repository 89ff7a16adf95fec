/*
 * A borderless waiting window, kept out of the taskbar, that shows a tip label, an image and an
 * optional close link. Its properties map directly onto those controls and onto the form's
 * TopMost. The three-argument constructor builds the controls, sets the default font, and then
 * applies the tip, topmost and close-button values. Errors from the font lookup, the setup and
 * closing are caught and ignored.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class WaitingFrmCommon : Form
    {
        //提示信息
        public string TipTextInfo
        {
            //取得
            get
            {
                // The setter ignores null or empty values, so this can return the label's earlier
                // text instead of the value last assigned.
                return this.lblTipInfo.Text;
            }
            //設置
            set
            {
                //若為null
                if ((string.IsNullOrEmpty(value)) == true)
                {
                    //退出
                    return;
                }
                //顯示提示信息
                this.lblTipInfo.Text = value;
            }
        }
        //總是在最前端顯示
        public bool IsTopMostShowWindow
        {
            //取得
            get
            {
                return this.TopMost;
            }
            //設置
            set
            {
                //是否在最前端顯示
                this.TopMost = value;
            }
        }
        //是否顯示關閉按鈕
        public bool IsShowCloseButton
        {
            //取得
            get
            {
                return this.linklblClose.Visible;
            }
            //設置
            set
            {
                //顯示
                this.linklblClose.Visible = value;
            }
        }
        //-----------------------
        public WaitingFrmCommon()
            : base()
        {
            //初期化
            InitializeComponent();

            // If the font lookup throws, the form keeps the font set by the designer resources.
            try
            {
                //設置字型
                this.Font = BrowserLaunch.AppHelper.GetDefaultFont();
            }
            catch { }
        }

        public WaitingFrmCommon(string tipInfo, bool isTopMost, bool isShowCloseBtn)
        {
            //初期化
            InitializeComponent();

            // One try block wraps every step here, so a failure in the font lookup also skips the
            // tip, topmost and close-button settings, and the designer defaults stay in place.
            try
            {
                //設置字型
                this.Font = BrowserLaunch.AppHelper.GetDefaultFont();

                //設置
                this.TipTextInfo = tipInfo;
                this.IsTopMostShowWindow = isTopMost;
                //設置
                this.IsShowCloseButton = isShowCloseBtn;
            }
            catch { }
        }

        //加載
        private void WaitingFrmCommon_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch { }
        }
        //關閉視窗
        private void linklblClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                //關閉視窗
                this.Close();
            }
            catch { }
        }
    }
}
