/*
 * Static pass-through helpers on MainFrm that take loosely typed object arguments, cast them to a
 * concrete type (DataRow, Settings, MsgNoticeFrm, controls, threading and collection objects) and
 * forward a single call or member access. The methods keep no state of their own: state lives in
 * the objects passed in or in whatever the DataServices and ApiFacade calls return. Because the
 * casts happen inside the helpers, a wrong argument type raises InvalidCastException here rather
 * than at the caller. A null argument that reaches a member access raises NullReferenceException.
 * Some helpers must be paired by callers: EnterMonitor with ExitMonitor, AddMsgConfirmHandler with
 * RemoveMsgConfirmHandler, and GetDataSetChanges needs a null check before its result goes to
 * GetDataSetTables.
 */
namespace SolteTro.LR
{
    using C1.Win.C1FlexGrid;
    using CRM.Common;
    using SolteTro.LR.CustomMade;
    using SolteTro.LR.Dialog;
    using SolteTro.LR.Properties;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using mshtml;
    using Newtonsoft.Json;
    using NPOI.HSSF.UserModel;
    using NPOI.HSSF.Util;
    using NPOI.POIFS.FileSystem;
    using NPOI.SS.UserModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Security.Cryptography;
    using System.Reflection.Emit;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class MainFrm : Form
    {
        /// <summary>
        /// Returns the DataServices result as a plain object, so the caller casts it; a type
        /// mismatch fails at that cast, not here. The other parameterless getters that forward to
        /// DataServices or ApiFacade behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCachedSession2()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.sa8yY1hj8tm()))); 
        }

        /// <summary>
        /// Rounds toward negative infinity, not toward zero: 2.7 gives 2 and -2.3 gives -3. The
        /// result is still a double, so pass it to ToInt32Value when an int is needed; once
        /// floored, that conversion has nothing left to round.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double FloorValue(double value)
        {
            return (((Math.Floor(value)))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotSettings()
        {
            return (((ApiFacade.SessionProvider.xwwFFDRqJ8O()))); 
        }

        /// <summary>
        /// The single object parameter matches the ParameterizedThreadStart shape, so this can be a
        /// thread entry point that receives its SyncCRMDataBase from StartThread. An argument of
        /// any other type throws InvalidCastException before the download begins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunSyncDownload(object syncData)
        {
            ((SyncCRMDataBase)(syncData)).SyncDownloadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UnwrapValue(object value)
        {
            return (((Access.BrowserStartupHelper.JoinValues(value)))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultSession()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.hJRyM1RVkXO()))); 
        }

        /// <summary>
        /// A non-string argument throws InvalidCastException, and null throws
        /// NullReferenceException at IndexOf. Returns the zero-based position of the first match or
        /// -1 if there is none: for "ab:cd" and ':' the result is 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object text, char ch)
        {
            return (((((string)text).IndexOf(ch)))); 
        }

        /// <summary>
        /// The message is only cast to string, so null arrives at IsVisitorMsgContainsContactInfo
        /// as null, and that method's handling decides the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VisitorMsgHasContactInfo(object message)
        {
            return (CheckData.IsVisitorMsgContainsContactInfo((string)message)); 
        }

        /// <summary>
        /// Unpacks the loosely typed arguments into their real types and forwards them in the same
        /// order; the flag and the enum pass through untouched. A null reference cast succeeds, so
        /// null huaShuItem or questionAutoMsg values reach SendTuoGuanRobotMsg as null instead of
        /// failing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SendTuoGuanRobotMessage(object robot, object row, object huaShuItem, bool isNeedDealDelayTime, object message, CommonEnum.EnumTuoGuanRobotAutoMsgKind autoMsgKind, object questionAutoMsg)
        {
            return (((((TuoGuanRobot)(robot)).SendTuoGuanRobotMsg(((DataRow)(row)), ((ModVisitorRobotHuaShuItem)(huaShuItem)), isNeedDealDelayTime, ((string)(message)), autoMsgKind, ((ModTuoGuanRobotKnowledgeQuestionAutoMsg)(questionAutoMsg))))));
        }

        /// <summary>
        /// Yields Added, Modified, Deleted, Unchanged or Detached. After AcceptChanges a row
        /// reports Unchanged, so read the state before accepting if the kind of change matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Data.DataRowState GetRowState(object row)
        {
            return (((((DataRow)(row)).RowState))); 
        }

        /// <summary>
        /// Reads one field straight from the Settings instance with no caching, so each call sees
        /// whatever that object holds at that moment; the other Settings getters below work the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetLeaveMsgRemind(object settings)
        {
            return (((((Settings)(settings)).leavemsg_remind))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShowNoticeMessage(object noticeForm, NoticeType type, int count)
        {
            return (((((MsgNoticeFrm)(noticeForm)).ShowMSG(type, count))));
        }

        /// <summary>
        /// Removing a handler that was never added does nothing. To detach, pass a delegate equal
        /// to the one given to AddMsgConfirmHandler, with the same target and method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMsgConfirmHandler(object noticeForm, object handler)
        {
            ((MsgNoticeFrm)(noticeForm)).MsgConfirm -= (EventHandler)(handler);
        }

        /// <summary>
        /// Adding the same handler twice makes it run twice per MsgConfirm, so code that may
        /// subscribe more than once should call RemoveMsgConfirmHandler first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMsgConfirmHandler(object noticeForm, object handler)
        {
            ((MsgNoticeFrm)(noticeForm)).MsgConfirm += (EventHandler)(handler);
        }

        /// <summary>
        /// The sound value comes back as object; PlaySoundFile casts it back to string, so these
        /// sound getters feed directly into that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTimeoutSound(object settings)
        {
            return (((((Settings)(settings)).timeout_Sound))); 
        }

        /// <summary>
        /// A null argument passes through the string cast as null; what happens with null or a
        /// missing file is decided inside PInvoke.PlaySoundFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PlaySoundFile(object fileName)
        {
            PInvoke.PlaySoundFile(((string)(fileName)));
        }

        /// <summary>
        /// Thread.Start(object) works only for a thread built with a ParameterizedThreadStart
        /// delegate; otherwise it throws InvalidOperationException. Starting the same thread a
        /// second time throws ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread, object parameter)
        {
            ((Thread)(thread)).Start(parameter);
        }

        /// <summary>
        /// Reports false while Redraw is switched off, for example during a batch update. Reading
        /// it first lets code restore the earlier value rather than forcing it to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGridRedrawEnabled(object grid)
        {
            return (((((C1FlexGridBase)(grid)).Redraw))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomSettings()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.uI2yYRJKdNd()))); 
        }

        /// <summary>
        /// Shows a modal box with only an OK button, so the result is normally DialogResult.OK. The
        /// owner may be null, in which case the box has no owner window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object text, object caption)
        {
            return (((MessageBox.Show(((IWin32Window)(owner)), ((string)(text)), ((string)(caption)))))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorCache()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.vAEybeiomZO()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotCache()
        {
            return (((ApiFacade.SessionProvider.dmmFFaFWelv()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConfigStore()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.kt6yY5grR91()))); 
        }

        /// <summary>
        /// Post queues the callback and returns at once, so state must stay valid until the
        /// callback runs. On a Windows Forms context the callback executes on the UI thread that
        /// owns the context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PostToSyncContext(object context, object callback, object state)
        {
            ((SynchronizationContext)(context)).Post((SendOrPostCallback)(callback), state);
        }

        /// <summary>
        /// GetChanges returns null when no row has been added, modified or deleted. Null-check the
        /// result before passing it to GetDataSetTables, which would otherwise throw
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetChanges(object dataSet)
        {
            return (((((DataSet)(dataSet)).GetChanges()))); 
        }

        /// <summary>
        /// Returns the live DataTableCollection, not a copy; use GetCollectionCount on it to bound
        /// the indexes given to GetTableAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object dataSet)
        {
            return (((((DataSet)(dataSet)).Tables))); 
        }

        /// <summary>
        /// Valid indexes run from 0 to Count minus 1; for a set holding three tables, index 3
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object tables, int index)
        {
            return (((((DataTableCollection)(tables))[index])));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DealCustomVisitorInfo(object row)
        {
            return (((CustomMadeMethod.DealCustomadeVisitorInfo_CYBEDOR(((DataRow)(row))))));
        }

        /// <summary>
        /// Empties the dictionary in place, so every holder of the same reference then sees Count
        /// 0. The cast requires exactly Dictionary&lt;string, string&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringDictionary(object dictionary)
        {
            ((Dictionary<string, string>)(dictionary)).Clear();
        }

        /// <summary>
        /// Accepts any InternalDataCollectionBase, which includes DataTableCollection,
        /// DataRowCollection and DataColumnCollection, so one helper counts tables, rows or
        /// columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return (((((InternalDataCollectionBase)(collection)).Count))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAuxStore()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.Aa3yYljf38e()))); 
        }

        /// <summary>
        /// GetSlotB through GetSlotAL take no arguments and each returns one DataServices result
        /// untyped. Nothing is stored here, so every call asks DataServices again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotB()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.vy1yY84p9gQ()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotC()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.GMeyYSUIv9U()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotD()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.e7dyYkGEBdb()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotE()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.rXLyYCXAFno()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotF()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.iXryYbeKWm6()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewChatSound(object settings)
        {
            return (((((Settings)(settings)).newchat_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewChatRobotToCsSound(object settings)
        {
            return (((((Settings)(settings)).newchat_robottocs_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewChatRobotSound(object settings)
        {
            return (((((Settings)(settings)).newchat_robot_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransferSound(object settings)
        {
            return (((((Settings)(settings)).transfer_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGuestMsgSound(object settings)
        {
            return (((((Settings)(settings)).guestmsg_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGuestMsgRobotSound(object settings)
        {
            return (((((Settings)(settings)).guestmsg_robot_Sound))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewVisitorSound(object settings)
        {
            return (((((Settings)(settings)).newvisitor_Sound))); 
        }

        /// <summary>
        /// Unlike the sound getters, this returns the field as a bool, so no cast is needed by the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetNewVisitorAutoOpen(object settings)
        {
            return (((((Settings)(settings)).newvisitor_AutoOpen))); 
        }

        /// <summary>
        /// A non-HtmlEdit2 argument throws InvalidCastException before the editor is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaiduDataButtonVisible(object editor, bool v)
        {
            ((HtmlEdit2)(editor)).SetBaiduNMDataButtonVisible(v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNodeLevel(object node)
        {
            return (((((Node)(node)).Level)));
        }

        /// <summary>
        /// The row is only cast to DataRow; the decision comes entirely from
        /// CheckIsSupportTuoGuanRobot on the given robot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTuoGuanRobotSupported(object robot, object row)
        {
            return (((((TuoGuanRobot)(robot)).CheckIsSupportTuoGuanRobot(((DataRow)(row))))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThirdMiniApp(object row)
        {
            return (CheckData.CheckIsThirdMiniApp((System.Data.DataRow)(row)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolMode2(object editor, int changeToolMode)
        {
            ((HtmlEdit2)(editor)).SetToolMode(changeToolMode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotG()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.qUpynh1L1bJ()))); 
        }

        /// <summary>
        /// Returns the raw int field rather than a bool, so callers compare it against the values
        /// they expect instead of testing truth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAwakeMsgSentFlag(object info)
        {
            return (((((ModByteDanceTGInfo)(info)).IsHasSendAwakeMsg))); 
        }

        /// <summary>
        /// The control's handle must already exist, or BeginInvoke throws
        /// InvalidOperationException. args must be an object[] or null matching the delegate's
        /// parameters. The returned IAsyncResult can be passed to EndInvoke to collect the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginInvokeOnControl(object control, object method, object args)
        {
            return (((((Control)(control)).BeginInvoke(((Delegate)(method)), ((object[])(args)))))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetToolStripForeColor(object item)
        {
            return (((((ToolStripItem)(item)).ForeColor))); 
        }

        /// <summary>
        /// Color's != compares more than the channels: Color.Red and Color.FromArgb(255, 0, 0)
        /// share ARGB values yet differ because only one is a named color, so this returns true for
        /// that pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsDiffer(System.Drawing.Color first, System.Drawing.Color second)
        {
            return (((first != second)));
        }

        /// <summary>
        /// Blocks until the lock is free and is reentrant for the thread that owns it. Match each
        /// call with ExitMonitor on the same thread, normally in a finally block. Null throws
        /// ArgumentNullException. A boxed value type becomes a fresh object on every boxing, so
        /// passing one does not give a shared lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterMonitor(object lockObject)
        {
            Monitor.Enter(lockObject);
        }

        /// <summary>
        /// Throws SynchronizationLockException if the calling thread does not hold the lock, so it
        /// cannot release a lock taken on another thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitMonitor(object lockObject)
        {
            Monitor.Exit(lockObject);
        }

        /// <summary>
        /// Removes only the first element that Equals the item and does nothing if none matches.
        /// Calling it during enumeration invalidates any enumerator obtained from
        /// GetArrayListEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFromArrayList(object list, object item)
        {
            ((ArrayList)(list)).Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotH()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.jhHyYtx1PMv()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotI()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.VPQynscraxC()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotJ()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.PCwyY05C5yV()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotK()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.n2GyYZ21qye()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotL()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.r5NyY9b0KGk()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotM()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.fm1yn92K2aG()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotN()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.fmGyYHR9pyt()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotO()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.rSNyYLrtKBu()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotP()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.UxuyhUERpfM()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotQ()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.bGkyhFvnIm8()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotR()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.JB3yh3XnQvt()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotS()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.ffuynN5cXs5()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotT()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.r1kyneYCnWq()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotU()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.e0TyhwFithG()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotV()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.takyhfYw8hU()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotW()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.BS1yhVPahVM()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotX()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.sjgyhNFPCw9()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotY()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.Fn1yh4WCQrR()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotZ()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.po0yhRT7d6f()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAA()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.W6Gyh5UR8rT()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAB()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.c0eyhBqgld3()))); 
        }

        /// <summary>
        /// The enumerator starts before the first element, so call MoveNext first. Any change to
        /// the list afterwards makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayListEnumerator(object list)
        {
            return (((((ArrayList)(list)).GetEnumerator()))); 
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even: 2.5 gives 2, 3.5 gives
        /// 4 and 2.6 gives 3. Values outside the int range throw OverflowException instead of
        /// wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(double value)
        {
            return (((Convert.ToInt32(value)))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAC()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.uk0ykll9gXZ()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAD()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.kX1yCLviL6I()))); 
        }

        /// <summary>
        /// Assigning a field through a cast compiles only if Settings is a class, so the value is
        /// written to the passed instance itself and every reader of that object sees it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoDelEndedChat(object settings, int value)
        {
            ((Settings)(settings)).auto_del_endedchat = value;
        }

        /// <summary>
        /// Returns a DataRow array as object, empty rather than null when nothing matches. filter
        /// uses DataColumn expression syntax, sort is a column list such as "Name DESC", and
        /// rowState selects which row versions count; CurrentRows, for instance, leaves out deleted
        /// rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectDataRows(object table, object filter, object sort, System.Data.DataViewRowState rowState)
        {
            return (((((DataTable)(table)).Select(((string)(filter)), ((string)(sort)), rowState))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLeaveTime(object settings)
        {
            return (((((Settings)(settings)).LeaveTime)));
        }

        /// <summary>
        /// The flag and the time are separate fields, and GetGoPubPoolTime does not consult this
        /// flag. A caller that wants the time only when the check is on must test this first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckGoPubPool(object settings)
        {
            return (((((Settings)(settings)).CheckGoPubPool))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGoPubPoolTime(object settings)
        {
            return (((((Settings)(settings)).GoPubPoolTime))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAE()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.lgKyhdXr0Ld()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAF()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.IOCyhPnc65x())));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAG()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.eGpyheiw6Zr()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAH()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.OGDyhIlVfqb()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAI()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.iDPyhlcJiHn()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAJ()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.DBJyh8wT5hI()))); 
        }

        /// <summary>
        /// Converts screen coordinates to the control's client coordinates: if the client area's
        /// top-left sits at screen (100, 200), then screen point (150, 260) becomes (50, 60).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Point ToClientPoint(object control, System.Drawing.Point screenPoint)
        {
            return (((((Control)(control)).PointToClient(screenPoint))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAK()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.noXyntQwR6w()))); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotAL()
        {
            return (((DataServices.EBmpi97ZaGct8XywNxp.Da1ynbkVrVO()))); 
        }

        /// <summary>
        /// Takes no arguments, so the result depends only on what CustomMadeMethod reads by itself;
        /// JudgeSiteIdLanrerel below works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdSearchChatType()
        {
            return (((CustomMadeMethod.JudgeSiteId_SearchChatType_CALRILIO_AWT()))); 
        }

        /// <summary>
        /// This dialog and SetChatKindFrm each expose IsBatchSetData with no shared base type
        /// shown, so each has its own setter. Use the one that matches the form actually created,
        /// or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCalrilioAwtBatchSetData(object form, bool value)
        {
            ((CALRILIO_AWT_SetChatKindFrm)(form)).IsBatchSetData = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindBatchSetData(object form, bool value)
        {
            ((SetChatKindFrm)(form)).IsBatchSetData = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeCybedorCanInvite(object row)
        {
            return (((CustomMadeMethod.JudgeCYBEDORCanInvite(((DataRow)(row))))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdLanrerel()
        {
            return (((CustomMadeMethod.JudgeSiteId_LANREREL()))); 
        }

        /// <summary>
        /// The id is cast to string, so a numeric id must be converted by the caller; passing a
        /// boxed int throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanOperatorCreateChat(object operatorId)
        {
            return (((CustomMadeMethod.LANREREL_JudgeOperatorCanCreateChat(((string)(operatorId)))))); 
        }
    }
}
