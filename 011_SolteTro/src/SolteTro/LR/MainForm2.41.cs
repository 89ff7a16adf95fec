/*
 * Adds send checks, chat queueing and menu handlers to the main form. The two send guards look up
 * the current session's row in the PublicData ods table by currentsessionid, refuse the send if
 * the row's last modification is too recent or the trimmed text is too long, and show a balloon
 * warning. Both return true when their limits are zero or less or when no row is found. Ending a
 * chat and the public AddTask both put an HttpRequestPM into TaskList only when no equal entry is
 * already there. The tool-window handlers first look for an open window by its Name, bring that
 * window forward if found, and otherwise create a new one.
 */
#undef COMM
#undef SITE

using System;
using System.Data;
using System.Diagnostics;
using SolteTro;
using SolteTro.LP;
using System.Windows.Forms;
using System.Timers;
using WeiXin;
using LiveReception.Logger;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.Util;
using System.Linq;
using System.Web;
using Entity;

namespace SolteTro.LR
{
    /// <summary>
    /// Live delivery customer service system mainform
    /// </summary>
    public partial class MainForm2 : Form
    {
        /// <summary>
        ///   Checks whether the minimum interval since the session's last activity has passed
        /// </summary>
        private bool isNeedMessage()
        {
            // Defaults to allowing the send. Checking stops early when both interval limits are
            // zero or less.
            bool result = true;
            if ((PublicData.Instance.MWTMax > 0) || (PublicData.Instance.WTMax > 0))
            {
                DataRow row = PublicData.Instance.ods.Rows.Find(PublicData.Instance.currentsessionid);
                if (row != null)
                {
                    // Time since the session row was last modified, measured against the local
                    // clock.
                    TimeSpan span = DateTime.Now - Convert.ToDateTime(row["modifyddatetime"]);
                    bool noIP = string.IsNullOrEmpty(row["ip"].ToString().Trim());
                    // Rows with a blank ip use MWTMax and all other rows use WTMax. For example,
                    // with a limit of 10 and a last change 4 seconds ago, 4 < 10, so the send is
                    // refused.
                    double limit = noIP ? PublicData.Instance.MWTMax : PublicData.Instance.WTMax;
                    if ((limit > 0) && (span.TotalSeconds < limit))
                    {
                        result = false;
                        // PublicData.Ticker is multiplied by 1000 because ShowBalloonTip takes its
                        // timeout in milliseconds.
                        this.notifyIcon1.ShowBalloonTip(PublicData.Ticker * 1000, "发送过于频繁", "请稍后再发送", ToolTipIcon.Warning);
                    }
                }
            }
            return result;
        }
        /// <summary>
        ///   Check whether the message is valid (the message content length must not exceed the configured limit)
        /// </summary>
        /// <param name="s"> Message item </param>
        private bool CheckMessageItem(string s)
        {
            bool result = true;
            if (PublicData.Instance.MMesLength > 0)
            {
                DataRow row = PublicData.Instance.ods.Rows.Find(PublicData.Instance.currentsessionid);
                // The length cap applies only to sessions whose ip field is blank after trimming.
                // Other sessions pass whatever their length.
                if ((row != null) && string.IsNullOrEmpty(row["ip"].ToString().Trim()))
                {
                    // Leading and trailing whitespace is removed before counting. With MMesLength
                    // 200, a text of 205 characters after trimming is refused.
                    s = s.Trim();
                    if (s.Length > PublicData.Instance.MMesLength)
                    {
                        result = false;
                        this.notifyIcon1.ShowBalloonTip(PublicData.Ticker * 1000, "消息超长", "请修改后再发送", ToolTipIcon.Error);
                    }
                }
            }
            return result;
        }

        private void MenuItemPerformButton_Click(object sender, EventArgs e)
        {
            // Runs the click handlers of that button, so the menu item and the button behave the
            // same.
            hQL6vQCIBMd.PerformClick();
        }

        private void OpenWebPage_Click(object sender, EventArgs e)
        {
            // The user name is URL-encoded so that reserved characters cannot break the query.
            string key = HttpUtility.UrlEncode(PublicData.username);
            string[] parts = new string[8];
            parts[0] = PublicData.brilador_server;
            parts[1] = "";
            parts[2] = PublicData.siteid;
            parts[3] = "";
            parts[4] = key;
            parts[5] = "";
            parts[6] = DateTime.Now.Ticks.ToString();
            parts[7] = "";
            // The pieces are joined in order: server, site id, encoded user name, then the current
            // tick count. The tick count changes between calls, so each URL differs.
            string url = string.Concat(parts);
            // Opens the joined URL with the shell's default handler.
            Process.Start(url);
        }

        private void SetPriPhoneNumber_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.OwnedForms.Length; i++)
            {
                if (this.OwnedForms[i].Name == "frmSetPriPhoneNumber")
                {
                    this.OwnedForms[i].BringToFront();
                    this.OwnedForms[i].Activate();
                    this.OwnedForms[i].Focus();
                    return;
                }
            }
            frmSetPriPhoneNumber form = new frmSetPriPhoneNumber();
            form.Show(this);
        }

        private void IPCheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.OwnedForms.Length; i++)
            {
                if (this.OwnedForms[i].Name == "frmIPCheck")
                {
                    this.OwnedForms[i].BringToFront();
                    this.OwnedForms[i].Activate();
                    this.OwnedForms[i].Focus();
                    return;
                }
            }
            frmIPCheck form = new frmIPCheck();
            form.Show(this);
        }

        private void EndOneChat_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current session, nothing is shown or queued.
                if (PublicData.Instance.currentsessionid != null)
                {
                    // If the id is missing from ods, the row lookup fails and the exception is
                    // logged by the catch block below.
                    DataRow row = PublicData.Instance.ods.Rows.Find(PublicData.Instance.currentsessionid);
                    frmEndOneChat dlg = new frmEndOneChat();
                    dlg.VisitorName = row["visitorname"].ToString();
                    string address = row["ip"].ToString();
                    string ip = "";
                    if (!string.IsNullOrWhiteSpace(address))
                    {
                        string[] items = address.Split(new char[] { ' ' });
                        if (items.Length > 0)
                        {
                            ip = items[0];
                        }
                    }
                    dlg.VisitorIP = ip;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        HttpRequestPM pm = new HttpRequestPM();
                        pm.cmd = "endchat";
                        pm.otherdata = PublicData.Instance.currentsessionid;
                        // The end-chat request is queued only after the user confirms the dialog
                        // with OK, and it is not added twice.
                        if (!TaskList.Contains(pm))
                        {
                            TaskList.Add(pm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("EndOneChat: " + ex.ToString());
            }
        }

        /// <summary>
        /// Public entry point for other code to queue a request. It uses the same duplicate check
        /// as ending a chat, and any failure is logged rather than thrown.
        /// </summary>
        public void AddTask(HttpRequestPM pm)
        {
            try
            {
                if (!TaskList.Contains(pm))
                {
                    TaskList.Add(pm);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AddTask: " + ex.ToString());
            }
        }

        private void Domains_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.OwnedForms.Length; i++)
            {
                if (this.OwnedForms[i].Name == "frmDomains")
                {
                    this.OwnedForms[i].BringToFront();
                    this.OwnedForms[i].Activate();
                    this.OwnedForms[i].Focus();
                    return;
                }
            }
            frmDomains form = new frmDomains();
            form.Show(this);
        }

        private void WeiXinHistory_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name == "WeiXinHistoryMessageView")
                {
                    Application.OpenForms[i].BringToFront();
                    Application.OpenForms[i].Activate();
                    Application.OpenForms[i].Focus();
                    return;
                }
            }
            WeiXinHistoryMessageView view = new WeiXinHistoryMessageView();
            view.Show();
        }
    }
}
