/*
 * Thin static pass-throughs on MainFrm: each one takes loosely typed object arguments, casts them
 * to a concrete WinForms, data, grid, settings or messaging type, and makes a single call or
 * member access. None of them keeps state or calls another wrapper. Reference results come back
 * typed as object and must be cast again by the caller, while int, bool and enum results keep
 * their own types. A wrong runtime type fails with InvalidCastException at the cast, before the
 * target member runs, and NoInlining keeps each wrapper as its own call frame instead of being
 * folded into its caller by the JIT.
 */
using SolteTro.LR.Dialog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The argument is cast to Control, so a Form works too; Show sets Visible to true. A null
        /// argument passes the cast and then fails with NullReferenceException on the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl2(object a)
        {
            ((Control)a).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ExecuteRunReport()
        {
            // The bool from RunPlug.RunReport is handed back unchanged; nothing here reacts to it.
            return RunPlug.RunReport();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStgData()
        {
            // CatalogSource is resolved through the static CatalogHost on every call rather than
            // held in a field.
            return CatalogHost.CatalogSource.GetStg();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHyWData()
        {
            return CatalogHost.CatalogSource.GetHyW();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcessObject()
        {
            // GetCurrentProcess yields a Process component for the running process; it is returned
            // as object, so callers cast it back to Process to read anything.
            return Process.GetCurrentProcess();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListToArray(object a)
        {
            // ToArray copies the list's elements into a new string[], so items added or removed on
            // the list later do not appear in the returned array. A list with 0 items gives a
            // zero-length array.
            return ((List<string>)a).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKlyData()
        {
            // This getter, like the other AgentHost.Values getters below, forwards one
            // parameterless call and returns its value typed as object.
            return AgentHost.Values.GetKly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYyuData()
        {
            return AgentHost.Values.GetYyu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPbiData()
        {
            // Unlike its neighbours, this getter reads from DataHelpers.StringResources rather
            // than AgentHost.Values.
            return DataHelpers.StringResources.LocalizedString422286();
        }

        /// <summary>
        /// The value is cast to string, so a non-string throws InvalidCastException, while null
        /// passes the cast and is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatName(object a, object b)
        {
            ((Properties.Settings)a).Statname = (string)b;
        }

        /// <summary>
        /// The index arrives as an int, so no unboxing takes place; which values are accepted is up
        /// to the ViewIndex setter of RecordsSqliteFrm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewIndex(object a, int value)
        {
            ((RecordsSqliteFrm)a).ViewIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildStateMenu(object a)
        {
            ((RecordsSqliteFrm)a).buildstatemenu();
        }

        /// <summary>
        /// Setting Owner makes form a owned by form b: an owned form is minimized and closed along
        /// with its owner and stays in front of it. A null b passes the cast and clears the owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormOwner(object a, object b)
        {
            ((Form)a).Owner = (Form)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOkgData()
        {
            return AgentHost.Values.GetOkg();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNkqData()
        {
            return AgentHost.Values.GetNkq();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYtfData()
        {
            return AgentHost.Values.GetYtf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFhuData()
        {
            return AgentHost.Values.GetFhu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetR2uData()
        {
            return AgentHost.Values.GetR2u();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZgmData()
        {
            return AgentHost.Values.GetZgm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXitData()
        {
            return AgentHost.Values.GetXit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLfrData()
        {
            return AgentHost.Values.GetLfr();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBrowserFocused(object a)
        {
            return ((HtmlEdit2)a).BrowserFocused();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetContainerRight(object a)
        {
            return ((Properties.Settings)a).ContainerRight;
        }

        /// <summary>
        /// RemoveAt needs 0 ≤ b &lt; Count, and the controls after b move down one index. For
        /// example, removing index 1 from [A, B, C] leaves [A, C], with C now at index 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControlAt(object a, int b)
        {
            ((Control.ControlCollection)a).RemoveAt(b);
        }

        /// <summary>
        /// True hides the second panel and gives its space to the first; false shows it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanel2Collapsed(object a, bool b)
        {
            ((SplitContainer)a).Panel2Collapsed = b;
        }

        /// <summary>
        /// SplitterDistance is measured in pixels from the left or top edge, depending on
        /// Orientation. It must fit between the panel minimum sizes within the container's size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object a, int b)
        {
            ((SplitContainer)a).SplitterDistance = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSplitterPanelWidth(object a)
        {
            return ((SplitterPanel)a).Width;
        }

        /// <summary>
        /// Modifiers holds only the Shift, Control and Alt flags, so pressing Ctrl+Shift+S yields
        /// Keys.Control | Keys.Shift, without S.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyModifiers(object a)
        {
            return ((KeyEventArgs)a).Modifiers;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetFastAccept(object a)
        {
            return ((Properties.Settings)a).fast_accept;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoubleClickAct(object a)
        {
            return ((Properties.Settings)a).double_click_act;
        }

        /// <summary>
        /// X and Y are relative to the client area of the control that raised the mouse event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object a)
        {
            return ((MouseEventArgs)a).X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object a)
        {
            return ((MouseEventArgs)a).Y;
        }

        /// <summary>
        /// HitTest takes client coordinates of the grid. The values from GetMouseX and GetMouseY
        /// for a mouse event raised by this grid can be passed in directly as b and c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static C1.Win.C1FlexGrid.HitTestInfo HitTestGrid(object a, int b, int c)
        {
            return ((C1.Win.C1FlexGrid.C1FlexGridBase)a).HitTest(b, c);
        }

        /// <summary>
        /// SetToolTip attaches text c to control b; a later call for the same control replaces that
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlToolTip(object a, object b, object c)
        {
            ((ToolTip)a).SetToolTip((Control)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAutoChatShowTip(object a)
        {
            return ((Properties.Settings)a).auto_chat_showtip;
        }

        /// <summary>
        /// MouseButtons is a flags enum; for a single click it holds just the one button pressed,
        /// such as MouseButtons.Right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object a)
        {
            return ((MouseEventArgs)a).Button;
        }

        /// <summary>
        /// MouseRow and MouseCol give the cell under the pointer and are -1 when the pointer is
        /// over no row or column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridMouseRow(object a)
        {
            return ((C1.Win.C1FlexGrid.C1FlexGridBase)a).MouseRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridMouseCol(object a)
        {
            return ((C1.Win.C1FlexGrid.C1FlexGridBase)a).MouseCol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXjnyoData()
        {
            return AgentHost.Values.GetXjnyo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetI43yoData()
        {
            return AgentHost.Values.GetI43yo();
        }

        /// <summary>
        /// On Windows, Environment.NewLine is "\r\n"; here it is returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXxbyoData()
        {
            return AgentHost.Values.GetXxbyo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildTipInfoHtml(object a, object b)
        {
            // Both arguments are cast to string before MakeTipInfoHtml runs, so non-string values
            // throw here and never reach CheckData.
            return CheckData.MakeTipInfoHtml((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanHtml2(object a)
        {
            return CheckData.CleanHtmlFormat((string)a);
        }

        /// <summary>
        /// string.Join with a start index and count joins d elements beginning at index c. For
        /// example, separator ", ", array {"a","b","c","d"}, c = 1 and d = 2 give "b, c". If c + d
        /// runs past the end of the array, ArgumentOutOfRangeException is thrown; a null array
        /// throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object a, object b, int c, int d)
        {
            return string.Join((string)a, (string[])b, c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUegyData()
        {
            return AgentHost.Values.GetUegy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHxiyData()
        {
            return AgentHost.Values.GetHxiy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOanyData()
        {
            return AgentHost.Values.GetOany();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetReVisitInterval(object a)
        {
            return ((ModByteDanceTGInfo)a).ReVisitIntervalTime;
        }

        /// <summary>
        /// This reads back the text that SetControlToolTip attached to control b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlToolTip(object a, object b)
        {
            return ((ToolTip)a).GetToolTip((Control)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoundLocation(object a)
        {
            return ((System.Media.SoundPlayer)a).SoundLocation;
        }

        /// <summary>
        /// Stop halts a sound started by this player; the SoundLocation read by GetSoundLocation
        /// stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopSound(object a)
        {
            ((System.Media.SoundPlayer)a).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsComboItem(object a, object b)
        {
            // Contains compares items with Equals, so a string item matches an equal string even
            // if it is a different instance.
            return ((ComboBox.ObjectCollection)a).Contains(b);
        }

        /// <summary>
        /// Insert accepts indexes from 0 through Count inclusive, and inserting at Count appends
        /// the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertComboItem(object a, int b, object c)
        {
            ((ComboBox.ObjectCollection)a).Insert(b, c);
        }

        /// <summary>
        /// After RemoveAt, every item past index b shifts down by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveComboItemAt(object a, int b)
        {
            ((ComboBox.ObjectCollection)a).RemoveAt(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object a)
        {
            // Table gives the DataTable the row belongs to; with CloneDataTable and ImportDataRow
            // it lets one row be copied into a new table that has the same schema.
            return ((DataRow)a).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneDataTable(object a)
        {
            // Clone copies columns, constraints and schema but no rows, so the result is ready to
            // receive rows through ImportDataRow.
            return ((DataTable)a).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ImportDataRow(object a, object b)
        {
            ((DataTable)a).ImportRow((DataRow)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetQuickApplyExpanded(object a)
        {
            return ((Properties.Settings)a).QuickApplyExpandedState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQuickApplyNodeLevel(object a)
        {
            return ((Properties.Settings)a).QuickApplyExpandedNodeLevel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAutoCannShowTip(object a)
        {
            return ((Properties.Settings)a).auto_cann_showtip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCell(object a, int b, object c)
        {
            // This reads the cell at row b in the column whose name is c and returns whatever
            // object the cell holds.
            return ((C1.Win.C1FlexGrid.C1FlexGridBase)a)[b, (string)c];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXlXyoData()
        {
            return AgentHost.Values.GetXlXyo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKkuyoData()
        {
            return AgentHost.Values.GetKkuyo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCannRowById(object a, int id)
        {
            // The int id goes straight to FindByid on the typed CannDataTable; the row it finds
            // comes back as object.
            return ((DS.CannDS.CannDataTable)a).FindByid(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendHtmlEdit(object a)
        {
            ((HtmlEdit2)a).Send();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object a)
        {
            // CancellationPending becomes true after CancelAsync is called; code running in DoWork
            // must check it in order to stop early.
            return ((BackgroundWorker)a).CancellationPending;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetWorkerReportsProgress(object a)
        {
            // Calling ReportProgress on a worker whose WorkerReportsProgress is false throws
            // InvalidOperationException, so this flag can be checked first.
            return ((BackgroundWorker)a).WorkerReportsProgress;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEglQ1Data()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SendToRobot(object a, object b, object c)
        {
            // The three strings are forwarded to RobotManage.ToTobot in the order given, and its
            // bool result is returned as is.
            return RobotManage.ToTobot((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendRobotMessage(object a)
        {
            return RobotManage.SendMessage((RobotManage.RobotMsgRequest)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndRobotChat(object a, object b)
        {
            return RobotManage.EndChat((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptText(object a, object b)
        {
            // The roles of a and b are set by LREncrypt.Encrypt; this only casts both to string
            // and passes them in that order.
            return CommonClass.LREncrypt.Encrypt((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SendToCustomer(object a, object b, object c)
        {
            return RobotManage.ToCustomer((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendChangeNameRequest(object a, object b, object c, object d, object e, object g)
        {
            // Each message-sending wrapper from here on casts every object argument to string in
            // order and forwards it. Null passes through unchanged; any other non-string throws
            // before the send happens.
            return WeiboManage.SendChangeNameMsg((string)a, (string)b, (string)c, (string)d, (string)e, (string)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RefreshFansInfo(object a, object b, object c, object d, object e, object g, object h)
        {
            return KYJManage.UpdateFansInfo((string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendChangeTalkTypeRequest(object a, object b, object c, object d, object e)
        {
            return WeiboManage.SendChangeTalkTypeMsg((string)a, (string)b, (string)c, (string)d, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendChangeTypeRequest(object a, object b, object c, object d, object e, object g)
        {
            return WeiboManage.SendChangeTypeMsg((string)a, (string)b, (string)c, (string)d, (string)e, (string)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddHttpPostFile(object a, object b, object c)
        {
            // AddPostFile acts on the HttpHandler instance passed as a, and its bool result is
            // returned unchanged.
            return ((global::Zoos_Http.HttpHandler)a).AddPostFile((string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendViewMessage(object a, object b)
        {
            return WeiXin.Common.ViewMessageShow.SendMessage((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendQuickAppMessage(object a)
        {
            return QuickAppManage.SendMessage((QuickAppSendMsgRequest)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppMsgType2(object a)
        {
            return ((QuickAppSendMsgRequest)a).msgtype;
        }

        /// <summary>
        /// bool.Parse ignores case and surrounding whitespace, so " true " and "TRUE" both give
        /// true. Any other text throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object a)
        {
            return bool.Parse((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppMsg(object a)
        {
            // This reads msg from the same QuickAppSendMsgRequest type that SendQuickAppMessage
            // sends; GetQuickAppMsgType2 reads msgtype from it.
            return ((QuickAppSendMsgRequest)a).msg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateQuickAppQrcode(HttpRequestPM Pm)
        {
            // This is the one wrapper here that takes a typed HttpRequestPM, so no cast is
            // involved.
            return QuickAppManage.QuickAppCreateQrcode(Pm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWkbtinyAppMessage(object a)
        {
            return WkbtinyAppManage.SendMessage((WkbtinyAppSendMsgRequest)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyMsgType(object a)
        {
            // It mirrors GetQuickAppMsgType2 for WkbtinyAppSendMsgRequest; GetWkbtinyMsg reads the
            // matching msg.
            return ((WkbtinyAppSendMsgRequest)a).msgtype;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyMsg(object a)
        {
            return ((WkbtinyAppSendMsgRequest)a).msg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendBdAppMessage(object a)
        {
            return BdAppManage.SendMessage((bdAppSendMsgRequest)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBdAppMsgType(object a)
        {
            // It mirrors the same msgtype and msg pair for bdAppSendMsgRequest.
            return ((bdAppSendMsgRequest)a).msgtype;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBdAppMsg(object a)
        {
            return ((bdAppSendMsgRequest)a).msg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendKyjMessage(object a, object b, int msgtype, object c)
        {
            // msgtype is an int and is passed through without a cast, while the three strings are
            // cast around it.
            return KYJManage.SendMsg((string)a, (string)b, msgtype, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWeiboArticle(object a, object b, object c, object d)
        {
            return WeiboManage.SendArticleMsg((string)a, (string)b, (string)c, (string)d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWeiboMessage(object a, object b, object c, object d, object e, object g)
        {
            return WeiboManage.SendMsg((string)a, (string)b, (string)c, (string)d, (string)e, (string)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SetWeiboRecvInfo(object a, object b, object c, DateTime recvCSTime, object d)
        {
            // recvCSTime is a DateTime passed by value; the other four arguments are cast to
            // string.
            return WeiboManage.SetRecvCSInfo((string)a, (string)b, (string)c, recvCSTime, (string)d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWeiboComment(object a, object b, object c, object d, object e, object g, object h, object i)
        {
            return WeiboManage.SendComment((string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWeiboCreateComment(object a, object b, object c, object d, object e, object g, object h, object i)
        {
            return WeiboManage.SendCreateComment((string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWeiboDeleteComment(object a, object b, object c, object d, object e, object g, object h)
        {
            return WeiboManage.SendDeleteComment((string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeiboProfile(object a)
        {
            return WeiboManage.GetProfileInfo((DataRow)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendKyjPicMessage(object a, object b, object c)
        {
            return KYJManage.SendPicMsg((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendAutoAnswer(object a, object b)
        {
            // This returns nothing, so the caller gets no result from SendAutoAnswerMessage.
            WeiXin.Common.ViewMessageShow.SendAutoAnswerMessage((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveAMarkUrl(object a)
        {
            // The string is cast and handed to CheckData.GetAMarkUrl; ResolveAMarkTitle below does
            // the same with GetAMarkTitle.
            return CheckData.GetAMarkUrl((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveAMarkTitle(object a)
        {
            return CheckData.GetAMarkTitle((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendToBuilder(object a, object b)
        {
            // Append returns the same StringBuilder instance, so the result can be fed straight
            // into AppendFormatToBuilder as a.
            return ((StringBuilder)a).Append((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatToBuilder(object a, object b, object c, object d)
        {
            // AppendFormat fills {0} with c and {1} with d. For example, the format "{0}/{1}" with
            // 3 and 7 appends "3/7"; a placeholder above {1} throws FormatException.
            return ((StringBuilder)a).AppendFormat((string)b, c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpUrlStream(object a, object b)
        {
            // GetUrlStream is called on the HttpHandler passed as a, with b cast to string, and
            // its result is returned as object.
            return ((global::Zoos_Http.HttpHandler)a).GetUrlStream((string)b);
        }
    }
}
