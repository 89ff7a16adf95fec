/*
 * Event handlers for a dialog that lets the user tick product, coupon or booking rows in a grid
 * and confirm them. The mode and filter handlers set SelectedKind or SelectedFilterText and then
 * reload the grid through faWQ42cRtWQ, but only once IsReady is true. Clicking the checkbox column
 * adds or removes the row's ID in the shared collection iG4QEEBEfok. Confirming looks up those IDs
 * in the source list for the current SelectedKind, and closes with OK only when at least one
 * record is found. Every handler catches its exceptions and logs them instead of letting them
 * escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using C1.Win.C1FlexGrid;
using System.Data;

namespace SolteTro.LR.Dialog
{
    public partial class BaiduNMDataFrm
    {
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        private void OnConfirmClicked(object sender, EventArgs e)
        {
            // The button is disabled here and re-enabled in finally, so it is restored on every
            // exit: the early returns after a warning, a successful close, or a logged exception.
            try
            {
                // 禁用确定按钮
                LoadButton.Enabled = false;

                #region 前提检查

                // 创建列表
                SelectedProducts = new List<BaiduNM_ProductData>();
                // All three result lists are rebuilt on each click, so only the list for the
                // current kind is filled and the other two stay empty instead of keeping an
                // earlier confirm's picks.
                SelectedCoupons = new List<BaiduNM_CouponData>();
                SelectedDiaries = new List<BaiduNM_DiaryBookData>();

                // 选择检查
                if (iG4QEEBEfok != null && iG4QEEBEfok.Count > 0)
                {
                    // 产品
                    if (string.Equals(SelectedKind, DiaryKind.PRODUCT))
                    {
                        // Example: IDs "A", "A", "X" where "X" is not in ProductSource give one
                        // item; the second "A" is skipped as a duplicate and "X" finds no data.
                        foreach (var dataID in iG4QEEBEfok)
                        {
                            // Empty IDs in the collection are ignored rather than looked up.
                            if (string.IsNullOrEmpty(dataID)) continue;

                            // 查找出对应id的数据
                            BaiduNM_ProductData data = ProductSource.Find(p => p.dataID.Equals(dataID));
                            // Find returns null when no source row has this ID, which can happen
                            // when the ID was ticked while the grid held other data.
                            if (data == null || string.IsNullOrEmpty(data.dataID)) continue;

                            // 已添加过则跳过
                            BaiduNM_ProductData selected = SelectedProducts.Find(p => p.dataID.Equals(dataID));
                            // Keeps each record at most once, even if the ID collection holds the
                            // same ID twice.
                            if (selected != null && !string.IsNullOrEmpty(selected.dataID)) continue;

                            // 存在则添加至列表
                            SelectedProducts.Add(data);
                        }
                    }
                    else if (string.Equals(SelectedKind, DiaryKind.BONUS))
                    {
                        // Same resolve-and-deduplicate steps as for products, against
                        // CouponSource.
                        foreach (var dataID in iG4QEEBEfok)
                        {
                            if (string.IsNullOrEmpty(dataID)) continue;

                            // 查找出对应id的数据
                            BaiduNM_CouponData data = CouponSource.Find(p => p.dataID.Equals(dataID));
                            if (data == null || string.IsNullOrEmpty(data.dataID)) continue;

                            // 已添加过则跳过
                            BaiduNM_CouponData selected = SelectedCoupons.Find(p => p.dataID.Equals(dataID));
                            if (selected != null && !string.IsNullOrEmpty(selected.dataID)) continue;

                            // 存在则添加至列表
                            SelectedCoupons.Add(data);
                        }
                    }
                    else if (string.Equals(SelectedKind, DiaryKind.BOOKING))
                    {
                        // Same steps again, against DiarySource, for booking data.
                        foreach (var dataID in iG4QEEBEfok)
                        {
                            if (string.IsNullOrEmpty(dataID)) continue;

                            // 查找出对应id的数据
                            BaiduNM_DiaryBookData data = DiarySource.Find(p => p.dataID.Equals(dataID));
                            if (data == null || string.IsNullOrEmpty(data.dataID)) continue;

                            // 已添加过则跳过
                            BaiduNM_DiaryBookData selected = SelectedDiaries.Find(p => p.dataID.Equals(dataID));
                            if (selected != null && !string.IsNullOrEmpty(selected.dataID)) continue;

                            // 存在则添加至列表
                            SelectedDiaries.Add(data);
                        }
                    }
                }

                #endregion

                #region 选中数据检查

                // A kind other than the three known ones falls to the final else and gets the same
                // "no selection" message.
                if (string.Equals(SelectedKind, DiaryKind.PRODUCT))
                {
                    // The list was just created above, so in practice the Count test decides
                    // whether to warn and return.
                    if (SelectedProducts == null || SelectedProducts.Count == 0)
                    {
                        MessageBox.Show(this, LabelX.GetString("noSelectData"), LabelX.GetString("noticeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else if (string.Equals(SelectedKind, DiaryKind.BONUS))
                {
                    if (SelectedCoupons == null || SelectedCoupons.Count == 0)
                    {
                        MessageBox.Show(this, LabelX.GetString("noSelectData"), LabelX.GetString("noticeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else if (string.Equals(SelectedKind, DiaryKind.BOOKING))
                {
                    if (SelectedDiaries == null || SelectedDiaries.Count == 0)
                    {
                        MessageBox.Show(this, LabelX.GetString("noSelectData"), LabelX.GetString("noticeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, LabelX.GetString("noSelectData"), LabelX.GetString("noticeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                #endregion

                // The dialog result is set before closing so the caller can see OK and read the
                // Selected lists afterwards.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On an exception the error is only logged; the dialog stays open and finally
                // re-enables the button.
                LYLogger.WriteLogErrorLy("BaiduNMDataFrm.btnOK_Click->" + ex.ToString());
            }
            finally
            {
                // 启用确定按钮
                LoadButton.Enabled = true;
            }
        }

        /// <summary>
        /// 行状态变化事件
        /// </summary>
        private void OnResultsRowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            try
            {
                // Row header numbers are right-aligned.
                e.Row.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                // 设置序号
                e.Row.HeaderCell.Value = string.Concat(e.Row.Index + 1);
            }
            catch (Exception ex)
            {
                LYLogger.WriteLogErrorLy("BaiduNMDataFrm.dgvOBnhLiveData_RowStateChanged->" + ex.ToString());
            }
        }

        /// <summary>
        /// 数据类型下拉列表选择变化事件
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            try
            {
                // 根据选择设置数据类型及提示文字
                switch (ModeComboBox.SelectedIndex)
                {
                    // Index 1 maps to BONUS and 2 to BOOKING; any other index, including 0 and -1
                    // for no selection, falls to PRODUCT.
                    case 1:
                        SelectedKind = DiaryKind.BONUS;
                        StatusLabel.Text = "Coupon data";
                        break;
                    case 2:
                        SelectedKind = DiaryKind.BOOKING;
                        StatusLabel.Text = "Booking data";
                        break;
                    default:
                        SelectedKind = DiaryKind.PRODUCT;
                        StatusLabel.Text = "Product data";
                        break;
                }

                // 初始化完成后重新加载数据
                if (IsReady)
                {
                    // The reload is skipped until IsReady is true, so index changes made before
                    // then only set the kind and label.
                    faWQ42cRtWQ();
                }
            }
            catch (Exception ex)
            {
                LYLogger.WriteLogErrorLy("BaiduNMDataFrm.cbxLiveName_SelectedIndexChanged->" + ex.ToString());
            }
        }


        /// <summary>
        /// 数据单元格点击事件
        /// </summary>
        private void OnResultsCellClick(object sender, DataGridViewCellEventArgs e)
        {
            bool flg;
            string curID;
            try
            {
                // 不允许点击表头
                if (e.RowIndex < 0) return;

                // 只处理选择列
                if (e.ColumnIndex != 0) return;

                // 切换checkbox的值
                flg = !Convert.ToBoolean(this.ResultsGrid.Rows[e.RowIndex].Cells[0].Value);
                // Convert.ToBoolean treats a null cell as false, so an unset checkbox becomes
                // checked on its first click.
                this.ResultsGrid.Rows[e.RowIndex].Cells[0].Value = flg;

                // ID
                curID = Convert.ToString(this.ResultsGrid.Rows[e.RowIndex].Cells[1].Value);

                // The checkbox has already been toggled at this point; a row with an empty ID only
                // changes its display and leaves the ID collection unchanged.
                if (string.IsNullOrEmpty(curID)) return;

                // 选中时
                if (flg)
                {
                    // 不存在时才进行添加
                    if (!this.iG4QEEBEfok.Contains(curID))
                    {
                        // The Contains test keeps each ID in the collection only once, however
                        // many times it is checked.
                        iG4QEEBEfok.Add(curID);
                    }
                }
                else
                {
                    // 此ID已经被选择，取消选中后需删除
                    if (iG4QEEBEfok.Contains(curID))
                    {
                        // Unchecking removes the ID, so a later confirm no longer resolves it.
                        iG4QEEBEfok.Remove(curID);
                    }
                }
            }
            catch (Exception ex)
            {
                LYLogger.WriteLogErrorLy("BaiduNMDataFrm.dgvOBnhLiveData_CellClick->" + ex.ToString());
            }
        }

        /// <summary>
        /// 筛选下拉列表选择变化事件
        /// </summary>
        private void OnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                // Before IsReady, filter changes neither store the filter text nor trigger a
                // reload.
                if (!IsReady) return;

                // 设置筛选条件
                if (FilterComboBox.SelectedIndex < 0)
                {
                    // SelectedIndex -1 means nothing is selected, which is stored as an empty
                    // filter.
                    SelectedFilterText = string.Empty;
                }
                else
                {
                    // The selected item's string form becomes the filter text used by the reload.
                    SelectedFilterText = Convert.ToString(FilterComboBox.SelectedItem);
                }

                // 重新加载数据
                faWQ42cRtWQ();
            }
            catch (Exception ex)
            {
                // A failed reload is only logged, so the grid keeps whatever it showed before.
                LYLogger.WriteLogErrorLy("BaiduNMDataFrm.OnFilterChanged->" + ex.ToString());
            }
        }
    }
}
