/*
 * Builds a filter string from the task search form and stores it in taskCode, then sets the paging
 * size. A base fragment and a user-scope clause come first. Each filled-in search control then
 * appends its own clause, followed by the default, message and filter text. Every clause is
 * preceded by the same joiner fragment. When the finished string differs from the previous
 * taskCode, the date cache is reset and the schedule reloads before taskCode is overwritten.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Manage;
using CRM.Models;

namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        private void ComposeTaskReport()
        {
            // These three fragments are fetched once and reused: where is the starting text,
            // joiner goes before every appended clause, and dateFormat formats all three date
            // ranges.
            string where = (string)FetchByIndex(405214);
            string joiner = (string)FetchByIndex(193876);
            string dateFormat = (string)FetchByIndex(44612);

            // Exactly one branch runs, so a scope clause is always added. An admin with a
            // non-empty friend-user list gets that list inserted twice; anyone else gets the
            // current user id inserted twice, between different fragments.
            if (IsAdminUser() && !IsNullOrEmptyString(GetFriendUsers()))
            {
                where = string.Concat(new string[]
                {
                    where,
                    joiner,
                    (string)FetchByIndex(405246),
                    (string)GetFriendUsers(),
                    (string)FetchByIndex(405278),
                    (string)GetFriendUsers(),
                    (string)FetchByIndex(115314)
                });
            }
            else
            {
                where = string.Concat(new string[]
                {
                    where,
                    joiner,
                    (string)FetchByIndex(185572),
                    (string)GetCurrentUserId(),
                    (string)FetchByIndex(193932),
                    (string)GetCurrentUserId(),
                    (string)FetchByIndex(179936)
                });
            }

            // A non-empty name takes precedence over the radio buttons, which are ignored in that
            // case. With no name, AllRadio adds nothing, and otherwise MatchAllRadio picks between
            // two fragments.
            string name = (string)TrimString(GetControlText(NameTextBox));
            if (!string.IsNullOrEmpty(name))
            {
                where = string.Concat(where, joiner, (string)FetchByIndex(405326), name.Replace("'", "''"), (string)FetchByIndex(11612));
            }
            else if (!IsRadioChecked(AllRadio))
            {
                where = string.Concat(where, joiner, (string)FetchByIndex(IsRadioChecked(MatchAllRadio) ? 405366 : 405448));
            }

            if (GetCheckedItemCount(GetCheckedItems(AssigneeCheckedList)) > 0)
            {
                // orJoiner starts empty and is set only after the first clause is added. Checked
                // items "A", "", "B" therefore give fragA, then the OR fragment, then fragB, and
                // the skipped empty item adds no separator.
                string clause = "";
                string orJoiner = "";
                for (int index = 0; index < GetCheckedItemCount(GetCheckedItems(AssigneeCheckedList)); index++)
                {
                    string assignee = (string)GetListItemText(AssigneeCheckedList, GetCheckedItemAt(GetCheckedItems(AssigneeCheckedList), index));
                    if (string.IsNullOrEmpty(assignee))
                        continue;
                    clause = string.Concat(clause, orJoiner, (string)FetchByIndex(405518), assignee.Replace("'", "''"), (string)FetchByIndex(64904));
                    orJoiner = (string)FetchByIndex(187182);
                }
                // The group is wrapped in the opening and closing fragments only when at least one
                // item contributed. If every checked item is empty, nothing is appended.
                if (!string.IsNullOrEmpty(clause))
                {
                    where = string.Concat(where, joiner, (string)FetchByIndex(54676), clause, (string)FetchByIndex(11560));
                }
            }

            if (GetCheckedItemCount(GetCheckedItems(TaskTypeCheckList)) > 0)
            {
                string clause = "";
                string orJoiner = "";
                for (int index = 0; index < GetCheckedItemCount(GetCheckedItems(TaskTypeCheckList)); index++)
                {
                    // The cast uses as, so checked items that are not TaskDoTypeInFo become null
                    // and are skipped.
                    TaskDoTypeInFo taskType = GetCheckedItemAt(GetCheckedItems(TaskTypeCheckList), index) as TaskDoTypeInFo;
                    if (taskType == null)
                        continue;
                    clause = string.Concat(clause, orJoiner, (string)FetchByIndex(195510), (string)GetTaskDoTypeId(taskType), (string)FetchByIndex(64904));
                    orJoiner = (string)FetchByIndex(187182);
                }
                if (!string.IsNullOrEmpty(clause))
                {
                    where = string.Concat(where, joiner, (string)FetchByIndex(54676), clause, (string)FetchByIndex(11560));
                }
            }

            string code = (string)TrimString(GetControlText(CodeTextBox));
            if (!string.IsNullOrEmpty(code))
            {
                where = string.Concat(where, joiner, (string)FetchByIndex(405542), code.Replace("'", "''"), (string)FetchByIndex(11612));
            }

            string keyword = (string)TrimString(GetControlText(KeywordTextBox));
            if (!string.IsNullOrEmpty(keyword))
            {
                where = string.Concat(where, joiner, (string)FetchByIndex(405584), keyword.Replace("'", "''"), (string)FetchByIndex(11612));
            }

            string status = (string)TrimString(GetControlText(StatusComboBox));
            // Status is left out when it is empty or equals the fetched fragment at 183040.
            if (!string.IsNullOrEmpty(status) && status != (string)FetchByIndex(183040))
            {
                where = string.Concat(where, joiner, (string)FetchByIndex(194968), status.Replace("'", "''"), (string)FetchByIndex(64904));
            }

            // All three date filters share one shape: an opening fragment, then start and end
            // values formatted with dateFormat between range fragments, then a closing fragment.
            // The pickers are not checked for start being before end.
            if (IsCheckBoxChecked(CreatedDateCheckBox))
            {
                string fromText = GetDateTimePickerValue(CreatedStartPicker).ToString(dateFormat);
                string toText = GetDateTimePickerValue(CreatedEndPicker).ToString(dateFormat);
                where = string.Concat(where, joiner, (string)FetchByIndex(54676));
                where = string.Concat(new string[]
                {
                    where,
                    (string)FetchByIndex(405624),
                    fromText,
                    (string)FetchByIndex(405672),
                    toText,
                    (string)FetchByIndex(179936)
                });
                where = where + (string)FetchByIndex(11560);
            }

            // This range reads FinishDatePicker and EndDatePicker, not the created-date pickers.
            if (IsCheckBoxChecked(ExcludeOverdueCheck))
            {
                string fromText = GetDateTimePickerValue(FinishDatePicker).ToString(dateFormat);
                string toText = GetDateTimePickerValue(EndDatePicker).ToString(dateFormat);
                where = string.Concat(where, joiner, (string)FetchByIndex(54676));
                where = string.Concat(new string[]
                {
                    where,
                    (string)FetchByIndex(195542),
                    fromText,
                    (string)FetchByIndex(195594),
                    toText,
                    (string)FetchByIndex(179936)
                });
                where = where + (string)FetchByIndex(11560);
            }

            if (IsCheckBoxChecked(DeadlineCheckBox))
            {
                string fromText = GetDateTimePickerValue(BeginDatePicker).ToString(dateFormat);
                string toText = GetDateTimePickerValue(DeadlineEndPicker).ToString(dateFormat);
                where = string.Concat(where, joiner, (string)FetchByIndex(54676));
                where = string.Concat(new string[]
                {
                    where,
                    (string)FetchByIndex(195000),
                    fromText,
                    (string)FetchByIndex(195052),
                    toText,
                    (string)FetchByIndex(179936)
                });
                where = where + (string)FetchByIndex(11560);
            }

            // A clause is added only when the button exists, its tag is set, and the tag-derived
            // text is non-empty.
            if (IconButton != null && GetControlTag(IconButton) != null)
            {
                string defaultWhere = (string)GetWhereSql(GetControlTag(IconButton) as TaskDefaultWhere);
                if (!string.IsNullOrEmpty(defaultWhere))
                {
                    where = string.Concat(where, joiner, defaultWhere);
                }
            }

            // messageText and filterText are fields appended as they are, without quote doubling.
            if (!string.IsNullOrEmpty(messageText))
            {
                where = string.Concat(where, joiner, messageText);
            }

            if (!string.IsNullOrEmpty(filterText))
            {
                where = string.Concat(where, joiner, filterText);
            }

            // This reload runs only when the filter actually changed. The cache is replaced with
            // an empty dictionary first. LoadSchedule runs while taskCode still holds the previous
            // string.
            if (taskCode != where)
            {
                datesByKey = new Dictionary<string, DateTime[]>();
                LoadSchedule();
            }
            taskCode = where;

            // Empty page-size text leaves the current size unchanged. Any exception while reading
            // or parsing, for example from text such as "abc", falls back to DefaultPageSize.
            try
            {
                string pageSize = TrimString(GetToolStripItemText(PageSizeItem)).ToString();
                if (!string.IsNullOrEmpty(pageSize))
                {
                    SetPagingPageSize(pagingParam, ParseInt(pageSize));
                }
            }
            catch
            {
                SetPagingPageSize(pagingParam, DefaultPageSize);
            }
        }
    }
}
