/*
 * Adds menu and display handlers to the main form. One handler copies visitor source and product
 * details of the current session into a dialog and queues a request built from the edited values.
 * Others open or reuse the chat-record and tag-hiding windows, scroll the chat browser to its end,
 * and lay out the quick-reply panel from permission flags. The shared PublicData.main object
 * supplies the session rows, current session id, history setting and permission integer, and
 * TaskList collects the queued requests.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// 收集访客来源与商品信息，确认后加入任务列表
        /// </summary>
        private void menuItem15Preview_Click(object a, EventArgs b)
        {
            DataRow dtrhs = null;
            string fromuid;
            string[] parts;

            Dingzhi.PostGinfo postForm = null;
            HttpRequestPM request;

            // Looks up the current session's row in the shared ods collection; without a row there
            // is nothing to edit, so the handler returns silently.
            dtrhs = (DataRow)((PublicData)PublicData.main).ods[((PublicData)PublicData.main).currentsessionid];
            if (dtrhs == null)
            { return; }
            fromuid = dtrhs["fromuid"].ToString();
            if (string.IsNullOrEmpty(fromuid))
            { MessageBox.Show("没有访客标识"); return; }
            // The first ';'-separated part of fromuid fills the session field and the second fills
            // the uuid field, each cut to its first four characters; for "abcd1234;wxyz5678" the
            // dialog shows "abcd" and "wxyz".
            parts = fromuid.Split(new char[] { ';' });
            if (parts.Length < 2)
            { MessageBox.Show("访客标识格式不正确"); return; }
            postForm = new Dingzhi.PostGinfo();
            postForm.textBox_sessionid.Text = parts[0].Substring(0, 4);
            postForm.textBox_uuid.Text = parts[1].Substring(0, 4);
            postForm.textBox_fromurl.Text = dtrhs["fromurl"].ToString();
            postForm.textBox_keyword.Text = dtrhs["keyword"].ToString();
            postForm.textBox_productid.Text = dtrhs["productid"].ToString();
            // Cancelling the dialog leaves both the session row and the task list unchanged.
            if (postForm.ShowDialog(this) != DialogResult.OK)
            { return; }
            // The edited product id is written back to the session row before the request is
            // queued, so the row matches the value that is sent.
            dtrhs["productid"] = postForm.textBox_productid.Text;
            request = new HttpRequestPM();
            request.cmd = "productid";
            request.sid = ((PublicData)PublicData.main).currentsessionid;
            // otherdata is ordered as session, uuid, source URL, keyword, product id, all read
            // from the dialog after editing.
            request.otherdata = new string[]{
                postForm.textBox_sessionid.Text,
                postForm.textBox_uuid.Text,
                postForm.textBox_fromurl.Text,
                postForm.textBox_keyword.Text,
                postForm.textBox_productid.Text};
            // Contains uses HttpRequestPM's Equals, so whether a duplicate is skipped depends on
            // that type; the same instance is never added twice.
            if (!TaskList.Contains(request))
            { TaskList.Add(request); }
        }
        /// <summary>
        /// 打开聊天记录窗口
        /// </summary>
        private void ShowChatRecords_Click(object a, EventArgs b)
        {
            Dialog.frmWXHistoryAuth frmwxhistory2;
            int d;
            string recordName;
            Dialog.RecordsSqlite records;

            // When the history setting requires authorization, the auth dialog is shown only while
            // WxAuthState.Instance is not marked authorized; cancelling it aborts opening the
            // records.
            if (((PublicData)PublicData.main).history_must_wx)
            //需要授权
            {
                if (WxAuthState.Instance.Authorized != true)
                {
                    frmwxhistory2 = new Dialog.frmWXHistoryAuth();
                    if (frmwxhistory2.ShowDialog() != DialogResult.OK) { return; }
                    WxAuthState.Instance.Authorized = true;
                    //_记录微信用户成功授权 
                }
            }
            d = 0;
            // Reuses an already open window titled 聊天记录 rather than creating a second one; the
            // title text is the only match key.
            while (d < Application.OpenForms.Count)
            {
                if (Application.OpenForms[d].Text == "聊天记录")
                {
                    Application.OpenForms[d].Show();
                    Application.OpenForms[d].BringToFront();
                    Application.OpenForms[d].Activate();
                    return;
                }
                ++d;
            }
            // A new records window starts on currentRecordName, which is also copied into
            // cboxMine, and opens maximized with radiokind 8.
            records = new Dialog.RecordsSqlite();
            recordName = currentRecordName;
            records.currentName = recordName;
            cboxMine.Text = recordName;
            records.radiokind = 8;
            records.WindowState = FormWindowState.Maximized;
            records.Show();
            records.Activate();
        }
        /// <summary>
        ///微信/微博 隐藏对应标签
        /// </summary>
        private void ShowZoneHide_Click(object a, EventArgs b)
        {
            ToolStripMenuItem menuItem;
            Dialog.SetZoneHide zndh;
            int cishu;

            menuItem = a as ToolStripMenuItem;
            cishu = 0;
            // Only forms owned by this form whose text is touming are reused; any other owned form
            // is ignored and a new SetZoneHide is created.
            while (cishu < this.OwnedForms.Length)
            {
                if (this.OwnedForms[cishu].Text == "touming")
                {
                    this.OwnedForms[cishu].Show();
                    this.OwnedForms[cishu].BringToFront();
                    this.OwnedForms[cishu].Activate();
                    return;
                }
                ++cishu;
            }
            zndh = new Dialog.SetZoneHide();
            // The new dialog takes the clicked menu item's text as its title, so the sender is
            // expected to be a ToolStripMenuItem.
            zndh.Text = menuItem.Text;
            zndh.Show(this);
        }
        //聊天窗口滚动到底部
        private void ScrollChatToBottom(object a, EventArgs b)
        {
            // Any failure while reaching the browser document, for example before a document has
            // loaded, is swallowed.
            try
            {
                if (webBrowser1.Document.Body != null
                    && (o2i6i8ctMoS.SelectedIndex == 0 || o2i6i8ctMoS.SelectedIndex == 2)
                    && EaI6igb6gqK.Visible)
                {
                    // Scrolls only when the selected tab index is 0 or 2 and the panel is visible;
                    // setting ScrollTop to the full content height moves the view to the bottom.
                    webBrowser1.Document.Body.ScrollTop = webBrowser1.Document.Body.ScrollRectangle.Height;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 按权限设置快捷回复面板
        /// </summary>
        public void SetVisibleQuickReply()
        {
            SolteTro.LR.Dialog.SetOperatorFrm.operatorkind quanxian2;
            bool k;

            try
            {
                quanxian2 = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)PublicData.main).quanxianint;
                // Returns before any layout change when that control does not exist yet.
                if (null == zi06iilCEiN)
                { return; }
                // The dedicated layout applies only when k2 is clear and k30 is set: k30 alone
                // gives true, and k2 together with k30 gives false.
                k = ((quanxian2 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) == 0)
                    && ((quanxian2 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k30) != 0);
                if (k)
                {
                    // Both panels are emptied so that only bDa6v4LPBNQ remains, in Panel2, at a
                    // fixed size and with Panel2 fixed during resizing.
                    while (uay6iSuvZe4.Panel1.Controls.Count > 0)
                    { uay6iSuvZe4.Panel1.Controls.RemoveAt(0); }
                    while (uay6iSuvZe4.Panel2.Controls.Count > 0)
                    { uay6iSuvZe4.Panel2.Controls.RemoveAt(0); }
                    uay6iSuvZe4.Panel2.Controls.Add(bDa6v4LPBNQ);
                    uay6iSuvZe4.Visible = true;
                    uay6iSuvZe4.Size = new Size(520, 489);
                    uay6iSuvZe4.FixedPanel = FixedPanel.Panel2;
                }
                else
                {
                    // Otherwise the split layout follows the selected record name: the two order
                    // entries, compared including their leading spaces, pass false, and every
                    // other name passes true.
                    if (cboxMine.Text == "  推广订单│订单" || cboxMine.Text == "  订单信息│订单")
                    {
                        SwitchsplitContainer2(false);
                    }
                    else
                    {
                        SwitchsplitContainer2(true);
                    }
                }
            }
            catch (Exception ex)
            { LogException(ex); }
        }
    }
}
