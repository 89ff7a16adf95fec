using System;
using System.Data;
using System.Windows.Forms;

using SolteTro.LR.CustomMade;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void HistoryRecordsClick(object sender, EventArgs e)
        {
            try
            {
                // The authorization dialog appears only when history requires it and it has not
                // yet been passed; once it is, the flag stays set and later opens skip the prompt.
                if (PublicData.Instance.history_must_wx == true && Access.BrowserStartupHelper.IsEnabled == false)
                {
                    WeChatHistoryAuthFrm wform = new WeChatHistoryAuthFrm();

                    // Any result other than OK, including closing the dialog, aborts without
                    // opening history.
                    if (DialogResult.OK != wform.ShowDialog())
                    {
                        return;
                    }
                    Access.BrowserStartupHelper.IsEnabled = true;
                }

                RecordsSqliteFrm chatform = new RecordsSqliteFrm();
                chatform.mainFrm = this;
                // When IsHelperReady returns true, the handler stops before the form is configured
                // or shown.
                if (IsHelperReady(chatform)) return;

                chatform.currentName = (string)GetCurrentSettingsInfo();
                SetStatName(GetSettingsDefault(), chatform.currentName);
                chatform.radiokind = 8;

                chatform.setSearchUser(PublicData.RecordKind.客户咨询消息);
                chatform.ShowAroundData();
                chatform.Show();
            }
            catch (Exception ex)
            {
                // Exceptions are shown as a tooltip with full detail rather than propagating out
                // of the menu event.
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

        private void BaiduRevisitClick(object sender, EventArgs e)
        {
            try
            {
                BaiduTGReVisit rform = new BaiduTGReVisit();
                rform.Owner = this;
                rform.sourceType = 1;
                if (IsHelperReady(rform)) return;
                rform.Show();
            }
            catch
            {
            }
        }

        private void SetAreaHideClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem tsm = sender as ToolStripMenuItem;
                SetAreaHideFrm aform = new SetAreaHideFrm();
                if (IsHelperReady(aform)) return;
                // The dialog title is taken from the clicked menu item, so this handler expects a
                // ToolStripMenuItem sender; any other sender leaves tsm null and the exception is
                // reported below.
                aform.Text = tsm.Text;
                // The dialog is shown modeless with this form as owner, so it stays above the main
                // window without blocking it.
                aform.Show(this);
            }
            catch (Exception ex)
            {
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

        private void UpdateRecordClick(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.Instance.currentsessionid == null) return;
                DataRow drcurr = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (drcurr == null) return;
                // Hosting can only be cancelled for a visitor already under robot management;
                // otherwise a notice is shown instead.
                if (!PublicData.tuoGuanRobotManage.isExist(drcurr))
                {
                    MessageBox.Show(this, (string)GetZgmData());
                    return;
                }
                // The Yes/No prompt defaults to Yes, so pressing Enter releases hosting.
                if (DialogResult.Yes == MessageBox.Show(this, (string)GetXitData(), (string)GetLfrData(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    DispatchRobotEvent(drcurr, String.Format("【{0}】", GetLoginName(GetSettingsDefault())), "取消独占托管成功.");
                }
            }
            catch (Exception ex)
            {
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

        private void RobotManageClick(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.Instance.currentsessionid == null) return;
                DataRow drcurr = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (drcurr == null) return;
                // The setup prompt is shown only when the visitor is found by the robot manager;
                // otherwise a notice appears and nothing changes.
                if (!PublicData.tuoGuanRobotManage.isExist(drcurr))
                {
                    MessageBox.Show(this, (string)GetYtfData());
                    return;
                }
                if (DialogResult.Yes == MessageBox.Show(this, (string)GetFhuData(), (string)GetR2uData(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    ApplyRobotStatusUpdate(drcurr, String.Format("【{0}】", GetLoginName(GetSettingsDefault())), "独占托管设定成功.");
                }
            }
            catch (Exception ex)
            {
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

        private void PostCustomerInfoClick(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other handlers there is no null check on the current session id, so
                // the lookup receives whatever value is current.
                DataRow drcurr = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (drcurr != null)
                {
                    string wcclientinfo = drcurr[LRSession.wcclientinfo] as String;
                    bool bflag = !String.IsNullOrEmpty(wcclientinfo);
                    if (!bflag)
                    {
                        MessageBox.Show("该客户没有可提交的信息");
                        return;
                    }
                    // The client info is a semicolon-separated list; only the first two segments
                    // are used here, and any further ones are ignored.
                    string[] info = wcclientinfo.Split(';');
                    bool bfg2 = info.Length >= 2;
                    if (!bfg2)
                    {
                        MessageBox.Show("客户信息格式不正确");
                        return;
                    }

                    PostCustomerInfoFrm pform = new PostCustomerInfoFrm();
                    // Remove(0, 4) drops a four-character prefix from each of the first two
                    // segments; a segment shorter than four characters throws and lands in the
                    // catch below.
                    pform.textBox_sessionid.Text = info[0].Remove(0, 4);
                    pform.textBox_uuid.Text = info[1].Remove(0, 4);
                    pform.textBox_fromurl.Text = drcurr[LRSession.fromurl] as String;
                    pform.textBox_keyword.Text = drcurr[LRSession.keyword] as String;
                    pform.textBox_productid.Text = drcurr[LRSession.productid] as String;

                    if (pform.ShowDialog(this) == DialogResult.OK)
                    {
                        // The edited product id is written back to the session row before the
                        // request is queued, so the grid shows the new value even if the post has
                        // not yet been sent.
                        drcurr[LRSession.productid] = pform.textBox_productid.Text;
                        HttpRequestPM pm = new HttpRequestPM();
                        pm.cmd = LRSession.productid;
                        pm.sid = PublicData.Instance.currentsessionid;
                        pm.otherdata = new String[] { pform.textBox_sessionid.Text,
                                    pform.textBox_uuid.Text,
                                    pform.textBox_fromurl.Text,
                                    pform.textBox_keyword.Text,
                                    pform.textBox_productid.Text
                                };
                        // The request is queued only if an equal one is not already pending, so
                        // repeated confirmations do not add duplicate tasks.
                        if (!TaskList.Contains(pm))
                        {
                            TaskList.Add(pm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

        private void SessionCheckClick(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.Instance.currentsessionid == null)
                {
                    return;
                }
                DialogResult dr = MessageBox.Show(this, (string)GetOkgData(), (string)GetNkqData(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr != DialogResult.Yes) return;
                // The current session is read again after the modal prompt, since the selection
                // can change or clear while the dialog is open.
                if (PublicData.Instance.currentsessionid == null)
                {
                    return;
                }
                DataRow drcurr = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (drcurr == null)
                {
                    return;
                }
                QueueAdvertTask(drcurr);
            }
            catch (Exception ex)
            {
                tooltip_showmessage(WhoMSG.WhoMSGDes.HandlerException + "\r\n" + ex.ToString());
            }
        }

    }
}
