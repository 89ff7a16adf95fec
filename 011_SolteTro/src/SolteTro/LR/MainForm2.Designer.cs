namespace SolteTro.LR
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGongsibaoCustomerUrl(object a) => ((SolteTro.LR.Properties.Settings)a).gongsibao_url_customer;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGongsibaoLoginUrl(object a) => ((SolteTro.LR.Properties.Settings)a).gongsibao_url_login;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue1() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.SUdMQoHX4de(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object a, System.Windows.Forms.DockStyle b) => ((System.Windows.Forms.Control)a).Dock = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetYdlServer(object a) => ((PublicData)a).ydlserver;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetYdlCid(object a) => ((PublicData)a).ydlcid;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue2() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.wVAM1dbJ3g0(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int StringIndexOf(object a, object b) => ((string)a).IndexOf((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabPageImageIndex(object a, int b) => ((System.Windows.Forms.TabPage)a).ImageIndex = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveToolStripItemClick(object a, object b) => ((System.Windows.Forms.ToolStripItem)a).Click -= (System.EventHandler)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUriQuery(object a) => ((System.Uri)a).Query;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlEncodeText(object a) { return System.Web.HttpUtility.UrlEncode((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedTab(object a, object b) => ((System.Windows.Forms.TabControl)a).SelectedTab = (System.Windows.Forms.TabPage)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int TabPagesIndexOfKey(object a, object b) => ((System.Windows.Forms.TabControl.TabPageCollection)a).IndexOfKey((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetXmlNodeCount(object a) => ((System.Xml.XmlNodeList)a).Count;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeHelperAction(object a) { hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListStyle(object a) => ((SolteTro.LR.Properties.Settings)a).ListStyle;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListStyle(object a, object b) => ((SolteTro.LR.Properties.Settings)a).ListStyle = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromHtml(object a) { return System.Drawing.ColorTranslator.FromHtml((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellStyleBackColor(object a, System.Drawing.Color b) => ((C1.Win.C1FlexGrid.CellStyle)a).BackColor = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListColorBackA(object a) => ((SolteTro.LR.Properties.Settings)a).ListColorBackA;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListColorBackB(object a) => ((SolteTro.LR.Properties.Settings)a).ListColorBackB;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListColorForeA(object a) => ((SolteTro.LR.Properties.Settings)a).ListColorForeA;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListColorForeB(object a) => ((SolteTro.LR.Properties.Settings)a).ListColorForeB;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedTab(object a) => ((System.Windows.Forms.TabControl)a).SelectedTab;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlParent(object a) => ((System.Windows.Forms.Control)a).Parent;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveChildControl(object a, object b) => ((System.Windows.Forms.Control.ControlCollection)a).Remove((System.Windows.Forms.Control)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object a) => ((System.Windows.Forms.Control)a).Text;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue3() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.gTOM1yMqt7Q(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControlAt(object a, int b) => ((System.Windows.Forms.Control.ControlCollection)a)[b];
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTabCount(object a) => ((System.Windows.Forms.TabControl)a).TabCount;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a) => ((System.Windows.Forms.Control)a).Name;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a) => ((System.Windows.Forms.Control)a).Tag;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBrowserUrl(object a, object b) => ((System.Windows.Forms.WebBrowser)a).Url = (System.Uri)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c) { return string.Concat(a, b, c); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding() { return System.Text.Encoding.UTF8; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncodingGetBytes(object a, object b) => ((System.Text.Encoding)a).GetBytes((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateCryptoFromName(object a) { return System.Security.Cryptography.CryptoConfig.CreateFromName((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ComputeHashBytes(object a, object b) => ((System.Security.Cryptography.HashAlgorithm)a).ComputeHash((byte[])b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BytesToHexString(object a) { return System.BitConverter.ToString((byte[])a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringToLower(object a) => ((string)a).ToLower();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGridRow(object a) => ((C1.Win.C1FlexGrid.C1FlexGridBase)a).Row;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFixedCount(object a) => ((C1.Win.C1FlexGrid.RowColCollection)a).Fixed;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindChatBySessionId(object a, object b) => ((ODS.ChattbDataTable)a).FindBysessionid((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CallCheckInt(object a) { return CheckData.Check_Int(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetControlVisible(object a) => ((System.Windows.Forms.Control)a).Visible;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool b) => ((System.Windows.Forms.Control)a).Visible = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallBuildGuestName(object a, object b, object c) { return CheckData.buildguestname((string)a, (string)b, (string)c); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue4() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.xIFMVzClmSo(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b) => ((System.Windows.Forms.Control)a).Text = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue5() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.fb3MQ6iXUTW(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime CallCheckDateTime(object a) { return CheckData.Check_DateTime(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DateTimeEquals(System.DateTime a, System.DateTime b) { return a == b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue6() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.TCVSreSUyFM(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object a, int b) => ((C1.Win.C1FlexGrid.RowCollection)a)[b];
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowNode(object a) => ((C1.Win.C1FlexGrid.Row)a).Node;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeImage(object a) => ((C1.Win.C1FlexGrid.Node)a).Image;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeKey(object a) => ((C1.Win.C1FlexGrid.Node)a).Key;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorOf(object a) => ((System.Collections.IEnumerable)a).GetEnumerator();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatTwo(object a, object b, object c) { return string.Format((string)a, b, c); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallMakeYiAiTaoInfoHtml(object a) { return CheckData.MakeYiAiTaoInfoHtml((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallMakeYKTInfoHtml(object a, bool timepm) { return CheckData.MakeYKTInfoHtml((string)a, timepm); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue7() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.RvJSrDJ2ABv(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue8() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.oGoSrOCg4cQ(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue9() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.HFlSi4aYI7U(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue10() { return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.dWZS4GSlgsu(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue11() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.JluMIzYE10n(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallConvertToLi(object a) { return CheckData.ConvertToLi((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue12() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.mPeSiqUW5Tv(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue13() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.wGsSiEYVi3Z(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue14() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.qJuMQykketn(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a) { return System.Web.HttpUtility.UrlDecode((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue15() { return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.bNFSfmBaHik(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallMakeInfoHtml(object a, object b, object c, object d) { return CheckData.MakeInfoHtml((string)a, (string)b, (string)c, (string)d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallMakeSessionInfoHtml(object a, object b, object c) { return CheckData.MakeSessionInfoHtml((string)a, (string)b, (string)c); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue16() { return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.FOkM11B5ir1(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioChecked(object a, bool b) => ((System.Windows.Forms.RadioButton)a).Checked = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b) => ((System.Windows.Forms.Control)a).Enabled = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetPickerValue(object a) => ((System.Windows.Forms.DateTimePicker)a).Value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallDateTimeToString(System.DateTime t, object a) { return CheckData.DateTime_ToString(t, (string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b) => ((string)a).Equals((string)b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetRbCidChecked(object a) => ((SolteTro.LR.feydj.Realtimefeydj)a).rbCIDChecked;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitRealtimeComboBox(object a) => ((SolteTro.LR.feydj.Realtimefeydj)a).initComboBox1();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetRealtimeDate2(object a) => ((SolteTro.LR.feydj.Realtimefeydj)a).DateTimePicker2;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object a, System.Drawing.Point b) => ((System.Windows.Forms.Control)a).Location = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object a, int b) => ((System.Windows.Forms.Control)a).Width = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallGetFirstUrl(object a) { return CheckData.GetFirstUrl((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientCode(object a, object b) => ((CRM.ClientInFoParam)a).ClientCode = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientWeiXinTokenCode(object a, object b) => ((CRM.ClientInFoParam)a).WeiXinTokenCode = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientName(object a, object b) => ((CRM.ClientInFoParam)a).ClientName = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientAddress(object a, object b) => ((CRM.ClientInFoParam)a).Address = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientSE(object a, object b) => ((CRM.ClientInFoParam)a).SE = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientKeyWord(object a, object b) => ((CRM.ClientInFoParam)a).KeyWord = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientComment(object a, object b) => ((CRM.ClientInFoParam)a).Comment = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientTrack(object a, object b) => ((CRM.ClientInFoParam)a).Track = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientUserID(object a, object b) => ((CRM.ClientInFoParam)a).UserID = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadClientPageData(object a) => ((CRM.Manage.UC.UCClientInFoMainPage)a).LoadData();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue17() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.gTiMgmiPObs(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallGuestIsExistIp(object a) { return SolteTro.LR.feydj.Frm_MaliciousVisitors.GuestIsExistip((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallGuestIsExistCid(object a) { return SolteTro.LR.feydj.Frm_MaliciousVisitors.GuestIsExistcid((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRealtimeGuestState(object a, bool IsTrue) => ((SolteTro.LR.feydj.Realtimefeydj)a).SetGuestState(IsTrue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionStackTrace(object a) => ((System.Exception)a).StackTrace;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteConsoleLine(object a) { System.Console.WriteLine((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveHtmlEditConfig(object a) => ((HtmlEdit2)a).SaveConfig();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallSaveSiteidUserSets(object a) { PublicData.SaveSiteidUserSets((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseCaptureModifiers(object a) => ((SolteTro.LR.Properties.Settings)a).mousecapture_m;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsHotkeyRegistered(object a) => ((ZoosHotKey.SystemHotkey)a).IsRegistered;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeHotkey(object a) => ((ZoosHotKey.SystemHotkey)a).Dispose();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddHotkeyPressed(object a, object b) => ((ZoosHotKey.SystemHotkey)a).Pressed += (System.EventHandler)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHotkeyModifiers(object a, ZoosHotKey.Modifiers value) => ((ZoosHotKey.SystemHotkey)a).Modifiers = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseCaptureKey(object a) => ((SolteTro.LR.Properties.Settings)a).mousecapture_k;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHotkeyKeys(object a, System.Windows.Forms.Keys value) => ((ZoosHotKey.SystemHotkey)a).Keys = value;
    }
}
