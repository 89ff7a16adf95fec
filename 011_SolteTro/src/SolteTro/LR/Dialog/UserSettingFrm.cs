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
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveButton_Click(object a, EventArgs b)
        {
            try
            {
                SetFastInvite(GetAppSettings(), GetCheckBoxChecked(z2hFayMmlrt));

                // If no radio button is checked, the value falls back to 0, the same as the first
                // option.
                SetDoubleClickAct(GetAppSettings(), GetRadioButtonChecked(JKwFa4a37Z1) ? 0 : GetRadioButtonChecked(xWOFaGat0Ms) ? 1 : GetRadioButtonChecked(wHvFaNAlToS) ? 2 : GetRadioButtonChecked(T3MFaE0UAOw) ? 3 : 0);
                SetFastAccept(GetAppSettings(), GetCheckBoxChecked(eHtFa3auHwY));
                SetAutoLogin(GetAppSettings(), GetCheckBoxChecked(H9sFacYajvU));
                // Convert.ToInt32 throws on empty or non-numeric text. That jumps to the outer
                // catch, keeps every setting already applied above, and leaves the dialog open.
                SetAutoDelEndedChat(GetAppSettings(), Convert.ToInt32(GetControlText(pathTextBox)));
                SetAutoChatShowTip(GetAppSettings(), GetCheckBoxChecked(JvUFsLGSmG8));
                SetAutoCannShowTip(GetAppSettings(), GetCheckBoxChecked(DywFsz81GLK));
                // The old expand state and level are read before they are overwritten, so the
                // check further down can tell whether the quick-apply tree must be rebuilt.
                bool quickApplyExpanded = GetQuickApplyExpandedState(GetAppSettings());
                int quickApplyLevel = GetQuickApplyExpandedNodeLevel(GetAppSettings());
                SetQuickApplyExpandedState(GetAppSettings(), GetCheckBoxChecked(advancedOptionsBox));
                SetQuickApplyExpandedNodeLevel(GetAppSettings(), Convert.ToInt32(GetControlText(advancedTextBox)));

                // With the checkbox cleared, the timeout is stored as 0 and the text box is
                // ignored.
                SetTransferTimeout(GetAppSettings(), GetCheckBoxChecked(CifFsjqllIc) ? Convert.ToInt32(GetControlText(ONtFs0DN4Q7)) : 0);
                SetConnectionTimeout(GetAppSettings(), Convert.ToInt32(GetControlText(ysSFsEi30Op)));
                SetUseProxy(GetAppSettings(), GetCheckBoxChecked(huwFsIQJTtp));
                // Proxy fields are saved only when the proxy is enabled; otherwise the previously
                // stored values stay unchanged.
                if (GetCheckBoxChecked(huwFsIQJTtp))
                {
                    SetProxyAddress(GetAppSettings(), GetControlText(BuKFseLbUSb));
                    SetProxyPort(GetAppSettings(), Convert.ToInt32(GetControlText(PUbFsP2SU3G)));
                    SetProxyUsername(GetAppSettings(), GetControlText(FCYFsdoDbqA));
                    SetProxyPassword(GetAppSettings(), GetControlText(feCFsBvftWt));
                    SetProxyDomain(GetAppSettings(), GetControlText(t1rFs5Lrdix));
                }

                // Any state other than the first two buttons stores kind 2.
                if (GetRadioButtonChecked(WeZFsHE6AYi)) SetBlinkKind(GetAppSettings(), 0);
                else if (GetRadioButtonChecked(UlnFsmrQ1PY)) SetBlinkKind(GetAppSettings(), 1);
                else SetBlinkKind(GetAppSettings(), 2);

                // This checkbox is inverted: checked means history is not downloaded
                // automatically, so the stored flag is its negation.
                SetAutoDownHistory(GetAppSettings(), !GetCheckBoxChecked(OxaFs46k1lX));
                SetContainerRight(GetAppSettings(), GetCheckBoxChecked(N8tFsG3p5OR));
                SetScrollAll(GetAppSettings(), GetCheckBoxChecked(V4pFsNbqy6X));
                SetSeeInputting(GetAppSettings(), GetCheckBoxChecked(iihFsrWMRAL));
                SetCheckLeave(GetAppSettings(), GetCheckBoxChecked(Mg8FafnVuKU));
                SetLeaveTime(GetAppSettings(), Convert.ToInt32(GetControlText(DrIFaWmcaTK)));
                SetCheckGoPubPool(GetAppSettings(), GetCheckBoxChecked(iKvFasu2E52));
                SetGoPubPoolTime(GetAppSettings(), Convert.ToInt32(GetControlText(pGIFaubQuDR)));
                SetHideAutoMsg(GetAppSettings(), GetCheckBoxChecked(fMUFaVrVcf1));
                // The old order kind is captured before saving, so the chat tree is rebuilt only
                // when the order actually changes.
                int chattingOrderKind = GetChattingOrderKind(GetAppSettings());
                SetChattingOrderKind(GetAppSettings(), GetRadioButtonChecked(BcbFaX56BgQ) ? 0
                        : GetRadioButtonChecked(TRxFa1feScd) ? 1
                        : GetRadioButtonChecked(b1bFaAZ2KcR) ? 2 : 0);

                SetLeaveMsgRemind(GetAppSettings(), GetCheckBoxChecked(Cr6FalxFRSX));
                SetKyjNickNameAndRemarkName(GetAppSettings(), GetControlText(uXoFa8WO0YE));
                SetKyjMenuMsg(GetAppSettings(), GetCheckBoxChecked(UQ0Fa6ZkxnQ) ? 1 : 0);
                SetNewChatIntoTuoguan(GetAppSettings(), GetCheckBoxChecked(bTWFag718H4));
                SetNewChatOpenIntoTuoguanSwitch(GetAppSettings(), GetCheckBoxChecked(SUGFa9GpmCZ));
                SetTuoguanRobotKnowledgeQuestionSwitch(GetAppSettings(), GetCheckBoxChecked(iM4Fax93rTl));
                SetCsAnswerTimeOutBaidu(GetAppSettings(), GetCheckBoxChecked(SV2FaocoENg));
                SetCsAnswerTimeOutByteDance(GetAppSettings(), GetCheckBoxChecked(jT5FahqjNRh));
                SetCsAnswerTimeOutSoGou(GetAppSettings(), GetCheckBoxChecked(TRIFaM9eDQ9));
                SetCsAnswerTimeOutShenMa(GetAppSettings(), GetCheckBoxChecked(wgKFan4R63L));
                SetCsAnswerTimeOutTencent(GetAppSettings(), GetCheckBoxChecked(Q8qFavs9OFH));
                SetCsAnswerTimeOutThreeSixty(GetAppSettings(), GetCheckBoxChecked(VrVFaiT6den));
                SetCsAnswerTimeOutWeiBo(GetAppSettings(), GetCheckBoxChecked(vwHFaY5qWeo));
                SetCsAnswerTimeOutLiuKeBao(GetAppSettings(), GetCheckBoxChecked(N9CFatsURDH));
                SetCsAnswerTimeOutWeiXinMiniProgram(GetAppSettings(), GetCheckBoxChecked(NQ1FabcZHZB));
                SetCsAnswerTimeOutBaiduMiniProgram(GetAppSettings(), GetCheckBoxChecked(iXwFaC1m5jR));
                SetCsAnswerTimeOutSwtRobotNew(GetAppSettings(), GetCheckBoxChecked(htHFakc9U4d));
                SetCsAnswerTimeOutSwtLandPage(GetAppSettings(), GetCheckBoxChecked(eZkFaZT5RWk));

                // Failures while saving per-site settings or loading history are swallowed here,
                // so the main window views still refresh and the dialog still closes.
                try
                {
                    SaveSiteIdUserSets(GetWebsiteId(GetAppSettings()));

                    // This tests the same inverted checkbox; unchecked means auto download is on,
                    // and then history is loaded from DateTime.MinValue up to now.
                    if (!GetCheckBoxChecked(OxaFs46k1lX) && CheckAutoDownHistory(GetPublicDataInstance()))
                    {
                        ApplyDateRange(LoadSettingByIndex(151772), DateTime.MinValue, GetNow());
                    }
                }
                catch { }

                IsFlagSet();
                // The owner may not be a MainFrm, in which case null is passed to the refresh
                // calls below.
                MainFrm mainFrm = GetOwner(this) as MainFrm;
                ShowQuickReplyPanel(mainFrm);

                if (chattingOrderKind != GetChattingOrderKind(GetAppSettings())) RebuildChatNodeTree(mainFrm);

                if (quickApplyExpanded != GetQuickApplyExpandedState(GetAppSettings()) || quickApplyLevel != GetQuickApplyExpandedNodeLevel(GetAppSettings())) InitCannTree(mainFrm);

                // The dialog closes only when no exception has escaped the steps above.
                CloseForm(this);
            }
            catch (Exception e)
            {
                // Errors are only logged, and the user gets no message.
                WriteDebugMessage(ConcatStrings(LoadSettingByIndex(441094), e.ToString()));
            }
        }
    }
}
