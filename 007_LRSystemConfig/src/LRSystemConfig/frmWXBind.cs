/*
 * Shows an embedded Chromium page with a WeChat QR code for account binding, loaded from a URL
 * that carries an app id, a stylesheet and an encoded callback address. Script callbacks from the
 * page either close the dialog with OK and notify `frm`, reload the page to retry, or just close
 * it. A response hook hides the loading overlay once the QR image arrives. The context menu is cut
 * down to a single item that opens developer tools.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Chromium;
using Chromium.Remote;
using Chromium.Event;
using Chromium.Remote.Event;
using System.Management;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using System.Web;


namespace LRSystemConfig
{
    public partial class frmWXBind : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestHandler_OnResourceResponse(object sender, CfxOnResourceResponseEventArgs e)
        {
            // Only a status-200 response under the QR-code prefix hides the overlay, so a failed
            // QR load leaves the loading mask visible.
            if (e.Request.Url.StartsWith("https://open.weixin.qq.com/connect/qrcode/") && e.Response.Status == 200)
            {
                this.ExecuteJavascript("document.getElementsByClassName('zhezhao-loding')[0].style.display = 'none';");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetInitUrl(Object phone, Object sn)
        {
            string url = "embedded://view/wxverify.html?"
                       + "appid=" + PeldaRio.SWT_WXVERIFY_APPID
                       + "&cssurl=" + HttpUtility.UrlEncode(PeldaRio.SWT_WXVERIFY_SERVER_HOST + "Scripts/bind-login2.css?t=78")
                       + "&callbackurl=";
            // The whole callback URL is encoded so its own query string stays inside one outer
            // parameter; its state value joins the account user id, the phone and the account SN
            // with underscores.
            url = url + HttpUtility.UrlEncode(PeldaRio.SWT_WXVERIFY_SERVER_HOST + "API/AuthCallBack.aspx?swtstate=lr_wx_bind_" + PeldaRio.ACCOUNTUSERID + "_" + phone + "_" + PeldaRio.ACCOUNTSN);
            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindSuccess(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Success = true;
                this.Close();
                // This runs after Close and passes the text of Success ("True") to IframeCallBack
                // in the page hosted by `frm`.
                frm.ExecuteJavascript("IframeCallBack('WXBindSuccessCallBack','" + Success.ToString() + "')");
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so none escapes the script callback.
                MyDeBug.debug("frmWXBind-BindSuccess:" + ex.ToString());
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindRetry(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Retry rebuilds the URL from the current Phone and SN and reloads the whole page.
            this.Chromium.LoadUrl(GetInitUrl(Phone, SN));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JSBindCancel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            e.Model.Clear();

            // Id 100000 must match the check in ContextMenuHandler_OnContextMenuCommand.
            e.Model.AddItem(100000, "调试窗体");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            if (e.CommandId == 100000)
            {
                this.ShowDevTools();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 432);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWXBind";
            this.Resizable = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "微信绑定";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
