/*
 * Builds the filter text for the client information grid from the current search controls and
 * stores it in savedFilter. The text starts from a fixed base fragment. When the user is not an
 * administrator and sharing is off, it also gets conditions tied to the current user. It then
 * takes its conditions from the toolbar quick search when the left panel is collapsed, or from the
 * advanced search panel otherwise. Each condition is added as separator, fragment, value and
 * closing fragment, and typed text first goes through EscapeSqlText. When the finished text
 * differs from the stored one, paging goes back to page 1 before the new text is saved.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 客户信息管理
    /// </summary>
    public partial class UCClientInFoManage : UCEditBase
    {
        /// <summary>
        /// Builds the filter in one pass over the controls and always overwrites savedFilter at the
        /// end. It reads only control state and fetches no data itself, so the caller decides when
        /// the grid is reloaded with the new text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillClientInfoGrid()
        {
            // The filter always begins with this base fragment, so every later piece can be added
            // as separator plus condition without checking whether it is the first one.
            string filter = (string)ConcatTwoStrings(string.Empty, LookupByIndex(193848));
            // The top-level separator is placed between all main conditions; the same key (193876)
            // also links the parts inside typeFilter further down.
            string separator = (string)LookupByIndex(193876);

            // Both tests must fail for the user restriction to apply: an administrator, or IsShare
            // being true, leaves the filter unrestricted by user.
            if (!IsAdministrator() && !CRM.Common.API.SyncCRMDataBaseManage.IsShare)
            {
                // GetCurrentUserId is called three times, once for each of the three fragments
                // that take the user value, so all three conditions use the same user.
                filter = (string)JoinStringArray(new string[]
                {
                    filter,
                    separator,
                    (string)LookupByIndex(193890),
                    (string)GetCurrentUserId(),
                    (string)LookupByIndex(193932),
                    (string)GetCurrentUserId(),
                    (string)LookupByIndex(193974),
                    (string)GetCurrentUserId(),
                    (string)LookupByIndex(194054)
                });
            }

            // A collapsed Panel1 on LeftSplitContainer selects the quick search path, and only the
            // toolbar combo boxes are read. Otherwise the advanced panel controls in the else
            // branch are used, and the toolbar is ignored.
            if (IsPanel1Collapsed(LeftSplitContainer))
            {
                // The search value is trimmed once here and shared by every case below, including
                // the deferred prefixKey append after the switch.
                object searchValue = TrimText(GetToolStripItemText(SearchValueComboBox));
                // Zero means "no simple text condition". Cases 0–8 pick a fragment key and leave
                // the append to the shared code after the switch. Cases 9–16, and any index
                // outside 0–16 such as -1 for no selection, leave it at 0, so the shared append is
                // skipped.
                int prefixKey = 0;
                switch (GetToolStripComboSelectedIndex(SearchFieldComboBox))
                {
                    case 0:
                        prefixKey = 195762;
                        break;
                    case 1:
                        prefixKey = 195792;
                        break;
                    case 2:
                        prefixKey = 195822;
                        break;
                    case 3:
                        prefixKey = 195854;
                        break;
                    case 4:
                        prefixKey = 195880;
                        break;
                    case 5:
                        prefixKey = 195914;
                        break;
                    case 6:
                        prefixKey = 195962;
                        break;
                    case 7:
                        prefixKey = 195998;
                        break;
                    case 8:
                        prefixKey = 196034;
                        break;
                    case 9:
                        {
                            // In this case the value combo holds CategoryInFo objects rather than
                            // free text, so the id is taken from the selected item. If nothing is
                            // selected or the item is of another type, the cast gives null and no
                            // condition is added.
                            CRM.Models.CategoryInFo category = GetToolStripComboSelectedItem(SearchValueComboBox) as CRM.Models.CategoryInFo;
                            if (category != null)
                            {
                                // The id is numeric and comes from the model, so it is not passed
                                // through EscapeSqlText; fragment 64904 closes the condition
                                // instead of the 11612 used after escaped text.
                                filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(196070), GetCategoryId(category).ToString(), (string)LookupByIndex(64904) });
                            }
                            break;
                        }
                    case 10:
                        {
                            // Same pattern as the category case, but for SourceInFo items. Its
                            // fragment key 194180 is also used for FourthComboBox in the advanced
                            // panel, so both paths give the same condition form.
                            CRM.Models.SourceInFo source = GetToolStripComboSelectedItem(SearchValueComboBox) as CRM.Models.SourceInFo;
                            if (source != null)
                            {
                                filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194180), GetSourceId(source).ToString(), (string)LookupByIndex(64904) });
                            }
                            break;
                        }
                    case 11:
                        // Here the value combo is read by position, not by text. Options 0 and 1
                        // each add two conditions (the shared 195236 plus a second one), option 2
                        // adds 195302, and any other index adds nothing.
                        switch (GetToolStripComboSelectedIndex(SearchValueComboBox))
                        {
                            case 0:
                                // Keys 195236 and 195302 are the same fragments the advanced panel
                                // adds for SecondRadioButton and for its fallback, so both search
                                // paths stay consistent.
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(195236));
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196100));
                                break;
                            case 1:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(195236));
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196198));
                                break;
                            case 2:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(195302));
                                break;
                        }
                        break;
                    case 12:
                        // Chooses one of three fixed fragments by the value combo's position; an
                        // index outside 0–2 adds no condition.
                        switch (GetToolStripComboSelectedIndex(SearchValueComboBox))
                        {
                            case 0:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196376));
                                break;
                            case 1:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196396));
                                break;
                            case 2:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196416));
                                break;
                        }
                        break;
                    case 13:
                        // Same position-based choice as the case above, with its own three
                        // fragments.
                        switch (GetToolStripComboSelectedIndex(SearchValueComboBox))
                        {
                            case 0:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196436));
                                break;
                            case 1:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196450));
                                break;
                            case 2:
                                filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(196464));
                                break;
                        }
                        break;
                    case 14:
                        // Builds one grouped condition that tests the same escaped text against
                        // six fragments, so a single search box can match any of several fields.
                        if (!IsEmptyString(searchValue))
                        {
                            string searchText = EscapeSqlText(searchValue);
                            string condition = (string)LookupByIndex(196478);
                            // The first joint comes from 186524 and each later joint from 187182.
                            // With six keys the result is open + j0 + f1 + text + close, then j1 +
                            // f2 + text + close, and so on up to f6, closed by 11560.
                            string conditionSeparator = (string)LookupByIndex(186524);
                            // Several of these keys (194066, 194272, 194372, 194934) are the same
                            // fragments used for single text boxes in the advanced panel.
                            foreach (int key in new int[] { 194066, 196580, 194272, 194372, 196608, 194934 })
                            {
                                condition = (string)JoinStringArray(new string[] { condition, conditionSeparator, (string)LookupByIndex(key), searchText, (string)LookupByIndex(11612) });
                                conditionSeparator = (string)LookupByIndex(187182);
                            }
                            condition = (string)ConcatTwoStrings(condition, LookupByIndex(11560));
                            filter = (string)ConcatThreeStrings(filter, separator, condition);
                        }
                        break;
                    case 15:
                        if (!IsEmptyString(searchValue))
                        {
                            // The literal "1" sits between two fixed fragments ahead of the
                            // escaped search text. Nothing is added when the trimmed search value
                            // is empty.
                            string condition = (string)JoinStringArray(new string[] { (string)LookupByIndex(196638), "1", (string)LookupByIndex(196798), EscapeSqlText(searchValue), (string)LookupByIndex(196858) });
                            filter = (string)ConcatThreeStrings(filter, separator, condition);
                        }
                        break;
                    case 16:
                        {
                            // The selected item must be a ClientLabelConfig; any other item, or no
                            // selection, leaves the filter unchanged.
                            CRM.Models.ClientLabelConfig label = GetToolStripComboSelectedItem(SearchValueComboBox) as CRM.Models.ClientLabelConfig;
                            if (label != null)
                            {
                                string condition = (string)ConcatThreeStrings(LookupByIndex(196868), GetClientLabelId(label).ToString(), LookupByIndex(179936));
                                filter = (string)ConcatThreeStrings(filter, separator, condition);
                            }
                            break;
                        }
                }

                // Shared append for cases 0–8: separator, the chosen fragment, the escaped value
                // and closing fragment 11612. An empty search value adds nothing even when a field
                // is chosen.
                if (prefixKey != 0 && !IsEmptyString(searchValue))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(prefixKey), EscapeSqlText(searchValue), (string)LookupByIndex(11612) });
                }
            }
            else
            {
                // Each text box adds a condition only when its trimmed text is non-empty. The text
                // is read and trimmed a second time when the condition is built.
                if (!IsEmptyString(TrimText(GetControlText(KeywordTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(187194), EscapeSqlText(TrimText(GetControlText(KeywordTextBox))), (string)LookupByIndex(11612) });
                }
                if (!IsEmptyString(TrimText(GetControlText(SeventhTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194066), EscapeSqlText(TrimText(GetControlText(SeventhTextBox))), (string)LookupByIndex(11612) });
                }
                if (!IsEmptyString(TrimText(GetControlText(EighthTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194094), EscapeSqlText(TrimText(GetControlText(EighthTextBox))), (string)LookupByIndex(11612) });
                }
                // TenthTextBox is also skipped when its text equals the value for key 183040, so
                // that value acts as "not set". Because its condition ends with 64904 rather than
                // 11612, it is closed in a different form from the escaped-text conditions.
                if (!IsEmptyString(TrimText(GetControlText(TenthTextBox))) && !TextEquals(TrimText(GetControlText(TenthTextBox)), LookupByIndex(183040)))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194128), EscapeSqlText(TrimText(GetControlText(TenthTextBox))), (string)LookupByIndex(64904) });
                }
                // Index 0 means "any". A higher index is shifted down by one before it is written,
                // so index 3 writes "2".
                if (GetListSelectedIndex(SecondComboBox) > 0)
                {
                    filter = (string)ConcatFourStrings(filter, separator, LookupByIndex(194168), (GetListSelectedIndex(SecondComboBox) - 1).ToString());
                }
                // The selected value is converted to text as is, with no escaping, and an empty
                // result adds no condition.
                if (!IsEmptyString(GetListSelectedValue(FourthComboBox).ToString()))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194180), GetListSelectedValue(FourthComboBox).ToString(), (string)LookupByIndex(64904) });
                }
                if (!IsEmptyString(GetListSelectedValue(FifthComboBox).ToString()))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194204), GetListSelectedValue(FifthComboBox).ToString(), (string)LookupByIndex(64904) });
                }
                // Uses the same shift-by-one rule as SecondComboBox. Key 194232 is used again for
                // ThirdComboBox inside typeFilter.
                if (GetListSelectedIndex(FirstComboBox) > 0)
                {
                    filter = (string)ConcatFourStrings(filter, separator, LookupByIndex(194232), (GetListSelectedIndex(FirstComboBox) - 1).ToString());
                }

                // In this and the following text/check pairs, typed text takes priority. The check
                // box adds its fixed fragment only when the matching text box is empty, so both
                // are never added together.
                if (!IsEmptyString(TrimText(GetControlText(FourthTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194272), EscapeSqlText(TrimText(GetControlText(FourthTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(EighthOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194302));
                }

                if (!IsEmptyString(TrimText(GetControlText(FifthTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194372), EscapeSqlText(TrimText(GetControlText(FifthTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(SixthOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194396));
                }

                if (!IsEmptyString(TrimText(GetControlText(ThirdTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194454), EscapeSqlText(TrimText(GetControlText(ThirdTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(EleventhOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194486));
                }

                if (!IsEmptyString(TrimText(GetControlText(SecondTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(187272), EscapeSqlText(TrimText(GetControlText(SecondTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(FifthOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194560));
                }

                if (!IsEmptyString(TrimText(GetControlText(NinthTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194662), EscapeSqlText(TrimText(GetControlText(NinthTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(TenthOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194712));
                }

                if (!IsEmptyString(TrimText(GetControlText(FirstTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194822), EscapeSqlText(TrimText(GetControlText(FirstTextBox))), (string)LookupByIndex(11612) });
                }
                else if (IsCheckBoxChecked(FourthOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(194856));
                }

                if (!IsEmptyString(TrimText(GetControlText(SixthTextBox))))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194934), EscapeSqlText(TrimText(GetControlText(SixthTextBox))), (string)LookupByIndex(11612) });
                }
                // Same "not set" rule as TenthTextBox, compared against the same value for key
                // 183040.
                if (!IsEmptyString(TrimText(GetControlText(EleventhTextBox))) && !TextEquals(TrimText(GetControlText(EleventhTextBox)), LookupByIndex(183040)))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(194968), EscapeSqlText(TrimText(GetControlText(EleventhTextBox))), (string)LookupByIndex(64904) });
                }

                // A checked box adds a date range from its two pickers, formatted with the 44612
                // format and wrapped between 54676 and 11560. No check is made that the start date
                // is before the end date.
                if (IsCheckBoxChecked(SecondOptionCheck))
                {
                    string startText = GetDateTimePickerValue(SecondPeriodStartPicker).ToString((string)LookupByIndex(44612));
                    string endText = GetDateTimePickerValue(SecondPeriodEndPicker).ToString((string)LookupByIndex(44612));
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(54676));
                    filter = (string)JoinStringArray(new string[] { filter, (string)LookupByIndex(195000), startText, (string)LookupByIndex(195052), endText, (string)LookupByIndex(179936) });
                    filter = (string)ConcatTwoStrings(filter, LookupByIndex(11560));
                }
                // Same construction as the block above, but with its own fragments (195118/195170)
                // and the first pair of pickers.
                if (IsCheckBoxChecked(FirstOptionCheck))
                {
                    string startText = GetDateTimePickerValue(FirstPeriodStartPicker).ToString((string)LookupByIndex(44612));
                    string endText = GetDateTimePickerValue(FirstPeriodEndPicker).ToString((string)LookupByIndex(44612));
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(54676));
                    filter = (string)JoinStringArray(new string[] { filter, (string)LookupByIndex(195118), startText, (string)LookupByIndex(195170), endText, (string)LookupByIndex(179936) });
                    filter = (string)ConcatTwoStrings(filter, LookupByIndex(11560));
                }

                // FirstRadioButton checked adds no condition; otherwise SecondRadioButton adds
                // 195236, and any other state adds 195302.
                if (!IsRadioButtonChecked(FirstRadioButton))
                {
                    if (IsRadioButtonChecked(SecondRadioButton))
                    {
                        filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(195236));
                    }
                    else
                    {
                        filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(195302));
                    }
                }

                if (IsCheckBoxChecked(SeventhOptionCheck))
                {
                    filter = (string)ConcatThreeStrings(filter, separator, LookupByIndex(641862));
                }

                // Collects the Tag of every checked node in the collection returned by
                // GetTreeNodes, joined with 187182. Unchecked nodes are skipped, so the first
                // checked node is added with an empty joint.
                if (GetTreeNodeCount(GetTreeNodes(CategoryTreeView)) > 0)
                {
                    string nodeFilter = "";
                    string nodeSeparator = "";
                    IEnumerator nodes = (IEnumerator)GetTreeNodeEnumerator(GetTreeNodes(CategoryTreeView));
                    // The manual enumerator with dispose in finally does what a foreach loop would
                    // do, and releases the enumerator even if reading a node throws.
                    try
                    {
                        while (MoveEnumeratorNext(nodes))
                        {
                            TreeNode node = (TreeNode)GetEnumeratorCurrent(nodes);
                            if (!IsTreeNodeChecked(node))
                            {
                                continue;
                            }
                            // The Tag is converted with ToString and is not escaped, so the Tag
                            // values come straight from the tree itself.
                            nodeFilter = (string)JoinStringArray(new string[] { nodeFilter, nodeSeparator, (string)LookupByIndex(195356), GetTreeNodeTag(node).ToString(), (string)LookupByIndex(64904) });
                            nodeSeparator = (string)LookupByIndex(187182);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = nodes as IDisposable;
                        if (disposable != null)
                        {
                            DisposeObject(disposable);
                        }
                    }

                    // When no node is checked, nodeFilter stays empty and neither the tree
                    // condition nor the third date range is added, even if ThirdOptionCheck is
                    // set.
                    if (!IsEmptyString(nodeFilter))
                    {
                        // The date range is tied to the category list. The node list is wrapped in
                        // 54676/11560 first, so it stays one group before the range is added with
                        // the same fragments as SecondOptionCheck.
                        if (IsCheckBoxChecked(ThirdOptionCheck))
                        {
                            string startText = GetDateTimePickerValue(ThirdPeriodStartPicker).ToString((string)LookupByIndex(44612));
                            string endText = GetDateTimePickerValue(ThirdPeriodEndPicker).ToString((string)LookupByIndex(44612));
                            nodeFilter = (string)ConcatThreeStrings(LookupByIndex(54676), nodeFilter, LookupByIndex(11560));
                            nodeFilter = (string)JoinStringArray(new string[] { nodeFilter, separator, (string)LookupByIndex(195000), startText, (string)LookupByIndex(195052), endText, (string)LookupByIndex(179936) });
                        }
                        // The combined node text is placed into the 195378 template through
                        // FormatText before being added as one condition.
                        filter = (string)ConcatThreeStrings(filter, separator, FormatText(LookupByIndex(195378), nodeFilter));
                    }
                }

                // typeFilter gathers its parts separately and is added to the main filter only if
                // at least one part was produced. Its first part uses joint 186524, and every
                // later part uses 193876.
                string typeFilter = "";
                string typeSeparator = (string)LookupByIndex(186524);
                if (GetListSelectedIndex(ThirdComboBox) > 0)
                {
                    // ThirdComboBox uses the same shift-by-one rule and fragment as FirstComboBox,
                    // but its result is placed inside typeFilter.
                    typeFilter = (string)ConcatFourStrings(typeFilter, typeSeparator, LookupByIndex(194232), (GetListSelectedIndex(ThirdComboBox) - 1).ToString());
                    typeSeparator = (string)LookupByIndex(193876);
                }

                if (GetCheckedItemCount(GetCheckedItems(TaskTypeListBox)) > 0)
                {
                    string taskTypes = "";
                    string taskTypeSeparator = "";
                    // The checked item count is read again on every pass through the loop. Items
                    // that are not TaskDoTypeInFo are skipped without adding a joint.
                    for (int index = 0; index < GetCheckedItemCount(GetCheckedItems(TaskTypeListBox)); index++)
                    {
                        CRM.Models.TaskDoTypeInFo taskType = GetCheckedItemAt(GetCheckedItems(TaskTypeListBox), index) as CRM.Models.TaskDoTypeInFo;
                        if (taskType == null)
                        {
                            continue;
                        }
                        taskTypes = (string)JoinStringArray(new string[] { taskTypes, taskTypeSeparator, (string)LookupByIndex(195510), (string)GetTaskDoTypeId(taskType), (string)LookupByIndex(64904) });
                        taskTypeSeparator = (string)LookupByIndex(187182);
                    }
                    // If every checked item was skipped, taskTypes stays empty and typeFilter
                    // keeps its joint, so the next part still starts correctly.
                    if (!IsEmptyString(taskTypes))
                    {
                        typeFilter = (string)JoinStringArray(new string[] { typeFilter, typeSeparator, (string)LookupByIndex(54676), taskTypes, (string)LookupByIndex(11560) });
                        typeSeparator = (string)LookupByIndex(193876);
                    }
                }

                // The date range from the fourth pair of pickers is added to typeFilter with its
                // own fragments (195542/195594), using the same open/close wrapping as the other
                // ranges.
                if (IsCheckBoxChecked(NinthOptionCheck))
                {
                    string startText = GetDateTimePickerValue(FourthPeriodStartPicker).ToString((string)LookupByIndex(44612));
                    string endText = GetDateTimePickerValue(FourthPeriodEndPicker).ToString((string)LookupByIndex(44612));
                    typeFilter = (string)ConcatThreeStrings(typeFilter, typeSeparator, LookupByIndex(54676));
                    typeFilter = (string)JoinStringArray(new string[] { typeFilter, (string)LookupByIndex(195542), startText, (string)LookupByIndex(195594), endText, (string)LookupByIndex(179936) });
                    typeFilter = (string)ConcatTwoStrings(typeFilter, LookupByIndex(11560));
                }

                // The whole type group is wrapped between 195660 and 115314 and then added as a
                // single condition.
                if (!IsEmptyString(typeFilter))
                {
                    filter = (string)JoinStringArray(new string[] { filter, separator, (string)LookupByIndex(195660), typeFilter, (string)LookupByIndex(115314) });
                }
            }

            // Only a change in filter text resets paging to page 1. Building the same filter again
            // keeps the current page.
            if (!TextEquals(filter, savedFilter))
            {
                SetPageIndex(PagingTools.PagingParam, 1);
            }
            // Stored even when unchanged, so the next call compares against the filter built this
            // time.
            savedFilter = filter;
        }

        /// <summary>
        /// Converts the value with Convert.ToString, which gives an empty string for null, and
        /// doubles each single quote, so O'Neil becomes O''Neil. No other characters are changed.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            string text = Convert.ToString(value);
            return text.Replace("'", "''");
        }
    }
}
