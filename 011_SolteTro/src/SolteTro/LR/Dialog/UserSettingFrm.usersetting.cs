// The user settings dialog's missing parts, written from their callers: the constructor, the load that fills the
// controls from Settings (the counterpart of SaveButton_Click and of the reset in ApplyUserSettings), the auto-start
// entry and the handlers BuildSettingsControls wires; where the other version UserSetting holds them, they do as it does.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolteTro.LR.Dialog
{
    public partial class UserSettingFrm : Form
    {
        // The form's resources: ApplyUserSettings reads each list-style thumbnail's style name from them.
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(UserSettingFrm));

        public UserSettingFrm()
        {
            BuildSettingsControls();
            LayOutControls();
        }

        internal static int ParseInt(object text) => int.Parse((string)text);

        // The sign-in start entry of the current user's Run key, as UserSetting keeps it; failures read as off.
        public static bool AutoStartRegistry
        {
            get
            {
                try { return GetRegistryValue(OpenRegistrySubKey(Registry.CurrentUser, RunKey, true), Application.ProductName) != null; }
                catch { return false; }
            }
            set
            {
                try
                {
                    object key = OpenRegistrySubKey(Registry.CurrentUser, RunKey, true);
                    if (value) SetRegistryValue(key, Application.ProductName, "\"" + Application.ExecutablePath + "\"");
                    else DeleteRegistryValue(key, Application.ProductName, false);
                }
                catch (Exception ex) { WriteDebugMessage("AutoStartRegistry: " + ex); }
            }
        }
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                object s = GetAppSettings();
                SetControlText(hotkeyEnabledBox, FormatText(GetControlText(hotkeyEnabledBox), Application.ProductName));
                SetControlText(generalOptionBox4, FormatText(GetControlText(generalOptionBox4), Application.ProductName));
                SetCheckBoxChecked(generalOptionBox6, GetFastInvite(s));
                SetRadioButtonChecked(choiceRadio4, GetDoubleClickAct(s) == 0);
                SetRadioButtonChecked(choiceRadio3, GetDoubleClickAct(s) == 1);
                SetRadioButtonChecked(choiceRadio2, GetDoubleClickAct(s) == 2);
                SetRadioButtonChecked(choiceRadio1, GetDoubleClickAct(s) == 3);
                SetCheckBoxChecked(generalOptionBox5, GetFastAccept(s));
                SetCheckBoxChecked(hotkeyEnabledBox, GetAutoStartRegistry());
                SetCheckBoxChecked(generalOptionBox4, GetAutoLogin(s));
                // Checking the box puts a default into the text box; the stored value replaces it right after.
                SetCheckBoxChecked(useCustomPathBox, GetAutoDelEndedChat(s) != 0);
                SetControlEnabled(pathTextBox, GetCheckBoxChecked(useCustomPathBox));
                SetControlText(pathTextBox, GetAutoDelEndedChat(s).ToString());
                SetControlText(hotkeyTextBox, FormatHotKey(GetMouseCaptureM(s), GetMouseCaptureK(s)));
                SetControlText(altHotkeyTextBox, FormatHotKey(GetMouseFChatM(s), GetMouseFChatK(s)));
                SetCheckBoxChecked(generalOptionBox1, GetTransferTimeout(s) != 0);
                SetControlText(generalNumberBox, GetTransferTimeout(s).ToString());
                SetCheckBoxChecked(generalOptionBox2, GetAutoChatShowTip(s));
                SetCheckBoxChecked(generalOptionBox3, GetAutoCannShowTip(s));
                SetCheckBoxChecked(advancedOptionsBox, GetQuickApplyExpandedState(s));
                SetControlText(advancedTextBox, GetQuickApplyExpandedNodeLevel(s).ToString());
                SetControlText(page3TextBox, GetConnectionTimeout(s).ToString());
                SetCheckBoxChecked(page3OptionBox, GetUseProxy(s));
                SetControlText(groupTextBox5, GetProxyAddress(s));
                SetControlText(groupTextBox4, GetProxyPort(s).ToString());
                SetControlText(groupTextBox3, GetProxyUsername(s));
                SetControlText(groupTextBox2, GetProxyPassword(s));
                SetControlText(groupTextBox1, GetProxyDomain(s));
                SetRadioButtonChecked(optionsRadio3, GetBlinkKind(s) == 0);
                SetRadioButtonChecked(optionsRadio2, GetBlinkKind(s) == 1);
                SetRadioButtonChecked(optionsRadio1, GetBlinkKind(s) == 2);
                SetCheckBoxChecked(page5OptionBox8, GetContainerRight(s));
                // Inverted, as SaveButton_Click stores it: checked means history is not downloaded automatically.
                SetCheckBoxChecked(page5OptionBox9, !GetAutoDownHistory(s));
                SetCheckBoxChecked(page5OptionBox7, GetScrollAll(s));
                SetCheckBoxChecked(page5OptionBox6, GetSeeInputting(s));
                SetCheckBoxChecked(page5OptionBox5, GetCheckLeave(s));
                SetControlText(page5TextBox3, GetLeaveTime(s).ToString());
                // The public-pool option is off limits while the leave check is off (see OnPage5OptionStateChanged).
                SetControlEnabled(page5OptionBox4, GetCheckBoxChecked(page5OptionBox5));
                SetCheckBoxChecked(page5OptionBox4, GetCheckGoPubPool(s));
                SetControlText(page5TextBox2, GetGoPubPoolTime(s).ToString());
                SetCheckBoxChecked(page5OptionBox3, GetHideAutoMsg(s));
                SetRadioButtonChecked(page5RadioButton3, GetChattingOrderKind(s) <= 0);
                SetRadioButtonChecked(page5RadioButton2, GetChattingOrderKind(s) == 1);
                SetRadioButtonChecked(page5RadioButton1, GetChattingOrderKind(s) == 2);
                SetCheckBoxChecked(page5OptionBox2, GetLeaveMsgRemind(s));
                SetControlText(page5TextBox1, GetKyjNickNameAndRemarkName(s));
                SetCheckBoxChecked(page5OptionBox1, GetKyjMenuMsg(s) != 0);
                SetCheckBoxChecked(page2OptionBox1, GetNewChatIntoTuoguan(s));
                SetCheckBoxChecked(page2OptionBox2, GetNewChatOpenIntoTuoguanSwitch(s));
                SetCheckBoxChecked(page2OptionBox3, GetTuoguanRobotKnowledgeQuestionSwitch(s));
                SetCheckBoxChecked(page6OptionBox1, GetAnswerTimeOutEnabledBaidu(s));
                SetCheckBoxChecked(page6OptionBox2, GetAnswerTimeOutEnabledByteDance(s));
                SetCheckBoxChecked(page6OptionBox3, GetAnswerTimeOutEnabledSoGou(s));
                SetCheckBoxChecked(page6OptionBox4, GetAnswerTimeOutEnabledShenMa(s));
                SetCheckBoxChecked(page6OptionBox5, GetAnswerTimeOutEnabledTencent(s));
                SetCheckBoxChecked(page6OptionBox6, GetAnswerTimeOutEnabled360(s));
                SetCheckBoxChecked(page6OptionBox7, GetAnswerTimeOutEnabledWeiBo(s));
                SetCheckBoxChecked(page6OptionBox8, GetAnswerTimeOutEnabledLiuKeBao(s));
                SetCheckBoxChecked(page6OptionBox9, GetAnswerTimeOutEnabledWeiXinXcx(s));
                SetCheckBoxChecked(page6OptionBox10, GetAnswerTimeOutEnabledBaiduXcx(s));
                SetCheckBoxChecked(page6OptionBox11, GetAnswerTimeOutEnabledSwtRobotNew(s));
                SetCheckBoxChecked(page6OptionBox12, GetAnswerTimeOutEnabledSwtLandPage(s));
                // The colour and list-style thumbnails are numbered by their names (prefixes as in UpdateOptionPictures and
                // ApplyUserSettings); the stored choice gets a border, and a click on a colour runs UpdateOptionPictures.
                foreach (Control c in optionsGroup.Controls)
                {
                    int index;
                    if (c.GetType() != typeof(PictureBox) || !int.TryParse((string)ReplaceText(GetControlName(c), LoadSettingByIndex(440938), ""), out index)) continue;
                    SetPictureBoxImage(c, GetResourceObject(GetEmbeddedResource(), ConcatObjects(LoadSettingByIndex(440946), index)));
                    SetPictureBoxBorderStyle(c, GetListColorStyle(s) == index ? BorderStyle.FixedSingle : BorderStyle.None);
                    AddControlClickHandler(c, new EventHandler(UpdateOptionPictures));
                }
                foreach (Control c in tabPage4.Controls)
                {
                    int index;
                    if (c.GetType() != typeof(PictureBox) || !int.TryParse((string)ReplaceText(GetControlName(c), LoadSettingByIndex(440892), ""), out index)) continue;
                    bool selected = AreStringsEqual(GetListStyle(s), GetResourceString(resources, ConcatObjects(LoadSettingByIndex(102388), index)));
                    SetPictureBoxBorderStyle(c, selected ? BorderStyle.FixedSingle : BorderStyle.None);
                }
                // As in UserSetting: without right k2, an operator holding k30 may not change the container-side option.
                if (CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) == 0 && CheckOperatorPurview(SetOperatorFrm.operatorkind.k30) != 0)
                    SetControlEnabled(page5OptionBox8, false);
            }
            catch (Exception ex) { WriteDebugMessage("UserSettingFrm load: " + ex); }
        }

        // The link's click does nothing, as in UserSetting.
        private void OnPage3LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }

        // The proxy fields are editable only while the proxy is used.
        private void OnPage3OptionChanged(object sender, EventArgs e) => page3Group.Enabled = page3OptionBox.Checked;

        // As in UserSetting: the public-pool option needs the leave check, and is cleared when that goes off.
        private void OnPage5OptionStateChanged(object sender, EventArgs e)
        {
            page5OptionBox4.Enabled = page5OptionBox5.Checked;
            if (!page5OptionBox5.Checked) page5OptionBox4.Checked = false;
        }

        // The two buttons of the answer-timeout group tick or clear all of its platforms.
        private void OnPage6FirstButtonClick(object sender, EventArgs e) => CheckAnswerTimeOuts(true);
        private void OnPage6SecondButtonClick(object sender, EventArgs e) => CheckAnswerTimeOuts(false);
        private void CheckAnswerTimeOuts(bool value)
        {
            foreach (Control c in page6Group.Controls)
                if (c is CheckBox) ((CheckBox)c).Checked = value;
        }
    }
}
