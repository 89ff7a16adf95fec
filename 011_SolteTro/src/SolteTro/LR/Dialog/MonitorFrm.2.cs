/*
 * Fills the MonitorList list view with five categories of data rows, each under its own group,
 * then adds or removes one extra item for a further group depending on a stored filter setting.
 * LoadMonitorData first reads the five group keys and makes sure each group exists. It then passes
 * each category's row array to PopulateItems, together with that category's own index field by ref
 * and a distinct number. The first category comes from the operator chat table of the shared
 * PublicData instance. The other four each select rows from the operator table with a different
 * filter and reorder them by a code column, falling back to the selection's own order whenever a
 * row cannot be placed. RefreshMonitorList runs last and uses NodeTable to track the single item
 * it adds for its group key, so a later call can find that item and remove it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MonitorFrm : Form
    {
        /// <summary>
        /// Dữ liệu theo loại
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadMonitorData()
        {
            // Declared outside the try and shared by every category section below; each section
            // overwrites it with the code read from the current row before testing it.
            string code = null;
            try
            {
                // Local list
                string vmlEnvWrhHcd = (string)GetActiveSessionInfo();
                // The group keys are read up front. Each key names a ListView group and is also
                // handed to PopulateItems so that category's items land under that group. Each key
                // is cast to string, so a getter returning another type throws here and the outer
                // catch skips every section.
                string vmlAllUnallArcWrhHcd = (string)GetOperatorDataSet();
                string vmlOnShlWrhHcd = (string)GetGroupDataView();
                string vmlArcWrhHcd = (string)GetSiteDataSource();
                string vmlWarWrhHcd = (string)GetMonitorDataSource();

                #region Setting

                // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
                if (FindListViewGroup(GetListViewGroups(MonitorList), vmlWarWrhHcd) == null)
                {
                    // Thêm mới vào danh sách
                    AddListViewGroup(GetListViewGroups(MonitorList), vmlWarWrhHcd, vmlWarWrhHcd);
                }

                // Rows for the first category. This stays null if the chat table is missing or
                // empty or if reading it throws, and null is then passed to PopulateItems as is.
                System.Data.DataRow[] dd = null;
                try
                {
                    // The table is checked for absence and then for emptiness, so an absent or
                    // empty table is never queried and dd stays null.
                    if (GetOperatorChat(((PublicData)GetPublicDataInstance()).ods) != null
                        && CountDataCollection(GetTableRows(GetOperatorChat(((PublicData)GetPublicDataInstance()).ods))) > 0)
                    {
                        // Unlike the other four sections, these rows keep the order
                        // SelectRowsSorted returns for the two localized arguments and are not
                        // reordered by code afterwards.
                        dd = (System.Data.DataRow[])SelectRowsSorted(GetOperatorChat(((PublicData)GetPublicDataInstance()).ods),
                            GetLocalizedString(150962), GetLocalizedString(147706));
                    }
                }
                catch { }
                // Gắn giá trị dữ liệu theo loại
                PopulateItems(dd, ref SettingIndex, vmlWarWrhHcd, 5);

                #endregion

                #region Product

                // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
                if (FindListViewGroup(GetListViewGroups(MonitorList), vmlEnvWrhHcd) == null)
                {
                    // Thêm mới vào danh sách
                    AddListViewGroup(GetListViewGroups(MonitorList), vmlEnvWrhHcd, vmlEnvWrhHcd);
                }

                // ed is the raw selection for this category and ee is the array finally passed on.
                // ee either holds ed's rows rearranged by code or, on any problem, is ed itself.
                System.Data.DataRow[] ee = null;
                System.Data.DataRow[] ed = null;
                try
                {
                    try
                    {
                        // When the operator table is missing or empty, nothing below runs and ee
                        // stays null. The finally block then sets it to ed, which is also still
                        // null.
                        if (GetOperatorTable(((PublicData)GetPublicDataInstance()).ods) != null
                            && CountDataCollection(GetTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods))) > 0)
                        {
                            // Hold local list data
                            List<string> lsDt = new List<string>();
                            // Selects this category's rows using a localized filter string. Every
                            // later step works on this one array, and each following section
                            // repeats the same steps with its own filter.
                            ed = (System.Data.DataRow[])SelectTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods), GetLocalizedString(151002));

                            if (ed != null && ed.Length > 0)
                            {
                                foreach (System.Data.DataRow row in ed)
                                {
                                    // First pass collects the codes from the code column. Rows
                                    // whose code is empty are left out, so lsDt can be shorter
                                    // than ed, and the second pass detects that.
                                    code = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16166)));
                                    // Chỉ thêm mới khi tồn tại giá trị
                                    if (!IsStringEmpty(code))
                                    {
                                        lsDt.Add(code);
                                    }
                                }
                            }

                            // The list's order after SortStringList fixes the target order: a
                            // code's position in lsDt becomes its row's index in ee.
                            if (lsDt != null && CountStringList(lsDt) > 0)
                            {
                                SortStringList(lsDt);
                            }

                            if (lsDt != null && CountStringList(lsDt) > 0)
                            {
                                // Maps each code to its position in the sorted list; for a code
                                // that occurs more than once, the later position overwrites the
                                // earlier one. Example: codes B, A, C sort to A, B, C and map to
                                // A=0, B=1, C=2.
                                Dictionary<string, int> dicIndx = new Dictionary<string, int>();
                                for (int i = 0; i < CountStringList(lsDt); i++)
                                {
                                    // Add lần đầu
                                    if (!dicIndx.ContainsKey(lsDt[i]))
                                    {
                                        dicIndx.Add(lsDt[i], i);
                                    }
                                    else
                                    {
                                        // Ghi đè
                                        dicIndx[lsDt[i]] = i;
                                    }
                                }

                                // Every entry of a non-empty lsDt adds a key, so this check passes
                                // whenever the block is reached. The nested guards only mean that
                                // any empty input leaves ee null for the finally block to handle.
                                if (dicIndx != null && CountDictionaryEntries(dicIndx) > 0)
                                {
                                    if (ed != null && ed.Length > 0)
                                    {
                                        bool header = false;
                                        // New array the same length as ed. It is filled at each
                                        // row's mapped index rather than in loop order.
                                        ee = new System.Data.DataRow[ed.Length];

                                        for (int i = 0; i < ed.Length; i++)
                                        {
                                            try
                                            {
                                                // A null row, an empty code, a code missing from the
                                                // map, or an exception while reading a row each set
                                                // the flag. The flag abandons the reorder for the
                                                // whole category, not just that row.
                                                if (ed[i] == null)
                                                {
                                                    header = true;
                                                }
                                                else
                                                {
                                                    code = (string)CheckStringData(GetDataRowValue(ed[i], GetLocalizedString(16166)));
                                                    // An empty code here is a row that was left out of
                                                    // lsDt in the first pass, so it has no slot. Example
                                                    // with codes B and empty: lsDt is just B, row 0 goes
                                                    // to ee[0], then row 1 sets the flag and ee becomes
                                                    // ed.
                                                    if (IsStringEmpty(code))
                                                    {
                                                        header = true;
                                                    }
                                                    else if (!dicIndx.ContainsKey(code))
                                                    {
                                                        header = true;
                                                    }
                                                    else
                                                    {
                                                        // Places the row at its sorted position. Tracing
                                                        // codes B, A, C: row 0 (B) goes to ee[1], row 1 (A)
                                                        // to ee[0] and row 2 (C) to ee[2], giving the order
                                                        // A, B, C.
                                                        ee[dicIndx[code]] = ed[i];
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                // An exception from reading the row value or
                                                // checking the code is treated like an unplaceable
                                                // row instead of escaping to the outer catch.
                                                header = true;
                                            }

                                            // Nếu có lỗi thì gán bằng luôn
                                            if (header)
                                            {
                                                // Replaces the partly filled array with the original
                                                // selection, so PopulateItems receives either the
                                                // reordered array or ed, not a mix of the two.
                                                ee = ed;
                                                // Thoát vòng lặp
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // An exception outside the per-row try, for example during selection or
                        // sorting, also falls back to the raw selection.
                        ee = ed;
                    }
                }
                finally
                {
                    // Runs on every path and covers the cases where no reorder was attempted, such
                    // as when every code was empty and lsDt stayed empty. ee ends as a reordered
                    // array, as ed, or as null only when ed is null.
                    if (ee == null)
                    {
                        ee = ed;
                    }
                }

                // Gắn giá trị vào danh sách
                PopulateItems(ee, ref ProductIndex, vmlEnvWrhHcd, 0);

                #endregion

                #region Customer

                // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
                if (FindListViewGroup(GetListViewGroups(MonitorList), vmlAllUnallArcWrhHcd) == null)
                {
                    // Thêm mới vào danh sách
                    AddListViewGroup(GetListViewGroups(MonitorList), vmlAllUnallArcWrhHcd, vmlAllUnallArcWrhHcd);
                }

                // Same scheme as the previous section: cc2f9 is the raw selection and cc is the
                // array passed on, either reordered by code or the selection itself.
                System.Data.DataRow[] cc = null;
                System.Data.DataRow[] cc2f9 = null;
                try
                {
                    try
                    {
                        if (GetOperatorTable(((PublicData)GetPublicDataInstance()).ods) != null
                            && CountDataCollection(GetTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods))) > 0)
                        {
                            // Array list hold data
                            List<string> lsCD = new List<string>();
                            // Only the filter string differs from the previous section; the code
                            // column read from each row is the same.
                            cc2f9 = (System.Data.DataRow[])SelectTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods), GetLocalizedString(151042));

                            if (cc2f9 != null && cc2f9.Length > 0)
                            {
                                foreach (System.Data.DataRow row in cc2f9)
                                {
                                    // Rows with an empty code are skipped here, which later forces
                                    // the fallback to cc2f9 when the second pass meets them.
                                    code = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16166)));
                                    // Chỉ thêm mới khi tồn tại giá trị
                                    if (!IsStringEmpty(code))
                                    {
                                        lsCD.Add(code);
                                    }
                                }
                            }

                            if (lsCD != null && CountStringList(lsCD) > 0)
                            {
                                SortStringList(lsCD);
                            }

                            if (lsCD != null && CountStringList(lsCD) > 0)
                            {
                                // The map keeps the last sorted index for each code and is rebuilt
                                // from scratch for this category.
                                Dictionary<string, int> dicIndx = new Dictionary<string, int>();
                                for (int i = 0; i < CountStringList(lsCD); i++)
                                {
                                    // Add lần đầu
                                    if (!dicIndx.ContainsKey(lsCD[i]))
                                    {
                                        dicIndx.Add(lsCD[i], i);
                                    }
                                    else
                                    {
                                        // Ghi đè
                                        dicIndx[lsCD[i]] = i;
                                    }
                                }

                                if (dicIndx != null && CountDictionaryEntries(dicIndx) > 0)
                                {
                                    if (cc2f9 != null && cc2f9.Length > 0)
                                    {
                                        bool kjqD = false;
                                        // Built at the selection's full length. A row that cannot
                                        // be placed sets kjqD, and this array is then dropped in
                                        // favour of cc2f9.
                                        cc = new System.Data.DataRow[cc2f9.Length];

                                        for (int i = 0; i < cc2f9.Length; i++)
                                        {
                                            try
                                            {
                                                if (cc2f9[i] == null)
                                                {
                                                    kjqD = true;
                                                }
                                                else
                                                {
                                                    code = (string)CheckStringData(GetDataRowValue(cc2f9[i], GetLocalizedString(16166)));
                                                    if (IsStringEmpty(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else if (!dicIndx.ContainsKey(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else
                                                    {
                                                        // The row goes to the slot given by its code's
                                                        // sorted position, not to slot i.
                                                        cc[dicIndx[code]] = cc2f9[i];
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                kjqD = true;
                                            }

                                            // Nếu có lỗi thì gán bằng luôn
                                            if (kjqD)
                                            {
                                                // Fallback to selection order. Together with the
                                                // catch and finally below, cc is never left null
                                                // while cc2f9 holds rows.
                                                cc = cc2f9;
                                                // Thoát vòng lặp
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Failures in selection, code reading or sorting outside the per-row try
                        // also fall back to the raw rows.
                        cc = cc2f9;
                    }
                }
                finally
                {
                    // Covers the paths that never built cc, for example when no row had a
                    // non-empty code.
                    if (cc == null)
                    {
                        cc = cc2f9;
                    }
                }

                // Gán giá trị vào danh sách
                PopulateItems(cc, ref CustomerIndex, vmlAllUnallArcWrhHcd, 1);

                #endregion

                #region Order

                // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
                if (FindListViewGroup(GetListViewGroups(MonitorList), vmlOnShlWrhHcd) == null)
                {
                    // Thêm mới vào danh sách
                    AddListViewGroup(GetListViewGroups(MonitorList), vmlOnShlWrhHcd, vmlOnShlWrhHcd);
                }

                // Third table-based category, with the same scheme and its own filter: cc2f92 is
                // the selection and ccf is the array passed on.
                System.Data.DataRow[] ccf = null;
                System.Data.DataRow[] cc2f92 = null;
                try
                {
                    try
                    {
                        if (GetOperatorTable(((PublicData)GetPublicDataInstance()).ods) != null
                            && CountDataCollection(GetTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods))) > 0)
                        {
                            // Array list hold data
                            List<string> ls5C = new List<string>();
                            // Only the localized filter changes here; the codes come from the same
                            // column as in the other sections.
                            cc2f92 = (System.Data.DataRow[])SelectTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods), GetLocalizedString(151060));

                            if (cc2f92 != null && cc2f92.Length > 0)
                            {
                                foreach (System.Data.DataRow row in cc2f92)
                                {
                                    code = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16166)));
                                    // Chỉ thêm mới khi tồn tại giá trị
                                    if (!IsStringEmpty(code))
                                    {
                                        ls5C.Add(code);
                                    }
                                }
                            }

                            if (ls5C != null && CountStringList(ls5C) > 0)
                            {
                                SortStringList(ls5C);
                            }

                            if (ls5C != null && CountStringList(ls5C) > 0)
                            {
                                // Sorted position per code, with a repeated code keeping its last
                                // index, exactly as in the sections above.
                                Dictionary<string, int> dicIndx = new Dictionary<string, int>();
                                for (int i = 0; i < CountStringList(ls5C); i++)
                                {
                                    // Add lần đầu
                                    if (!dicIndx.ContainsKey(ls5C[i]))
                                    {
                                        dicIndx.Add(ls5C[i], i);
                                    }
                                    else
                                    {
                                        // Ghi đè
                                        dicIndx[ls5C[i]] = i;
                                    }
                                }

                                if (dicIndx != null && CountDictionaryEntries(dicIndx) > 0)
                                {
                                    if (cc2f92 != null && cc2f92.Length > 0)
                                    {
                                        bool kjqD = false;
                                        // Same length as the selection, filled at mapped indexes;
                                        // any unplaceable row sets kjqD and the selection is used
                                        // as is.
                                        ccf = new System.Data.DataRow[cc2f92.Length];

                                        for (int i = 0; i < cc2f92.Length; i++)
                                        {
                                            try
                                            {
                                                if (cc2f92[i] == null)
                                                {
                                                    kjqD = true;
                                                }
                                                else
                                                {
                                                    code = (string)CheckStringData(GetDataRowValue(cc2f92[i], GetLocalizedString(16166)));
                                                    if (IsStringEmpty(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else if (!dicIndx.ContainsKey(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else
                                                    {
                                                        // Slot comes from the sorted order, so rows appear
                                                        // by code rather than in selection order.
                                                        ccf[dicIndx[code]] = cc2f92[i];
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                kjqD = true;
                                            }

                                            // Nếu có lỗi thì gán bằng luôn
                                            if (kjqD)
                                            {
                                                // Abandons the partial array so the category is
                                                // shown in selection order instead.
                                                ccf = cc2f92;
                                                // Thoát vòng lặp
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        ccf = cc2f92;
                    }
                }
                finally
                {
                    // Ensures ccf falls back to the selection whenever the reorder was skipped, so
                    // ccf is null only when cc2f92 is null.
                    if (ccf == null)
                    {
                        ccf = cc2f92;
                    }
                }

                // Gán giá trị vào danh sách
                PopulateItems(ccf, ref OrderIndex, vmlOnShlWrhHcd, 2);

                #endregion

                #region Invoice

                // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
                if (FindListViewGroup(GetListViewGroups(MonitorList), vmlArcWrhHcd) == null)
                {
                    // Thêm mới vào danh sách
                    AddListViewGroup(GetListViewGroups(MonitorList), vmlArcWrhHcd, vmlArcWrhHcd);
                }

                // Last category, handled with the same scheme again; djc is what PopulateItems
                // receives for it.
                System.Data.DataRow[] djc = null;
                System.Data.DataRow[] cc2f93 = null;
                try
                {
                    try
                    {
                        if (GetOperatorTable(((PublicData)GetPublicDataInstance()).ods) != null
                            && CountDataCollection(GetTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods))) > 0)
                        {
                            // Array list hold data
                            List<string> lsCD = new List<string>();
                            // Selection for this category with its own localized filter; the rest
                            // of the section reads from this array.
                            cc2f93 = (System.Data.DataRow[])SelectTableRows(GetOperatorTable(((PublicData)GetPublicDataInstance()).ods), GetLocalizedString(151078));

                            if (cc2f93 != null && cc2f93.Length > 0)
                            {
                                foreach (System.Data.DataRow row in cc2f93)
                                {
                                    code = (string)CheckStringData(GetDataRowValue(row, GetLocalizedString(16166)));
                                    // Chỉ thêm mới khi tồn tại giá trị
                                    if (!IsStringEmpty(code))
                                    {
                                        lsCD.Add(code);
                                    }
                                }
                            }

                            if (lsCD != null && CountStringList(lsCD) > 0)
                            {
                                SortStringList(lsCD);
                            }

                            if (lsCD != null && CountStringList(lsCD) > 0)
                            {
                                Dictionary<string, int> dicIndx = new Dictionary<string, int>();
                                for (int i = 0; i < CountStringList(lsCD); i++)
                                {
                                    // Add lần đầu
                                    if (!dicIndx.ContainsKey(lsCD[i]))
                                    {
                                        dicIndx.Add(lsCD[i], i);
                                    }
                                    else
                                    {
                                        // Ghi đè
                                        dicIndx[lsCD[i]] = i;
                                    }
                                }

                                if (dicIndx != null && CountDictionaryEntries(dicIndx) > 0)
                                {
                                    if (cc2f93 != null && cc2f93.Length > 0)
                                    {
                                        bool kjqD = false;
                                        // Filled by code position; kjqD turns true on the first
                                        // row that cannot be placed.
                                        djc = new System.Data.DataRow[cc2f93.Length];

                                        for (int i = 0; i < cc2f93.Length; i++)
                                        {
                                            try
                                            {
                                                if (cc2f93[i] == null)
                                                {
                                                    kjqD = true;
                                                }
                                                else
                                                {
                                                    code = (string)CheckStringData(GetDataRowValue(cc2f93[i], GetLocalizedString(16166)));
                                                    if (IsStringEmpty(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else if (!dicIndx.ContainsKey(code))
                                                    {
                                                        kjqD = true;
                                                    }
                                                    else
                                                    {
                                                        // Same placement rule: sorted position of the code,
                                                        // not the loop index.
                                                        djc[dicIndx[code]] = cc2f93[i];
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                kjqD = true;
                                            }

                                            // Nếu có lỗi thì gán bằng luôn
                                            if (kjqD)
                                            {
                                                // The first unplaceable row ends the loop and the
                                                // raw selection is used.
                                                djc = cc2f93;
                                                // Thoát vòng lặp
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        djc = cc2f93;
                    }
                }
                finally
                {
                    // Falls back to the selection when no reorder array was built, so djc is null
                    // only when cc2f93 is null.
                    if (djc == null)
                    {
                        djc = cc2f93;
                    }
                }

                // Gán giá trị vào danh sách
                PopulateItems(djc, ref InvoiceIndex, vmlArcWrhHcd, 3);

                #endregion

                // Runs only after all five categories are populated. If an exception escapes any
                // section first, the outer catch skips this call along with the remaining
                // sections.
                RefreshMonitorList();
            }
            catch (Exception ex)
            {
                // Errors from the key getters, group setup or PopulateItems are logged here and
                // not rethrown, and categories already populated stay in the list.
                LogException(ex);
            }
        }

        /// <summary>
        /// Adds or removes one item under the group named by the cached key, chosen by whether a
        /// filter setting split on '|' has any entries. NodeTable stores the item under that key so
        /// a later call can remove the same instance, and the presence check keeps repeated calls
        /// from adding it twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMonitorList()
        {
            // The same cached key serves as the group name, the group header and the NodeTable
            // key.
            string groupKey = (string)GetCachedDataItems();
            // Empty entries are dropped, so a setting of "||" gives zero entries and "a|b" gives
            // two. Only the resulting length decides the branch; the entries' contents are never
            // read.
            string[] strArrSplit = (string[])SplitByOptions(ReadMonitorFilterSetting(GetSettingsDefault()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            ListViewItem listView;

            // With any filter entry present, the tracked item is taken out of the list and
            // NodeTable is cleared before returning, and nothing is added.
            if (strArrSplit.Length != 0)
            {
                if (HashtableHasItem(NodeTable, groupKey))
                {
                    // Removal needs the item from NodeTable, so the HashtableHasItem check guards
                    // the lookup when no item was added before.
                    RemoveListViewItem(GetListViewItems(MonitorList), (ListViewItem)GetHashtableValue(NodeTable, groupKey));
                }
                // Clears NodeTable entirely, not just this key, so any other entries it held are
                // also forgotten.
                ClearHashtable(NodeTable);
                return;
            }

            // Kiểm tra xem laọ tin đã tồn tại ở danh sách hay chưa
            if (FindListViewGroup(GetListViewGroups(MonitorList), groupKey) == null)
            {
                // Thêm mới vào danh sách
                AddListViewGroup(GetListViewGroups(MonitorList), groupKey, groupKey);
            }

            // Adding only when the key is absent keeps a single item for this key across repeated
            // calls.
            if (!HashtableHasItem(NodeTable, groupKey))
            {
                // The group is looked up again after being ensured above, so the new item is
                // created inside that group.
                listView = new ListViewItem((ListViewGroup)FindListViewGroup(GetListViewGroups(MonitorList), groupKey));
                // The item is recorded in NodeTable before it joins the list, so the removal
                // branch can later retrieve this same instance.
                AddHashtableEntry(NodeTable, groupKey, listView);
                AddListViewItem(GetListViewItems(MonitorList), listView);
            }
        }
    }
}
