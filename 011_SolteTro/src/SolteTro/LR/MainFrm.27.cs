/*
 * Event handlers on the main window act on the chat session selected in the shared PublicData
 * singleton, mostly by opening a dialog and then queuing an HttpRequestPM command on TaskList. The
 * queued requests carry a command name, the current session id and command-specific otherdata, and
 * something else processes them later. The handlers read the same shared state: currentsessionid
 * and the Chattb table in ods, where each row is found by that session id. Each handler catches
 * its own exceptions and logs them through __printdebuginfo, so a failure never leaves the
 * handler.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Management;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Security.Principal;
using System.Web.Services;
using System.IO.Compression;
using SolteTro.LR.Dialog;
using System.Media;
using Newtonsoft.Json;
using System.Web.UI;
using System.Web.UI.WebControls;
using C1.Win.C1FlexGrid;
namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void OnSessionCheckTick(object sender, EventArgs e)
        {
            // Each gate below has its own try block, so a gate that throws is only logged and the
            // flow goes on to the next gate instead of stopping the invite.
            try
            {
                if (((PublicData)PublicData.Getinstance()).currentsessionid == null)
                    return;

                // Rows.Find looks the row up by the table's primary key, so row is null when the
                // session has no Chattb entry; reading a column from it then throws into the next
                // catch and gets past the destinationurl gate.
                DataRow row = ((PublicData)PublicData.Getinstance()).ods.Tables["Chattb"].Rows.Find(((PublicData)PublicData.Getinstance()).currentsessionid);
                try
                {
                    // An empty destinationurl shows a warning balloon and stops the invite; the
                    // balloon timeout setting is in seconds and is turned into milliseconds, so a
                    // setting of 5 gives 5000.
                    if (row["destinationurl"].ToString() == "")
                    {
                        notifyIcon1.ShowBalloonTip(Properties.Settings.Default.ShowBalloonTimeout * 1000, "请联系管案记受理人", "您当前尚未接受任何记受", ToolTipIcon.Warning);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    __printdebuginfo("statustimer_Elapsed 11:" + ex.ToString());
                }
                try
                {
                    // The four permission gates all follow one pattern: a site-type test and a
                    // failed permission test together block the invite with a message box. A site
                    // that fails the first test skips the gate.
                    if (CheckSiteAuthorized() && !JudgeMrrCanInvite(row))
                    {
                        MessageBox.Show("暂无权限进行此操作");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    __printdebuginfo("statustimer_Elapsed 22:" + ex.ToString());
                }
                try
                {
                    if (IsMogSite() && !CanInviteCustomer(row))
                    {
                        MessageBox.Show("暂无权限进行此操作");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    __printdebuginfo("statustimer_Elapsed 33:" + ex.ToString());
                }
                try
                {
                    if (JudgeSiteIdLzt() && !IsLztAccount(Properties.Settings.Default.LoginName))
                    {
                        MessageBox.Show("当前账号暂无权限进行此操作");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    __printdebuginfo("statustimer_Elapsed 44:" + ex.ToString());
                }
                try
                {
                    if (IsMolSite() && IsOnlyMolSite() && !CanMolInvite(row))
                    {
                        MessageBox.Show("暂无权限进行此操作");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    __printdebuginfo("statustimer_Elapsed 55:" + ex.ToString());
                }
                // Connection and login are checked only after the permission gates, and both
                // return without a message of their own.
                if (!CheckConnectState())
                    return;
                if (!CheckLoginState())
                    return;
                // PrepareInvite runs before the request is built and before the online check, so
                // it still runs when the session then turns out to be offline.
                PrepareInvite();
                HttpRequestPM _inoutrequest = new HttpRequestPM();
                _inoutrequest.cmd = "invite";
                _inoutrequest.sid = ((PublicData)PublicData.Getinstance()).currentsessionid;
                // The online check happens after sid is set, and on failure nothing is queued and
                // no session tasks are created.
                if (!IsSessionOnline(_inoutrequest.sid)) return;
                _inoutrequest.otherdata = "";
                CreateSessionTask(_inoutrequest.sid);
                CreateSessionTaskMil(_inoutrequest.sid);
                // The Contains guard stops a request that compares equal to one already queued
                // from being added a second time.
                if (!TaskList.Contains(_inoutrequest)) TaskList.Add(_inoutrequest);
            }
            catch (Exception exc)
            {
                __printdebuginfo("__timerLinkPassive_Tick内部错误8：" + exc.ToString());
            }
        }

        private void OnDeleteNodeClick(object sender, EventArgs e)
        {
            try
            {
                if (((PublicData)PublicData.Getinstance()).currentsessionid == null)
                    return;

                string caption = GetDeleteCaption();
                string msg = GetDeleteMessage();

                // Button2 (No) is the default button, so pressing Enter does not delete the node.
                DialogResult result =
                MessageBox.Show(this, msg, caption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);

                if (result != DialogResult.Yes) { return; }

                // The node comes from the grid's current row. The caption of its parent is
                // refreshed, with the grandparent passed in, before the node is removed.
                Node node = flexGrid.Rows[flexGrid.Row].Node;
                Node parent = node.GetNode(NodeTypeEnum.Parent);
                RefreshNodeCaption(parent, parent.GetNode(NodeTypeEnum.Parent));
                node.RemoveNode();
                // After the removal the selection is moved to cell (1, 1), because the row that
                // was selected no longer exists.
                flexGrid.Select(1, 1);
            }
            catch (Exception ex)
            {
                __printdebuginfo("OnDeleteNodeClick:" + ex.ToString());
            }
        }

        private void OnOpenCannUrlClick(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not a menu item, item is null and reading item.Text below
                // throws into the catch, so no window opens.
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                CannUrlFrm f = new CannUrlFrm();
                // The new form is checked for IsDisposed before use, so a form that disposed
                // itself while it was being built is never shown.
                if (f.IsDisposed)
                    return;
                f.CanSend = false;
                f.Text = item.Text;
                // Show with this as owner opens the window modeless, so the main window stays
                // usable.
                f.Show(this);
            }
            catch (Exception ex)
            {
                __printdebuginfo("OnOpenCannUrlClick:" + ex.ToString());
            }
        }

        private void OnInviteClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                InviteFrm f = new InviteFrm();
                if (f.IsDisposed)
                    return;
                // The invite window opens with CannInvite false; its title comes from the menu
                // item that was clicked.
                f.CannInvite = false;
                f.Text = item.Text;
                f.Show(this);
            }
            catch (Exception ex)
            {
                __printdebuginfo("OnInviteClick:" + ex.ToString());
            }
        }

        private void OnSendFileClick(object sender, EventArgs e)
        {
            try
            {
                if (((PublicData)PublicData.Getinstance()).currentsessionid == null)
                    return;
                // Only session ids that begin with "ws_" may receive files; any other id gets an
                // information box and nothing is queued.
                if (!((PublicData)PublicData.Getinstance()).currentsessionid.StartsWith("ws_"))
                {
                    MessageBox.Show("当前访客不支持发送文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                SendFileFrm f = new SendFileFrm();
                f.CannSend = true;
                // The dialog is modal, and anything but OK cancels without queuing.
                if (DialogResult.OK != f.ShowDialog())
                {
                    return;
                }

                HttpRequestPM _inoutrequest = new HttpRequestPM();
                _inoutrequest.cmd = CMDHostConstant.sendfile;
                _inoutrequest.sid = ((PublicData)PublicData.Getinstance()).currentsessionid;
                // otherdata is always a two-element string array. With no filename from the dialog
                // it holds the text box contents and the picked file path; with a filename it
                // holds an empty string and that filename.
                if (string.IsNullOrEmpty(f.filename))
                    _inoutrequest.otherdata = new string[] { f.textBox1.Text, f.openFileDialog1.FileName };
                else
                    _inoutrequest.otherdata = new string[] { "", f.filename };
                if (!TaskList.Contains(_inoutrequest)) TaskList.Add(_inoutrequest);
            }
            catch (Exception exc)
            {
                __printdebuginfo("OnSendFileClick:" + exc.ToString());
            }
        }

        private void OnUrlSettingsClick(object sender, EventArgs e)
        {
            try
            {
                // This handler, unlike the others, also returns on an empty session id, not only
                // on null.
                if (string.IsNullOrEmpty(((PublicData)PublicData.Getinstance()).currentsessionid))
                    return;
                CannUrlFrm_Ext f = new CannUrlFrm_Ext();
                f.radioButton1.Checked = true;
                // The second option starts out visible only when the session id contains no "ws_".
                // The visitor-kind checks below can only hide it and never show it again.
                f.radioButton2.Visible = ((PublicData)PublicData.Getinstance()).currentsessionid.IndexOf("ws_") == -1;
                // The cast row is null when Find has no match, and that null is passed as it is to
                // each visitor-kind test.
                DS.OperatorDS.ChattbRow row = (DS.OperatorDS.ChattbRow)((PublicData)PublicData.Getinstance()).ods.Tables["Chattb"].Rows.Find(((PublicData)PublicData.Getinstance()).currentsessionid);
                if (IsXstVisitorRow2(row))
                {
                    f.radioButton2.Visible = false;
                }
                else if (IsByteDanceTgVisitorRow(row))
                {
                    f.radioButton2.Visible = false;
                }
                else if (IsSoGouTgVisitorRow(row))
                {
                    f.radioButton2.Visible = false;
                }
                else if (IsUctgVisitorRow(row))
                {
                    f.radioButton2.Visible = false;
                }
                else if (IsTxAdvertVisitorRow(row))
                {
                    f.radioButton2.Visible = false;
                }
                else if (Is360TgVisitorRow(row))
                {
                    f.radioButton2.Visible = false;
                }
                else
                {
                    try
                    {
                        // For other visitors the option is hidden when the row has no destination
                        // URL. Errors here are swallowed without logging, and the option keeps its
                        // earlier visibility.
                        if (row != null && row["destinationurl"].ToString() == "")
                            f.radioButton2.Visible = false;
                    }
                    catch
                    {
                    }
                }
                if (f.ShowDialog() == DialogResult.OK)
                {
                    HttpRequestPM _inoutrequest;
                    _inoutrequest = new HttpRequestPM();
                    _inoutrequest.cmd = CMDHostConstant.cancurl;
                    _inoutrequest.sid = ((PublicData)PublicData.Getinstance()).currentsessionid;
                    // On OK the URL chosen in the dialog is queued with the cancurl command for
                    // the current session.
                    _inoutrequest.otherdata = f.url;
                    if (!TaskList.Contains(_inoutrequest)) TaskList.Add(_inoutrequest);
                }
            }
            catch (Exception exc)
            {
                __printdebuginfo("OnUrlSettingsClick:" + exc.ToString());
            }
        }

        private void OnFileTransferMenuClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                SendFileFrm f = new SendFileFrm();
                if (f.IsDisposed)
                    return;
                // The file-transfer window opens with CannSend false and modeless, unlike the
                // modal, sending instance in OnSendFileClick.
                f.CannSend = false;
                f.Text = item.Text;
                f.Show(this);
            }
            catch (Exception ex)
            {
                __printdebuginfo("OnFileTransferMenuClick:" + ex.ToString());
            }
        }

        private void OnSetSoundClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                SetSoundFrm f = new SetSoundFrm();
                // IsOpenRobot is set from the robot auth flag before the disposed check, so it is
                // assigned even when the form is then discarded.
                f.IsOpenRobot = PublicData.AuthUseData.IsHasAuthFlag_Robot;
                if (f.IsDisposed)
                    return;
                f.Text = item.Text;
                f.Show(this);
            }
            catch (Exception exc)
            {
                __printdebuginfo("setSoundMenuItem_Click:" + exc.ToString());
            }
        }
    }
}
