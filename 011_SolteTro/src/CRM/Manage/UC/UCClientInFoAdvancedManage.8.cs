/*
 * Backs the advanced client-information screen: a grid click or the search buttons start a lookup,
 * and a background worker loads one page of clients from the cache database. The worker hands each
 * client to a UI callback and then runs a completion callback, marshalling to the UI thread when
 * needed. The paging object holds the shared state (page index, page size, row and page totals),
 * which the worker reads and updates before it fetches rows. Most of the rest is one-line static
 * helpers that cast an untyped object to a WinForms type and set one property or make one call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using WeiXin.Models;
using System.ComponentModel;

namespace CRM.Manage.UC {
    public partial class UCClientInFoAdvancedManage : UCEditBase {
        /// <summary>
        /// Uses the first cell's value as the client id and runs a keyword search for it. IsBusy is
        /// raised before the search starts.
        /// </summary>
        private void OnClientGridCellClick(object sender, DataGridViewCellEventArgs e) {
            // RowIndex is -1 for a click on the column header, so header clicks start nothing.
            if (e.RowIndex < 0) return;
            if (clientGrid.Rows[e.RowIndex].Cells[0].Value == null) return;
            IsBusy = true;
            string id = clientGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
            SearchByKeyword(id);
        }
        /// <summary>
        /// Picks the action from the clicked button's Name, compared with two resource strings. A
        /// sender that is not a Button, or a name matching neither string, does nothing.
        /// </summary>
        private void OnSearchClick2(object sender, EventArgs e) {
            if ((sender is Button) == false) return;
            string buttonName = (sender as Button).Name;
            if (buttonName == null) return;
            if (buttonName == (string)GetResourceString(188822)) {
                // The reset button returns straight away, so it never changes the page or calls
                // ResetState.
                ResetFilters();
                return;
            }
            if (buttonName == (string)GetResourceString(188892)) {
                // A new search always goes back to page 1 before the state is reset.
                SetPageIndex(paging, 1);
                ResetState();
            }
        }
        /// <summary>
        /// Runs on the worker thread. The row total must be stored before the page total, because
        /// CalculatePageTotal reads it back through GetRowTotal. The fetch takes a zero-based page
        /// index, so the one-based index is reduced by one. Any exception is written to the debug
        /// log and goes no further, so the completed handler still runs.
        /// </summary>
        private void LoadClientsInBackground(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                pageClients = new List<ClientInFo>();
                // The using block disposes the cache context once the page is read; the clients
                // are used after that, outside it.
                using (var dbContext = (SQLiteCRMDbContext)GetCacheDbContext()) {
                    SetPagingRowTotal(paging, GetClientInFoCount(dbContext.ClientInFoModel, caption));
                    SetPageTotal(paging, CalculatePageTotal(dbContext, GetPageSize(paging), GetRowTotal(paging)));
                    pageClients = dbContext.ClientInFoModel.Get(caption, GetPageIndex(paging) - 1, GetPageSize(paging));
                }
                // Row numbers continue across pages: with page size 20 on page 3 this starts at
                // 40, so the first client shown is row 41.
                currentPage = GetPageSize(paging) * (GetPageIndex(paging) - 1);
                foreach (var client in pageClients) {
                    // clientInFos is only appended to here, so each loaded page adds to whatever
                    // it already holds.
                    clientInFos.Add(client);
                    currentPage++;
                    SetClientRowIndex(client, currentPage);
                    // Invoke blocks until the UI thread has run callSite, so clients reach the UI
                    // one by one and in fetch order.
                    if (InvokeRequired) {
                        Invoke(callSite, new object[] { client });
                    } else {
                        callSite(client);
                    }
                }
                // completionSite runs only after every client has been passed on, and it is
                // skipped if anything above threw.
                if (InvokeRequired) {
                    Invoke(completionSite);
                } else {
                    completionSite();
                }
            } catch (Exception ex) {
                LogDebugMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Refreshes the paging buttons. If the panel holds any control, it focuses the first one
        /// and enables export, so an empty result leaves export as it was.
        /// </summary>
        private void OnLoadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            try {
                UpdatePagingButtons();
                if (ClientPanel.Controls.Count > 0) {
                    ClientPanel.Controls[0].Focus();
                    exportButton.Enabled = true;
                }
            } catch (Exception ex) {
                LogDebugMessage(ex.ToString());
            } finally {
                loadButton.Text = "搜索";
                loadButton.Enabled = true;
                UseWaitCursor = false;
            }
        }
        private void OnLoadProgress(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
        }
        /// <summary>
        /// From here on, a helper given an argument of the wrong type throws InvalidCastException.
        /// The color getters take no argument and just return a fixed Color.
        /// </summary>
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();
        /// <summary>
        /// Asks the metadata resolver for the type handle that belongs to the token;
        /// GetTypeFromHandle turns that handle into a Type.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) {
            return Type.GetTypeFromHandle(a);
        }
        /// <summary>
        /// Same effect as SuspendLayoutPass below.
        /// </summary>
        internal static void SuspendControl(object a) => ((Control)a).SuspendLayout();
        internal static object GetSplitPanel1(object a) => ((SplitContainer)a).Panel1;
        internal static object GetSplitPanel2(object a) => ((SplitContainer)a).Panel2;
        internal static void BeginComponentInit(object a) => ((ISupportInitialize)a).BeginInit();
        internal static void SuspendLayoutPass(object a) => ((Control)a).SuspendLayout();
        internal static void SetToolStripGripStyle(object a, ToolStripGripStyle b) => ((ToolStrip)a).GripStyle = b;
        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;
        /// <summary>
        /// b must really be a ToolStripItem array, or an array of a derived item type; a plain
        /// object[] fails the cast even if it holds tool strip items.
        /// </summary>
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
        internal static void SetControlLocation(object a, Point b) => ((Control)a).Location = b;
        /// <summary>
        /// The id picks out a resource string; callers use it as text (the filter pane's SQL among them).
        /// </summary>
        internal static string GetResourceString(int id) {
            return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }
        internal static void SetControlName2(object a, object b) => ((Control)a).Name = (string)b;
        internal static void SetControlSize(object a, Size b) => ((Control)a).Size = b;
        internal static void SetControlTabIndex(object a, int b) => ((Control)a).TabIndex = b;
        internal static void SetControlText(object a, object b) => ((Control)a).Text = (string)b;
        /// <summary>
        /// ResourceManager.GetObject returns null for a missing key, and that null passes through
        /// to whatever receives the value, such as an item's Image.
        /// </summary>
        internal static object GetResourceObject(object a, object b) => ((ResourceManager)a).GetObject((string)b);
        internal static void SetToolStripItemImage(object a, object b) => ((ToolStripItem)a).Image = (Image)b;
        internal static void SetToolStripItemImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;
        internal static Color GetMagentaColor() => Color.Magenta;
        internal static void SetToolStripItemImageTransparentColor(object a, Color b) => ((ToolStripItem)a).ImageTransparentColor = b;
        internal static void SetToolStripItemMargin(object a, Padding b) => ((ToolStripItem)a).Margin = b;
        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;
        internal static void SetToolStripItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;
        internal static void SetToolStripItemText(object a, object b) => ((ToolStripItem)a).Text = (string)b;
        internal static void SetSplitContainerDock(object a, DockStyle b) => ((SplitContainer)a).Dock = b;
        internal static void SetSplitFixedPanel(object a, FixedPanel b) => ((SplitContainer)a).FixedPanel = b;
        internal static void SetSplitOrientation(object a, Orientation b) => ((SplitContainer)a).Orientation = b;
        internal static object GetControls2(object a) => ((Control)a).Controls;
        /// <summary>
        /// Adding a control reparents it into this collection, removing it from any parent it had
        /// before.
        /// </summary>
        internal static void AddControlToCollection(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        internal static void SetSplitPanel1MinSize(object a, int b) => ((SplitContainer)a).Panel1MinSize = b;
        /// <summary>
        /// WinForms checks SplitterDistance against the container's size and panel minimum sizes,
        /// so when it is set relative to Panel1MinSize and docking can matter.
        /// </summary>
        internal static void SetSplitterDistance(object a, int b) => ((SplitContainer)a).SplitterDistance = b;
        internal static void SetSplitterWidth(object a, int b) => ((SplitContainer)a).SplitterWidth = b;
        internal static Color GetTransparentColor() => Color.Transparent;
        internal static void SetControlBackColor(object a, Color b) => ((Control)a).BackColor = b;
        internal static void SetControlBackgroundImage(object a, object b) => ((Control)a).BackgroundImage = (Image)b;
        internal static void SetPanelBorderStyle(object a, BorderStyle b) => ((Panel)a).BorderStyle = b;
        internal static void SetControlDock(object a, DockStyle b) => ((Control)a).Dock = b;
        internal static void SetSplitBorderStyle(object a, BorderStyle b) => ((SplitContainer)a).BorderStyle = b;
        internal static void SetAutoScroll(object a, bool b) => ((ScrollableControl)a).AutoScroll = b;
        internal static void SetButtonImageAlign(object a, ContentAlignment b) => ((ButtonBase)a).ImageAlign = b;
        internal static void SetButtonImageIndex(object a, int b) => ((ButtonBase)a).ImageIndex = b;
        internal static void SetButtonImageList(object a, object b) => ((ButtonBase)a).ImageList = (ImageList)b;
        internal static void SetButtonUseVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;
        /// <summary>
        /// Setting ImageStream loads the stored images into the list; SetImageKeyName indexes into
        /// them, so it works only after this.
        /// </summary>
        internal static void SetImageListStreamer(object a, object b) => ((ImageList)a).ImageStream = (ImageListStreamer)b;
        internal static void SetImageListTransparentColor(object a, Color b) => ((ImageList)a).TransparentColor = b;
        internal static object GetImageListImages(object a) => ((ImageList)a).Images;
        /// <summary>
        /// The index must already exist in the image collection.
        /// </summary>
        internal static void SetImageKeyName(object a, int b, object c) => ((ImageList.ImageCollection)a).SetKeyName(b, (string)c);
        internal static void SetGroupBoxTabStop(object a, bool b) => ((GroupBox)a).TabStop = b;
        internal static void SetControlAutoSize(object a, bool b) => ((Control)a).AutoSize = b;
        internal static void SetButtonTextImageRelation(object a, TextImageRelation b) => ((ButtonBase)a).TextImageRelation = b;
        internal static void SetRadioChecked(object a, bool b) => ((RadioButton)a).Checked = b;
        internal static void SetRadioTabStop(object a, bool b) => ((RadioButton)a).TabStop = b;
        internal static void SetButtonImage(object a, object b) => ((ButtonBase)a).Image = (Image)b;
        internal static void SetDateTimeCustomFormat(object a, object b) => ((DateTimePicker)a).CustomFormat = (string)b;
        internal static void SetDateTimeFormat(object a, DateTimePickerFormat b) => ((DateTimePicker)a).Format = b;
        internal static void SetComboDropDownStyle(object a, ComboBoxStyle b) => ((ComboBox)a).DropDownStyle = b;
        internal static void SetListFormattingEnabled(object a, bool b) => ((ListControl)a).FormattingEnabled = b;
        internal static object GetComboItems2(object a) => ((ComboBox)a).Items;
        /// <summary>
        /// b must be an actual object[]; its items are appended after any the combo box already
        /// has.
        /// </summary>
        internal static void AddComboItems(object a, object b) => ((ComboBox.ObjectCollection)a).AddRange((object[])b);
        internal static void SetControlMinimumSize(object a, Size b) => ((Control)a).MinimumSize = b;
        /// <summary>
        /// These grid switches turn off the user's adding rows, deleting rows and reordering
        /// columns when passed false.
        /// </summary>
        internal static void SetGridAllowAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;
        internal static void SetGridAllowDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;
        internal static void SetGridAllowColumnReorder(object a, bool b) => ((DataGridView)a).AllowUserToOrderColumns = b;
        internal static Color GetSilverColor() => Color.Silver;
        /// <summary>
        /// Cell style helpers set background, text and selection colors on a DataGridViewCellStyle,
        /// not on the grid itself.
        /// </summary>
        internal static void SetCellStyleBackColor(object a, Color b) => ((DataGridViewCellStyle)a).BackColor = b;
        internal static Color GetBlackColor() => Color.Black;
        internal static void SetCellStyleForeColor(object a, Color b) => ((DataGridViewCellStyle)a).ForeColor = b;
        internal static Color GetDodgerBlueColor() => Color.DodgerBlue;
        internal static void SetCellStyleSelectionBackColor(object a, Color b) => ((DataGridViewCellStyle)a).SelectionBackColor = b;
    }
}
