/*
 * Gives the main window a set of static one-line adapters: each takes loosely typed object
 * arguments, casts them to a specific string, collection, WinForms, grid, settings or application
 * type, and forwards to one property, method or event on it. Because arguments enter as object, a
 * wrong type surfaces only at run time as an InvalidCastException inside the adapter. A null
 * argument passes the cast and throws NullReferenceException wherever the adapter itself reads a
 * member or calls a method on it. The adapters keep no state of their own; any shared state they
 * touch belongs to the forwarded members, such as the Settings object, the PublicData and
 * IPManageData singletons and live controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Threading;
using System.Data.SQLite;
using System.Runtime.Serialization.Formatters.Soap;

using SolteTro.LR.MultiSite;

using SolteTro.LR.JSONDATA;

using SolteTro.LR.BeforeCheck;
using SolteTro.LR.IPManager; //客户端IP地区相关功能模块
using SolteTro.LR.Dialog;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Properties;

using E49k0V9LkAeYe4yhCdj;

using cpDRF59xgboahDpnHFm;

using oybP4SQZpdWdaKMArGZ;

using pH1kTiw9YcSItQ0UIv;

using sYXi9oosrH1b6IQr7b;

using uJbHhSQcgNXd5IEW0Cj;

using VTL8jyQxFyD31dWlOJi;

using cPqeB7G2FEW87nw8qba;

namespace  SolteTro.LR
{
	/// <summary>
	/// 在线客服系统
    /// </summary>
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Trim returns a new string without leading and trailing white space, so "  ab " gives
        /// "ab" and an all-white-space input gives an empty string.
        /// </summary>
        internal static object TrimString(object a) => ((string)a).Trim();
        /// <summary>
        /// An empty collection gives 0.
        /// </summary>
        internal static int GetStringCollectionCount(object a) => ((System.Collections.Specialized.StringCollection)a).Count;
        /// <summary>
        /// Returns the zero-based position of b in a under comparison rule c, or -1 when absent,
        /// and an empty b yields 0; for example ("Hello", "LL") gives 2 with OrdinalIgnoreCase but
        /// -1 with Ordinal.
        /// </summary>
        internal static int IndexOfString(object a, object b, System.StringComparison c) => ((string)a).IndexOf((string)b, c);
        /// <summary>
        /// Fills array a from the static data that field handle b refers to; the array must have
        /// primitive elements and a size that matches that data, otherwise the runtime throws.
        /// </summary>
        internal static void InitializeArray(object a, System.RuntimeFieldHandle b) { System.Runtime.CompilerServices.RuntimeHelpers.InitializeArray((System.Array)a, b); }
        /// <summary>
        /// b is a column index within row a, so it must lie inside the grid's column range.
        /// </summary>
        internal static object GetRowItem(object a, int b) => ((C1.Win.C1FlexGrid.Row)a)[b];
        /// <summary>
        /// Returns the index the new string received, which equals the count before the call;
        /// duplicates are kept and each gets its own index.
        /// </summary>
        internal static int AddToStringCollection(object a, object b) => ((System.Collections.Specialized.StringCollection)a).Add((string)b);
        internal static object MakeSessionInfoSearch(object a) => CRM.Common.CheckData.MakeSessionInfo_search((string)a);
        /// <summary>
        /// These Settings getters read the property from the object passed in on each call, so a
        /// value changed on that object is seen at the next call.
        /// </summary>
        internal static object GetChatlistFilterInfos(object a) => ((SolteTro.LR.Properties.Settings)a).ChatlistFilter_infos;
        internal static object GetChatlistFilterTracks(object a) => ((SolteTro.LR.Properties.Settings)a).ChatlistFilter_tracks;
        internal static object MakeInfoFilterStr(object a, object b, object c) => CRM.Common.CheckData.MakeInfoFilterStr((string)a, (string)b, (string)c);
        internal static int GetChatlistFilterHideInvite(object a) => ((SolteTro.LR.Properties.Settings)a).ChatlistFilterHideInvite;
        internal static int GetChatlistFilterShowOnlyVisit(object a) => ((SolteTro.LR.Properties.Settings)a).ChatlistFilterShowOnlyVisit;
        internal static object InvokeLookupHelper(object a, int b) => PXd6wMRannQ(a, b);
        /// <summary>
        /// Reports whether tree node a currently shows its children.
        /// </summary>
        internal static bool IsNodeExpanded(object a) => ((C1.Win.C1FlexGrid.Node)a).Expanded;
        internal static int GetChattingOrderKind(object a) => ((SolteTro.LR.Properties.Settings)a).ChattingOrderKind;
        internal static bool MoveNode(object a, C1.Win.C1FlexGrid.NodeMoveEnum b, object c) => ((C1.Win.C1FlexGrid.Node)a).Move(b, (C1.Win.C1FlexGrid.Node)c);
        /// <summary>
        /// The second argument is the row and the third the column, in that order.
        /// </summary>
        internal static void SelectGridCell(object a, int b, int c) => ((C1.Win.C1FlexGrid.C1FlexGridBase)a).Select(b, c);
        internal static void SubscribeFirstEvent(object a, object b) => ((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I)a).QdDMaDlQmOR((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I.giLZQu9avs4rapxg3tu)b);
        internal static void SubscribeSecondEvent(object a, object b) => ((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I)a).fyGMawPwrjp((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I.OFXdqv91Eh2Ws3MWRhN)b);
        /// <summary>
        /// Gives -1 when b is not in the collection, which a caller can test before
        /// RemoveToolStripItem.
        /// </summary>
        internal static int IndexOfToolStripItem(object a, object b) => ((System.Windows.Forms.ToolStripItemCollection)a).IndexOf((System.Windows.Forms.ToolStripItem)b);
        internal static void RemoveToolStripItem(object a, object b) => ((System.Windows.Forms.ToolStripItemCollection)a).Remove((System.Windows.Forms.ToolStripItem)b);
        internal static void SetNotifyIcon(object a, object b) => ((System.Windows.Forms.NotifyIcon)a).Icon = (System.Drawing.Icon)b;
        /// <summary>
        /// Each GetResource adapter takes no input and hands back its target's result typed as
        /// object, so the caller must cast it to the expected type.
        /// </summary>
        internal static object GetResource01() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.hpFMQsB2LQ4();
        internal static object GetResource02() => cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.FFfEtJMIkna();
        /// <summary>
        /// b must already be an object array whose elements fill the {0}, {1} placeholders; ("{0}
        /// of {1}", new object[] { 3, 5 }) gives "3 of 5", and a placeholder index past the array's
        /// end throws FormatException.
        /// </summary>
        internal static object FormatString(object a, object b) => string.Format((string)a, (object[])b);
        internal static void SetNotifyIconText(object a, object b) => ((System.Windows.Forms.NotifyIcon)a).Text = (string)b;
        internal static object GetSiteIdString() => SolteTro.LR.MultiSite.SiteMangeData.GetSiteIDString();
        internal static object GetResource03() => sYXi9oosrH1b6IQr7b.hE3Gj8vN8B7YuuN5pT.vAMgJ3K2fb();
        internal static object GetResource04() => VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
        internal static object GetResource05() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.N2UMu8VB8PF();
        /// <summary>
        /// Returns the combo box's own item collection, so ClearComboBoxItems and AddComboBoxItem
        /// change the box's list directly.
        /// </summary>
        internal static object GetComboBoxItems(object a) => ((System.Windows.Forms.ComboBox)a).Items;
        internal static void ClearComboBoxItems(object a) => ((System.Windows.Forms.ComboBox.ObjectCollection)a).Clear();
        internal static object GetResource06() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ECwMuNVQWIr();
        /// <summary>
        /// Returns the new item's index, so the first item added after a clear gets 0.
        /// </summary>
        internal static int AddComboBoxItem(object a, object b) => ((System.Windows.Forms.ComboBox.ObjectCollection)a).Add(b);
        /// <summary>
        /// -1 clears the selection, values below -1 or not less than the item count throw
        /// ArgumentOutOfRangeException, and a change of index raises SelectedIndexChanged, so
        /// attach the handler only after the initial selection if that selection must not trigger
        /// it.
        /// </summary>
        internal static void SetSelectedIndex(object a, int b) => ((System.Windows.Forms.ListControl)a).SelectedIndex = b;
        /// <summary>
        /// Adding the same handler twice makes it run twice per change; removing a handler that was
        /// never added does nothing.
        /// </summary>
        internal static void AddSelectedIndexChanged(object a, object b) => ((System.Windows.Forms.ComboBox)a).SelectedIndexChanged += (System.EventHandler)b;
        internal static bool SetOperatorState(object a, object b, int state) => ((PublicData)a).SetOperatorState((string)b, state);
        /// <summary>
        /// true starts the tick events and false stops them.
        /// </summary>
        internal static void SetTimerEnabled(object a, bool b) => ((System.Windows.Forms.Timer)a).Enabled = b;
        internal static void ResetManager(object a) => ((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I)a).m3pMab4IRO6();
        internal static void ForwardToProcessor(object a) => LKc6wswKdeP(a);
        internal static void SetOrdersButton(object a, bool v) => ((HtmlEdit2)a).SetOrdersButton(v);
        internal static void SetOrdersButtonEnable(object a, bool e) => ((HtmlEdit2)a).SetOrdersButtonEnable(e);
        internal static void AddOrdersHandler(object a, object b) => ((HtmlEdit2)a).OnOrders += (System.EventHandler)b;
        /// <summary>
        /// Removing before adding, as these two adapters allow, keeps a handler subscribed once
        /// even if setup runs repeatedly, since removing an absent handler is a no-op.
        /// </summary>
        internal static void RemoveWXSendHandler(object a, object b) => ((HtmlEdit2)a).OnWXSend -= (HtmlEdit2.OnWXSendHandler)b;
        internal static void AddWXSendHandler(object a, object b) => ((HtmlEdit2)a).OnWXSend += (HtmlEdit2.OnWXSendHandler)b;
        internal static void OpenWeiXinSync() => WeiXin.Common.WeiXinAPI.OpenSync();
        internal static void GetSignAsync() => CRM.Common.KYJManage.GetSignAsyn();
        /// <summary>
        /// Strictly later: equal times give false, and only ticks are compared, so DateTimeKind is
        /// ignored and a UTC value and a local value are compared by raw ticks.
        /// </summary>
        internal static bool IsLaterThan(System.DateTime a, System.DateTime b) => a > b;
        internal static object GetResource07() => VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.Dr3SfTyQcIZ();
        internal static System.Drawing.Color GetBlackColor() => System.Drawing.Color.Black;
        internal static void FlushMemory() => CRM.Common.MemoryManagement.FlushMemory();
        internal static bool CanAutoDownHistory(object a) => ((PublicData)a).CanAutoDownHistory();
        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, so calling this early
        /// forces handle creation.
        /// </summary>
        internal static System.IntPtr GetControlHandle(object a) => ((System.Windows.Forms.Control)a).Handle;
        /// <summary>
        /// Two IntPtr.Zero values compare equal, so two controls without handles are not reported
        /// as different.
        /// </summary>
        internal static bool HandlesDiffer(System.IntPtr a, System.IntPtr b) => a != b;
        internal static object SendMessageTemplate(object a, object b, WeiXin.Models.MsgType MsgType) => WeiXin.Common.ViewMessageShow.SendMessageTemplate((string)a, (string)b, MsgType);
        internal static object SendMediaMessage(object a, object b, WeiXin.Config.ConfigModel.MediaType MediaType, object c) => WeiXin.Common.ViewMessageShow.SendMediaMessage((string)a, (string)b, MediaType, (string)c);
        /// <summary>
        /// Size in bytes; FileInfo throws FileNotFoundException here when the file does not exist.
        /// </summary>
        internal static long GetFileLength(object a) => ((System.IO.FileInfo)a).Length;
        internal static object GetResource08() => uJbHhSQcgNXd5IEW0Cj.vTB8DVQrbAAMEaQbTp4.j4YSIkSA1vs();
        internal static object BuildTmpOperatorMsg(int msgtype, object a, object b, System.DateTime recoredtime) => CRM.Common.KYJManage.BuildTmpOperatorMsg(msgtype, (string)a, (string)b, recoredtime);
        internal static void ShowControl(object a) => ((System.Windows.Forms.Control)a).Show();
        internal static System.Windows.Forms.FormWindowState GetWindowState(object a) => ((System.Windows.Forms.Form)a).WindowState;
        internal static object GetDomain(object a) => CRM.Common.CheckData.Getdomain((string)a);
        internal static void SetOrderIpLocation(object a, object b) => ((SolteTro.LR.Dialog.PlaceOrder)a).IpLocation = (string)b;
        internal static void SetOrderIsMobile(object a, bool value) => ((SolteTro.LR.Dialog.PlaceOrder)a).IsMoblie = value;
        internal static System.DateTime DateToLocalTime(object a) => CRM.Common.CheckData.Date_ToLocalTime((string)a);
        /// <summary>
        /// Spaces become '+' and other unsafe characters become %XX of their bytes in encoding b,
        /// so the same non-ASCII text encodes differently under different encodings, such as the
        /// one from GetDefaultEncoding.
        /// </summary>
        internal static object UrlEncode(object a, object b) => System.Web.HttpUtility.UrlEncode((string)a, (System.Text.Encoding)b);
        internal static object GetResource09() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ahKMuMmdWrn();
        /// <summary>
        /// Changes the in-memory setting only; it persists once Save is called on the Settings
        /// object.
        /// </summary>
        internal static void SetAutoLogin(object a, bool value) => ((SolteTro.LR.Properties.Settings)a).auto_login = value;
        internal static void CloseForm(object a) => ((System.Windows.Forms.Form)a).Close();
        internal static void ClearToolStripItems(object a) => ((System.Windows.Forms.ToolStripItemCollection)a).Clear();
        internal static object GetResource10() => cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.PLyEVc7inQo();
        internal static void SetWeixinServer(object a, object b) => ((PublicData)a).weixinserver = (string)b;
        internal static bool GetCanBlock(object a) => ((SolteTro.LR.Properties.Settings)a).CanBlock;
        /// <summary>
        /// Count drops to 0 while the capacity stays as it was.
        /// </summary>
        internal static void ClearArrayList(object a) => ((System.Collections.ArrayList)a).Clear();
        internal static object GetWorkerInstance() => oybP4SQZpdWdaKMArGZ.MOefIQQ182v7AHDA10g.euKSphTQGPq();
        internal static void RunInstanceAction(object a) => ((oybP4SQZpdWdaKMArGZ.MOefIQQ182v7AHDA10g)a).H0TSpYUnsAh();
        internal static bool IsWorkerBusy(object a) => ((System.ComponentModel.BackgroundWorker)a).IsBusy;
        /// <summary>
        /// CancelAsync only sets CancellationPending for the DoWork code to check, and it throws
        /// InvalidOperationException when WorkerSupportsCancellation is false.
        /// </summary>
        internal static void CancelWorker(object a) => ((System.ComponentModel.BackgroundWorker)a).CancelAsync();
        internal static void RemoveFormClosingHandler(object a, object b) => ((System.Windows.Forms.Form)a).FormClosing -= (System.Windows.Forms.FormClosingEventHandler)b;
        internal static object GetSysMsgNotice() => SolteTro.LR.Dialog.frmMsgNotice.SysMSG;
        internal static void HideMsgNotice(object a) => ((SolteTro.LR.Dialog.frmMsgNotice)a).HideMsg();
        internal static void RemoveSelectedIndexChanged(object a, object b) => ((System.Windows.Forms.ComboBox)a).SelectedIndexChanged -= (System.EventHandler)b;
        internal static object GetResource11() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.Vh0MuPy5UXB();
        internal static object GetResource12() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ziLMujOJaCS();
        internal static object GetProgressBar(object a) => ((System.Windows.Forms.ToolStripProgressBar)a).ProgressBar;
        /// <summary>
        /// A value outside Minimum to Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetProgressValue(object a, int b) => ((System.Windows.Forms.ToolStripProgressBar)a).Value = b;
        internal static object GetNotifyIcon(object a) => ((System.Windows.Forms.NotifyIcon)a).Icon;
        internal static object GetResource13() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.lbOMuKtTtJZ();
        internal static void SetToolTipText(object a, object b) => ((System.Windows.Forms.ToolStripItem)a).ToolTipText = (string)b;
        internal static void StopApiAsync() => CRM.Common.API.StopAsyn();
        internal static void StopWeiXinSync() => WeiXin.Common.WeiXinAPI.StopSync();
        internal static void DisposeKyjManage() => CRM.Common.KYJManage.Dispose();
        /// <summary>
        /// Replaces the shared PublicData singleton, so every later read of Instance sees the new
        /// object; the previous object is not disposed here.
        /// </summary>
        internal static void SetPublicDataInstance(object a) { PublicData.Instance = (PublicData)a; }
        internal static object GetIpManageDataInstance() => SolteTro.LR.IPManager.IPManageData.Instance;
        /// <summary>
        /// Same replacement rule as SetPublicDataInstance, applied to the IPManageData singleton.
        /// </summary>
        internal static void SetIpManageDataInstance(object a) { SolteTro.LR.IPManager.IPManageData.Instance = (SolteTro.LR.IPManager.IPManageData)a; }
        /// <summary>
        /// The enumerator comes back as object, so the caller must cast it to IEnumerator before
        /// walking the tab pages.
        /// </summary>
        internal static object GetTabPageEnumerator(object a) => ((System.Windows.Forms.TabControl.TabPageCollection)a).GetEnumerator();
        /// <summary>
        /// A rooted b discards a: ("C:\\data", "log.txt") gives "C:\\data\\log.txt" but
        /// ("C:\\data", "D:\\x") gives "D:\\x"; a null part throws ArgumentNullException.
        /// </summary>
        internal static object CombinePath(object a, object b) => System.IO.Path.Combine((string)a, (string)b);
        internal static object GetResource14() => pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.kqD8gQ1BlE();
        /// <summary>
        /// On .NET Framework this is the system ANSI code page, so results differ between machines
        /// with different regional settings.
        /// </summary>
        internal static object GetDefaultEncoding() => System.Text.Encoding.Default;
        /// <summary>
        /// The int is sign-extended, so -1 becomes an all-ones pointer value on a 64-bit process.
        /// </summary>
        internal static System.IntPtr ToIntPtr(int a) => (System.IntPtr)a;
        internal static object GetResource15() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.LJ9Mu0CTFGJ();
        internal static object GetResource16() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.NnoMudvD3Ec();
        /// <summary>
        /// Six notification switches follow: balloon, sound and auto-open, first for guest messages
        /// and then for new chats, each read straight from the Settings object given.
        /// </summary>
        internal static bool GetGuestMsgShowBalloon(object a) => ((SolteTro.LR.Properties.Settings)a).guestmsg_ShowBalloon;
        internal static bool GetGuestMsgPlaySound(object a) => ((SolteTro.LR.Properties.Settings)a).guestmsg_PlaySound;
        internal static bool GetGuestMsgAutoOpen(object a) => ((SolteTro.LR.Properties.Settings)a).guestmsg_AutoOpen;
        internal static bool GetNewChatShowBalloon(object a) => ((SolteTro.LR.Properties.Settings)a).newchat_ShowBalloon;
        internal static bool GetNewChatPlaySound(object a) => ((SolteTro.LR.Properties.Settings)a).newchat_PlaySound;
        internal static bool GetNewChatAutoOpen(object a) => ((SolteTro.LR.Properties.Settings)a).newchat_AutoOpen;
    }
}
