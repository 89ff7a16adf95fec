namespace SolteTro.LR.Dialog
{
    public partial class UserSettingFrm : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseProxy(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).UseProxy = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProxyAddress(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).cProxyAddress = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProxyPort(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).cProxyPort = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProxyUsername(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).cProxyUsername = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProxyPassword(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).cProxyPassword = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProxyDomain(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).cProxyDomain = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBlinkKind(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).Blinkkind = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoDownHistory(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).autodownhistory = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContainerRight(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).ContainerRight = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetScrollAll(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).scroll_all = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSeeInputting(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).see_inputting = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckLeave(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).CheckLeave = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLeaveTime(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).LeaveTime = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckGoPubPool(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).CheckGoPubPool = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGoPubPoolTime(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).GoPubPoolTime = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHideAutoMsg(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).hideautomsg = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChattingOrderKind(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).ChattingOrderKind = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLeaveMsgRemind(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).leavemsg_remind = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetKyjNickNameAndRemarkName(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).KYJ_NickNameAndRemarkName = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetKyjMenuMsg(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).KYJMenuMsg = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNewChatIntoTuoguan(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).newchat_into_tuoguan = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNewChatOpenIntoTuoguanSwitch(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).newchat_open_into_tuoguanswitch = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTuoguanRobotKnowledgeQuestionSwitch(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).tuoguanrobot_knowledgequestionswitch = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutBaidu(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduTGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutByteDance(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutSoGou(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SoGouTGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutShenMa(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ShenMaTGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutTencent(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_TecentTGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutThreeSixty(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_360TGZNZX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutWeiBo(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiBo = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutLiuKeBao(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_LiuKeBao = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutWeiXinMiniProgram(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiXinXCX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutBaiduMiniProgram(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduXCX = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutSwtRobotNew(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTRobotNew = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCsAnswerTimeOutSwtLandPage(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTLandPage = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object settings) => ((global::SolteTro.LR.Properties.Settings)settings).websiteid;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveSiteIdUserSets(object siteId)
        {
            PublicData.SaveSiteidUserSets((string)siteId);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckAutoDownHistory(object publicData) => ((PublicData)publicData).CanAutoDownHistory();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetNow()
        {
            return global::System.DateTime.Now;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyDateRange(object controller, global::System.DateTime dataStartTime, global::System.DateTime dataEndTime) => global::HistoryDownloader.SyncController.SetDownloadRange(controller, dataStartTime, dataEndTime);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFlagSet() => global::Access.BrowserStartupHelper.TryExecute();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOwner(object form) => ((global::System.Windows.Forms.Form)form).Owner;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowQuickReplyPanel(object mainForm) => ((MainFrm)mainForm).SetVisibleQuickReply();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RebuildChatNodeTree(object mainForm) => ((MainFrm)mainForm).RebuildChatNode();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitCannTree(object mainForm) => ((MainFrm)mainForm).InitCannNode();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) => ((global::System.Windows.Forms.Form)form).Close();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingsProperties(object settings) => ((global::System.Configuration.SettingsBase)settings).Properties;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindSettingProperty(object properties, object propertyName) => ((global::System.Configuration.SettingsPropertyCollection)properties)[(string)propertyName];
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultValue(object property) => ((global::System.Configuration.SettingsProperty)property).DefaultValue;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object text)
        {
            return bool.Parse((string)text);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMouseCaptureM(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).mousecapture_m = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMouseCaptureK(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).mousecapture_k = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChattingOrder(object settings, bool value) => ((global::SolteTro.LR.Properties.Settings)settings).ChattingOrder = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoStartRegistry(bool value)
        {
            AutoStartRegistry = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStringDifferent(object first, object second) => (string)first != (string)second;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListStyle(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).ListStyle = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshListStyle(object mainForm) => ((MainFrm)mainForm).BuildListStyle();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListColorStyle(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).ListColorStyle = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListColorBackA(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).ListColorBackA = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListColorBackB(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).ListColorBackB = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListColorForeA(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).ListColorForeA = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListColorForeB(object settings, object value) => ((global::SolteTro.LR.Properties.Settings)settings).ListColorForeB = (string)value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyMouseCaptureHotkey(object mainForm, bool dispose) => ((MainFrm)mainForm).ReG_mouseCapture_Hotkey(dispose);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowDialogWithOwner(object form, object owner) => ((global::System.Windows.Forms.Form)form).ShowDialog((global::System.Windows.Forms.IWin32Window)owner);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMouseFChatM(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).mousefchat_m = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMouseFChatK(object settings, int value) => ((global::SolteTro.LR.Properties.Settings)settings).mousefchat_k = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RestartHook()
        {
            MainFrm.ReStartHook();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProvidedValue() => global::LocalConfigServices.LocalConfigProvider.GetProvidedValue();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancel(object eventArgs, bool cancel) => ((global::System.ComponentModel.CancelEventArgs)eventArgs).Cancel = cancel;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisible(object control, bool visible) => ((global::System.Windows.Forms.Control)control).Visible = visible;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAlternateValue() => global::LocalConfigServices.LocalConfigProvider.GetAlternateValue();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFallbackValue() => global::LocalConfigServices.LocalConfigProvider.GetFallbackValue();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object form, bool disposing) => ((UserSettingFrm)form).Dispose(disposing);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control) => ((global::System.Windows.Forms.Control)control).SuspendLayout();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object component) => ((global::System.ComponentModel.ISupportInitialize)component).BeginInit();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayoutAgain(object control) => ((global::System.Windows.Forms.Control)control).SuspendLayout();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResourcesToControl(object resources, object component, object objectName) => ((global::System.ComponentModel.ComponentResourceManager)resources).ApplyResources(component, (string)objectName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name) => ((global::System.Windows.Forms.Control)control).Name = (string)name;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object button, bool value) => ((global::System.Windows.Forms.ButtonBase)button).UseVisualStyleBackColor = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(object button, global::System.Windows.Forms.DialogResult dialogResult) => ((global::System.Windows.Forms.Button)button).DialogResult = dialogResult;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control) => ((global::System.Windows.Forms.Control.ControlCollection)controls).Add((global::System.Windows.Forms.Control)control);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabPageVisualStyle(object tabPage, bool value) => ((global::System.Windows.Forms.TabPage)tabPage).UseVisualStyleBackColor = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetRedColor()
        {
            return global::System.Drawing.Color.Red;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object control, global::System.Drawing.Color color) => ((global::System.Windows.Forms.Control)control).ForeColor = color;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonTabStop(object radioButton, bool value) => ((global::System.Windows.Forms.RadioButton)radioButton).TabStop = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddValidatingHandler(object control, object handler) => ((global::System.Windows.Forms.Control)control).Validating += (global::System.ComponentModel.CancelEventHandler)handler;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckStateChangedHandler(object checkBox, object handler) => ((global::System.Windows.Forms.CheckBox)checkBox).CheckStateChanged += (global::System.EventHandler)handler;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTabStop(object label, bool value) => ((global::System.Windows.Forms.Label)label).TabStop = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object linkLabel, object handler) => ((global::System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += (global::System.Windows.Forms.LinkLabelLinkClickedEventHandler)handler;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object groupBox, bool value) => ((global::System.Windows.Forms.GroupBox)groupBox).TabStop = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object checkBox, object handler) => ((global::System.Windows.Forms.CheckBox)checkBox).CheckedChanged += (global::System.EventHandler)handler;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHandCursor()
        {
            return global::System.Windows.Forms.Cursors.Hand;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCursor(object control, object cursor) => ((global::System.Windows.Forms.Control)control).Cursor = (global::System.Windows.Forms.Cursor)cursor;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object pictureBox, bool value) => ((global::System.Windows.Forms.PictureBox)pictureBox).TabStop = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTipText(object toolTip, object control, object caption) => ((global::System.Windows.Forms.ToolTip)toolTip).SetToolTip((global::System.Windows.Forms.Control)control, (string)caption);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object textBox, bool value) => ((global::System.Windows.Forms.TextBoxBase)textBox).ReadOnly = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndex(object tabControl, int index) => ((global::System.Windows.Forms.TabControl)tabControl).SelectedIndex = index;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, global::System.Windows.Forms.AutoScaleMode value) => ((global::System.Windows.Forms.ContainerControl)container).AutoScaleMode = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object control) => ((global::System.Windows.Forms.Control)control).Controls;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object form, global::System.Windows.Forms.FormBorderStyle borderStyle) => ((global::System.Windows.Forms.Form)form).FormBorderStyle = borderStyle;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value) => ((global::System.Windows.Forms.Form)form).MaximizeBox = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AssignControlName(object control, object name) => ((global::System.Windows.Forms.Control)control).Name = (string)name;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object form, bool value) => ((global::System.Windows.Forms.Form)form).ShowIcon = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object form, bool value) => ((global::System.Windows.Forms.Form)form).ShowInTaskbar = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler) => ((global::System.Windows.Forms.Form)form).Load += (global::System.EventHandler)handler;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout) => ((global::System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control) => ((global::System.Windows.Forms.Control)control).PerformLayout();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object component) => ((global::System.ComponentModel.ISupportInitialize)component).EndInit();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutLater(object control, bool performLayout) => ((global::System.Windows.Forms.Control)control).ResumeLayout(performLayout);

        // The controls BuildSettingsControls creates. It places them from the form's resources, which hold no layout,
        // so LayOutControls puts them in rows on their pages; names and texts stay hidden (see README).
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.ToolTip toolTip;
        internal global::System.Windows.Forms.TabControl tabControl1;
        private global::System.Windows.Forms.TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5, tabPage6;
        private global::System.Windows.Forms.Button extraButton, okButton, cancelButton, editAltHotkeyButton, editHotkeyButton, page6Button1, page6Button2;
        private global::System.Windows.Forms.GroupBox page3Group, choiceGroup, optionsGroup, page6Group;
        private global::System.Windows.Forms.LinkLabel page3LinkLabel;
        private global::System.Windows.Forms.Label page5WarningLabel, page5Label1, page5Label2, page3Label, groupLabel1, groupLabel2, groupLabel3, groupLabel4, groupLabel5, page4Label, generalLabel1, optionsLabel1, optionsLabel2, advancedLabel, generalLabel2;
        private global::System.Windows.Forms.TextBox page5TextBox1, page5TextBox2, page5TextBox3, page3TextBox, groupTextBox1, groupTextBox2, groupTextBox3, groupTextBox4, groupTextBox5, advancedTextBox, altHotkeyTextBox, generalNumberBox, hotkeyTextBox, pathTextBox;
        private global::System.Windows.Forms.RadioButton page5RadioButton1, page5RadioButton2, page5RadioButton3, choiceRadio1, choiceRadio2, choiceRadio3, choiceRadio4, optionsRadio1, optionsRadio2, optionsRadio3;
        private global::System.Windows.Forms.CheckBox page5OptionBox1, page5OptionBox2, page5OptionBox3, page5OptionBox4, page5OptionBox5, page5OptionBox6, page5OptionBox7, page5OptionBox8, page5OptionBox9, page3OptionBox, advancedOptionsBox, hotkeyEnabledBox, useCustomPathBox;
        private global::System.Windows.Forms.CheckBox generalOptionBox1, generalOptionBox2, generalOptionBox3, generalOptionBox4, generalOptionBox5, generalOptionBox6, page2OptionBox1, page2OptionBox2, page2OptionBox3;
        private global::System.Windows.Forms.CheckBox page6OptionBox1, page6OptionBox2, page6OptionBox3, page6OptionBox4, page6OptionBox5, page6OptionBox6, page6OptionBox7, page6OptionBox8, page6OptionBox9, page6OptionBox10, page6OptionBox11, page6OptionBox12;
        private global::System.Windows.Forms.PictureBox pictureBox1, pictureBox2, pictureBox3, pictureBox4, pictureBox5, pictureBox6, pictureBox7, pictureBox8, pictureBox9, pictureBox10, pictureBox11, pictureBox12, pictureBox13, pictureBox14, pictureBox15, pictureBox16, pictureBox17, pictureBox18, pictureBox19, pictureBox20;
        private global::System.Windows.Forms.PictureBox optionsPicture1, optionsPicture2, optionsPicture3, optionsPicture4, optionsPicture5, optionsPicture6, optionsPicture7;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void LayOutControls()
        {
            ClientSize = new global::System.Drawing.Size(560, 440);
            tabControl1.SetBounds(8, 8, 544, 388);
            extraButton.SetBounds(8, 406, 110, 26);
            okButton.SetBounds(384, 406, 80, 26);
            cancelButton.SetBounds(472, 406, 80, 26);
            foreach (global::System.Windows.Forms.TabPage page in tabControl1.TabPages)
            {
                page.AutoScroll = true;
                FlowChildren(page, 528);
            }
        }

        // Rows left to right in the order the children were added; a group box spans the row and fits its children.
        private static void FlowChildren(global::System.Windows.Forms.Control parent, int width)
        {
            int x = 6, y = parent is global::System.Windows.Forms.GroupBox ? 18 : 6, rowHeight = 0;
            foreach (global::System.Windows.Forms.Control c in parent.Controls)
            {
                if (c is global::System.Windows.Forms.GroupBox) { c.Width = width - 12; FlowChildren(c, c.Width); }
                else if (c is global::System.Windows.Forms.PictureBox) c.Size = new global::System.Drawing.Size(48, 36);
                if (x > 6 && x + c.Width > width - 6) { x = 6; y += rowHeight + 4; rowHeight = 0; }
                c.Location = new global::System.Drawing.Point(x, y);
                x += c.Width + 6;
                rowHeight = global::System.Math.Max(rowHeight, c.Height);
            }
            if (parent is global::System.Windows.Forms.GroupBox) parent.Height = y + rowHeight + 8;
        }
    }
}
