/*
 * Turns the filter controls of the advanced client search into one SQL SELECT, runs it against the
 * cached SQLite context and binds the rows to the client grid. The sort-order combo picks one of
 * four query shapes. Each shape starts from its own head, column and tail fragments read through
 * GetResourceString, then appends one condition for each filled text box, chosen combo entry,
 * ticked check box or radio choice. User text is spliced into the SQL with single quotes doubled.
 * When more than one row comes back, a summary row with the row count and a computed value is
 * appended before binding, and the grid is sorted ascending if no column is already sorted.
 */
using CRM.SQLiteDataHelper;
using CRM.Manage.DataManage;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {
        /// <summary>
        /// Builds the advanced client query from the filter controls and binds the result to the client grid.
        /// </summary>
        private void RefreshClientGrid()
        {
            // The whole refresh, including the database call and the grid binding, runs inside
            // this try. Any exception goes to LogException and is not rethrown, so a caller cannot
            // tell a failed refresh from a successful one.
            try
            {
                // The wait cursor is switched on before any work and switched off again only at
                // the end of the try block.
                clientGrid.UseWaitCursor = true;
                // SearchText and IsBusy are reset on every refresh, before the query is built and
                // whichever sort order is chosen.
                SearchText = string.Empty;
                IsBusy = false;
                // strWhereSQL collects the base condition and every filter. strSelectSQL holds the
                // head and column fragments. strTailSQL holds what follows the conditions. Each
                // case joins them as select, then fragment 186524, then where, then tail.
                string strWhereSQL = string.Empty;
                string strSelectSQL = string.Empty;
                // strAnd is the connector written before each appended condition. Each case sets
                // it to fragment 193876, and every branch assigns that same fragment again, so the
                // same connector precedes every condition.
                string strAnd = string.Empty;
                string strTailSQL = string.Empty;
                // columnHeaderText becomes the header of HeaderColumn only when a case has built a
                // query; otherwise it stays empty and is never used.
                string columnHeaderText = string.Empty;
                // strFrom and strTo are assigned only inside the date-range branch of each case,
                // which is why they need no initial value.
                string strFrom;
                string strTo;
                // The selected index is stored in the sortIndex field and also drives the switch.
                // Only indices 0 to 3 have a case. For -1 (nothing selected) or any other value,
                // every string stays empty, the query and binding below are skipped, and the grid
                // keeps its previous data.
                sortIndex = cmbSortOrder.SelectedIndex;

                switch (sortIndex)
                {
                    // Case 0 uses its own resource fragments for the head, columns, tail, base
                    // condition and each filter. Cases 1 to 3 share a different set of filter
                    // fragments.
                    case 0:
                        // Sets the header text shown on HeaderColumn for this sort order.
                        columnHeaderText = GetResourceString(276084);
                        // The SELECT head is assembled from four fragments in this order. The tail
                        // read just below is appended only after the WHERE conditions.
                        strSelectSQL = GetResourceString(534288);
                        strSelectSQL = strSelectSQL + GetResourceString(534462);
                        strSelectSQL = strSelectSQL + GetResourceString(534610);
                        strSelectSQL = strSelectSQL + GetResourceString(534648);
                        strTailSQL = GetResourceString(534688);
                        // The base condition opens the WHERE part and is always present. Every
                        // later filter is joined onto it with strAnd, so even the first filter
                        // carries a connector.
                        strWhereSQL = GetResourceString(534740);
                        strAnd = GetResourceString(193876);

                        #region user scope
                        // For a non-admin, the scope condition is always built from GetUserId. For
                        // an admin with a non-empty friend-user string, that string is spliced
                        // twice into a different fragment. For an admin whose friend-user string
                        // is null or empty, the code falls back to the same user-id condition a
                        // non-admin gets.
                        if (!IsCurrentUserAdmin())
                        {
                            // GetUserId is called twice and its value is placed between three
                            // fragments without any quote doubling.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(193890) + GetUserId() + GetResourceString(193932) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        else if (!string.IsNullOrEmpty(GetFriendUsers()))
                        {
                            // GetFriendUsers is evaluated three times here, once in the test and
                            // twice in the splice. Its result is inserted as returned, with no
                            // quote doubling.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(533776) + GetFriendUsers() + GetResourceString(405278) + GetFriendUsers() + GetResourceString(115314);
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            // This produces exactly the same text as the non-admin branch, so an
                            // admin with no friend users is scoped like a regular user.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(193890) + GetUserId() + GetResourceString(193932) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        #endregion

                        // Text filters test the trimmed text. A box holding only spaces counts as
                        // empty and adds no condition.
                        if (!string.IsNullOrEmpty(ClientBox.Text.Trim()))
                        {
                            // The trimmed client text sits between opening fragment 187194 and
                            // closing fragment 11612. Each single quote is doubled so it stays
                            // inside the SQL string literal, for example O'Neil is written as
                            // O''Neil.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(187194) + ClientBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        // The email filter follows the client pattern, with its own opening
                        // fragment and the shared closing fragment 11612.
                        if (!string.IsNullOrEmpty(EmailBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194066) + EmailBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        // The second friend-user box is skipped when it is empty or its trimmed
                        // text equals resource 183040. Any other value is quoted in and closed
                        // with fragment 64904 rather than 11612.
                        if (!string.IsNullOrEmpty(SecondFriendUserBox.Text.Trim()) && !(SecondFriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194128) + SecondFriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // Index 0 of SourceCombo2 means no filter. Any later entry is written as
                        // its index minus one, so the entry at index 2 is written as 1. The number
                        // is written unquoted.
                        if (SourceCombo2.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194168) + (SourceCombo2.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        // Only case 0 filters on SourceCombo's SelectedValue. ToString is called
                        // on it directly, so the combo must hold a selected value here. An empty
                        // string adds no condition.
                        if (!string.IsNullOrEmpty(SourceCombo.SelectedValue.ToString()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194180) + SourceCombo.SelectedValue.ToString().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // Status uses the same index-minus-one mapping as the source combo. Index
                        // 0, or -1 when nothing is selected, does not leave status unfiltered: the
                        // else branch adds the fixed fragment 194250.
                        if (StatusCombo.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194232) + (StatusCombo.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194250);
                            strAnd = GetResourceString(193876);
                        }
                        // ContactBox and ExpiredCheck form a pair. The check box adds its fixed
                        // condition only when the contact text is empty, so typed text overrides
                        // the tick. The address, name, phone and code pairs below follow the same
                        // text-first rule.
                        if (!string.IsNullOrEmpty(ContactBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194272) + ContactBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ExpiredCheck.Checked)
                        {
                            // The expired condition is a fixed fragment with no user input in it.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194302);
                            strAnd = GetResourceString(193876);
                        }
                        // Address text takes priority over ArchivedCheck. With text present, the
                        // archived condition is not added even when the box is ticked.
                        if (!string.IsNullOrEmpty(AddressBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194372) + AddressBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ArchivedCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194396);
                            strAnd = GetResourceString(193876);
                        }
                        // NameBox text takes priority over ActiveOnlyCheck. The active-only
                        // fragment is added only for an empty name.
                        if (!string.IsNullOrEmpty(NameBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194454) + NameBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ActiveOnlyCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194486);
                            strAnd = GetResourceString(193876);
                        }
                        // Phone text takes priority over PhoneCheck. The check box contributes its
                        // own fixed fragment 194560.
                        if (!string.IsNullOrEmpty(PhoneBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(187272) + PhoneBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (PhoneCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194560);
                            strAnd = GetResourceString(193876);
                        }
                        // Code text takes priority over OverdueCheck, in the same way as the other
                        // text and check-box pairs.
                        if (!string.IsNullOrEmpty(CodeBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194822) + CodeBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (OverdueCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194856);
                            strAnd = GetResourceString(193876);
                        }
                        // The keyword filter has no paired check box. It is added whenever the
                        // trimmed text is non-empty.
                        if (!string.IsNullOrEmpty(KeywordBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194934) + KeywordBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        // FriendUserBox uses the same exclusion value (resource 183040) and
                        // closing fragment (64904) as the second friend-user box, with a different
                        // opening fragment.
                        if (!string.IsNullOrEmpty(FriendUserBox.Text.Trim()) && !(FriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194968) + FriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // With SelectAllCheck ticked, both picker values become a range condition.
                        // With it unticked, no date condition is added at all.
                        if (SelectAllCheck.Checked)
                        {
                            // Both dates use the format string from resource 44612, so the time
                            // part appears only as far as that format keeps it.
                            strFrom = StartDatePicker.Value.ToString(GetResourceString(44612));
                            strTo = EndDatePicker.Value.ToString(GetResourceString(44612));
                            // The date condition is written in three pieces: connector plus
                            // opening fragment 54676, then the range, then closing fragment 11560.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(54676);
                            // The start date goes between fragments 195000 and 195052, and the end
                            // date goes before 179936.
                            strWhereSQL = strWhereSQL + GetResourceString(195000) + strFrom + GetResourceString(195052) + strTo + GetResourceString(179936);
                            strWhereSQL = strWhereSQL + GetResourceString(11560);
                            strAnd = GetResourceString(193876);
                        }
                        // When MineRadio is checked, no ownership condition is added. Otherwise
                        // SharedRadio and OthersRadio are tested separately, and the fragment of
                        // whichever one is checked is added.
                        if (!MineRadio.Checked)
                        {
                            if (SharedRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(533824);
                                strAnd = GetResourceString(193876);
                            }
                            if (OthersRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(534052);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        // SelectedTag is a member rather than a control. A null or empty tag adds
                        // nothing; otherwise it is quoted in with quotes doubled and closed with
                        // 64904.
                        if (!string.IsNullOrEmpty(SelectedTag))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(194204) + SelectedTag.Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // Builds the final statement as head and columns, fragment 186524, base
                        // condition with all filters, then the tail. Because the base condition is
                        // always present, the WHERE part is never empty even when no filter is
                        // set.
                        strSelectSQL = strSelectSQL + GetResourceString(186524) + strWhereSQL + strTailSQL;
                        break;
                    // Case 1 builds the same kind of filter chain from the shared fragment set.
                    // Its head, tail and last column fragment are its own. It drops case 0's
                    // SourceCombo value filter and adds the Default/Alternate and AllState/State
                    // radio groups.
                    case 1:
                        columnHeaderText = GetResourceString(191680);
                        strSelectSQL = GetResourceString(534946);
                        // The tail is read before the column fragments here. The order does not
                        // matter, because the tail is joined only at the very end.
                        strTailSQL = GetResourceString(535030);
                        strSelectSQL = strSelectSQL + GetResourceString(535094);
                        strSelectSQL = strSelectSQL + GetResourceString(535132);
                        strSelectSQL = strSelectSQL + GetResourceString(535176);
                        // Base condition 535314 is shared by cases 1 to 3, in place of case 0's
                        // 534740.
                        strWhereSQL = GetResourceString(535314);
                        strAnd = GetResourceString(193876);

                        #region user scope
                        // User scope follows the same three-way rule as case 0. The user-id
                        // condition uses fragments 535350 and 409552, and the friend-user
                        // condition uses 535396 and 409634.
                        if (!IsCurrentUserAdmin())
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        else if (!string.IsNullOrEmpty(GetFriendUsers()))
                        {
                            // As in case 0, the friend-user string is inserted twice, unquoted and
                            // unescaped.
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535396) + GetFriendUsers() + GetResourceString(409634) + GetFriendUsers() + GetResourceString(115314);
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        #endregion

                        // From here to the keyword box, the text filters repeat case 0's rules
                        // (trim, double quotes, text before check box) with the shared fragment
                        // set.
                        if (!string.IsNullOrEmpty(ClientBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535448) + ClientBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(EmailBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535480) + EmailBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        // The same exclusion value 183040 applies to the second friend-user box in
                        // this case.
                        if (!string.IsNullOrEmpty(SecondFriendUserBox.Text.Trim()) && !(SecondFriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535512) + SecondFriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // Source index minus one as in case 0. No filter on SourceCombo's value is
                        // added in this case.
                        if (SourceCombo2.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535556) + (SourceCombo2.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        // Status index 0 or no selection still adds the fixed default fragment,
                        // here 535594.
                        if (StatusCombo.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535572) + (StatusCombo.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535594);
                            strAnd = GetResourceString(193876);
                        }
                        // Contact text still overrides ExpiredCheck, and the expired fragment is
                        // 535654 for cases 1 to 3.
                        if (!string.IsNullOrEmpty(ContactBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535620) + ContactBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ExpiredCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535654);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(AddressBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535732) + AddressBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ArchivedCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535760);
                            strAnd = GetResourceString(193876);
                        }
                        // Name text overrides ActiveOnlyCheck, with fragments 535826 and 535862.
                        if (!string.IsNullOrEmpty(NameBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535826) + NameBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ActiveOnlyCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535862);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(PhoneBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535944) + PhoneBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (PhoneCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535994);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(CodeBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536104) + CodeBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (OverdueCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536142);
                            strAnd = GetResourceString(193876);
                        }
                        // The keyword filter has no check-box fallback here either.
                        if (!string.IsNullOrEmpty(KeywordBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536228) + KeywordBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(FriendUserBox.Text.Trim()) && !(FriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536266) + FriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // The date range wraps the two dates in fragments 410206 and 410262,
                        // shared by cases 1 to 3. The outer opening and closing fragments are the
                        // same as case 0's.
                        if (SelectAllCheck.Checked)
                        {
                            strFrom = StartDatePicker.Value.ToString(GetResourceString(44612));
                            strTo = EndDatePicker.Value.ToString(GetResourceString(44612));
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(54676);
                            strWhereSQL = strWhereSQL + GetResourceString(410206) + strFrom + GetResourceString(410262) + strTo + GetResourceString(179936);
                            strWhereSQL = strWhereSQL + GetResourceString(11560);
                            strAnd = GetResourceString(193876);
                        }
                        // A checked DefaultRadio adds nothing. Otherwise AlternateRadio selects
                        // fragment 536302 and any other state selects 536496, so exactly one of
                        // the two is added whenever DefaultRadio is off.
                        if (!DefaultRadio.Checked)
                        {
                            if (AlternateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536302);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536496);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        // The ownership radios work as in case 0 but write fragments 536602 and
                        // 536834.
                        if (!MineRadio.Checked)
                        {
                            if (SharedRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536602);
                                strAnd = GetResourceString(193876);
                            }
                            if (OthersRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536834);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        // A checked AllStateRadio adds nothing. Otherwise StateRadio selects
                        // 537074 and any other state selects 537148, so exactly one is added.
                        if (!AllStateRadio.Checked)
                        {
                            if (StateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537074);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537148);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        // The tag filter uses the shared opening fragment 537210 and the same
                        // quote doubling.
                        if (!string.IsNullOrEmpty(SelectedTag))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(537210) + SelectedTag.Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // Joined in the same order as case 0, with this case's own tail.
                        strSelectSQL = strSelectSQL + GetResourceString(186524) + strWhereSQL + strTailSQL;
                        break;
                    // Case 2 shares with case 1 the base condition, all filter fragments and the
                    // two middle column fragments. It differs in the head (537242), the tail
                    // (537322) and the last column fragment (537380).
                    case 2:
                        columnHeaderText = GetResourceString(191692);
                        strSelectSQL = GetResourceString(537242);
                        strTailSQL = GetResourceString(537322);
                        // Fragments 535094 and 535132 are the same as case 1's, so only the outer
                        // pieces of the SELECT change.
                        strSelectSQL = strSelectSQL + GetResourceString(535094);
                        strSelectSQL = strSelectSQL + GetResourceString(535132);
                        strSelectSQL = strSelectSQL + GetResourceString(537380);
                        strWhereSQL = GetResourceString(535314);
                        strAnd = GetResourceString(193876);

                        #region user scope
                        // The scope rule and fragments are identical to case 1.
                        if (!IsCurrentUserAdmin())
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        else if (!string.IsNullOrEmpty(GetFriendUsers()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535396) + GetFriendUsers() + GetResourceString(409634) + GetFriendUsers() + GetResourceString(115314);
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        #endregion

                        // The filter chain from here on matches case 1 one for one. A change to
                        // one case's filters must be repeated in the others to keep the sort
                        // orders returning the same rows.
                        if (!string.IsNullOrEmpty(ClientBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535448) + ClientBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(EmailBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535480) + EmailBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(SecondFriendUserBox.Text.Trim()) && !(SecondFriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535512) + SecondFriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        if (SourceCombo2.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535556) + (SourceCombo2.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        // The status default fragment 535594 is again added when no status entry
                        // beyond index 0 is chosen.
                        if (StatusCombo.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535572) + (StatusCombo.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535594);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(ContactBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535620) + ContactBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ExpiredCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535654);
                            strAnd = GetResourceString(193876);
                        }
                        // Address text beats ArchivedCheck, as in the earlier cases.
                        if (!string.IsNullOrEmpty(AddressBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535732) + AddressBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ArchivedCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535760);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(NameBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535826) + NameBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ActiveOnlyCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535862);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(PhoneBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535944) + PhoneBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (PhoneCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535994);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(CodeBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536104) + CodeBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (OverdueCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536142);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(KeywordBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536228) + KeywordBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(FriendUserBox.Text.Trim()) && !(FriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536266) + FriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // The date range is built exactly as in case 1, from the same pickers and
                        // format.
                        if (SelectAllCheck.Checked)
                        {
                            strFrom = StartDatePicker.Value.ToString(GetResourceString(44612));
                            strTo = EndDatePicker.Value.ToString(GetResourceString(44612));
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(54676);
                            strWhereSQL = strWhereSQL + GetResourceString(410206) + strFrom + GetResourceString(410262) + strTo + GetResourceString(179936);
                            strWhereSQL = strWhereSQL + GetResourceString(11560);
                            strAnd = GetResourceString(193876);
                        }
                        // The same exactly-one-of-two rule applies to the Default/Alternate group.
                        if (!DefaultRadio.Checked)
                        {
                            if (AlternateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536302);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536496);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        if (!MineRadio.Checked)
                        {
                            if (SharedRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536602);
                                strAnd = GetResourceString(193876);
                            }
                            if (OthersRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536834);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        // The AllState/State group adds at most one condition, as in case 1.
                        if (!AllStateRadio.Checked)
                        {
                            if (StateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537074);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537148);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        if (!string.IsNullOrEmpty(SelectedTag))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(537210) + SelectedTag.Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // The statement is assembled with case 2's own head and tail around the
                        // shared conditions.
                        strSelectSQL = strSelectSQL + GetResourceString(186524) + strWhereSQL + strTailSQL;
                        break;
                    // Case 3 has its own head (537510), tail (537728) and first column fragment
                    // (537818). It shares 535132 with cases 1 and 2, and 537380 with case 2.
                    case 3:
                        columnHeaderText = GetResourceString(532948);
                        strSelectSQL = GetResourceString(537510);
                        strTailSQL = GetResourceString(537728);
                        strSelectSQL = strSelectSQL + GetResourceString(537818);
                        strSelectSQL = strSelectSQL + GetResourceString(535132);
                        strSelectSQL = strSelectSQL + GetResourceString(537380);
                        // The base condition and every filter fragment below are the shared set
                        // used by cases 1 and 2.
                        strWhereSQL = GetResourceString(535314);
                        strAnd = GetResourceString(193876);

                        #region user scope
                        // User scope is identical to cases 1 and 2.
                        if (!IsCurrentUserAdmin())
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        else if (!string.IsNullOrEmpty(GetFriendUsers()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535396) + GetFriendUsers() + GetResourceString(409634) + GetFriendUsers() + GetResourceString(115314);
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535350) + GetUserId() + GetResourceString(409552) + GetUserId() + GetResourceString(179936);
                            strAnd = GetResourceString(193876);
                        }
                        #endregion

                        // The text, combo and check-box filters repeat the case 1 chain without
                        // change.
                        if (!string.IsNullOrEmpty(ClientBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535448) + ClientBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(EmailBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535480) + EmailBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(SecondFriendUserBox.Text.Trim()) && !(SecondFriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535512) + SecondFriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        if (SourceCombo2.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535556) + (SourceCombo2.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        // Status again falls back to fragment 535594 when nothing beyond index 0
                        // is chosen.
                        if (StatusCombo.SelectedIndex > 0)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535572) + (StatusCombo.SelectedIndex - 1).ToString();
                            strAnd = GetResourceString(193876);
                        }
                        else
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535594);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(ContactBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535620) + ContactBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ExpiredCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535654);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(AddressBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535732) + AddressBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ArchivedCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535760);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(NameBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535826) + NameBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (ActiveOnlyCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535862);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(PhoneBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535944) + PhoneBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (PhoneCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(535994);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(CodeBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536104) + CodeBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        else if (OverdueCheck.Checked)
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536142);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(KeywordBox.Text.Trim()))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536228) + KeywordBox.Text.Trim().Replace("'", "''") + GetResourceString(11612);
                            strAnd = GetResourceString(193876);
                        }
                        if (!string.IsNullOrEmpty(FriendUserBox.Text.Trim()) && !(FriendUserBox.Text.Trim() == GetResourceString(183040)))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(536266) + FriendUserBox.Text.Trim().Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // The date-range clause is the same as in cases 1 and 2.
                        if (SelectAllCheck.Checked)
                        {
                            strFrom = StartDatePicker.Value.ToString(GetResourceString(44612));
                            strTo = EndDatePicker.Value.ToString(GetResourceString(44612));
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(54676);
                            strWhereSQL = strWhereSQL + GetResourceString(410206) + strFrom + GetResourceString(410262) + strTo + GetResourceString(179936);
                            strWhereSQL = strWhereSQL + GetResourceString(11560);
                            strAnd = GetResourceString(193876);
                        }
                        // The radio groups here follow the same rules as in cases 1 and 2.
                        if (!DefaultRadio.Checked)
                        {
                            if (AlternateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536302);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536496);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        if (!MineRadio.Checked)
                        {
                            if (SharedRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536602);
                                strAnd = GetResourceString(193876);
                            }
                            if (OthersRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(536834);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        if (!AllStateRadio.Checked)
                        {
                            if (StateRadio.Checked)
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537074);
                                strAnd = GetResourceString(193876);
                            }
                            else
                            {
                                strWhereSQL = strWhereSQL + strAnd + GetResourceString(537148);
                                strAnd = GetResourceString(193876);
                            }
                        }
                        if (!string.IsNullOrEmpty(SelectedTag))
                        {
                            strWhereSQL = strWhereSQL + strAnd + GetResourceString(537210) + SelectedTag.Replace("'", "''") + GetResourceString(64904);
                            strAnd = GetResourceString(193876);
                        }
                        // The last case joins its pieces in the same order as the others.
                        strSelectSQL = strSelectSQL + GetResourceString(186524) + strWhereSQL + strTailSQL;
                        break;
                }

                // This string is non-empty only when one of the four cases ran, so the header and
                // binding change only together with a built query.
                if (!string.IsNullOrEmpty(strSelectSQL))
                {
                    // The header is set before the query runs, so it already shows the new text if
                    // the query then fails.
                    HeaderColumn.HeaderText = columnHeaderText;
                    // This empty table is replaced by whatever ExecuteReader returns.
                    DataTable dt = new DataTable();

                    // The context from GetCacheDbContext is cast to SQLiteCRMDbContext, so any
                    // other type throws InvalidCastException. The using block disposes it right
                    // after the query.
                    using (SQLiteCRMDbContext sqlHelper = (SQLiteCRMDbContext)(GetCacheDbContext()))
                    {
                        // The second argument is another resource fragment and the third is null.
                        // The returned table is used as is.
                        dt = sqlHelper.Db.ExecuteReader(strSelectSQL, GetResourceString(538006), null);
                    }
                    #region summary row
                    // The summary row is added only when at least two rows came back. With zero or
                    // one row, or a null result, the table is bound unchanged.
                    if (dt != null && dt.Rows.Count > 1)
                    {
                        // NewRow creates a row with the table's schema. Columns not assigned below
                        // keep their defaults.
                        DataRow drNew = dt.NewRow();
                        // The column named by resource 8804 is set to an empty string in the
                        // summary row.
                        drNew[GetResourceString(8804)] = "";
                        // The count is taken before the summary row is added. For 5 data rows the
                        // label shows 5, and the table then holds 6 rows.
                        drNew[GetResourceString(11916)] = GetResourceString(410748) + dt.Rows.Count.ToString() + GetResourceString(538056);
                        // dt.Compute evaluates the expression from resource 538062 over every row,
                        // since the filter is empty. Convert.ToInt32 turns the result into an int,
                        // and a DBNull result throws, which lands in the catch below.
                        drNew[GetResourceString(532900)] = Convert.ToInt32(dt.Compute(GetResourceString(538062), ""));
                        // The summary row is appended last, but the grid sort below may move it.
                        dt.Rows.Add(drNew);
                    }
                    #endregion

                    // With column generation off, only the grid's predefined columns are shown for
                    // the new table.
                    clientGrid.AutoGenerateColumns = false;
                    clientGrid.DataSource = dt;
                    // The default ascending sort on FirstColumn is applied only when the grid
                    // reports no sorted column, so an existing sort is not replaced here.
                    if (clientGrid.SortedColumn == null)
                    {
                        clientGrid.Sort(FirstColumn, ListSortDirection.Ascending);
                    }
                }
                // Reached only when nothing in the try threw.
                clientGrid.UseWaitCursor = false;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. The grid keeps whatever data and cursor
                // state it had when the exception occurred.
                LogException(ex);
            }
        }
    }
}
