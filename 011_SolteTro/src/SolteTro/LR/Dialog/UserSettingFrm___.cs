/*
 * Static one-line wrappers on the settings form that take loosely typed object arguments, cast
 * them to a concrete type (RegistryKey, Control, CheckBox, RadioButton, PictureBox,
 * ResourceManager, IEnumerator or Settings) and make a single call or member access. A caller gets
 * the shared settings instance from GetAppSettings and passes it back into the Get and Set
 * wrappers, which read or write one field each. Controls, registry keys and resources reach the
 * other wrappers the same way, so the calling code never names those types itself. The casts are
 * explicit: an argument of the wrong type throws InvalidCastException, and a null argument throws
 * NullReferenceException once a member is accessed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SolteTro.LR;
using System.Collections;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class UserSettingFrm : Form
    {
        #region[新添加的方法]
        /// <summary>
        /// Casts the looked-up value to string, so a non-string entry throws InvalidCastException
        /// and a null entry comes back as null.
        /// </summary>
        internal static string LoadSettingByIndex(int index){return (string)ResourceHost.ResourceLookup.GetValue(index);}
        /// <summary>
        /// RegistryKey.OpenSubKey returns null when the subkey does not exist, so callers must test
        /// the result before passing it to the value wrappers below; writable false opens the key
        /// read-only.
        /// </summary>
        internal static object OpenRegistrySubKey(object key, object name, bool writable){return ((Microsoft.Win32.RegistryKey)key).OpenSubKey((string)name, writable);}
        internal static object GetCurrentUserId(){return ConfigHost2.OnlineState.GetUserId();}
        /// <summary>
        /// Returns null when the value name is absent; otherwise the boxed value keeps its registry
        /// kind, for example a string for REG_SZ or an int for REG_DWORD, so callers cast it
        /// accordingly.
        /// </summary>
        internal static object GetRegistryValue(object key, object name){return ((Microsoft.Win32.RegistryKey)key).GetValue((string)name);}
        internal static object GetLocalConfig(){return LocalConfigServices.LocalConfigProvider.GetConfig();}
        /// <summary>
        /// MessageBox.Show with text only shows an OK button and no caption, and blocks until the
        /// user closes it.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object text){return System.Windows.Forms.MessageBox.Show((string)text);}
        /// <summary>
        /// Both return constants, so any branch that tests them always takes the same path.
        /// </summary>
        internal static bool IsFeatureEnabled(){return true;}
        internal static bool IsFeatureDisabled(){return false;}
        /// <summary>
        /// Application.StartupPath is the executable's directory with no trailing separator, so a
        /// separator has to be added when building a file path.
        /// </summary>
        internal static object GetStartupPath(){return System.Windows.Forms.Application.StartupPath;}
        /// <summary>
        /// string.Concat treats null parts as empty: ("a", null, "b", "c") gives "abc".
        /// </summary>
        internal static object ConcatFourStrings(object first, object second, object third, object fourth){return string.Concat((string)first, (string)second, (string)third, (string)fourth);}

        /// <summary>
        /// SetValue picks the registry kind from the value's runtime type: a string is stored as
        /// REG_SZ and an int as REG_DWORD. The key must have been opened with writable true,
        /// otherwise the write throws.
        /// </summary>
        internal static void SetRegistryValue(object key, object name, object value){((Microsoft.Win32.RegistryKey)key).SetValue((string)name, value);}
        /// <summary>
        /// With throwOnMissing true, an absent name throws ArgumentException; with false, the call
        /// does nothing.
        /// </summary>
        internal static void DeleteRegistryValue(object key, object name, bool throwOnMissing){((Microsoft.Win32.RegistryKey)key).DeleteValue((string)name, throwOnMissing);}

        internal static void ReleaseCaches(){RuntimeSupport.Bootstrap.Preload();}
        /// <summary>
        /// Returns the Font built by BrowserStartupHelper.CreateFallbackFont, typed as object so
        /// that it can go straight into SetControlFont.
        /// </summary>
        internal static object GetSessionState(){return Access.BrowserStartupHelper.CreateFallbackFont();}
        /// <summary>
        /// Font is an ambient property, so setting it on a container also changes every child that
        /// has no Font of its own.
        /// </summary>
        internal static void SetControlFont(object control, object font){((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;}
        internal static object GetControlText(object control){return ((System.Windows.Forms.Control)control).Text;}
        internal static object GetDefaultSettings(){return ConfigHost2.OnlineState.GetDefaults();}
        /// <summary>
        /// Uses a single format argument, so FormatText("{0} min", 5) gives "5 min", while a format
        /// that refers to {1} throws FormatException.
        /// </summary>
        internal static object FormatText(object format, object arg){return string.Format((string)format, arg);}
        internal static void SetControlText(object control, object text){((System.Windows.Forms.Control)control).Text = (string)text;}
        /// <summary>
        /// Returns the shared Settings.Default instance. Every settings wrapper casts its argument
        /// back to Settings, so values written through the setters land on this one object.
        /// </summary>
        internal static object GetAppSettings(){return SolteTro.LR.Properties.Settings.Default;}
        internal static bool GetFastInvite(object settings){return ((SolteTro.LR.Properties.Settings)settings).fast_invite;}
        /// <summary>
        /// Changing Checked raises the box's CheckedChanged event only when the value actually
        /// differs.
        /// </summary>
        internal static void SetCheckBoxChecked(object checkBox, bool value){((System.Windows.Forms.CheckBox)checkBox).Checked = value;}
        internal static int GetDoubleClickAct(object settings){return ((SolteTro.LR.Properties.Settings)settings).double_click_act;}
        /// <summary>
        /// When AutoCheck is on, checking one RadioButton unchecks the others in the same
        /// container, so setting several to true leaves only the last one checked.
        /// </summary>
        internal static void SetRadioButtonChecked(object radioButton, bool value){((System.Windows.Forms.RadioButton)radioButton).Checked = value;}
        internal static bool GetFastAccept(object settings){return ((SolteTro.LR.Properties.Settings)settings).fast_accept;}
        /// <summary>
        /// Reads the static AutoStartRegistry member instead of a Settings field, which is why it
        /// takes no settings argument.
        /// </summary>
        internal static bool GetAutoStartRegistry(){return AutoStartRegistry;}
        internal static bool GetAutoLogin(object settings){return ((SolteTro.LR.Properties.Settings)settings).auto_login;}
        internal static int GetAutoDelEndedChat(object settings){return ((SolteTro.LR.Properties.Settings)settings).auto_del_endedchat;}
        /// <summary>
        /// For a three-state box, Checked is true for both the Checked and the Indeterminate
        /// states.
        /// </summary>
        internal static bool GetCheckBoxChecked(object checkBox){return ((System.Windows.Forms.CheckBox)checkBox).Checked;}
        /// <summary>
        /// Disabling a container also disables every control inside it.
        /// </summary>
        internal static void SetControlEnabled(object control, bool value){((System.Windows.Forms.Control)control).Enabled = value;}
        /// <summary>
        /// Each mouse setting is stored as two separate ints (the _m and _k fields), which matches
        /// the two int parameters that FormatHotKey takes.
        /// </summary>
        internal static int GetMouseCaptureM(object settings){return ((SolteTro.LR.Properties.Settings)settings).mousecapture_m;}
        internal static int GetMouseCaptureK(object settings){return ((SolteTro.LR.Properties.Settings)settings).mousecapture_k;}
        /// <summary>
        /// Passes an empty string as the third argument of SetCannFrm.ConvertHotKey and returns its
        /// result as object.
        /// </summary>
        internal static object FormatHotKey(int modifiers, int key){return SetCannFrm.ConvertHotKey(modifiers, key, "");}
        internal static int GetMouseFChatM(object settings){return ((SolteTro.LR.Properties.Settings)settings).mousefchat_m;}
        internal static int GetMouseFChatK(object settings){return ((SolteTro.LR.Properties.Settings)settings).mousefchat_k;}
        internal static int GetTransferTimeout(object settings){return ((SolteTro.LR.Properties.Settings)settings).Transfer_Timeout;}
        internal static bool GetAutoChatShowTip(object settings){return ((SolteTro.LR.Properties.Settings)settings).auto_chat_showtip;}
        internal static bool GetAutoCannShowTip(object settings){return ((SolteTro.LR.Properties.Settings)settings).auto_cann_showtip;}
        internal static bool GetQuickApplyExpandedState(object settings){return ((SolteTro.LR.Properties.Settings)settings).QuickApplyExpandedState;}
        internal static int GetQuickApplyExpandedNodeLevel(object settings){return ((SolteTro.LR.Properties.Settings)settings).QuickApplyExpandedNodeLevel;}
        internal static int GetConnectionTimeout(object settings){return ((SolteTro.LR.Properties.Settings)settings).ConnectionTimeout;}
        /// <summary>
        /// UseProxy is a separate flag, so the address, port and credential getters below return
        /// their stored values whether the flag is set or not.
        /// </summary>
        internal static bool GetUseProxy(object settings){return ((SolteTro.LR.Properties.Settings)settings).UseProxy;}
        internal static object GetProxyAddress(object settings){return ((SolteTro.LR.Properties.Settings)settings).cProxyAddress;}
        internal static int GetProxyPort(object settings){return ((SolteTro.LR.Properties.Settings)settings).cProxyPort;}
        internal static object GetProxyUsername(object settings){return ((SolteTro.LR.Properties.Settings)settings).cProxyUsername;}
        internal static object GetProxyPassword(object settings){return ((SolteTro.LR.Properties.Settings)settings).cProxyPassword;}
        internal static object GetProxyDomain(object settings){return ((SolteTro.LR.Properties.Settings)settings).cProxyDomain;}
        internal static int GetBlinkKind(object settings){return ((SolteTro.LR.Properties.Settings)settings).Blinkkind;}
        internal static bool GetNewChatIntoTuoguan(object settings){return ((SolteTro.LR.Properties.Settings)settings).newchat_into_tuoguan;}
        internal static bool GetNewChatOpenIntoTuoguanSwitch(object settings){return ((SolteTro.LR.Properties.Settings)settings).newchat_open_into_tuoguanswitch;}
        internal static bool GetTuoguanRobotKnowledgeQuestionSwitch(object settings){return ((SolteTro.LR.Properties.Settings)settings).tuoguanrobot_knowledgequestionswitch;}
        /// <summary>
        /// Each answer-timeout getter reads exactly one per-channel bool field; no matching setter
        /// appears among these wrappers.
        /// </summary>
        internal static bool GetAnswerTimeOutEnabledBaidu(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduTGZNZX;}
        internal static bool GetAnswerTimeOutEnabledByteDance(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX;}
        internal static bool GetAnswerTimeOutEnabledSoGou(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SoGouTGZNZX;}
        internal static bool GetAnswerTimeOutEnabledShenMa(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ShenMaTGZNZX;}
        internal static bool GetAnswerTimeOutEnabledTencent(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_TecentTGZNZX;}
        internal static bool GetAnswerTimeOutEnabled360(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_360TGZNZX;}
        internal static bool GetAnswerTimeOutEnabledWeiBo(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiBo;}
        internal static bool GetAnswerTimeOutEnabledLiuKeBao(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_LiuKeBao;}
        internal static bool GetAnswerTimeOutEnabledWeiXinXcx(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiXinXCX;}
        internal static bool GetAnswerTimeOutEnabledBaiduXcx(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduXCX;}
        internal static bool GetAnswerTimeOutEnabledSwtRobotNew(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTRobotNew;}
        internal static bool GetAnswerTimeOutEnabledSwtLandPage(object settings){return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTLandPage;}
        internal static bool GetContainerRight(object settings){return ((SolteTro.LR.Properties.Settings)settings).ContainerRight;}
        internal static bool GetAutoDownHistory(object settings){return ((SolteTro.LR.Properties.Settings)settings).autodownhistory;}
        internal static bool GetScrollAll(object settings){return ((SolteTro.LR.Properties.Settings)settings).scroll_all;}
        internal static bool GetSeeInputting(object settings){return ((SolteTro.LR.Properties.Settings)settings).see_inputting;}
        internal static bool GetCheckLeave(object settings){return ((SolteTro.LR.Properties.Settings)settings).CheckLeave;}
        internal static bool GetHideAutoMsg(object settings){return ((SolteTro.LR.Properties.Settings)settings).hideautomsg;}
        internal static bool GetLeaveMsgRemind(object settings){return ((SolteTro.LR.Properties.Settings)settings).leavemsg_remind;}
        internal static int GetChattingOrderKind(object settings){return ((SolteTro.LR.Properties.Settings)settings).ChattingOrderKind;}
        internal static object GetKyjNickNameAndRemarkName(object settings){return ((SolteTro.LR.Properties.Settings)settings).KYJ_NickNameAndRemarkName;}
        internal static int GetKyjMenuMsg(object settings){return ((SolteTro.LR.Properties.Settings)settings).KYJMenuMsg;}
        internal static int GetLeaveTime(object settings){return ((SolteTro.LR.Properties.Settings)settings).LeaveTime;}
        internal static bool GetCheckGoPubPool(object settings){return ((SolteTro.LR.Properties.Settings)settings).CheckGoPubPool;}
        internal static int GetGoPubPoolTime(object settings){return ((SolteTro.LR.Properties.Settings)settings).GoPubPoolTime;}

        /// <summary>
        /// Resolves a metadata token to a RuntimeTypeHandle, which ConvertHandleToType then turns
        /// into a Type; Type.GetTypeFromHandle returns null for a default handle.
        /// </summary>
        internal static System.RuntimeTypeHandle GetTypeHandleByToken(int token){return MetadataHandles.MetadataResolver.GetTypeHandle(token);}
        internal static System.Type ConvertHandleToType(System.RuntimeTypeHandle handle){return System.Type.GetTypeFromHandle(handle);}
        /// <summary>
        /// Control.Controls is a ControlCollection, which derives from ArrangedElementCollection,
        /// so its result can be passed to GetArrangedEnumerator without the cast failing.
        /// </summary>
        internal static object GetControls2(object control){return ((System.Windows.Forms.Control)control).Controls;}
        internal static object GetArrangedEnumerator(object collection){return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();}
        /// <summary>
        /// Under the IEnumerator contract, MoveEnumeratorNext must return true before Current can
        /// be read, and reading Current before the first move or after the end is invalid.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator){return ((System.Collections.IEnumerator)enumerator).Current;}
        internal static object GetControlName(object control){return ((System.Windows.Forms.Control)control).Name;}
        /// <summary>
        /// An empty oldValue throws ArgumentException, and a null newValue removes every match:
        /// ReplaceText("btn_1", "btn_", "") gives "1".
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue){return ((string)text).Replace((string)oldValue, (string)newValue);}
        /// <summary>
        /// Concat(object, object) calls ToString on each part and treats null as empty: ("pic", 3)
        /// gives "pic3".
        /// </summary>
        internal static object ConcatObjects(object first, object second){return string.Concat(first, second);}
        /// <summary>
        /// ResourceManager.GetObject returns null for an unknown name, and passing that null to
        /// SetPictureBoxImage clears the picture.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name){return ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);}
        internal static void SetPictureBoxImage(object pictureBox, object image){((System.Windows.Forms.PictureBox)pictureBox).Image = (System.Drawing.Image)image;}
        internal static object GetListStyle(object settings){return ((SolteTro.LR.Properties.Settings)settings).ListStyle;}
        /// <summary>
        /// GetString returns null for an unknown name and throws InvalidOperationException when the
        /// resource is not a string.
        /// </summary>
        internal static object GetResourceString(object resourceManager, object name){return ((System.Resources.ResourceManager)resourceManager).GetString((string)name);}
        /// <summary>
        /// String == compares by value, ordinally, and two nulls compare equal.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second){return (string)first == (string)second;}
        internal static void SetPictureBoxBorderStyle(object pictureBox, System.Windows.Forms.BorderStyle borderStyle){((System.Windows.Forms.PictureBox)pictureBox).BorderStyle = borderStyle;}
        /// <summary>
        /// The handler must be an EventHandler delegate; attaching the same one twice makes it run
        /// twice on each click.
        /// </summary>
        internal static void AddControlClickHandler(object control, object handler){((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;}
        internal static bool MoveEnumeratorNext(object enumerator){return ((System.Collections.IEnumerator)enumerator).MoveNext();}
        /// <summary>
        /// Throws InvalidCastException when the object does not implement IDisposable.
        /// </summary>
        internal static void DisposeObject(object disposable){((System.IDisposable)disposable).Dispose();}
        internal static object GetEmbeddedResource(){return SolteTro.LR.Properties.Resources.S5jZlE0jxM;}

        internal static int GetListColorStyle(object settings){return ((SolteTro.LR.Properties.Settings)settings).ListColorStyle;}

        internal static object GetPublicDataInstance(){return PublicData.Instance;}
        /// <summary>
        /// Passes an operator kind to PublicData.CheckPurview and returns its long result
        /// unchanged.
        /// </summary>
        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind){return PublicData.CheckPurview(kind);}

        /// <summary>
        /// Setting Parent moves the control: it is removed from its old parent's Controls and added
        /// to the new parent's Controls.
        /// </summary>
        internal static void SetControlParent(object control, object parent){((System.Windows.Forms.Control)control).Parent = (System.Windows.Forms.Control)parent;}
        /// <summary>
        /// Null parts count as empty, as in ConcatFourStrings.
        /// </summary>
        internal static object ConcatStrings(object first, object second){return string.Concat((string)first, (string)second);}
        internal static void WriteDebugMessage(object message){DebugLogger.debug((string)message);}

        /// <summary>
        /// These setters mirror the getters above for the subset of fields the form writes back,
        /// and they change only the in-memory Settings object they are given.
        /// </summary>
        internal static void SetFastInvite(object settings, bool value) => ((Settings)settings).fast_invite = value;
        internal static bool GetRadioButtonChecked(object radioButton) => ((RadioButton)radioButton).Checked;
        internal static void SetDoubleClickAct(object settings, int value) => ((Settings)settings).double_click_act = value;
        internal static void SetFastAccept(object settings, bool value) => ((Settings)settings).fast_accept = value;
        internal static void SetAutoLogin(object settings, bool value) => ((Settings)settings).auto_login = value;
        /// <summary>
        /// Takes object, so a control's Text from GetControlText can go straight to
        /// CheckData.Check_Int without a cast; the int result then suits the int setters such as
        /// SetTransferTimeout.
        /// </summary>
        internal static int CheckInt(object value) => CheckData.Check_Int(value);
        internal static void SetAutoDelEndedChat(object settings, int value) => ((Settings)settings).auto_del_endedchat = value;
        internal static void SetAutoChatShowTip(object settings, bool value) => ((Settings)settings).auto_chat_showtip = value;
        internal static void SetAutoCannShowTip(object settings, bool value) => ((Settings)settings).auto_cann_showtip = value;
        internal static void SetQuickApplyExpandedState(object settings, bool value) => ((Settings)settings).QuickApplyExpandedState = value;
        /// <summary>
        /// Stores the int unchanged, so any range checking has to happen before the call.
        /// </summary>
        internal static void SetQuickApplyExpandedNodeLevel(object settings, int value) => ((Settings)settings).QuickApplyExpandedNodeLevel = value;
        internal static void SetTransferTimeout(object settings, int value) => ((Settings)settings).Transfer_Timeout = value;
        /// <summary>
        /// Writes the value without validation, in the same way as SetTransferTimeout.
        /// </summary>
        internal static void SetConnectionTimeout(object settings, int value) => ((Settings)settings).ConnectionTimeout = value;
        #endregion
    }
}
