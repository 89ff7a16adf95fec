/*
 * Rebuilds the filter state of the history-message form from its controls and from
 * ActiveFilter.FilterParamSet. Each active condition appends a resource-string fragment to a local
 * where text and records a label and value in FilterValues. Some conditions also add text to
 * filterDescription. Nothing is returned: corpCode, branchCode, deptCode (which gets the where
 * text), queryParameters and FilterValues are all rebuilt from scratch on every call and left in
 * fields. The header label then shows filterDescription, and the splitter's first panel is
 * expanded only when that description is non-empty.
 */
using SolteTro.LR.Dialog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WeiXin
{
    public partial class WeiXinHistoryMessageView : Form
    {
        #region 其他方法
        /// <summary>
        /// ActiveFilter and its FilterParamSet are read without null checks, so both must be set
        /// before this runs. The first panel is collapsed up front so that a call that ends with no
        /// description leaves it hidden.
        /// </summary>
        private void BuildHistoryMessageQuery()
        {
            SetPanel1Collapsed(bodySplitter, true);
            filterDescription = string.Empty;
            string where = string.Empty;
            // The first fragment added to where is preceded by resource 186524, and every later
            // one by 193876, because each appending branch reassigns separator after it appends.
            // For example, with only a type and a search text chosen, where becomes 186524 + type
            // fragment + 193876 + search fragment.
            string separator = (string)GetResourceString(186524);
            FilterValues = new Dictionary<string, string>();
            queryParameters = new List<SQLiteParameter>();
            corpCode = (string)GetResourceString(550418);

            // With a current account code set, where is limited to that code, corpCode embeds the
            // account name and column4 is hidden. Without a code, a fixed label goes into
            // FilterValues and column4 is shown.
            if (!string.IsNullOrEmpty(CurrentWeiXinCode))
            {
                FilterValues.Add((string)GetResourceString(5558), CurrentWeiXinName);
                SetBandVisible(column4, false);
                corpCode = corpCode + GetResourceString(551060) + CurrentWeiXinName + GetResourceString(551068);
                where = where + separator + GetResourceString(199690) + CurrentWeiXinCode + GetResourceString(64904);
                separator = (string)GetResourceString(193876);
            }
            else
            {
                FilterValues.Add((string)GetResourceString(5558), (string)GetResourceString(183040));
                SetBandVisible(column4, true);
                corpCode = corpCode + GetResourceString(551022);
            }
            // Both branches end with the same suffix, so corpCode always closes with resource
            // 551102.
            corpCode = corpCode + GetResourceString(551102);
            branchCode = (string)GetResourceString(551756);

            // Selected index 0 counts as no choice for every combo box checked below.
            if (GetComboSelectedIndex(qrcodeComboBox) > 0)
            {
                // A selected value that converts to zero or less appends a fixed fragment, and
                // only a positive value is spliced into the text.
                if (ToInt32Value(GetListSelectedValue(GetInnerComboBox(qrcodeComboBox))) <= 0)
                {
                    where = where + separator + GetResourceString(551874);
                }
                else
                {
                    where = where + separator + GetResourceString(551796) + GetListSelectedValue(GetInnerComboBox(qrcodeComboBox)).ToString() + GetResourceString(551864);
                }
                separator = (string)GetResourceString(193876);
            }

            if (GetComboSelectedIndex(GroupComboBox) > 0)
            {
                where = where + separator + GetResourceString(551948) + GetListSelectedValue(GetInnerComboBox(GroupComboBox)).ToString() + GetResourceString(179936);
                separator = (string)GetResourceString(193876);
            }

            if (GetComboSelectedIndex(typeComboBox) > 0)
            {
                // The trimmed item text serves both as the value shown in FilterValues and as the
                // text inside the where fragment.
                string typeText = (string)TrimString(GetComboSelectedItem(typeComboBox).ToString());
                FilterValues.Add((string)GetResourceString(548862), typeText);
                where = where + separator + GetResourceString(552104) + typeText + GetResourceString(551864);
                separator = (string)GetResourceString(193876);
            }

            string searchText = (string)TrimString(GetControlText(SearchBox));
            if (!string.IsNullOrEmpty(searchText))
            {
                FilterValues.Add((string)GetResourceString(185120), searchText);
                // An empty or null tag on the search box means the typed text itself goes into the
                // fragment. Otherwise the tag's value is used with a different fragment pair,
                // while FilterValues still shows the typed text.
                if (GetControlTag(SearchBox) == null || string.IsNullOrEmpty(GetControlTag(SearchBox).ToString()))
                {
                    where = where + separator + GetResourceString(552176) + searchText + GetResourceString(196858);
                }
                else
                {
                    where = where + separator + GetResourceString(417150) + GetControlTag(SearchBox).ToString() + GetResourceString(179936);
                }
                separator = (string)GetResourceString(193876);
            }

            // When checked, no date condition is added and queryParameters stays empty. When
            // unchecked, the dates are passed as SQLite parameters and the where fragment stays
            // fixed text.
            if (GetCheckedState(optionCheckBox))
            {
                FilterValues.Add((string)GetResourceString(552220), (string)GetResourceString(552246));
            }
            else
            {
                queryParameters.Add(new SQLiteParameter((string)GetResourceString(417178), (object)GetPickerValue(StartDatePicker)));
                queryParameters.Add(new SQLiteParameter((string)GetResourceString(417202), (object)GetPickerValue(EndDatePicker)));
                // The displayed date range joins the start and end picker values with resource
                // 548410.
                FilterValues.Add((string)GetResourceString(552220), GetPickerValue(StartDatePicker).ToString() + GetResourceString(548410) + GetPickerValue(EndDatePicker).ToString());
                where = where + separator + GetResourceString(417054);
                separator = (string)GetResourceString(193876);
            }

            if (GetCheckedState(highlightCheckBox))
            {
                FilterValues.Add((string)GetResourceString(549244), (string)GetResourceString(552258));
                where = where + separator + GetResourceString(552270);
                separator = (string)GetResourceString(193876);
            }

            // The three ActiveFilter keys below each add to filterDescription, FilterValues and
            // where. Each fragment has its own closing resource string.
            if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547456)))
            {
                string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547456)];
                filterDescription = filterDescription + GetResourceString(552304) + value + GetResourceString(46750);
                FilterValues.Add((string)GetResourceString(547456), value);
                where = where + separator + GetResourceString(552326) + value + GetResourceString(196858);
                separator = (string)GetResourceString(193876);
            }

            if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547488)))
            {
                string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547488)];
                filterDescription = filterDescription + GetResourceString(552484) + value + GetResourceString(46750);
                FilterValues.Add((string)GetResourceString(547488), value);
                where = where + separator + GetResourceString(552502) + value + GetResourceString(11612);
                separator = (string)GetResourceString(193876);
            }

            if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547508)))
            {
                string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547508)];
                filterDescription = filterDescription + GetResourceString(552540) + value + GetResourceString(552558);
                FilterValues.Add((string)GetResourceString(547508), value);
                where = where + separator + GetResourceString(552568) + value + GetResourceString(551864);
                separator = (string)GetResourceString(193876);
            }

            // A non-zero purview result limits where to the current user id, and any user list in
            // ActiveFilter is then ignored.
            if (CheckOperatorPurview(SetOperatorFrm.operatorkind.k16) != 0L)
            {
                filterDescription = filterDescription + GetResourceString(552636) + GetCurrentUserId() + GetResourceString(46750);
                FilterValues.Add((string)GetResourceString(547534), (string)GetCurrentUserId());
                where = where + separator + GetResourceString(552654) + GetCurrentUserId() + GetResourceString(551864);
                separator = (string)GetResourceString(193876);
            }
            else if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547534)))
            {
                string users = ActiveFilter.FilterParamSet[(string)GetResourceString(547534)];
                filterDescription = filterDescription + GetResourceString(552636) + users + GetResourceString(46750);
                FilterValues.Add((string)GetResourceString(547534), users);
                string userList = string.Empty;
                string userSeparator = string.Empty;
                // Entries are split on both the ASCII comma and the full-width comma. For "a, ,b"
                // the pieces are "a", " " and "b"; the blank " " is skipped, so userList becomes
                // fragment(a) + 187182 + fragment(b).
                foreach (string user in users.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (string.IsNullOrEmpty(user.Trim()))
                        continue;
                    userList = userList + userSeparator + GetResourceString(552654) + user.Trim() + GetResourceString(551864);
                    // userSeparator is empty before the first user, so 187182 only ever appears
                    // between entries.
                    userSeparator = (string)GetResourceString(187182);
                }
                where = where + separator + GetResourceString(54676) + userList + GetResourceString(11560);
                separator = (string)GetResourceString(193876);
            }

            // linkPrefix is added to branchCode at most once, guarded by the Contains checks,
            // however many of the keys below are present.
            string linkPrefix = (string)GetResourceString(552710);
            if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547554)) || ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547568)))
            {
                // joiner starts empty, so the first branch item follows linkPrefix directly, and
                // later items are preceded by 193876.
                string joiner = string.Empty;
                if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547554)))
                {
                    string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547554)];
                    if (!branchCode.Contains(linkPrefix))
                        branchCode = branchCode + linkPrefix;
                    filterDescription = filterDescription + GetResourceString(552730) + value + GetResourceString(552744);
                    FilterValues.Add((string)GetResourceString(547554), value);
                    branchCode = branchCode + joiner + GetResourceString(552758) + value;
                    joiner = (string)GetResourceString(193876);
                }
                if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547568)))
                {
                    string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547568)];
                    if (!branchCode.Contains(linkPrefix))
                        branchCode = branchCode + linkPrefix;
                    filterDescription = filterDescription + GetResourceString(552814) + value + GetResourceString(552744);
                    FilterValues.Add((string)GetResourceString(547568), value);
                    branchCode = branchCode + joiner + GetResourceString(552828) + value;
                    joiner = (string)GetResourceString(193876);
                }
                // This key is checked only inside the outer block, so it has effect only when at
                // least one of keys 547554 or 547568 is also present.
                if (ActiveFilter.FilterParamSet.ContainsKey((string)GetResourceString(547582)))
                {
                    string value = ActiveFilter.FilterParamSet[(string)GetResourceString(547582)];
                    if (!branchCode.Contains(linkPrefix))
                        branchCode = branchCode + linkPrefix;
                    filterDescription = filterDescription + GetResourceString(552878) + value + GetResourceString(552892);
                    FilterValues.Add((string)GetResourceString(547582), value);
                    branchCode = branchCode + joiner + GetResourceString(552902) + value;
                    joiner = (string)GetResourceString(193876);
                }
            }
            else if (GetComboSelectedIndex(periodComboBox) > 0 && sessionTypeSet != null)
            {
                string sessionFilter = string.Empty;
                FilterValues.Add((string)GetResourceString(548722), (string)GetComboSelectedText(periodComboBox));
                // Only indexes 1 to 6 produce text. Any other index leaves sessionFilter empty,
                // and then nothing is added to branchCode.
                switch (GetComboSelectedIndex(periodComboBox))
                {
                    case 1:
                        sessionFilter = sessionFilter + GetResourceString(552942);
                        sessionFilter = sessionFilter + GetResourceString(553000);
                        break;
                    case 2:
                        // The numbers in cases 2 to 4 come from the object GetSessionTypeParam
                        // derives from sessionTypeSet, and each is converted with ToString before
                        // concatenation.
                        sessionFilter = sessionFilter + GetResourceString(552758) + GetAClientNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553062) + GetAUserNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        break;
                    case 3:
                        sessionFilter = sessionFilter + GetResourceString(552758) + GetBClientNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553122) + GetAClientNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553062) + GetBUserNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553186) + GetAUserNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        break;
                    case 4:
                        sessionFilter = sessionFilter + GetResourceString(552758) + GetCClientNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553122) + GetBClientNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553062) + GetCUserNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        sessionFilter = sessionFilter + GetResourceString(553186) + GetBUserNum(GetSessionTypeParam(sessionTypeSet)).ToString();
                        break;
                    case 5:
                        sessionFilter = sessionFilter + GetResourceString(552942);
                        sessionFilter = sessionFilter + GetResourceString(553244);
                        break;
                    case 6:
                        sessionFilter = sessionFilter + GetResourceString(553304);
                        sessionFilter = sessionFilter + GetResourceString(553244);
                        break;
                }
                // Unlike the key branch, this path prepends linkPrefix unconditionally, without
                // checking whether branchCode already contains it.
                if (!string.IsNullOrEmpty(sessionFilter))
                    branchCode = branchCode + linkPrefix + sessionFilter;
            }

            // deptCode receives the finished where text, including its leading separator.
            deptCode = where;
            SetControlText(headerValueLabel, filterDescription);
            // filterDescription is filled only by the ActiveFilter keys and the purview branch, so
            // filters set only through combos, search text, dates or the highlight box leave the
            // panel collapsed and the label empty.
            if (string.IsNullOrEmpty(filterDescription))
                return;
            SetPanel1Collapsed(bodySplitter, false);
        }
        #endregion
    }
}
