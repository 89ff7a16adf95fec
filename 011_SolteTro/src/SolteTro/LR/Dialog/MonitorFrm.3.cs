/*
 * Keeps the monitor form's list view in step with monitored data rows, and drives an embedded
 * browser that shows an HTML report for a chosen entry. PopulateItems adds, tags and removes
 * ListViewItems tracked in a caller-supplied Hashtable keyed by a row value. A double-click on the
 * page walks up from the element under the mouse to find an element whose id holds a category and
 * an item, builds the report for them and sets suppressAutoRefresh. While that flag is set,
 * RefreshBrowserLayout rebuilds the same report instead of reloading the page, and a click on one
 * particular anchor clears the flag again. OnDocumentCompleted wires these page handlers after
 * each load.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using mshtml;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using SolteTro.LR.Util;
using C1.Win.C1FlexGrid;
using System.Data.SqlClient;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// 实时监控窗口
	/// </summary>
	public partial class MonitorFrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Synchronises the list view with the rows for one group. The Hashtable maps each key to
        /// the ListViewItem shown for it, so it must hold every item this method has added for the
        /// group; list items not in the table are never touched.
        /// </summary>
        private void PopulateItems(DataRow[] rows, ref Hashtable items, string groupName, int imageIndex)
        {
            // No rows means nothing is monitored for this group, so every tracked item is taken
            // out of the list and the table is emptied.
            if (rows == null || rows.Length <= 0)
            {
                if (items == null || GetHashtableCount(items) <= 0)
                {
                    return;
                }
                string[] oldKeys = new string[GetHashtableCount(items)];
                CopyCollectionTo(GetHashtableKeys(items), oldKeys, 0);
                for (int j = 0; j < oldKeys.Length; j++)
                {
                    string oldKey = oldKeys[j];
                    if (ContainsListViewItem(GetListViewItems(this.MonitorList), (ListViewItem)GetHashtableValue(items, oldKey)))
                    {
                        RemoveListViewItem(GetListViewItems(this.MonitorList), (ListViewItem)GetHashtableValue(items, oldKey));
                    }
                }
                ClearHashtable(items);
                return;
            }

            // currentKeys records the accepted keys and is used below to decide which tracked
            // items are stale. Count advances only for accepted rows and null rows, because
            // continue skips the increment.
            string[] currentKeys = new string[rows.Length];
            int count = 0;
            // The monitor filter setting is a '|'-separated list of keys, and empty pieces are
            // dropped, so "a||b" yields a and b. Any row whose key is not listed is skipped.
            string[] filter = (string[])SplitByOptions(ReadMonitorFilterSetting(GetSettingsDefault()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                if (row != null)
                {
                    string key = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16166)));
                    if (System.Array.IndexOf<string>(filter, key) < 0)
                    {
                        continue;
                    }
                    // When IsSiteIdValid holds, a key also needs department rights; otherwise the
                    // row is treated like a filtered one and its item becomes stale.
                    if (IsSiteIdValid() && !IsDepartmentRightAllowed(key))
                    {
                        continue;
                    }
                    currentKeys[count] = key;
                    // Keys already in the table keep their existing item unchanged; only new keys
                    // get an item, created and added inside BeginListViewUpdate and
                    // EndListViewUpdate.
                    if (!HashtableHasKey(items, key))
                    {
                        BeginListViewUpdate(this.MonitorList);
                        ListViewItem item = new ListViewItem(key, imageIndex, (ListViewGroup)FindListViewGroup(GetListViewGroups(this.MonitorList), groupName));
                        object[] values = (object[])GetRowItemArray(row);
                        // A tag column is read only when the row has more than three values. A
                        // non-empty tag sets the item's Tag to the key, a separator string and the
                        // tag joined together.
                        if (values.Length > 3)
                        {
                            string tag = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16096)));
                            if (!IsStringEmpty(tag))
                            {
                                SetListViewItemTag(item, ConcatThreeStrings(key, GetLocalizedString(45788), tag));
                            }
                        }
                        AddHashtableEntry(items, key, item);
                        AddListViewItem(GetListViewItems(this.MonitorList), item);
                        EndListViewUpdate(this.MonitorList);
                    }
                }
                count++;
            }

            if (items == null || GetHashtableCount(items) <= 0)
            {
                return;
            }
            // Keys are copied to an array so that entries can be removed from the table inside the
            // loop without altering the collection being enumerated.
            string[] keys = new string[GetHashtableCount(items)];
            CopyCollectionTo(GetHashtableKeys(items), keys, 0);
            if (keys.Length <= 0)
            {
                return;
            }
            for (int x = 0; x < keys.Length; x++)
            {
                string oldKey = keys[x];
                // Any tracked key absent from currentKeys was not accepted on this pass, so its
                // item leaves both the list and the table.
                if (System.Array.IndexOf<string>(currentKeys, oldKey) >= 0)
                {
                    continue;
                }
                if (ContainsListViewItem(GetListViewItems(this.MonitorList), (ListViewItem)GetHashtableValue(items, oldKey)))
                {
                    RemoveListViewItem(GetListViewItems(this.MonitorList), (ListViewItem)GetHashtableValue(items, oldKey));
                }
                RemoveHashtableEntry(items, oldKey);
            }
        }

        private void OnBrowserIdle(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes whichever view the browser panel holds. When a double-click has pinned a
        /// selection, the report is rebuilt for the pending item and category; otherwise the page
        /// is reloaded. When the panel holds the list view, LoadMonitorData runs instead.
        /// </summary>
        private void RefreshBrowserLayout(object sender, System.EventArgs e)
        {
            if (ContainsControl(GetControls(this.browserPanel), this.documentView) && this.suppressAutoRefresh)
            {
                BuildHtmlReport(this.pendingItem, this.pendingCategory);
            }
            if (ContainsControl(GetControls(this.browserPanel), this.documentView) && !this.suppressAutoRefresh)
            {
                ReloadDocumentView();
            }
            if (!ContainsControl(GetControls(this.browserPanel), this.MonitorList))
            {
                return;
            }
            LoadMonitorData();
        }

        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A non-null Tag on the browser holds HTML that replaces the body content once the
            // page has loaded.
            if (GetControlTag(this.documentView) != null)
            {
                SetElementInnerHtml(GetDocumentBody(GetBrowserDocument(this.documentView)), GetControlTag(this.documentView).ToString());
            }
            // The click handler is detached before it is attached, so repeated document loads
            // leave a single subscription.
            RemoveElementClickHandler(GetDocumentBody(GetBrowserDocument(this.documentView)), new HtmlElementEventHandler(this.OnPageClick));
            AddElementClickHandler(GetDocumentBody(GetBrowserDocument(this.documentView)), new HtmlElementEventHandler(this.OnPageClick));
            AddElementDoubleClickHandler(GetDocumentBody(GetBrowserDocument(this.documentView)), new HtmlElementEventHandler(this.OnPageLinkClicked));
        }

        /// <summary>
        /// Handles a double-click on the page by finding the report target under the mouse.
        /// </summary>
        private void OnPageLinkClicked(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (AreElementsEqual(GetDocumentBody(GetBrowserDocument(this.documentView)), null))
                {
                    return;
                }
                // X comes from the first read of the mouse position and Y from the second. The
                // screen point is then mapped into browser client coordinates for hit-testing.
                System.Drawing.Point mousePoint = GetMouseScreenPosition();
                int mouseX = mousePoint.X;
                mousePoint = GetMouseScreenPosition();
                System.Drawing.Point screenPoint = new Point(mouseX, mousePoint.Y);
                System.Drawing.Point clientPoint = ConvertToClientPoint(this.documentView, screenPoint);
                HtmlElement element = (HtmlElement)GetElementAtPoint(GetBrowserDocument(this.documentView), clientPoint);
                // The walk up the parent chain ends at a null element, at an element whose tag
                // matches the stop tag name, or after 50 levels.
                int depth = 0;
                while (AreElementsDifferent(element, null)
                    && CompareStringsIgnoreCase(GetLocalizedString(151110), GetElementTagName(element), true) != 0
                    && depth < 50)
                {
                    if (CompareStringsIgnoreCase(GetLocalizedString(151096), GetElementTagName(element), true) == 0
                        && GetElementId(element) != null)
                    {
                        // The id must split on '_' into exactly two non-empty parts. "X_Y" sets
                        // category X and item Y, while "X_Y_Z" is ignored; in either case the walk
                        // stops at the first matching element.
                        string[] parts = (string[])SplitByOptions(GetElementId(element), new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 2)
                        {
                            this.pendingCategory = parts[0];
                            this.pendingItem = parts[1];
                            BuildHtmlReport(this.pendingItem, this.pendingCategory);
                            // Setting the flag makes RefreshBrowserLayout rebuild this report
                            // instead of reloading the page.
                            this.suppressAutoRefresh = true;
                        }
                        break;
                    }
                    element = (HtmlElement)GetElementParent(element);
                    depth++;
                }
                SetEventReturnValue(e, true);
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, so a bad page element cannot escape
                // the event handler.
                LogMessage(ConcatStrings(GetLocalizedString(151122), ex.ToString()));
            }
        }

        private void OnPageClick(object sender, HtmlElementEventArgs e)
        {
            if (AreElementsEqual(GetDocumentBody(GetBrowserDocument(this.documentView)), null))
            {
                return;
            }
            mshtml.IHTMLDocument2 document2 = GetDomDocument(GetBrowserDocument(this.documentView)) as mshtml.IHTMLDocument2;
            // Only an anchor that is the document's active element is handled; any other click
            // passes true and returns.
            mshtml.IHTMLAnchorElement anchor = GetActiveElement(document2) as mshtml.IHTMLAnchorElement;
            if (anchor == null)
            {
                SetEventReturnValue(e, true);
                return;
            }
            if (AreStringsDifferent(GetAnchorHref(anchor), GetLocalizedString(105030)))
            {
                IsCustomFlagSet(GetAnchorHref(anchor));
            }
            // A click on the anchor with this particular name returns the view to normal refresh.
            // The flag is cleared, then SecondButton is clicked when documentUrl equals a given
            // string, and the page is reloaded otherwise.
            if (CompareStringsIgnoreCase(GetLocalizedString(151182), GetAnchorName(anchor), true) == 0)
            {
                this.suppressAutoRefresh = false;
                if (!IsStringEmpty(this.documentUrl) && CompareStrings(GetLocalizedString(36514), this.documentUrl) == 0)
                {
                    PerformToolStripClick(this.SecondButton);
                }
                else
                {
                    ReloadDocumentView();
                }
            }
            // Anchor clicks end by passing false, unlike the non-anchor path, which passes true.
            SetEventReturnValue(e, false);
        }
	}
}
