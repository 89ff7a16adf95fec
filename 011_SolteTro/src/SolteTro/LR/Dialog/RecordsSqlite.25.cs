/*
 * Static helpers that take untyped object arguments, cast them to concrete WinForms,
 * BackgroundWorker or application types, and then set one property, add one event handler, read
 * one value or call one layout method. Setup code can configure the form's controls through these
 * calls without naming their types. Each helper is one cast and one member access. If an argument
 * is of the wrong type, the cast throws InvalidCastException. A null target throws
 * NullReferenceException when its member is reached. Event helpers use +=, so calling one twice
 * with the same delegate makes that handler run twice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Models;
using CRM.Manage;
using CRM.Manage.UC;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        #region 26
        /// <summary>
        /// With false, the browser keeps the document it first loaded and does not follow links or
        /// later navigations.
        /// </summary>
        internal static void SetAllowNavigation(object a, bool b) => 
            ((System.Windows.Forms.WebBrowser)a).AllowNavigation = b;
        /// <summary>
        /// With true, dropping a file onto the browser makes it navigate to that file.
        /// </summary>
        internal static void SetAllowWebBrowserDrop(object a, bool b) => 
            ((System.Windows.Forms.WebBrowser)a).AllowWebBrowserDrop = b;

        /// <summary>
        /// A null b casts to null and clears any assigned menu.
        /// </summary>
        internal static void SetContextMenuStrip(object a, object b) => 
            ((System.Windows.Forms.Control)a).ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)b;
        /// <summary>
        /// The target must be a MyWebBrowser, not just any WebBrowser, and b must be a
        /// MyWebBrowser.CheckBlockEnter delegate.
        /// </summary>
        internal static void SetFnCheckBlockEnter(object a, object b) => 
            ((SolteTro.LR.Dialog.MyWebBrowser)a).FnCheckBlockEnter = (SolteTro.LR.Dialog.MyWebBrowser.CheckBlockEnter)b;
        /// <summary>
        /// With false, the browser's own right-click menu is suppressed, which leaves room for a
        /// menu set through SetContextMenuStrip.
        /// </summary>
        internal static void SetIsWebBrowserContextMenuEnabled(object a, bool b) => 
            ((System.Windows.Forms.WebBrowser)a).IsWebBrowserContextMenuEnabled = b;

        internal static void SetMinimumSize(object a, System.Drawing.Size b) => 
            ((System.Windows.Forms.Control)a).MinimumSize = b;
        /// <summary>
        /// With true, the browser does not show dialogs for script errors in the loaded page.
        /// </summary>
        internal static void SetScriptErrorsSuppressed(object a, bool b) => 
            ((System.Windows.Forms.WebBrowser)a).ScriptErrorsSuppressed = b;
        /// <summary>
        /// DocumentCompleted can fire more than once for one page when the page contains frames, so
        /// the handler may run several times.
        /// </summary>
        internal static void AddDocumentCompleted(object a, object b) => 
            ((System.Windows.Forms.WebBrowser)a).
                DocumentCompleted += (System.Windows.Forms.
                    WebBrowserDocumentCompletedEventHandler)b;
        /// <summary>
        /// Array covariance lets a ToolStripMenuItem[] pass the cast to ToolStripItem[]. A List of
        /// items fails the cast. The collection for a can come from GetDropDownItems.
        /// </summary>
        internal static void AddToolStripItemRange(object a, object b) => 
            ((System.Windows.Forms.ToolStripItemCollection)a).AddRange((System.Windows.Forms.ToolStripItem[])b);
        /// <summary>
        /// The handler receives CancelEventArgs, and setting Cancel keeps the drop-down from
        /// opening.
        /// </summary>
        internal static void AddOpening(object a, object b) => 
            ((System.Windows.Forms.ToolStripDropDown)a).
                Opening += (System.ComponentModel.
                    CancelEventHandler)b;
        internal static void SetToolStripItemName(object a, object b) => 
            ((System.Windows.Forms.ToolStripItem)a).Name = (string)b;
        /// <summary>
        /// The colour comes from the current system theme, so it can differ between machines.
        /// </summary>
        internal static System.Drawing.Color GetButtonFaceColor() => 
            System.Drawing.SystemColors.ButtonFace;
        internal static void SetHistoryReplayId(object a, int value) => 
            ((SolteTro.LR.Dialog.HistoryReplay)a).ID = value;
        internal static System.Drawing.Color GetTransparentColor() => 
            System.Drawing.Color.Transparent;
        internal static System.Drawing.Color GetWhiteSmokeColor() => 
            System.Drawing.Color.WhiteSmoke;


        #region 我的补码 名称映射

        /// <summary>
        /// CacheDoTaskManage
        /// </summary>
        internal static void SetCacheDoTaskManage(System.Object a, System.Object b) => 
            ((CRM.Manage.UC.UCClientInFoMainPage)a).CacheDoTaskManage = (ClientDoTaskManage)b;

        /// <summary>
        /// CurrentClientInFo
        /// </summary>
        internal static void SetCurrentClientInFo(System.Object a, System.Object b) =>
            ((CRM.Manage.UC.UCClientInFoMainPage)a).CurrentClientInFo = (ClientInFo)b;

        /// <summary>
        /// CurrentOperationType
        /// </summary>
        internal static void SetCurrentOperationType(System.Object a, CRM.Models.DataOperationType value) =>
            ((CRM.Manage.UC.UCClientInFoMainPage)a).CurrentOperationType = value;

        /// <summary>
        /// CurrentTaskConfig
        /// </summary>
        internal static void SetCurrentTaskConfig(System.Object a, System.Object b) =>
           ((CRM.Manage.UC.UCClientInFoMainPage)a).CurrentTaskConfig = (CRM.Models.TaskConfig)b;

        /// <summary>
        /// The alpha is fixed at 255. For example, (240, 240, 240) gives an opaque light grey. Any
        /// component outside 0–255 throws ArgumentException.
        /// </summary>
        internal static System.Drawing.Color ColorFromRgb(int a, int b, int c) =>
            System.Drawing.Color.FromArgb(a, b, c);

        /// <summary>
        /// The cast requires b to be exactly Historyfeydj.OnEditGongjiHandler. A delegate of
        /// another type with the same signature fails the cast. The same rule holds for the three
        /// helpers that follow.
        /// </summary>
        internal static void AddOnEditGongJj(System.Object a, System.Object b) =>
           ((SolteTro.LR.feydj.Historyfeydj)a).OnEditGongJj += (SolteTro.LR.feydj.Historyfeydj.OnEditGongjiHandler)b;
        internal static void AddOnGongJj(System.Object a, System.Object b) =>
           ((SolteTro.LR.feydj.Historyfeydj)a).OnGongJj += (SolteTro.LR.feydj.Historyfeydj.OnGongJjHandler)b;
        internal static void AddOnSetRules(System.Object a, System.Object b) =>
            ((SolteTro.LR.feydj.Historyfeydj)a).OnSetRules += (SolteTro.LR.feydj.Historyfeydj.OnSetRulesHandler)b;
        internal static void AddOnQuxiao(System.Object a, System.Object b) =>
            ((SolteTro.LR.feydj.Historyfeydj)a).OnQuxiao += (SolteTro.LR.feydj.Historyfeydj.OnQuxiaoHandler)b;

        #endregion

        /// <summary>
        /// This must be true before the worker calls ReportProgress, or that call throws
        /// InvalidOperationException.
        /// </summary>
        internal static void SetWorkerReportsProgress(object a, bool b) => 
            ((System.ComponentModel.BackgroundWorker)a).WorkerReportsProgress = b;
        /// <summary>
        /// This must be true before CancelAsync is called, or that call throws
        /// InvalidOperationException.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object a, bool b) => 
            ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;
        /// <summary>
        /// DoWork runs on a thread-pool thread, so the handler must not touch controls directly.
        /// </summary>
        internal static void AddDoWork(object a, object b) => 
            ((System.ComponentModel.BackgroundWorker)a).
                DoWork += (System.ComponentModel.
                    DoWorkEventHandler)b;
        /// <summary>
        /// When the worker was started from the UI thread, this handler runs back on that thread,
        /// so it may update controls.
        /// </summary>
        internal static void AddRunWorkerCompleted(object a, object b) => 
            ((System.ComponentModel.BackgroundWorker)a).
                RunWorkerCompleted += (System.ComponentModel.
                    RunWorkerCompletedEventHandler)b;
        internal static void AddProgressChanged(object a, object b) => 
            ((System.ComponentModel.BackgroundWorker)a).
                ProgressChanged += (System.ComponentModel.
                    ProgressChangedEventHandler)b;
        /// <summary>
        /// The interval is in milliseconds and must be greater than zero, or an
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        internal static void SetTimerInterval(object a, int b) => 
            ((System.Windows.Forms.Timer)a).Interval = b;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread.
        /// </summary>
        internal static void AddTimerTick(object a, object b) => 
            ((System.Windows.Forms.Timer)a).
                Tick += (System.EventHandler)b;
        internal static void SetSizingGrip(object a, bool b) => 
            ((System.Windows.Forms.StatusStrip)a).SizingGrip = b;
        /// <summary>
        /// A label with Spring set takes up whatever width the other status-strip items leave.
        /// </summary>
        internal static void SetSpring(object a, bool b) => 
            ((System.Windows.Forms.ToolStripStatusLabel)a).Spring = b;
        /// <summary>
        /// Each PerformStep adds Step to Value. For example, a Step of 10 fills a 0–100 bar in ten
        /// steps.
        /// </summary>
        internal static void SetProgressBarStep(object a, int b) => 
            ((System.Windows.Forms.ToolStripProgressBar)a).Step = b;
        internal static void SetDisplayStyle(object a, System.Windows.Forms.ToolStripItemDisplayStyle b) => 
            ((System.Windows.Forms.ToolStripItem)a).DisplayStyle = b;
        /// <summary>
        /// The collection is returned as object so that it can be passed as the first argument of
        /// AddToolStripItemRange.
        /// </summary>
        internal static object GetDropDownItems(object a) => 
            ((System.Windows.Forms.ToolStripDropDownItem)a).DropDownItems;
        internal static void SetGripStyle(object a, System.Windows.Forms.ToolStripGripStyle b) => 
            ((System.Windows.Forms.ToolStrip)a).GripStyle = b;
        internal static void SetComboBoxDropDownStyle(object a, System.Windows.Forms.ComboBoxStyle b) => 
            ((System.Windows.Forms.ToolStripComboBox)a).DropDownStyle = b;
        /// <summary>
        /// The target must be a drop-down item, such as a menu or split button. SetOwnerItem sets
        /// the reverse link from the drop-down to its item.
        /// </summary>
        internal static void SetDropDown(object a, object b) => 
            ((System.Windows.Forms.ToolStripDropDownItem)a).DropDown = (System.Windows.Forms.ToolStripDropDown)b;
        internal static void SetOwnerItem(object a, object b) => 
            ((System.Windows.Forms.ToolStripDropDown)a).OwnerItem = (System.Windows.Forms.ToolStripItem)b;
        /// <summary>
        /// Setting Cancel in a Validating handler keeps focus on the hosted control, and Validated
        /// is then not raised.
        /// </summary>
        internal static void AddValidating(object a, object b) => 
            ((System.Windows.Forms.ToolStripControlHost)a).
                Validating += (System.ComponentModel.
                    CancelEventHandler)b;
        internal static void AddValidated(object a, object b) => 
            ((System.Windows.Forms.ToolStripControlHost)a).
                Validated += (System.EventHandler)b;
        internal static void AddTextChanged(object a, object b) => 
            ((System.Windows.Forms.ToolStripItem)a).
                TextChanged += (System.EventHandler)b;
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) => 
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        internal static object GetControls(object a) => 
            ((System.Windows.Forms.Control)a).Controls;
        /// <summary>
        /// With true, the form gets key events before the focused control, so a KeyDown handler on
        /// the form sees the keys first.
        /// </summary>
        internal static void SetKeyPreview(object a, bool b) => 
            ((System.Windows.Forms.Form)a).KeyPreview = b;
        internal static void SetControlName(object a, object b) => 
            ((System.Windows.Forms.Control)a).Name = (string)b;
        internal static void SetWindowState(object a, System.Windows.Forms.FormWindowState b) => 
            ((System.Windows.Forms.Form)a).WindowState = b;
        internal static void AddLoad(object a, object b) => 
            ((System.Windows.Forms.Form)a).
                Load += (System.EventHandler)b;
        /// <summary>
        /// Setting Cancel in the FormClosingEventArgs keeps the form open.
        /// </summary>
        internal static void AddFormClosing(object a, object b) => 
            ((System.Windows.Forms.Form)a).
                FormClosing += (System.Windows.Forms.
                    FormClosingEventHandler)b;
        internal static void AddKeyDown(object a, object b) => 
            ((System.Windows.Forms.Control)a).
                KeyDown += (System.Windows.Forms.
                    KeyEventHandler)b;
        /// <summary>
        /// This must pair with an earlier SuspendLayout on the same control. With true, pending
        /// layout is applied at once.
        /// </summary>
        internal static void ResumeControlLayout(object a, bool b) => 
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        /// <summary>
        /// This must follow a matching BeginInit on the same component, because it ends the batch
        /// of property changes that BeginInit opened.
        /// </summary>
        internal static void EndInitialize(object a) => 
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        internal static void PerformControlLayout(object a) => 
            ((System.Windows.Forms.Control)a).PerformLayout();
        /// <summary>
        /// This makes the same ResumeLayout call as ResumeControlLayout. It is kept under a
        /// separate name for the form itself.
        /// </summary>
        internal static void ResumeFormLayout(object a, bool b) => 
                    ((System.Windows.Forms.Control)a).ResumeLayout(b);


        private delegate void SetTextCallback(string text);
        /// <summary>
        /// This forces layout on the form and its children after the form's layout has been
        /// resumed.
        /// </summary>
        internal static void PerformFormLayout(object a) => 
                    ((System.Windows.Forms.Control)a).PerformLayout();
        #endregion
    }
}
