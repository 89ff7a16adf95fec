/*
 * Handles the operator list, colour checks and saving for the distribute-settings dialog. ItemList
 * shows values of the OpeName column of operatorsData.sauA, and each entry is mapped back to its
 * row through Rows.Find on that text. SortNo holds each row's order: positive values are assigned
 * orders, and zero or negative values count as unset. Saving first writes options into
 * resourceTable and renumbers SortNo, then serializes the data set and hands it to the background
 * worker. Closing waits until that worker is no longer busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SolteTro.LR;
using System.Data;
using SolteTro.LR.DS;
namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm : Form
    {
        private const string OrderColumn = "SortNo";
        private const string DisplayColumn = "OpeName";
        /// <summary>
        /// The escaped search text goes between these two strings to form a contains match, so
        /// "abc" becomes OpeName LIKE '%abc%'.
        /// </summary>
        private const string FilterPrefix = "OpeName LIKE '%";
        private const string FilterSuffix = "%'";
        private const string ListSortOrder = "SortNo";
        private const string TrueText = "1";
        private const string FalseText = "0";
        private const string ModeKey = "Mode";
        private const string ColorsKey = "Colors";
        private const string FirstOptionKey = "Option1";
        private const string ThirdOptionKey = "Option3";
        private const string ColorSeparator = ",";
        private const string SavingName = "Saving";
        private const string SaveErrorPrefix = "SetDistributeFrm::SaveDistributeSettings -- ";

        /// <summary>
        /// 選択した項目を一つ下へ移動し、順番を振り直す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DistributeRows(object sender, EventArgs e)
        {
            int index = ItemList.SelectedIndex;
            // Nothing moves when there is no selection (-1) or the last item is selected: with 5
            // items, index 4 is greater than 3 and returns.
            if (index < 0 || index > ItemList.Items.Count - 2)
            {
                return;
            }

            // Swaps the selected item with the one below it, and the selection follows the item so
            // repeated clicks keep moving it down.
            object current = ItemList.Items[index];
            object next = ItemList.Items[index + 1];
            ItemList.Items[index + 1] = current;
            ItemList.Items[index] = next;
            ItemList.SelectedIndex = index + 1;

            // 順番が未設定の行に負の番号を振る
            int order = -1;
            for (int i = 0; i < ItemList.Items.Count; i++)
            {
                // Rows.Find searches the table's primary key using the displayed text, so the
                // listed text must equal the key; unmatched entries are skipped.
                DataRow row = operatorsData.sauA.Rows.Find(ItemList.Items[i].ToString());
                if (row == null)
                {
                    continue;
                }

                // Rows with a positive SortNo keep their value here; only unset rows are
                // renumbered -1, -2, … from the top of the list.
                if (Convert.ToInt32(row[OrderColumn]) > 0)
                {
                    continue;
                }

                row[OrderColumn] = order;
                order--;
            }
        }

        /// <summary>
        /// チェックをすべてつける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllItems(object sender, EventArgs e)
        {
            for (int index = 0; index < ColorCheckList.Items.Count; index++)
            {
                ColorCheckList.SetItemChecked(index, true);
            }
        }

        /// <summary>
        /// チェックをすべて外す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearAllItems(object sender, EventArgs e)
        {
            for (int index = 0; index < ColorCheckList.Items.Count; index++)
            {
                ColorCheckList.SetItemChecked(index, false);
            }
        }

        /// <summary>
        /// バックグランド処理の終了を待ってから閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunWorkerSafely(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync only requests a stop; the loop then pumps messages with DoEvents so
                // the worker's completion can be processed, and the form closes once IsBusy is
                // false.
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }

                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }

                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 設定を保存する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveDistributeSettings(object sender, EventArgs e)
        {
            try
            {
                // When IsAllSelected is false, only Mode and, if SecondOptionCheck is visible,
                // Option1 are written; Colors and Option3 keep their previous values.
                if (!IsAllSelected)
                {
                    resourceTable[ModeKey] = TrueText;
                    if (SecondOptionCheck.Visible)
                    {
                        resourceTable[FirstOptionKey] = SecondOptionCheck.Checked ? TrueText : FalseText;
                    }
                }
                else
                {
                    // The list starts and ends with the separator: if kinds "2" and "5" are
                    // checked the result is ",2,5,", and with none checked it is just ",".
                    string colors = ColorSeparator;
                    PublicData pd = (PublicData)PublicDataGetInstance();

                    if (pd.colorkinds0 != null && pd.colorkinds0.Length > 0)
                    {
                        // checkIndex advances only for entries that are non-empty and whose number
                        // is below the count of split kinds, so ColorCheckList positions line up
                        // with those entries in order. A non-numeric entry makes Convert.ToInt32
                        // throw, and the outer catch reports it.
                        int checkIndex = 0;
                        string[] kinds = PublicDataGetColorKinds().Split(new char[] { '|' });

                        // チェックされたフィルムカラーを連結する
                        for (int i = 0; i < pd.colorkinds0.Length; i++)
                        {
                            if (string.IsNullOrEmpty(pd.colorkinds0[i]))
                            {
                                continue;
                            }

                            int kind = Convert.ToInt32(pd.colorkinds0[i]);
                            if (kinds.Length > kind)
                            {
                                if (ColorCheckList.Items.Count > checkIndex && ColorCheckList.GetItemChecked(checkIndex))
                                {
                                    colors = colors + pd.colorkinds0[i] + ColorSeparator;
                                }
                                checkIndex++;
                            }
                        }
                    }

                    resourceTable[ColorsKey] = colors;
                    resourceTable[ModeKey] = FirstModeRadio.Checked ? TrueText : FalseText;
                    resourceTable[FirstOptionKey] = FirstOptionCheck.Checked ? TrueText : FalseText;
                    resourceTable[ThirdOptionKey] = ThirdOptionCheck.Checked ? TrueText : FalseText;
                }

                // 順番が設定済みの行は下から番号を振り直す
                int order = 1;
                // Walks the list bottom-up, numbering rows that already have a positive order 1,
                // 2, …: for A, B, C all positive, C gets 1, B 2 and A 3.
                for (int i = ItemList.Items.Count - 1; i > -1; i--)
                {
                    DataRow row = operatorsData.sauA.Rows.Find(ItemList.Items[i].ToString());
                    if (row == null || Convert.ToInt32(row[OrderColumn]) <= 0)
                    {
                        continue;
                    }

                    row[OrderColumn] = order;
                    order++;
                }

                // 順番が未設定の行には負の番号を振る
                int reverse = -1;
                // Rows still unset after that pass get -1, -2, … from the top, matching the
                // numbering used when moving items.
                for (int i = 0; i < ItemList.Items.Count; i++)
                {
                    DataRow row = operatorsData.sauA.Rows.Find(ItemList.Items[i].ToString());
                    if (row == null || Convert.ToInt32(row[OrderColumn]) > 0)
                    {
                        continue;
                    }

                    row[OrderColumn] = reverse;
                    reverse--;
                }

                // Controls are disabled for the duration of the save.
                ContentPanel.Enabled = MainTabs.Enabled = ConfirmButton.Enabled = ApplyButton.Enabled = false;

                StatusLabel.Text = PublicDataGetUpDate();
                ProgressBar.Visible = true;
                ProgressBar.Value = 0;
                currentName = SavingName;
                // Marks the operation as "Saving" and starts the refresh timer.
                RefreshTimer.Enabled = true;

                // The DiffGram format records current and original row values along with their row
                // states. The whole buffer is copied into a second stream, which becomes the
                // worker's argument.
                MemoryStream data = new MemoryStream();
                operatorsData.WriteXml(data, XmlWriteMode.DiffGram);
                MemoryStream copy = new MemoryStream();
                data.WriteTo(copy);
                worker.RunWorkerAsync(copy);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(SaveErrorPrefix + ex.ToString());
            }
        }

        /// <summary>
        /// チェックボックスの位置を合わせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlignCheckBoxes(object sender, EventArgs e)
        {
            // ThirdOptionCheck is shown only when wasAutoChecked is set. When it is hidden, the
            // radio moves down 6 px and FirstOptionCheck moves down 12 px.
            ThirdOptionCheck.Visible = wasAutoChecked;
            if (!wasAutoChecked)
            {
                FirstModeRadio.Location = new Point(FirstModeRadio.Location.X, FirstModeRadio.Location.Y + 6);
                FirstOptionCheck.Location = new Point(FirstOptionCheck.Location.X, FirstOptionCheck.Location.Y + 12);
            }
            RefreshLayout();
        }

        /// <summary>
        /// 検索文字で一覧を絞り込む
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterItems(object sender, EventArgs e)
        {
            // Text equal to the search hint is placeholder text, so the list is left as it is.
            if (FolderTextBox.Text == GetSearchHint())
            {
                return;
            }

            // An empty table leaves the list unchanged rather than clearing it.
            if (operatorsData.sauA.Rows.Count <= 0)
            {
                return;
            }

            ItemList.Items.Clear();

            DataRow[] rows;
            if (string.IsNullOrEmpty(FolderTextBox.Text))
            {
                // With no search text, every current row is listed, sorted by SortNo.
                rows = operatorsData.sauA.Select("", ListSortOrder, DataViewRowState.CurrentRows);
            }
            else
            {
                // Single quotes are doubled to escape them in the DataTable expression, so O'Neil
                // becomes O''Neil.
                string filter = FolderTextBox.Text.Trim().Replace("'", "''");
                rows = operatorsData.sauA.Select(FilterPrefix + filter + FilterSuffix, ListSortOrder);
            }

            for (int i = 0; i < rows.Length; i++)
            {
                // The OpeName value added here is the text the other methods pass to Rows.Find.
                ItemList.Items.Add(rows[i][DisplayColumn]);
            }
        }

        /// <summary>
        /// 検索文字をクリアする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSearch(object sender, EventArgs e)
        {
            // The hint text is kept, any other text is cleared, and the first list item is then
            // selected.
            if (FolderTextBox.Text != GetSearchHint())
            {
                FolderTextBox.Text = "";
            }
            ItemList.SelectedIndex = 0;
        }
    }
}
