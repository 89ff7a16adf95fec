/*
 * Runs a fixed-size, topmost browser dialog that loads the page built by GetInitUrl and hides that
 * page's loading overlay once the QR-code response arrives with status 200. Script callbacks drive
 * the rest: success sets DialogResult and Success, closes, then reports to frm; retry reloads the
 * start URL; cancel closes. The context menu is replaced by one item that opens developer tools.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Web;
using Net.HtmlUI;
using Chromium.Event;
using Chromium.Remote.Event;

namespace LRSystemConfig {

    public partial class frmWXBind : HtmlUIForm {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestHandler_OnResourceResponse(object sender, CfxOnResourceResponseEventArgs e) {
            // The overlay is hidden only when both the URL prefix and the 200 status match, so a
            // failed QR-code response leaves it showing.
            if (e.Request.Url.StartsWith("https://open.weixin.qq.com/connect/qrcode/") && e.Response.Status == 200) {
                this.ExecuteJavascript("document.getElementsByClassName('zhezhao-loding')[0].style.display = 'none';");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetInitUrl(object phone, object sn) {
            // The returned page URL carries three encoded values: the app id as is, the stylesheet
            // URL encoded, and the callback URL encoded. The sn argument goes unused; the state
            // ends with PeldaRio.ACCOUNTSN.
            string text = "embedded://view/wxverify.html?appid=" + PeldaRio.SWT_WXVERIFY_APPID + "&cssurl=" + HttpUtility.UrlEncode(PeldaRio.SWT_WXVERIFY_SERVER_HOST + "Scripts/bind-login2.css?t=78") + "&callbackurl=";
            // Parts are joined with underscores, so phone "138" gives "lr_wx_bind_" + user id +
            // "_138_" + account sn; phone must be a string or the cast throws.
            text += HttpUtility.UrlEncode(PeldaRio.SWT_WXVERIFY_SERVER_HOST + "API/AuthCallBack.aspx?swtstate=lr_wx_bind_" + PeldaRio.ACCOUNTUSERID + "_" + (string)phone + "_" + PeldaRio.ACCOUNTSN);
            string result = text;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindSuccess(object sender, CfrV8HandlerExecuteEventArgs e) {
            try {
                this.DialogResult = DialogResult.OK;
                this.Success = true;
                this.Close();
                // Success.ToString() gives "True", so the callback receives the text 'True'.
                this.frm.ExecuteJavascript("IframeCallBack('WXBindSuccessCallBack','" + this.Success.ToString() + "')");
            }
            catch (Exception ex) {
                // Errors are only logged, so the script that called this sees no failure.
                MyDeBug.debug("frmWXBind-BindSuccess:" + ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindRetry(object sender, CfrV8HandlerExecuteEventArgs e) {
            this.Chromium.LoadUrl(GetInitUrl(this.Phone, this.SN));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindCancel(object sender, CfrV8HandlerExecuteEventArgs e) {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e) {
            e.Model.Clear();
            // The id 100000 must match the one checked in ContextMenuHandler_OnContextMenuCommand.
            e.Model.AddItem(100000, "调试窗体");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e) {
            bool flag = (e.CommandId == 100000);
            if (flag) {
                this.ShowDevTools();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(294, 432);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(2, 2, 2, 2);
            base.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frmWXBind";
            this.Resizable = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "微信绑定";
            this.TopMost = true;
            base.ResumeLayout(false);
        }
    }


}
