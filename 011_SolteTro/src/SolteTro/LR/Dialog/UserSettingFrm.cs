/*
 * Saves a user settings dialog by reading each option control on the form and writing its value
 * into the application settings object, one setter call per option. Chat ordering and the
 * quick-apply expansion state and level are read before they are overwritten, so that afterwards
 * only the owner form's trees whose settings changed are rebuilt. Per-site settings are then
 * saved, history may be fetched, and the dialog closes. If the outer block throws, the error is
 * logged and the dialog stays open.
 */
using System;
using System.Web;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Microsoft.Win32;
using C1.Win.C1FlexGrid;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public partial class UserSettingFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each setter is handed the result of a fresh GetAppSettings call rather than a cached
        /// local. The steps run in order, so a throw partway through leaves every earlier setting
        /// already written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveButton_Click(object a, EventArgs b)
        {
            try
            {
                SetFastInvite(GetAppSettings(), GetCheckBoxChecked(generalOptionBox6));

                // The first checked radio in the order 4, 3, 2, 1 decides the value. For example,
                // choiceRadio3 gives 1, and when no radio is checked the result is 0, the same as
                // choiceRadio4.
                SetDoubleClickAct(GetAppSettings(), GetRadioButtonChecked(choiceRadio4) ? 0 : GetRadioButtonChecked(choiceRadio3) ? 1 : GetRadioButtonChecked(choiceRadio2) ? 2 : GetRadioButtonChecked(choiceRadio1) ? 3 : 0);
                SetFastAccept(GetAppSettings(), GetCheckBoxChecked(generalOptionBox5));
                SetAutoLogin(GetAppSettings(), GetCheckBoxChecked(generalOptionBox4));
                // Convert.ToInt32 throws FormatException on text that is not numeric, which sends
                // control to the outer catch.
                SetAutoDelEndedChat(GetAppSettings(), Convert.ToInt32(GetControlText(pathTextBox)));
                SetAutoChatShowTip(GetAppSettings(), GetCheckBoxChecked(generalOptionBox2));
                SetAutoCannShowTip(GetAppSettings(), GetCheckBoxChecked(generalOptionBox3));
                // These two values are read before the setters below replace them, for the
                // comparison that decides whether InitCannTree runs.
                bool quickApplyExpanded = GetQuickApplyExpandedState(GetAppSettings());
                int quickApplyLevel = GetQuickApplyExpandedNodeLevel(GetAppSettings());
                SetQuickApplyExpandedState(GetAppSettings(), GetCheckBoxChecked(advancedOptionsBox));
                SetQuickApplyExpandedNodeLevel(GetAppSettings(), Convert.ToInt32(GetControlText(advancedTextBox)));

                // When the option is unchecked, 0 is stored and the number box is not parsed at
                // all.
                SetTransferTimeout(GetAppSettings(), GetCheckBoxChecked(generalOptionBox1) ? Convert.ToInt32(GetControlText(generalNumberBox)) : 0);
                SetConnectionTimeout(GetAppSettings(), Convert.ToInt32(GetControlText(page3TextBox)));
                SetUseProxy(GetAppSettings(), GetCheckBoxChecked(page3OptionBox));
                // Proxy fields are written only while the proxy is enabled, so when it is disabled
                // the values stored earlier are kept.
                if (GetCheckBoxChecked(page3OptionBox))
                {
                    SetProxyAddress(GetAppSettings(), GetControlText(groupTextBox5));
                    SetProxyPort(GetAppSettings(), Convert.ToInt32(GetControlText(groupTextBox4)));
                    SetProxyUsername(GetAppSettings(), GetControlText(groupTextBox3));
                    SetProxyPassword(GetAppSettings(), GetControlText(groupTextBox2));
                    SetProxyDomain(GetAppSettings(), GetControlText(groupTextBox1));
                }

                // optionsRadio3 maps to 0 and optionsRadio2 to 1; any other state, including no
                // selection, stores 2.
                if (GetRadioButtonChecked(optionsRadio3)) SetBlinkKind(GetAppSettings(), 0);
                else if (GetRadioButtonChecked(optionsRadio2)) SetBlinkKind(GetAppSettings(), 1);
                else SetBlinkKind(GetAppSettings(), 2);

                // This flag is stored inverted, so a checked page5OptionBox9 stores false.
                SetAutoDownHistory(GetAppSettings(), !GetCheckBoxChecked(page5OptionBox9));
                SetContainerRight(GetAppSettings(), GetCheckBoxChecked(page5OptionBox8));
                SetScrollAll(GetAppSettings(), GetCheckBoxChecked(page5OptionBox7));
                SetSeeInputting(GetAppSettings(), GetCheckBoxChecked(page5OptionBox6));
                SetCheckLeave(GetAppSettings(), GetCheckBoxChecked(page5OptionBox5));
                SetLeaveTime(GetAppSettings(), Convert.ToInt32(GetControlText(page5TextBox3)));
                SetCheckGoPubPool(GetAppSettings(), GetCheckBoxChecked(page5OptionBox4));
                SetGoPubPoolTime(GetAppSettings(), Convert.ToInt32(GetControlText(page5TextBox2)));
                SetHideAutoMsg(GetAppSettings(), GetCheckBoxChecked(page5OptionBox3));
                // This captures the ordering before it is overwritten, for the check that decides
                // whether RebuildChatNodeTree runs.
                int chattingOrderKind = GetChattingOrderKind(GetAppSettings());
                SetChattingOrderKind(GetAppSettings(), GetRadioButtonChecked(page5RadioButton3) ? 0
                        : GetRadioButtonChecked(page5RadioButton2) ? 1
                        : GetRadioButtonChecked(page5RadioButton1) ? 2 : 0);

                SetLeaveMsgRemind(GetAppSettings(), GetCheckBoxChecked(page5OptionBox2));
                SetKyjNickNameAndRemarkName(GetAppSettings(), GetControlText(page5TextBox1));
                // The checkbox is stored as an integer, 1 for checked and 0 for unchecked.
                SetKyjMenuMsg(GetAppSettings(), GetCheckBoxChecked(page5OptionBox1) ? 1 : 0);
                SetNewChatIntoTuoguan(GetAppSettings(), GetCheckBoxChecked(page2OptionBox1));
                SetNewChatOpenIntoTuoguanSwitch(GetAppSettings(), GetCheckBoxChecked(page2OptionBox2));
                SetTuoguanRobotKnowledgeQuestionSwitch(GetAppSettings(), GetCheckBoxChecked(page2OptionBox3));
                SetCsAnswerTimeOutBaidu(GetAppSettings(), GetCheckBoxChecked(page6OptionBox1));
                SetCsAnswerTimeOutByteDance(GetAppSettings(), GetCheckBoxChecked(page6OptionBox2));
                SetCsAnswerTimeOutSoGou(GetAppSettings(), GetCheckBoxChecked(page6OptionBox3));
                SetCsAnswerTimeOutShenMa(GetAppSettings(), GetCheckBoxChecked(page6OptionBox4));
                SetCsAnswerTimeOutTencent(GetAppSettings(), GetCheckBoxChecked(page6OptionBox5));
                SetCsAnswerTimeOutThreeSixty(GetAppSettings(), GetCheckBoxChecked(page6OptionBox6));
                SetCsAnswerTimeOutWeiBo(GetAppSettings(), GetCheckBoxChecked(page6OptionBox7));
                SetCsAnswerTimeOutLiuKeBao(GetAppSettings(), GetCheckBoxChecked(page6OptionBox8));
                SetCsAnswerTimeOutWeiXinMiniProgram(GetAppSettings(), GetCheckBoxChecked(page6OptionBox9));
                SetCsAnswerTimeOutBaiduMiniProgram(GetAppSettings(), GetCheckBoxChecked(page6OptionBox10));
                SetCsAnswerTimeOutSwtRobotNew(GetAppSettings(), GetCheckBoxChecked(page6OptionBox11));
                SetCsAnswerTimeOutSwtLandPage(GetAppSettings(), GetCheckBoxChecked(page6OptionBox12));

                // Errors here are swallowed so the owner form is still refreshed and the dialog
                // still closes.
                try
                {
                    SaveSiteIdUserSets(GetWebsiteId(GetAppSettings()));

                    // This runs only when the inverted option above is on and CheckAutoDownHistory
                    // also returns true. The range then spans from DateTime.MinValue to the
                    // current time.
                    if (!GetCheckBoxChecked(page5OptionBox9) && CheckAutoDownHistory(GetPublicDataInstance()))
                    {
                        ApplyDateRange(LoadSettingByIndex(151772), DateTime.MinValue, GetNow());
                    }
                }
                catch { }

                IsFlagSet();
                // The `as` cast yields null when the owner is not a MainFrm, and that null is
                // passed on to the calls below.
                MainFrm mainFrm = GetOwner(this) as MainFrm;
                ShowQuickReplyPanel(mainFrm);

                if (chattingOrderKind != GetChattingOrderKind(GetAppSettings())) RebuildChatNodeTree(mainFrm);

                // InitCannTree runs if either the expansion flag or the node level differs from
                // the value captured before saving.
                if (quickApplyExpanded != GetQuickApplyExpandedState(GetAppSettings()) || quickApplyLevel != GetQuickApplyExpandedNodeLevel(GetAppSettings())) InitCannTree(mainFrm);

                // The form is closed only on this success path.
                CloseForm(this);
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, is appended to a prefix
                // string before being written to the debug output.
                WriteDebugMessage(ConcatStrings(LoadSettingByIndex(441094), e.ToString()));
            }
        }
    }
}
