/*
 * Menu and toolbar handlers on the main form that open dialogs and tool windows.
 * SubmitCustomerCard reads the current session's chat row and preselects its class in a
 * classification dialog. After OK, it queues an HttpRequestPM in TaskList instead of sending
 * anything itself. CheckHistoryAndReport may first require a WeChat verification, then chooses a
 * report path from the language setting and a version-choice dialog. The other handlers build one
 * window and show it owned by this form when IsHelperReady returns false. All handlers except
 * CheckHistoryAndReport catch every exception and log it through LogDebug.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Lets the agent set a customer classification for the chat of the current session and
        /// queues the resulting request.
        /// </summary>
        private void SubmitCustomerCard(object sender, EventArgs e)
        {
            try
            {
                // Finds the row in the chat table of ods whose session matches currentsessionid.
                // If there is no such row, there is nothing to classify and the handler returns
                // silently.
                DataRow dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
                if (dr == null)
                {
                    return;
                }
                // The card id also goes through CheckUserIdValid, unlike the cid and class id read
                // next.
                string cardID = (string)CheckUserIdValid(CheckStringValue(GetRowValue(dr, LookupById(16536))));
                string cid = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));
                string classID = (string)CheckStringValue(GetRowValue(dr, LookupById(16428)));
                Dialog.CustomerClassificationFrm customerClassificationFrm = new SolteTro.LR.Dialog.CustomerClassificationFrm();
                // Preselection runs only for a non-empty class id that CheckInt turns into 0 or
                // more. An empty id or a negative value such as "-1" falls through to the default
                // below.
                if (!IsEmptyText(classID) && CheckInt(classID) > -1)
                {
                    for (int i = 0; i < GetComboItemCount(GetComboItems(customerClassificationFrm.imageCombo1)); i++)
                    {
                        // Entries that are not ImageComboItem are skipped so that the cast on the
                        // next line cannot fail.
                        if (GetComboItemAt(GetComboItems(customerClassificationFrm.imageCombo1), i).GetType() != typeof(ImageComboItem))
                        {
                            continue;
                        }
                        ImageComboItem imgComboItem = (ImageComboItem)GetComboItemAt(GetComboItems(customerClassificationFrm.imageCombo1), i);
                        // Matching uses the item's image index as text, not its position in the
                        // list. For example, classID "3" selects the item whose index is 3
                        // wherever that item sits.
                        if (StringEquals(classID, GetImageComboItemIndex(imgComboItem).ToString()))
                        {
                            SetComboSelectedItem(customerClassificationFrm.imageCombo1, imgComboItem);
                            break;
                        }
                    }
                }
                // With no match, or no stored class, the first entry is selected so the dialog
                // never opens without a selection.
                if (GetListSelectedIndex(customerClassificationFrm.imageCombo1) < 0)
                {
                    SetSelectedIndex(customerClassificationFrm.imageCombo1, 0);
                }
                // Batch mode is off, so the dialog works on this single card, whose ids are set
                // next.
                SetCustomerClassificationIsBatchSetData(customerClassificationFrm, false);
                customerClassificationFrm.CardID = cardID;
                customerClassificationFrm.Cid = cid;
                // The dialog is modal. Any result other than OK leaves TaskList unchanged.
                bool flag = ShowDialogWithOwner(customerClassificationFrm, this) == DialogResult.OK;
                if (!flag)
                {
                    return;
                }
                HttpRequestPM req = new HttpRequestPM();
                string className = "";
                // Entry 0 counts as "no class": classID is cleared and className stays empty. The
                // empty id is then replaced by the LookupById(102434) value.
                if (GetListSelectedIndex(customerClassificationFrm.imageCombo1) != 0)
                {
                    ImageComboItem selectedItem = (ImageComboItem)GetComboSelectedItem(customerClassificationFrm.imageCombo1);
                    classID = GetImageComboItemIndex(selectedItem).ToString();
                    className = (string)GetImageComboItemText(selectedItem);
                }
                else
                {
                    classID = "";
                }
                if (IsEmptyText(classID))
                {
                    classID = (string)LookupById(102434);
                }
                req.cmd = (string)LookupById(416546);
                req.sid = ((PublicData)GetPublicData()).currentsessionid;
                // The payload size depends on IsWeiboVisitor. Ordinary visitors send 3 values:
                // class id, class name and the row's cid. Visitors for whom it returns true send
                // 6, adding two more row fields and the LookupById(10860) value.
                if (!IsWeiboVisitor(dr))
                {
                    req.otherdata = new string[3] { classID, className, (string)CheckStringValue(GetRowValue(dr, LookupById(16372))) };
                }
                else
                {
                    string extra = (string)LookupById(10860);
                    req.otherdata = new string[6] { classID, className, (string)CheckStringValue(GetRowValue(dr, LookupById(16372))), (string)CheckStringValue(GetRowValue(dr, LookupById(16918))), (string)CheckStringValue(GetRowValue(dr, LookupById(17228))), extra };
                }
                // The request is added only when ArrayListContains reports that TaskList does not
                // already hold it.
                if (!ArrayListContains(TaskList, req))
                {
                    AddToArrayList(TaskList, req);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1088406), ex.ToString()));
            }
        }
        /// <summary>
        /// 分析报告工具
        /// </summary>
        private void CheckHistoryAndReport(object sender, EventArgs e)
        {
            // History and report tool entry point.
            try
            {
                // The verification dialog is shown only when history_must_wx is set and
                // BrowserStartupHelper.IsEnabled is false. A successful OK sets IsEnabled, so
                // later calls skip the dialog while it stays true. Cancelling aborts the whole
                // handler.
                if (((PublicData)GetPublicData()).history_must_wx && !Access.BrowserStartupHelper.IsEnabled)
                {
                    SolteTro.LR.Dialog.WeChatVerifyFrm verifyFrm = new SolteTro.LR.Dialog.WeChatVerifyFrm();
                    SetWeChatVerifySiteId(verifyFrm, GetWebsiteId(GetSettingsDefault()));
                    SetWeChatVerifyOName(verifyFrm, GetLoginName(GetSettingsDefault()));
                    SetWeChatVerifyOtype(verifyFrm, LookupById(917690));
                    if (ShowDialogWithOwner(verifyFrm, this) != DialogResult.OK)
                    {
                        return;
                    }
                    Access.BrowserStartupHelper.IsEnabled = true;
                }
                SolteTro.LR.PriteTra.ReportFormSqlite reportForm = new SolteTro.LR.PriteTra.ReportFormSqlite();
                // Here the handler returns when IsHelperReady is true, before building a title or
                // opening anything.
                if (IsHelperReady(reportForm))
                {
                    return;
                }
                // The window title is made of the chat state snapshot, website id and login name,
                // with the LookupById(62676) value between them. IsWindowOpen on the joined text
                // keeps a second copy from opening for the same site and login.
                string[] titleParts = new string[5];
                titleParts[0] = (string)ReadChatStateSnapshot();
                titleParts[1] = (string)LookupById(62676);
                titleParts[2] = (string)GetWebsiteId(GetSettingsDefault());
                titleParts[3] = (string)LookupById(62676);
                titleParts[4] = (string)GetLoginName(GetSettingsDefault());
                if (IsWindowOpen(ConcatStringArray(titleParts)))
                {
                    return;
                }
                // When the language setting differs from LookupById(0), the SQLite report form
                // opens directly and the version choice is skipped.
                if (StringNotEquals(GetLanguage(GetSettingsDefault()), LookupById(0)))
                {
                    ShowControl2(new SolteTro.LR.PriteTra.ReportFormSqlite());
                    return;
                }
                SolteTro.LR.PriteTra.frmAnalysisVersionOption choose = new SolteTro.LR.PriteTra.frmAnalysisVersionOption();
                if (ShowFormDialog(choose) == DialogResult.OK)
                {
                    // Option 1 runs ExecuteRunReport and option 2 opens the SQLite report form.
                    // Any other value closes with OK and does nothing.
                    switch (choose.nStartOption)
                    {
                        case 1:
                            ExecuteRunReport();
                            break;
                        case 2:
                            ShowControl2(new SolteTro.LR.PriteTra.ReportFormSqlite());
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is caught here, so other exceptions reach the caller.
                // On Yes, a URL is built from serverurl, two lookup values and the language, and
                // passed to IsHelperFlagSet.
                if (ShowMessageBox(GetStgData(), GetHyWData(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    IsHelperFlagSet(ConcatFourStrings(((PublicData)GetPublicData()).serverurl, LookupById(144122), GetLanguage(GetSettingsDefault()), LookupById(144152)));
                }
            }
        }

        private void ShowMaliceVisitor(object sender, EventArgs e)
        {
            try
            {
                SolteTro.LR.MaliceVisit.MaliceVisitorFrm mf = new SolteTro.LR.MaliceVisit.MaliceVisitorFrm();
                // The visitor window is shown without an owner, unlike the settings windows below.
                if (!IsHelperReady(mf))
                {
                    ShowControlInstance(mf);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatThreeStrings(GetExceptionMessage(ex), LookupById(823562), GetExceptionStackTrace(ex)));
            }
        }

        private void ShowDistributeSettings(object sender, EventArgs e)
        {
            try
            {
                Dialog.SetDistributeFrm setDistributeFrm = null;
                // Created fresh on each click; IsHelperReady decides whether it is shown.
                setDistributeFrm = new Dialog.SetDistributeFrm();
                if (!IsHelperReady(setDistributeFrm))
                {
                    ShowWithOwner(setDistributeFrm, this);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1088466), ex.ToString()));
            }
        }

        private void ShowAdvertisementSettings(object sender, EventArgs e)
        {
            try
            {
                Dialog.SetAdvertisementFrm setAdvertisement = new Dialog.SetAdvertisementFrm();
                // The same show-if-not-ready pattern as the distribution settings, and it logs
                // with the same message id.
                if (!IsHelperReady(setAdvertisement))
                {
                    ShowWithOwner(setAdvertisement, this);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1088466), ex.ToString()));
            }
        }
        /// <summary>
        ///  关键字分类菜单
        /// </summary>

        private void OpenKeyWordFrm(object sender, EventArgs e)
        {
            try
            {
                // When the sender is not a menu item, tsm is null. Otherwise the clicked item's
                // text becomes the keyword window's title.
                ToolStripMenuItem tsm = sender as ToolStripMenuItem;
                SolteTro.LR.Robot.KeyWordFrm keyword = new SolteTro.LR.Robot.KeyWordFrm();
                if (!IsHelperReady(keyword))
                {
                    SetControlText(keyword, GetToolStripItemText(tsm));
                    ShowWithOwner(keyword, this);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1088538), ex.ToString()));
            }
        }

        private void ShowSettingsInfo(object sender, EventArgs e)
        {
            try
            {
                // The current process is used only for its name, which is the last value in the
                // list.
                Process p = (Process)GetCurrentProcessObject();
                List<string> list = new List<string>();
                // Nine values are collected, each URL-encoded. Website id, login name, serverurl1,
                // serial info and language are also lowercased first.
                list.Add((string)UrlEncodeText(ToLowerText(GetWebsiteId(GetSettingsDefault()))));
                list.Add((string)UrlEncodeText(ToLowerText(GetLoginName(GetSettingsDefault()))));
                list.Add((string)UrlEncodeText(ToLowerText(((PublicData)GetPublicData()).serverurl1)));
                list.Add((string)UrlEncodeText(ToLowerText(GetSnInfo(GetPublicData()))));
                list.Add((string)UrlEncodeText(((PublicData)GetPublicData()).quanxianint.ToString()));
                // A sitepv of 0 is replaced by the LookupById(278106) value instead of "0".
                list.Add((string)UrlEncodeText(((PublicData)GetPublicData()).sitepv == 0 ? LookupById(278106) : ((PublicData)GetPublicData()).sitepv.ToString()));
                list.Add((string)UrlEncodeText(ToLowerText(CheckStringValue(GetLanguage(GetSettingsDefault())))));
                // Encodes one of two lookup values depending on BrowserStartupHelper.IsDisabled.
                list.Add((string)UrlEncodeText(Access.BrowserStartupHelper.IsDisabled ? LookupById(10860) : LookupById(6962)));
                list.Add((string)UrlEncodeText(GetProcessName(p)));
                // The encoded values are joined with the LookupById(102638) separator and prefixed
                // with the LookupById(278120) value.
                string info = (string)ConcatStrings(LookupById(278120), JoinStrings(LookupById(102638), ListToArray(list)));
                Dialog.SettingsFrm setsf = new SolteTro.LR.Dialog.SettingsFrm();
                // The settings window opens owned by this form only when IsHelperReady returns
                // false.
                if (!IsHelperReady(setsf))
                {
                    ShowWithOwner(setsf, this);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1088604), ex.ToString()));
            }
        }
    }
}
