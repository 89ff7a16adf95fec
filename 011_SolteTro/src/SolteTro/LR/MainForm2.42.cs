/*
 * Menu and double-click handlers of the main window open tool windows, open a one-to-one chat for
 * the current session, and change how chat sessions are grouped or classified. The window-opening
 * handlers first scan existing forms for a matching Name and bring a match to the front instead of
 * opening a second copy. The session handlers share PublicData.Current: its currentsessionid
 * selects a row in the first table of ods, and nothing happens when no session is selected or the
 * row is missing. Setting a session's kind does not contact the server here; it appends an
 * HttpRequestPM to TaskList.
 */
using System;
using C1.C1Zip;
using LiveReception;
using SolteTro.LR.Business.Frame;
using Microsoft.VisualBasic;
using SolteTro.LR.Business.H5;
using SolteTro.LR.Common;
using SolteTro.LR.Dialog;
using SolteTro.LR.Dialogs;
using SolteTro.LR.Dialogs.Query;
using SolteTro.LR.Distribution;
using SolteTro.LR.Framework;
using SolteTro.LR.IPManager;
using SolteTro.LR.Location;
using SolteTro.LR.MultiSite;
using SolteTro.LR.OnlineConfig;
using SolteTro.LR.OnlineRecharge;
using SolteTro.LR.SDKConfig;
using SolteTro.LR.SDKExport;
using SolteTro.LR.SiteData;
using SolteTro.LR.Task;
using SolteTro.LR.TenantInfos;
using SolteTro.LR.Thought;
using SolteTro.LR.Tools;
using SolteTro.LR.Transfer;
using SolteTro.LR.TreeForms;
using LRControls;
using NPOI.SS.Formula.Functions;
using System.Windows.Forms;
using LiveReception.Business.Object;
using ICSharpCode.SharpZipLib.Zip;
using LRTools.Utils;
using LRTools.SDK;

namespace SolteTro.LR
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        #region 帐户管理

        /// <summary>
        /// Reuses an open MDI child with a matching Name, otherwise creates a new window as a child
        /// of this form. MdiParent is set before Show so the window opens inside the main window.
        /// </summary>
        private void mIP_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "")
                {
                    this.MdiChildren[i].Show();
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].BringToFront();
                    return;
                }
            }

            var frm = new frmIPManager(); 
            frm.MdiParent = this;            
            frm.Show();
        }

        /// <summary>
        /// Unlike the MDI handlers, this scans Application.OpenForms, so any top-level form counts.
        /// The new window is shown on its own, without an MDI parent.
        /// </summary>
        private void mAccountSetting_Click(object sender, EventArgs e) {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name == "")
                {
                    Application.OpenForms[i].Show();
                    Application.OpenForms[i].Activate();
                    Application.OpenForms[i].BringToFront();
                    return;
                }
            }

            var frm = new WeiXin.Config.WeiXinConfigMain();
            frm.Show();
        }

        private void mSiteSetting_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "")
                {
                    this.MdiChildren[i].Show();
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].BringToFront();
                    return;
                }
            }

            var frm = new frmSiteManage();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Follows the same pattern as the account setting handler: it searches all open forms,
        /// then opens the CRM main window as a top-level form.
        /// </summary>
        private void m_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name == "")
                {
                    Application.OpenForms[i].Show();
                    Application.OpenForms[i].Activate();
                    Application.OpenForms[i].BringToFront();
                    return;
                }
            }

            var frm = new CRM.Manage.CRMMain();
            frm.Show();
        }
        #endregion

        #region 客户信息

        /// <summary>
        /// 获取当前会话的客户数据，并打开 单聊消息框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientDocking_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Without a selected session there is no row to read, so the double-click is
                // ignored.
                if (((PublicData)PublicData.Current).currentsessionid == null)
                {
                    return;
                }

                // DataRowCollection.Find looks up the row by the table's primary key and returns
                // null when nothing matches. Any exception here is caught by the catch block
                // below.
                var row = ((PublicData)PublicData.Current).ods.Tables[0].Rows.Find(((PublicData)PublicData.Current).currentsessionid);
                if (row == null)
                {
                    return;
                }

                string name = row["t2"].ToString();
                string email = row["t4"].ToString();
                string company = row["twxno"].ToString();
                string telphone = string.Empty;
                string remark = row["t28"].ToString();
                string ip = row["t13"].ToString();
                string pin = row["pin"].ToString();

                // Splitting on single spaces means two adjacent spaces yield an empty element,
                // which shifts the indexes used below.
                string[] sArray1 = remark.Split(' ');
                string fzr = "";

                // With at least seven parts, e.g. remark "a b c d e f g", fzr becomes the t13 IP
                // when present, otherwise "b". The pin falls back to "g" only when fzr is
                // non-empty and the row's own pin is empty.
                if (sArray1 != null && sArray1.Length >= 7)
                {
                    fzr = string.IsNullOrEmpty(ip) ? sArray1[1].Trim() : ip;
                    if (!string.IsNullOrEmpty(fzr) && string.IsNullOrEmpty(pin))
                    {
                        pin = sArray1[6].Trim();
                    }
                }

                // The phone is the second space-separated part of t30, trimmed: "x 123" gives
                // "123". With only one part or an empty value, telphone stays empty.
                string t = row["t30"].ToString();
                if (!string.IsNullOrEmpty(t))
                {
                    string[] sourceArray = t.Split(' ');
                    for (int i = 0; i < sourceArray.Length; i++)
                    {
                        sourceArray[i] = sourceArray[i].Trim();
                    }

                    if (sourceArray.Length > 1)
                    {
                        telphone = sourceArray[1];
                    }
                }

                var ci = new CRM.ClientInFoParam();
                ci.txttname = name;
                ci.txtemail = email;
                ci.txtcompany = company;
                ci.txttelphone = telphone;
                ci.txtfzr = fzr;
                ci.pin = pin;
                ci.txttw1 = row["t11"].ToString();
                ci.gysmc = row["t21"].ToString();

                //加载网页
                var frm = new TalkTwo();
                // The chat window receives the collected customer fields and opens as an MDI child
                // titled with the customer name.
                frm.KeepClose = true;
                frm.Text = ci.txttname;
                frm.point = new System.Drawing.Point(500, 500);
                frm.clientInfo = ci;
                frm.MdiParent = this;
                frm.Show();
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown to the user and not
                // rethrown.
                MessageBox.Show("打开单聊窗口出错:" + ex.ToString());
            }
        }
        #endregion

        #region 会话分类

        private void mExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void mChatGroup_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            // string.Compare returns 0 only for equal text. So the item whose text matches
            // CurrentGroupText selects GroupType 1, and any other item selects 0.
            if (string.Compare(item.Text, ChatNodeSetting.CurrentGroupText) != 0)
            {
                ChatNodeSetting.Current.GroupType = 0;
            }
            else
            {
                ChatNodeSetting.Current.GroupType = 1;
            }

            // The tree is rebuilt for the new grouping first, so the expansion that follows opens
            // the freshly built nodes.
            RebuildChatNode();
            ChatNodeSetting.Current.Tree.ExpandAll();
        }

        private void mChatKindSetting_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "")
                {
                    this.MdiChildren[i].Show();
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].BringToFront();
                    return;
                }
            }

            var frm = new frmChatKindSetting();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Opens the kind dialog for the selected session. A change request is queued only when the
        /// user confirms with OK and the chosen value differs from the row's current value.
        /// </summary>
        private void mSetChatKind_Click(object sender, EventArgs e)
        {
            if (((PublicData)PublicData.Current).currentsessionid == null)
            {
                return;
            }

            // There is no try block here, so a lookup failure propagates to the caller.
            var row = ((PublicData)PublicData.Current).ods.Tables[0].Rows.Find(((PublicData)PublicData.Current).currentsessionid);
            if (row == null)
            {
                return;
            }

            var frm = new frmSetChatKind();
            frm.chatkindStr = row[""].ToString();
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (string.Compare(frm.chatkindStr, row[""].ToString()) == 0)
            {
                return;
            }

            HttpRequestPM data = new HttpRequestPM();
            data.cmd = "";
            data.sid = ((PublicData)PublicData.Current).currentsessionid;
            // The new kind string travels as the single element of otherdata, and the session id
            // goes in sid.
            data.otherdata = new string[] { frm.chatkindStr };
            // The request is queued only when TaskList.Contains reports no equal entry already
            // present.
            if (TaskList.Contains(data))
            {
                return;
            }

            TaskList.Add(data);
        }

        #endregion
    }
}
