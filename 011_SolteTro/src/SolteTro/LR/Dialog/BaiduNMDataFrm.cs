/*
 * Hosts a dialog that lists product, coupon or diarybook records in ResultsGrid and narrows them
 * either by typed query text or through a separate query dialog. On load it binds the filter combo
 * box to PublicData.BaiduNMDataInfo, remembers the first entry's value and then calls UpdateLVS.
 * ReloadGridFromFilter and OpenQueryDialog both branch on SelectedKind and take the matching
 * in-memory list (ProductSource, CouponSource or DiarySource). They turn that list into a
 * DataTable, reorder its columns with ResetDataTableColumnsSort and bind the result to the grid.
 * Around each search they set the cursor and status text to a busy state, restore them afterwards
 * and refresh InitLVTips after rebinding.
 */
namespace SolteTro.LR.Dialog
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    #endregion
    public partial class BaiduNMDataFrm : System.Windows.Forms.Form
    {
        #region private void OnFormLoad(object sender, EventArgs e)
        /// <summary>
        /// Prepares the controls when the form loads. The mode box starts at its first entry, and
        /// the filter box is bound to PublicData.BaiduNMDataInfo, showing each item's Key and
        /// yielding its Value. Any exception is reported in a message box. IsReady is set in
        /// finally, so it becomes true whether or not loading succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormLoad(Object sender, EventArgs e)
        {
            try
            {
                #region Load Data

                ModeComboBox.SelectedIndex = 0;

                // The data source is assigned before the null check below, so a null
                // BaiduNMDataInfo leaves the box unbound and the else branch handles the rest.
                FilterComboBox.DataSource = PublicData.BaiduNMDataInfo;
                FilterComboBox.DisplayMember = "Key";
                FilterComboBox.ValueMember = "Value";

                if (PublicData.BaiduNMDataInfo != null && PublicData.BaiduNMDataInfo.Count > 0)
                {
                    // With at least one entry, the first entry is selected and its Value, as a
                    // string, becomes SelectedFilterText.
                    FilterComboBox.SelectedIndex = 0;
                    SelectedFilterText = FilterComboBox.SelectedValue.ToString();

                    // Example: a list with exactly one entry keeps that entry selected but
                    // disables the box, because there is nothing else to pick. With two or more
                    // entries the box stays enabled.
                    if (PublicData.BaiduNMDataInfo.Count <= 1)
                    {
                        FilterComboBox.Enabled = false;
                    }
                }
                else
                {
                    // For a null or empty list the box is disabled with no selection, and
                    // SelectedFilterText is cleared to an empty string.
                    FilterComboBox.Enabled = false;
                    FilterComboBox.SelectedIndex = -1;
                    SelectedFilterText = String.Empty;
                }

                // Called last, after SelectedFilterText has its final value for this load.
                UpdateLVS();

                #endregion
            }
            catch (Exception ex) { NewCustomMessageBox.ShowMessageBox("获取数据库列表错误" + ex.ToString()); }
            finally { IsReady = true; }
        }
        #endregion
        #region private void ReloadGridFromFilter(object sender, EventArgs e)
        /// <summary>
        /// Rebuilds ResultsGrid from the in-memory source of the current kind, narrowed by the text
        /// in queryTextBox. It works in two passes. First a table built from empty lists is bound,
        /// so the old results leave the grid while the search runs. Then the filtered table
        /// replaces it. Errors are reported in a message box. The busy state is undone in finally,
        /// and any failure there is swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReloadGridFromFilter(Object sender, EventArgs e)
        {
            try
            {
                #region Init

                // These lists start empty, so the tables built from them in the first pass hold no
                // source records.
                List<BaiduNM_ProductData> productList = new List<BaiduNM_ProductData>();
                List<BaiduNM_CouponData> couponList = new List<BaiduNM_CouponData>();
                List<BaiduNM_DiaryBookData> diaryList = new List<BaiduNM_DiaryBookData>();

                // SetCursor(false) and this status text mark the form as busy; the finally block
                // reverses both.
                SetCursor(false);
                StaticMessage("正在查询 请稍后...");

                DataTable table = new DataTable();
                if (SelectedKind == "product")
                {
                    table = CheckData.ListToDataTable(productList);
                }
                else if (SelectedKind == "coupons")
                {
                    table = CheckData.ListToDataTable(couponList);
                }
                else if (SelectedKind == "diarybook")
                {
                    table = CheckData.ListToDataTable(diaryList);
                }
                else
                {
                    // An unrecognised SelectedKind leaves table null, which is still passed to
                    // ResetDataTableColumnsSort and bound to the grid.
                    table = null;
                }
                table = ResetDataTableColumnsSort(table);

                ResultsGrid.DataSource = table;
                InitLVTips();

                // Selection is cleared after the rebind, so nothing stays selected from the
                // previous result set.
                ClearLVSelected();

                #endregion

                #region 普通搜索

                FilterSearch filter = new FilterSearch();
                // The query text goes through CheckData.Trim before it is tested or matched.
                filter.queryText = CheckData.Trim(queryTextBox.Text);

                if (SelectedKind == "product")
                {
                    // When CheckData.IsNull holds for the trimmed text, the whole ProductSource
                    // list is shown. Otherwise List.FindAll keeps only the items for which
                    // filter.MatchesProduct returns true. The coupon and diarybook branches follow
                    // the same pattern with their own match methods.
                    if (CheckData.IsNull(filter.queryText)) { productList = ProductSource; }
                    else { productList = ProductSource.FindAll(filter.MatchesProduct); }

                    table = CheckData.ListToDataTable(productList);
                }
                else if (SelectedKind == "coupons")
                {
                    if (CheckData.IsNull(filter.queryText)) { couponList = CouponSource; }
                    else { couponList = CouponSource.FindAll(filter.MatchesCoupon); }

                    table = CheckData.ListToDataTable(couponList);
                }
                else if (SelectedKind == "diarybook")
                {
                    if (CheckData.IsNull(filter.queryText)) { diaryList = DiarySource; }
                    else { diaryList = DiarySource.FindAll(filter.MatchesDiary); }

                    table = CheckData.ListToDataTable(diaryList);
                }

                // For an unrecognised kind none of the branches above ran, so the table from the
                // first pass is reordered and bound again.
                table = ResetDataTableColumnsSort(table);

                ResultsGrid.DataSource = table;

                #endregion
            }
            catch (Exception ex) { NewCustomMessageBox.ShowMessageBox("查询失败" + ex.ToString()); }
            finally
            {
                // Restoring the busy state has its own try, so a failure here cannot escape the
                // finally block.
                try
                {
                    SetCursor(true);
                    StaticMessage("就绪");
                    HideAnimation();
                    InitLVTips();
                }
                catch { }
            }
        }
        #endregion
        #region private void OpenQueryDialog(object sender, EventArgs e)
        /// <summary>
        /// Opens a query dialog for the current SelectedKind. If the user confirms with OK, it
        /// filters the in-memory source with the filter expression the dialog returns. The product
        /// and diarybook dialogs also receive itemInfoList and report SearchText and GroupText; the
        /// coupon dialog reports only FilterText. Any other kind shows a warning and returns
        /// without opening a dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenQueryDialog(Object sender, EventArgs e)
        {
            try
            {
                #region 查询Product数据

                if (SelectedKind == "product")
                {
                    BaiduNMProductQuery productQuery = new BaiduNMProductQuery();
                    productQuery.CopyPublicDataInfo(this);
                    productQuery.ListItemTypeInfo = itemInfoList;

                    // IsDisposed is checked first because ShowDialog throws on a disposed form.
                    if (!productQuery.IsDisposed)
                    {
                        DialogResult productResult = productQuery.ShowDialog();

                        if (productResult == DialogResult.OK)
                        {
                            try
                            {
                                // SearchText is stored in the queryResultText field, while
                                // GroupText is the expression actually used to select rows.
                                queryResultText = productQuery.SearchText;
                                String productGroupText = productQuery.GroupText;

                                SetCursor(false);
                                StaticMessage("正在查询 请稍后...");
                                ClearLVSelected();

                                // The animation appears only for a non-empty SearchText, but
                                // HideAnimation runs in finally either way.
                                if (!CheckData.IsNull(queryResultText)) { ShowAnimation(); }

                                #region 筛选并加载数据
                                // Filtering happens only when ProductSource has records and
                                // GroupText is not empty. Otherwise the grid keeps its current
                                // contents and only the busy state is reset.
                                if (ProductSource != null && ProductSource.Count > 0 && !CheckData.IsNull(productGroupText))
                                {
                                    DataTable productTable = new DataTable();
                                    try
                                    {
                                        List<BaiduNM_ProductData> matchedProducts = null;
                                        DataTable productSourceTable = CheckData.ListToDataTable(ProductSource);

                                        if (productSourceTable != null && productSourceTable.Rows != null && productSourceTable.Rows.Count > 0)
                                        {
                                            // GroupText is used as a DataTable.Select filter
                                            // expression over the columns built from
                                            // BaiduNM_ProductData, so any column names it uses
                                            // must exist in that table. For example, a column
                                            // compared with a constant keeps just the rows where
                                            // the comparison is true. A malformed expression
                                            // throws here and lands in the catch below.
                                            DataRow[] productRows = productSourceTable.Select(productGroupText);

                                            if (productRows != null)
                                            {
                                                // The selected rows are turned back into
                                                // BaiduNM_ProductData objects and then into a new
                                                // table, so the grid receives a table of matched
                                                // items only.
                                                matchedProducts = CheckData.RowsToList<BaiduNM_ProductData>(productRows);
                                            }
                                        }

                                        // An empty source table skips Select and leaves
                                        // matchedProducts null. That is replaced by an empty list,
                                        // so a table is still built.
                                        if (matchedProducts == null)
                                        {
                                            matchedProducts = new List<BaiduNM_ProductData>();
                                        }

                                        productTable = CheckData.ListToDataTable(matchedProducts);

                                        productTable = ResetDataTableColumnsSort(productTable);
                                    }
                                    catch
                                    {
                                        // Any error while building the table, such as an invalid
                                        // expression, binds an empty DataTable instead of showing
                                        // a message.
                                        productTable = new DataTable();
                                    }
                                    finally
                                    {
                                        // Binding happens in finally, so the grid is updated on
                                        // both success and failure.
                                        ResultsGrid.DataSource = productTable;

                                        InitLVTips();
                                    }
                                }
                                #endregion
                            }
                            catch { }
                            finally
                            {
                                // Runs whether or not OK led to a search, so a confirmed dialog
                                // always ends with the normal cursor and the ready status.
                                SetCursor(true);
                                StaticMessage("就绪");
                                HideAnimation();
                            }
                        }
                    }
                }
                #endregion
                #region 查询Coupon数据
                else if (SelectedKind == "coupons")
                {
                    BaiduNMCouponQuery couponQuery = new BaiduNMCouponQuery();
                    couponQuery.CopyPublicDataInfo(this);

                    if (!couponQuery.IsDisposed)
                    {
                        DialogResult couponResult = couponQuery.ShowDialog();

                        if (couponResult == DialogResult.OK)
                        {
                            // The coupon dialog reports only a filter expression. queryResultText
                            // is left unchanged and no animation is shown.
                            String couponFilterText = couponQuery.FilterText;

                            #region 筛选并加载数据
                            // Here the busy state is set only inside this check, so when the check
                            // fails nothing on the form changes.
                            if (CouponSource != null && CouponSource.Count > 0 && !CheckData.IsNull(couponFilterText))
                            {
                                DataTable couponTable = new DataTable();
                                try
                                {
                                    SetCursor(false);
                                    StaticMessage("正在查询 请稍后...");
                                    ClearLVSelected();

                                    List<BaiduNM_CouponData> matchedCoupons = null;
                                    DataTable couponSourceTable = CheckData.ListToDataTable(CouponSource);

                                    if (couponSourceTable != null && couponSourceTable.Rows != null && couponSourceTable.Rows.Count > 0)
                                    {
                                        // FilterText is applied as a DataTable.Select expression
                                        // over the coupon table's columns, and rows that do not
                                        // match are dropped.
                                        DataRow[] couponRows = couponSourceTable.Select(couponFilterText);

                                        if (couponRows != null)
                                        {
                                            matchedCoupons = CheckData.RowsToList<BaiduNM_CouponData>(couponRows);
                                        }
                                    }

                                    if (matchedCoupons == null)
                                    {
                                        matchedCoupons = new List<BaiduNM_CouponData>();
                                    }

                                    couponTable = CheckData.ListToDataTable(matchedCoupons);

                                    couponTable = ResetDataTableColumnsSort(couponTable);
                                }
                                catch
                                {
                                    couponTable = new DataTable();
                                }
                                finally
                                {
                                    // Besides binding the result, this finally restores the cursor
                                    // and status and refreshes the tips, because this branch has
                                    // no outer finally of its own.
                                    ResultsGrid.DataSource = couponTable;

                                    SetCursor(true);
                                    StaticMessage("就绪");
                                    HideAnimation();
                                    InitLVTips();
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion
                #region 查询Diary数据
                else if (SelectedKind == "diarybook")
                {
                    // Follows the product branch with BaiduNMAnLiQuery and DiarySource: SearchText
                    // goes to queryResultText and GroupText drives the row selection.
                    BaiduNMAnLiQuery diaryQuery = new BaiduNMAnLiQuery();
                    diaryQuery.CopyPublicDataInfo(this);
                    diaryQuery.ListItemTypeInfo = itemInfoList;

                    if (!diaryQuery.IsDisposed)
                    {
                        DialogResult diaryResult = diaryQuery.ShowDialog();

                        if (diaryResult == DialogResult.OK)
                        {
                            try
                            {
                                queryResultText = diaryQuery.SearchText;
                                String diaryGroupText = diaryQuery.GroupText;

                                SetCursor(false);
                                StaticMessage("正在查询 请稍后...");
                                ClearLVSelected();

                                if (!CheckData.IsNull(queryResultText)) { ShowAnimation(); }

                                #region 筛选并加载数据
                                // Without diary records or a GroupText, the grid is left as it
                                // was.
                                if (DiarySource != null && DiarySource.Count > 0 && !CheckData.IsNull(diaryGroupText))
                                {
                                    DataTable diaryTable = new DataTable();
                                    try
                                    {
                                        List<BaiduNM_DiaryBookData> matchedDiaries = null;
                                        DataTable diarySourceTable = CheckData.ListToDataTable(DiarySource);

                                        if (diarySourceTable != null && diarySourceTable.Rows != null && diarySourceTable.Rows.Count > 0)
                                        {
                                            DataRow[] diaryRows = diarySourceTable.Select(diaryGroupText);

                                            if (diaryRows != null)
                                            {
                                                matchedDiaries = CheckData.RowsToList<BaiduNM_DiaryBookData>(diaryRows);
                                            }
                                        }

                                        if (matchedDiaries == null)
                                        {
                                            matchedDiaries = new List<BaiduNM_DiaryBookData>();
                                        }

                                        diaryTable = CheckData.ListToDataTable(matchedDiaries);

                                        diaryTable = ResetDataTableColumnsSort(diaryTable);
                                    }
                                    catch
                                    {
                                        // On failure the grid is bound to an empty table.
                                        diaryTable = new DataTable();
                                    }
                                    finally
                                    {
                                        ResultsGrid.DataSource = diaryTable;

                                        InitLVTips();
                                    }
                                }
                                #endregion
                            }
                            catch { }
                            finally
                            {
                                SetCursor(true);
                                StaticMessage("就绪");
                                HideAnimation();
                            }
                        }
                    }
                }
                #endregion
                #region 查询无效数据
                else
                {
                    // Reached for any SelectedKind other than the three handled kinds. The warning
                    // is modal to this form.
                    MessageBox.Show(this, "要查询的Key不合法", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                #endregion
            }
            catch (Exception ex) { NewCustomMessageBox.ShowMessageBox("查询失败" + ex.ToString()); }
        }
        #endregion
        #region private void CancelDialog(object sender, EventArgs e)
        /// <summary>
        /// Closes the dialog with DialogResult.Cancel, so a caller that opened it with ShowDialog
        /// receives Cancel. Errors while closing are reported in a message box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CancelDialog(Object sender, EventArgs e)
        {
            try { this.DialogResult = DialogResult.Cancel; this.Close(); }
            catch (Exception ex) { NewCustomMessageBox.ShowMessageBox("取消错误" + ex.ToString()); }
        }
        #endregion
    }
}
