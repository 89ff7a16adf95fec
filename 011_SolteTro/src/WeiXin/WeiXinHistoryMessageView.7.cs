/*
 * Handles the history-message form's events and supplies static helpers, most of which cast an
 * object argument to a WinForms type and set or read a single property. Sync progress arrives
 * through OnSyncProgressChanged, which caps the percentage and shows any status text, and through
 * OnSyncCompleted, which restores the cursor and reports an error or success. Picking an account
 * in FilterComboBox stores its code and name before the QR codes and groups are reloaded. Pressing
 * Enter in the search box, the refresh events and picking an account from a menu each lead to
 * RefreshSession. Closing the form detaches it from WeiXinAPI.SyncWeiXinHistoryManage and then
 * stops the history sync.
 */
namespace WeiXin
{
    using SolteTro.LR.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WeiXin.Common;
    using WeiXin.Models;

    public partial class WeiXinHistoryMessageView : Form
    {
        /// <summary>
        /// Runs for each progress report from the sync worker. The status label changes only when
        /// the report carries a user state, and the state's ToString text becomes the label text,
        /// so a report without one keeps the previous text on screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSyncProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values above 100 are capped before reaching the bar, so a report of 130 shows as
            // 100, while 45 passes through as 45.
            SetToolStripProgressBarValue(this.ProgressBar, (GetProgressPercentage(e) > 100) ? 100 : GetProgressPercentage(e));
            if (GetProgressUserState(e) == null)
            {
                return;
            }
            SetItemText(this.statusLabel, GetProgressUserState(e).ToString());
        }

        /// <summary>
        /// Runs when the background sync finishes. The wait cursor is cleared first, before any
        /// early return, so it is reset for a cancelled, failed or successful run alike. A
        /// cancelled run returns without a message. An error shows the exception's message and
        /// returns, which leaves the progress bar and status label visible. Only a run that ends
        /// without error shows the completion message, hides both items and restores the default
        /// cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetUseWaitCursor(this, false);
            try
            {
                if (IsCancelled(e))
                {
                    return;
                }
                if (GetAsyncError(e) != null)
                {
                    ShowMessageBox(GetExceptionMessage(GetAsyncError(e)));
                    return;
                }
                ShowMessageBox(GetResourceString(102644));
                SetToolStripItemVisible(this.ProgressBar, false);
                SetToolStripItemVisible(this.statusLabel, false);
                SetControlCursor(this, GetDefaultCursor());
            }
            catch (Exception exception)
            {
                // An exception thrown while the result is being reported is written to the debug
                // log after a resource-string prefix, so it does not leave the completion handler.
                LogDebugMessage(ConcatStrings(GetResourceString(59008), exception.ToString()));
            }
        }

        /// <summary>
        /// Dispatches clicks on drop-down items by the clicked item's Name. One resource-string
        /// name runs ExportHistoryReport and another runs ExportHistoryData. A null name, or one
        /// that matches neither, does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string itemName = (string)GetToolStripItemName(GetClickedItem(e));
            if (itemName == null)
            {
                return;
            }
            if (IsStringEqualExact(itemName, GetResourceString(548036)))
            {
                ExportHistoryReport();
                return;
            }
            if (IsStringEqualExact(itemName, GetResourceString(548084)))
            {
                ExportHistoryData();
            }
        }

        /// <summary>
        /// Only the Enter key triggers a session refresh, and every other key is ignored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (GetKeyCode(e) != Keys.Enter)
            {
                return;
            }
            this.RefreshSession();
        }

        /// <summary>
        /// Reacts to a new selection in FilterComboBox and does nothing unless the selected item is
        /// a WeiXinGlobal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSessionTypeChanged(object sender, EventArgs e)
        {
            if (GetComboSelectedItem(this.FilterComboBox) == null || !(GetComboSelectedItem(this.FilterComboBox) is WeiXinGlobal))
            {
                return;
            }
            WeiXinGlobal global = GetComboSelectedItem(this.FilterComboBox) as WeiXinGlobal;
            if (global == null)
            {
                return;
            }
            // The account's code and name are stored in CurrentWeiXinCode and CurrentWeiXinName
            // before LoadQrcodeList and LoadGroups are called. The search box text is cleared
            // last.
            this.CurrentWeiXinCode = (string)GetWeiXinCode(global);
            this.CurrentWeiXinName = (string)GetGlobalWeiXinName(global);
            this.LoadQrcodeList();
            this.LoadGroups();
            SetControlText(this.SearchBox, string.Empty);
        }

        /// <summary>
        /// On closing, passing null to SetHistoryView clears the form's registration with the
        /// shared sync manager. ActiveFilter and sessionTypeSet are dropped next. The history sync
        /// is stopped only after the view has been detached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SetHistoryView(WeiXinAPI.SyncWeiXinHistoryManage, null);
            this.ActiveFilter = null;
            this.sessionTypeSet = null;
            StopHistorySync(WeiXinAPI.SyncWeiXinHistoryManage);
        }

        /// <summary>
        /// Each tick of the startup timer calls LoadClients.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStartupTick(object sender, EventArgs e)
        {
            this.LoadClients();
        }

        /// <summary>
        /// Calls RefreshSession directly, as OnSessionRefreshTriggered and the Enter key handler
        /// also do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSessionRefreshRequested(object sender, EventArgs e)
        {
            this.RefreshSession();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSessionRefreshTriggered(object sender, EventArgs e)
        {
            this.RefreshSession();
        }

        /// <summary>
        /// Handles a menu item whose Tag holds an account code. Senders other than a
        /// ToolStripMenuItem are ignored. The loop walks the FilterComboBox items and selects the
        /// first one whose WeiXinGlobal code matches the tag text, then refreshes the session and
        /// stops. For example, with three accounts and a tag matching the second, index 1 is
        /// selected and RefreshSession runs once. If no item matches, the selection stays as it was
        /// and nothing is refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterMenuPopulating(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }
            string code = GetItemTag(sender as ToolStripMenuItem).ToString();
            for (int i = 0; i < GetComboItemCount(GetComboItems2(this.FilterComboBox)); i++)
            {
                if (IsStringEqual(GetWeiXinCode(GetComboItemAt(GetComboItems(GetInnerComboBox(this.FilterComboBox)), i) as WeiXinGlobal), code))
                {
                    SetComboSelectedIndex(this.FilterComboBox, i);
                    this.RefreshSession();
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the search box's Tag to an empty string. The visible Text is not changed by this
        /// handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClearSearchClick(object sender, EventArgs e)
        {
            SetControlTag(this.SearchBox, string.Empty);
        }

        /// <summary>
        /// From here on, each helper casts its object arguments to the type it expects before
        /// making its single call. An argument of another type raises InvalidCastException at the
        /// cast. DisposeObject releases any IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((IDisposable) a).Dispose();
        }

        /// <summary>
        /// Passes the flag straight to the form's Dispose(bool).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object a, bool b)
        {
            ((WeiXinHistoryMessageView) a).Dispose(b);
        }

        /// <summary>
        /// AlwaysTrue and AlwaysFalse are constant predicates that ignore all state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Resolves an integer metadata token to a RuntimeTypeHandle through
        /// MetadataHandles.MetadataResolver. GetTypeFromHandle below turns such a handle into a
        /// Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a)
        {
            ((Control) a).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitPanel1(object a)
        {
            return ((SplitContainer) a).Panel1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitPanel2(object a)
        {
            return ((SplitContainer) a).Panel2;
        }

        /// <summary>
        /// BeginInit defers initialization until the matching EndInit call on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object a)
        {
            ((ISupportInitialize) a).BeginInit();
        }

        /// <summary>
        /// Has the same effect as SuspendControlLayout. Each SuspendLayout needs a matching
        /// ResumeLayout before layout runs again for that control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutForControl(object a)
        {
            ((Control) a).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGripStyle(object a, ToolStripGripStyle b)
        {
            ((ToolStrip) a).GripStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            return ((ToolStrip) a).Items;
        }

        /// <summary>
        /// AddRange expects a ToolStripItem array, so passing a plain object array fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b)
        {
            ((ToolStripItemCollection) a).AddRange((ToolStripItem[]) b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object a, Point b)
        {
            ((Control) a).Location = b;
        }

        /// <summary>
        /// Looks up a string by integer id in ResourceHost.ResourceLookup. The completion messages,
        /// log prefix and menu-item names compared in the handlers above come from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int a)
        {
            return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b)
        {
            ((Control) a).Name = (string) b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object a, Size b)
        {
            ((Control) a).Size = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object a, int b)
        {
            ((Control) a).TabIndex = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b)
        {
            ((Control) a).Text = (string) b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownStyle(object a, ComboBoxStyle b)
        {
            ((ToolStripComboBox) a).DropDownStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlatStyle(object a, FlatStyle b)
        {
            ((ToolStripComboBox) a).FlatStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object a, object b)
        {
            ((ToolStripItem) a).Name = (string) b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemPadding(object a, Padding b)
        {
            ((ToolStripItem) a).Padding = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object a, Size b)
        {
            ((ToolStripItem) a).Size = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownWidth(object a, int b)
        {
            ((ToolStripComboBox) a).DropDownWidth = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems2(object a)
        {
            return ((ToolStripComboBox) a).Items;
        }

        /// <summary>
        /// Works on ComboBox.ObjectCollection, which is the type ToolStripComboBox.Items returns,
        /// so it pairs with GetComboItems2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboItems(object a, object b)
        {
            ((ComboBox.ObjectCollection) a).AddRange((object[]) b);
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has the given name, and the null
        /// is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b)
        {
            return ((System.Resources.ResourceManager) a).GetObject((string) b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object a, object b)
        {
            ((ToolStripItem) a).Image = (Image) b;
        }

        /// <summary>
        /// Paired with SetItemImageTransparentColor, so pixels of this color in an item image are
        /// drawn as transparent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color MagentaColor()
        {
            return Color.Magenta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImageTransparentColor(object a, Color b)
        {
            ((ToolStripItem) a).ImageTransparentColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object a, object b)
        {
            ((ToolStripItem) a).Text = (string) b;
        }

        /// <summary>
        /// GetResourceOne, GetResourceTwo and GetResourceThree each return an Image from an
        /// accessor method on the Resources class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResourceOne()
        {
            return Resources.TYVH8ohXcu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResourceTwo()
        {
            return Resources.x4Fx3w3oYc();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object a, ToolStripItemDisplayStyle b)
        {
            ((ToolStripItem) a).DisplayStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object a)
        {
            return ((ToolStripDropDownItem) a).DropDownItems;
        }

        /// <summary>
        /// Adds a handler without replacing existing ones. Subscribing the same handler twice makes
        /// each click run it twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDropDownItemClicked(object a, object b)
        {
            ((ToolStripDropDownItem) a).DropDownItemClicked += (ToolStripItemClickedEventHandler) b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color WhiteColor()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object a, Color b)
        {
            ((Control) a).BackColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitDock(object a, DockStyle b)
        {
            ((SplitContainer) a).Dock = b;
        }

        /// <summary>
        /// The fixed panel keeps its size when the container is resized, and the other panel
        /// absorbs the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFixedPanel(object a, FixedPanel b)
        {
            ((SplitContainer) a).FixedPanel = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrientation(object a, Orientation b)
        {
            ((SplitContainer) a).Orientation = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a)
        {
            return ((Control) a).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b)
        {
            ((Control.ControlCollection) a).Add((Control) b);
        }

        /// <summary>
        /// WinForms throws if the distance falls outside the range allowed by the container's size
        /// and panel minimum sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object a, int b)
        {
            ((SplitContainer) a).SplitterDistance = b;
        }

        /// <summary>
        /// When true, the button background is drawn with the current visual style instead of
        /// BackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool b)
        {
            ((ButtonBase) a).UseVisualStyleBackColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object a, bool b)
        {
            ((Control) a).Visible = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetWeixinImage()
        {
            return Resources.weixin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object a, object b)
        {
            ((ButtonBase) a).Image = (Image) b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageAlign(object a, ContentAlignment b)
        {
            ((ButtonBase) a).ImageAlign = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextAlign(object a, ContentAlignment b)
        {
            ((ButtonBase) a).TextAlign = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResourceThree()
        {
            return Resources.bV5Hj3jG4M();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object a, bool b)
        {
            ((Control) a).AutoSize = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color RedColor()
        {
            return Color.Red;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object a, Color b)
        {
            ((Control) a).ForeColor = b;
        }

        /// <summary>
        /// DateTimePicker throws ArgumentOutOfRangeException for a value outside its MinDate to
        /// MaxDate range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateValue(object a, DateTime b)
        {
            ((DateTimePicker) a).Value = b;
        }

        /// <summary>
        /// The index selects an image from the label's ImageList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageIndex(object a, int b)
        {
            ((Label) a).ImageIndex = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMargin(object a, Padding b)
        {
            ((Control) a).Margin = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object a, ContentAlignment b)
        {
            ((Label) a).TextAlign = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color BlueColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderStyle(object a, BorderStyle b)
        {
            ((Panel) a).BorderStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object a, DockStyle b)
        {
            ((Control) a).Dock = b;
        }

        /// <summary>
        /// Passing false removes the blank new-row line at the bottom of the grid, so users cannot
        /// add rows from the grid itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object a, bool b)
        {
            ((DataGridView) a).AllowUserToAddRows = b;
        }
    }
}
