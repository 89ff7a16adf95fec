/*
 * Restores the user settings to their defaults and redisplays them on the form. Each default is
 * looked up by an index, converted to the setting's type and written into the shared application
 * settings object. The form controls are then refreshed from that object rather than from the raw
 * defaults. List style and the two quick-apply tree settings are written only when they differ
 * from the stored values, and any such change makes the owning main form refresh its lists. Any
 * exception stops the remaining steps and is logged instead of being raised.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class UserSettingFrm : Form
    {
        /// <summary>
        /// Resolves a setting name from the index, finds the matching property in the settings'
        /// property collection and returns that property's default value, so callers get the
        /// declared default rather than the user's current value.
        /// </summary>
        private object GetDefaultSetting(int nameIndex)
        {
            return GetDefaultValue(FindSettingProperty(GetSettingsProperties(GetAppSettings()), LoadSettingByIndex(nameIndex)));
        }

        /// <summary>
        /// Event handler whose sender and arguments are never read. Settings written before a
        /// failure stay written, because nothing is rolled back in the catch.
        /// </summary>
        private void ApplyUserSettings(object sender, EventArgs e)
        {
            try
            {
                var settings = GetAppSettings();
                // Captured before the reset so the comparison near the end can tell whether the
                // reset changed the chat ordering kind.
                int chattingOrderKind = GetChattingOrderKind(settings);

                // Defaults are turned into text and then parsed, so a default of any type with a
                // matching textual form works. A value that fails to parse throws, and the
                // remaining setters are skipped.
                SetFastInvite(settings, ParseBool(GetDefaultSetting(441156).ToString()));
                SetDoubleClickAct(settings, ParseInt(GetDefaultSetting(441182).ToString()));
                SetFastAccept(settings, ParseBool(GetDefaultSetting(441218).ToString()));
                SetAutoLogin(settings, ParseBool(GetDefaultSetting(441244).ToString()));
                SetAutoDelEndedChat(settings, ParseInt(GetDefaultSetting(441268).ToString()));
                SetMouseCaptureM(settings, ParseInt(GetDefaultSetting(441308).ToString()));
                SetMouseCaptureK(settings, ParseInt(GetDefaultSetting(441340).ToString()));
                SetTransferTimeout(settings, ParseInt(GetDefaultSetting(441372).ToString()));
                SetAutoChatShowTip(settings, ParseBool(GetDefaultSetting(441408).ToString()));
                SetAutoCannShowTip(settings, ParseBool(GetDefaultSetting(441446).ToString()));
                SetConnectionTimeout(settings, ParseInt(GetDefaultSetting(441484).ToString()));
                SetUseProxy(settings, ParseBool(GetDefaultSetting(441522).ToString()));
                // String settings are cast directly, so a default that is not a string throws an
                // invalid cast and ends the reset here.
                SetProxyAddress(settings, (string)GetDefaultSetting(441542));
                SetProxyPort(settings, ParseInt(GetDefaultSetting(441572).ToString()));
                SetProxyUsername(settings, (string)GetDefaultSetting(441596));
                SetProxyPassword(settings, (string)GetDefaultSetting(441628));
                SetProxyDomain(settings, (string)GetDefaultSetting(441660));
                SetBlinkKind(settings, ParseInt(GetDefaultSetting(441688).ToString()));
                SetContainerRight(settings, ParseBool(GetDefaultSetting(441710).ToString()));
                SetAutoDownHistory(settings, ParseBool(GetDefaultSetting(441742).ToString()));
                SetScrollAll(settings, ParseBool(GetDefaultSetting(441776).ToString()));
                SetSeeInputting(settings, ParseBool(GetDefaultSetting(441800).ToString()));
                SetLeaveTime(settings, ParseInt(GetDefaultSetting(441830).ToString()));
                SetCheckLeave(settings, ParseBool(GetDefaultSetting(441852).ToString()));
                SetGoPubPoolTime(settings, ParseInt(GetDefaultSetting(441876).ToString()));
                SetCheckGoPubPool(settings, ParseBool(GetDefaultSetting(441906).ToString()));
                SetHideAutoMsg(settings, ParseBool(GetDefaultSetting(441938).ToString()));
                SetChattingOrder(settings, ParseBool(GetDefaultSetting(441964).ToString()));
                SetChattingOrderKind(settings, ParseInt(GetDefaultSetting(441994).ToString()));
                SetKyjNickNameAndRemarkName(settings, (string)GetDefaultSetting(442032));
                SetNewChatIntoTuoguan(settings, ParseBool(GetDefaultSetting(442086).ToString()));
                SetNewChatOpenIntoTuoguanSwitch(settings, ParseBool(GetDefaultSetting(442130).ToString()));
                SetTuoguanRobotKnowledgeQuestionSwitch(settings, ParseBool(GetDefaultSetting(442196).ToString()));
                SetCsAnswerTimeOutBaidu(settings, ParseBool(GetDefaultSetting(442272).ToString()));
                SetCsAnswerTimeOutByteDance(settings, ParseBool(GetDefaultSetting(442348).ToString()));
                SetCsAnswerTimeOutSoGou(settings, ParseBool(GetDefaultSetting(442432).ToString()));
                SetCsAnswerTimeOutShenMa(settings, ParseBool(GetDefaultSetting(442508).ToString()));
                SetCsAnswerTimeOutTencent(settings, ParseBool(GetDefaultSetting(442586).ToString()));
                SetCsAnswerTimeOutThreeSixty(settings, ParseBool(GetDefaultSetting(442664).ToString()));
                SetCsAnswerTimeOutWeiBo(settings, ParseBool(GetDefaultSetting(442736).ToString()));
                SetCsAnswerTimeOutLiuKeBao(settings, ParseBool(GetDefaultSetting(442800).ToString()));
                SetCsAnswerTimeOutWeiXinMiniProgram(settings, ParseBool(GetDefaultSetting(442870).ToString()));
                SetCsAnswerTimeOutBaiduMiniProgram(settings, ParseBool(GetDefaultSetting(442942).ToString()));
                SetCsAnswerTimeOutSwtRobotNew(settings, ParseBool(GetDefaultSetting(443012).ToString()));
                SetCsAnswerTimeOutSwtLandPage(settings, ParseBool(GetDefaultSetting(443088).ToString()));
                // Held back for now: the list style is written only further down, and only when it
                // differs from the stored one.
                string listStyle = (string)GetDefaultSetting(443164);

                // From here on, every control reads its value back from the settings object, so
                // the form shows exactly what was stored.
                SetCheckBoxChecked(generalOptionBox6, GetFastInvite(settings));
                // The four radio buttons map in reverse: a value of 0 checks choiceRadio4 and a
                // value of 3 checks choiceRadio1. A value outside 0 to 3 leaves all four unchecked
                // by these calls.
                SetRadioButtonChecked(choiceRadio4, GetDoubleClickAct(settings) == 0);
                SetRadioButtonChecked(choiceRadio3, GetDoubleClickAct(settings) == 1);
                SetRadioButtonChecked(choiceRadio2, GetDoubleClickAct(settings) == 2);
                SetRadioButtonChecked(choiceRadio1, GetDoubleClickAct(settings) == 3);
                SetCheckBoxChecked(generalOptionBox5, GetFastAccept(settings));
                // Autostart and the hotkey box are always switched off, whatever the defaults are.
                SetAutoStartRegistry(false);
                SetCheckBoxChecked(hotkeyEnabledBox, false);
                SetCheckBoxChecked(generalOptionBox4, GetAutoLogin(settings));
                // A nonzero value ticks the box. The text box is then enabled from the box's state
                // and always shows the number, so a value of 0 gives an unticked box, a disabled
                // text box and the text "0".
                SetCheckBoxChecked(useCustomPathBox, GetAutoDelEndedChat(settings) != 0);
                SetControlEnabled(pathTextBox, GetCheckBoxChecked(useCustomPathBox));
                SetControlText(pathTextBox, GetAutoDelEndedChat(settings).ToString());
                // Both the M and K parts feed one formatted hotkey string.
                SetControlText(hotkeyTextBox, FormatHotKey(GetMouseCaptureM(settings), GetMouseCaptureK(settings)));
                SetCheckBoxChecked(generalOptionBox1, GetTransferTimeout(settings) != 0);
                SetControlText(generalNumberBox, GetTransferTimeout(settings).ToString());
                SetCheckBoxChecked(generalOptionBox2, GetAutoChatShowTip(settings));
                SetCheckBoxChecked(generalOptionBox3, GetAutoCannShowTip(settings));
                SetControlText(page3TextBox, GetConnectionTimeout(settings).ToString());
                SetCheckBoxChecked(page3OptionBox, GetUseProxy(settings));
                SetControlText(groupTextBox5, GetProxyAddress(settings));
                SetControlText(groupTextBox4, GetProxyPort(settings).ToString());
                SetControlText(groupTextBox3, GetProxyUsername(settings));
                SetControlText(groupTextBox2, GetProxyPassword(settings));
                SetControlText(groupTextBox1, GetProxyDomain(settings));
                SetRadioButtonChecked(optionsRadio3, GetBlinkKind(settings) == 0);
                SetRadioButtonChecked(optionsRadio2, GetBlinkKind(settings) == 1);
                SetRadioButtonChecked(optionsRadio1, GetBlinkKind(settings) == 2);
                SetCheckBoxChecked(page5OptionBox8, GetContainerRight(settings));
                // Inverted: the box is ticked when automatic history download is off.
                SetCheckBoxChecked(page5OptionBox9, !GetAutoDownHistory(settings));
                SetCheckBoxChecked(page5OptionBox7, GetScrollAll(settings));
                SetCheckBoxChecked(page5OptionBox6, GetSeeInputting(settings));
                SetCheckBoxChecked(page5OptionBox5, GetCheckLeave(settings));
                SetControlText(page5TextBox3, GetLeaveTime(settings).ToString());
                SetControlText(page5TextBox2, GetGoPubPoolTime(settings).ToString());
                SetCheckBoxChecked(page5OptionBox4, GetCheckGoPubPool(settings));
                SetCheckBoxChecked(page5OptionBox3, GetHideAutoMsg(settings));
                SetCheckBoxChecked(page2OptionBox1, GetNewChatIntoTuoguan(settings));
                SetCheckBoxChecked(page2OptionBox2, GetNewChatOpenIntoTuoguanSwitch(settings));
                SetCheckBoxChecked(page2OptionBox3, GetTuoguanRobotKnowledgeQuestionSwitch(settings));
                SetCheckBoxChecked(page6OptionBox1, GetAnswerTimeOutEnabledBaidu(settings));
                SetCheckBoxChecked(page6OptionBox2, GetAnswerTimeOutEnabledByteDance(settings));
                SetCheckBoxChecked(page6OptionBox3, GetAnswerTimeOutEnabledSoGou(settings));
                SetCheckBoxChecked(page6OptionBox4, GetAnswerTimeOutEnabledShenMa(settings));
                SetCheckBoxChecked(page6OptionBox5, GetAnswerTimeOutEnabledTencent(settings));
                SetCheckBoxChecked(page6OptionBox6, GetAnswerTimeOutEnabled360(settings));
                SetCheckBoxChecked(page6OptionBox7, GetAnswerTimeOutEnabledWeiBo(settings));
                SetCheckBoxChecked(page6OptionBox8, GetAnswerTimeOutEnabledLiuKeBao(settings));
                SetCheckBoxChecked(page6OptionBox9, GetAnswerTimeOutEnabledWeiXinXcx(settings));
                SetCheckBoxChecked(page6OptionBox10, GetAnswerTimeOutEnabledBaiduXcx(settings));
                SetCheckBoxChecked(page6OptionBox11, GetAnswerTimeOutEnabledSwtRobotNew(settings));
                SetCheckBoxChecked(page6OptionBox12, GetAnswerTimeOutEnabledSwtLandPage(settings));
                // Uses less-than-or-equal, so negative values also select page5RadioButton3, while
                // values above 2 leave all three unchecked.
                SetRadioButtonChecked(page5RadioButton3, GetChattingOrderKind(settings) <= 0);
                SetRadioButtonChecked(page5RadioButton2, GetChattingOrderKind(settings) == 1);
                SetRadioButtonChecked(page5RadioButton1, GetChattingOrderKind(settings) == 2);
                SetControlText(page5TextBox1, GetKyjNickNameAndRemarkName(settings));
                // Cleared unconditionally, with no corresponding setting read.
                SetCheckBoxChecked(page5OptionBox1, false);

                bool listStyleChanged = false;
                // The border refresh below runs only on an actual change, so an unchanged style
                // leaves the picture borders as they are.
                if (IsStringDifferent(GetListStyle(settings), listStyle))
                {
                    listStyleChanged = true;
                    SetListStyle(settings, listStyle);
                    // The exact-type test skips controls derived from PictureBox.
                    foreach (Control bt in tabPage4.Controls)
                    {
                        if (bt.GetType() == typeof(PictureBox))
                        {
                            PictureBox pict = bt as PictureBox;
                            int index;
                            // The loaded text is removed from the control name and the rest must
                            // parse as an integer. For example, a remainder of "3" gives index 3,
                            // while names that do not parse are skipped.
                            if (int.TryParse((string)ReplaceText(GetControlName(pict), LoadSettingByIndex(440892), ""), out index))
                            {
                                // The loaded text plus the index forms a resource key. The picture
                                // whose resource string equals the new style gets a single border
                                // and every other one gets none, so exactly the matching pictures
                                // appear selected.
                                bool selected = AreStringsEqual(GetListStyle(settings), GetResourceString(resources, ConcatObjects(LoadSettingByIndex(102388), index)));
                                SetPictureBoxBorderStyle(pict, selected ? BorderStyle.FixedSingle : BorderStyle.None);
                            }
                        }
                    }
                }

                // Same change-only pattern as the list style: the setting and its check box are
                // touched only when the default differs.
                bool expandedState = ParseBool(GetDefaultSetting(443186).ToString());
                bool expandedStateChanged = false;
                if (GetQuickApplyExpandedState(settings) != expandedState)
                {
                    expandedStateChanged = true;
                    SetQuickApplyExpandedState(settings, expandedState);
                    SetCheckBoxChecked(advancedOptionsBox, GetQuickApplyExpandedState(settings));
                }

                // The stored level and its text box are updated only when the default level
                // differs.
                int expandedLevel = ParseInt(GetDefaultSetting(443236));
                bool expandedLevelChanged = false;
                if (GetQuickApplyExpandedNodeLevel(settings) != expandedLevel)
                {
                    expandedLevelChanged = true;
                    SetQuickApplyExpandedNodeLevel(settings, expandedLevel);
                    SetControlText(advancedTextBox, GetQuickApplyExpandedNodeLevel(settings).ToString());
                }

                // Only these three settings trigger a refresh of the owner; all the other defaults
                // take effect without one.
                if (listStyleChanged || expandedStateChanged || expandedLevelChanged)
                {
                    // The as-cast yields null when the owner is not a MainFrm.
                    MainFrm frm = GetOwner(this) as MainFrm;
                    if (listStyleChanged)
                    {
                        // The chat tree is rebuilt only when the list style changed and the
                        // ordering kind also differs from the value captured at the start. An
                        // ordering change alone does not rebuild it here.
                        RefreshListStyle(frm);
                        if (chattingOrderKind != GetChattingOrderKind(settings))
                            RebuildChatNodeTree(frm);
                    }
                    // Runs for a change to any of the three settings, including a change to the
                    // list style alone.
                    InitCannTree(frm);
                }
            }
            catch (Exception ex)
            {
                // The exception text is prefixed with a loaded message and written to debug
                // output. It is not rethrown, so the form stays open with whatever settings were
                // already applied.
                WriteDebugMessage(ConcatStrings(LoadSettingByIndex(443294), ex.ToString()));
            }
        }
    }
}
