// The QR sign-in panel (SolteTro.LR.UserControls.QRCodeToLogin), which frmWXLoginAuth (and the other sign-in versions)
// place and no file holds; written from their calls. Like WeChatVerifyFrm it shows the WeChat authorisation server's
// QR page (PublicData.oauth_url + QrcodePage.aspx for the site and operator); the page reports a scan through
// window.external (JSVerifySuccess), which hands the token and nickname to the form (GoToLogin). That server is the
// sign-in service, which is not rebuilt: without it the panel shows the browser's error page.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolteTro.LR.UserControls
{
    [ComVisible(true)]
    public class QRCodeToLogin : UserControl
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScrollBarsEnabled = false };

        public Size CurrentSize { get; set; }
        public string LoginName { get; set; }
        public string Logintoken { get; set; }
        public string NickName { get; set; }
        public string WebsiteId { get; set; }
        /// <summary>What the scan is for (the page's ologintype), e.g. "Logining".</summary>
        public string ScanQRType { get; set; }
        public int ScanType { get; set; }
        public Label MsgLabel { get; set; }
        public LinkLabel RenovateLinkLabel { get; set; }
        public Dialog.frmWXLoginAuth QRParentForm { get; set; }

        public QRCodeToLogin()
        {
            Controls.Add(browser);
            browser.ObjectForScripting = this;
        }

        public void QRCodeStart() => RenovateQRCode();

        /// <summary>Loads a fresh QR page.</summary>
        public void RenovateQRCode()
        {
            if (RenovateLinkLabel != null) RenovateLinkLabel.Visible = false;
            browser.Navigate(PublicData.Instance.oauth_url + "QrcodePage.aspx?siteid=" + WebsiteId + "&lguid=" + CheckData.Base64Encode(LoginName ?? "")
                + "&ologintype=" + ScanQRType + "&t=" + DateTime.Now.Ticks);
        }

        // Called by the page.
        public void JSVerifySuccess(string status, string logintoken, string nickname)
        {
            Logintoken = logintoken;
            NickName = nickname;
            QRParentForm?.GoToLogin(logintoken, nickname);
        }

        public void JSVerifryError(string status)
        {
            if (MsgLabel != null) MsgLabel.Text = status;
            if (RenovateLinkLabel != null) RenovateLinkLabel.Visible = true;
        }
    }
}
