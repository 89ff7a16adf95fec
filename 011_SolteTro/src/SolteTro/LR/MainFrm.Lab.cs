/*
 * Keeps one session's prompt rows in a PromptDS table in step with the shared chat data and the
 * user's notification settings. RefreshPromptRecord first finds the chat row for the area code. It
 * stops if there is no such row, if one of the row's fields is empty, or if an owner-domain list
 * is set and the row's domain is not in it. It then checks whether any of the balloon, sound or
 * auto-open settings for the prompt type is on, and stops if none is. Last, it adds, replaces or
 * removes the row keyed by the area code and type, or with type -1 removes every row matching the
 * area code, and it catches and discards any exception.
 */
namespace SolteTro.LR
{
    using SolteTro.LR.DS;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class MainFrm : Form
    {
        /// <summary>
        /// Only the table inside promptDs is edited. The reference itself is never reassigned.
        /// isRobot selects the robot variant of each setting and is stored as 1 or 0 in a new row.
        /// Types 1, 2, 3, 4, 5 and 6 each have their own settings check. Any other positive type
        /// skips the checks and goes straight to the add or remove step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void RefreshPromptRecord(ref PromptDS promptDs, string areaCode, int promptType, bool isAdd, bool isRobot)
        {
            int promptTime = 0;
            DateTime laterTime = new DateTime();
            DateTime earlierTime = new DateTime();
            double diffMs = 0.0;
            TimeSpan span = new TimeSpan();

            try
            {
                DataRow row;
                bool visible;
                string domain;
                // With no area code there is no session to key on, so nothing is touched.
                if (IsEmptyString(areaCode))
                {
                    return;
                }
                // The session is located by matching the area code against the chat table in the
                // shared public data.
                row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), areaCode);
                if ((row == null) || IsEmptyString(CheckStringValue(GetRowValue(row, LookupById(16096)))))
                {
                    return;
                }
                visible = true;
                // If the owner-domain list is missing or empty, every session counts as visible.
                // Otherwise only sessions whose domain field appears in the list do.
                if (((PublicData)GetPublicData()).ownerdomains != null && ((PublicData)GetPublicData()).ownerdomains.Length > 0)
                {
                    domain = (string)CheckStringValue(GetRowValue(row, LookupById(16282)));
                    visible = ContainsArray(((PublicData)GetPublicData()).ownerdomains, domain);
                }
                if (!visible)
                {
                    return;
                }
                if (promptType == 1)
                {
                    if (isRobot)
                    {
                        if (!(GetGuestRobotShowBalloon(GetSettingsDefault()) || GetGuestRobotPlaySound(GetSettingsDefault()) || GetGuestRobotAutoOpen(GetSettingsDefault())))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!(GetGuestShowBalloon(GetSettingsDefault()) || GetGuestPlaySound(GetSettingsDefault()) || GetGuestAutoOpen(GetSettingsDefault())))
                        {
                            return;
                        }
                    }
                }
                else if (promptType == 2)
                {
                    if (isRobot)
                    {
                        if (!(GetNewChatRobotShowBalloon(GetSettingsDefault()) || GetNewChatRobotPlaySound(GetSettingsDefault()) || GetNewChatRobotAutoOpen(GetSettingsDefault())))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!(GetNewChatShowBalloon(GetSettingsDefault()) || GetNewChatPlaySound(GetSettingsDefault()) || GetNewChatAutoOpen(GetSettingsDefault())))
                        {
                            return;
                        }
                    }
                }
                else if (promptType == 6)
                {
                    // A disabled type 6 does not return here. Instead, skip records it so the
                    // guest-timing check below still runs first.
                    bool skip = false;
                    if (isRobot)
                    {
                        if (!(GetNewChatRobotShowBalloon(GetSettingsDefault()) || GetNewChatRobotPlaySound(GetSettingsDefault()) || GetNewChatRobotAutoOpen(GetSettingsDefault())))
                        {
                            skip = true;
                        }
                    }
                    else
                    {
                        if (!(GetNewChatShowBalloon(GetSettingsDefault()) || GetNewChatPlaySound(GetSettingsDefault()) || GetNewChatAutoOpen(GetSettingsDefault())))
                        {
                            skip = true;
                        }
                    }
                    try
                    {
                        // When any guest setting is on and the integer column is positive, the two
                        // timestamps are compared. If they lie within one second of each other, in
                        // either order, the method calls itself to add a type 1 row for the same
                        // area code with isRobot false. That call then passes through the type 1
                        // checks. For example, times 800 ms apart add the row, but times 1500 ms
                        // apart do not.
                        if ((GetGuestShowBalloon(GetSettingsDefault()) || GetGuestPlaySound(GetSettingsDefault()) || GetGuestAutoOpen(GetSettingsDefault()))
                            && (row != null)
                            && !IsEmptyString(CheckStringValue(GetRowValue(row, LookupById(16096)))))
                        {
                            promptTime = CheckInt(GetRowValue(row, LookupById(16316)));
                            if (promptTime > 0)
                            {
                                laterTime = CheckDateTime(GetRowValue(row, LookupById(16334)));
                                earlierTime = CheckDateTime(GetRowValue(row, LookupById(17620)));
                                span = laterTime.Subtract(earlierTime);
                                diffMs = GetAbsoluteValue(span.TotalMilliseconds);
                                if (diffMs <= 1000.0)
                                {
                                    this.RefreshPromptRecord(ref promptDs, areaCode, 1, true, false);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Only after that extra type 1 step does a disabled type 6 leave without
                    // changing its own row.
                    if (skip)
                    {
                        return;
                    }
                }
                else if ((promptType == 3) || (promptType == 4))
                {
                    if (!(GetTransferShowBalloon(GetSettingsDefault()) || GetTransferPlaySound(GetSettingsDefault()) || GetTransferAutoOpen(GetSettingsDefault())))
                    {
                        return;
                    }
                }
                else if (promptType == 5)
                {
                    if (!(GetNewVisitorShowBalloon(GetSettingsDefault()) || GetNewVisitorPlaySound(GetSettingsDefault()) || GetNewVisitorPlaySound(GetSettingsDefault())))
                    {
                        return;
                    }
                }
                // num becomes the robot flag column of any row added below.
                int num = 0;
                if (isRobot)
                {
                    num = 1;
                }
                try
                {
                    if (promptType > 0)
                    {
                        // The lookup key is built by formatting the area code and prompt type into
                        // a pattern.
                        string promptCode = (string)FormatThreeArgs(LookupById(687068), areaCode, promptType);
                        DataRow promptRow = (DataRow)FindTb1RowById(GetPromptTb1Table(promptDs), promptCode);
                        if (promptRow != null)
                        {
                            // An existing row is removed in both branches. When isAdd is true it
                            // is then re-added, so the row picks up the current robot flag rather
                            // than keeping the old one.
                            if (!isAdd)
                            {
                                RemoveDataRow(GetDataRows(GetPromptTb1Table(promptDs)), promptRow);
                            }
                            else
                            {
                                RemoveDataRow(GetDataRows(GetPromptTb1Table(promptDs)), promptRow);
                                AddTb1Row(GetPromptTb1Table(promptDs), promptCode, areaCode, promptType, num);
                            }
                        }
                        else if (isAdd)
                        {
                            // With no existing row, isAdd true creates one, and isAdd false leaves
                            // the table as it was.
                            AddTb1Row(GetPromptTb1Table(promptDs), promptCode, areaCode, promptType, num);
                        }
                        return;
                    }
                    // Zero and negative types other than -1 do nothing. Type -1 with isAdd true
                    // also does nothing.
                    if (promptType != -1)
                    {
                        return;
                    }
                    if (!isAdd)
                    {
                        string filter = (string)FormatString(LookupById(103578), areaCode);
                        // Every row matching the area code is gathered into an array before any is
                        // removed. Each removal has its own catch, so one failed removal does not
                        // stop the rest.
                        DataRow[] rowArray = (DataRow[])SelectDataRows(GetPromptTb1Table(promptDs), filter);
                        if ((rowArray == null) || (rowArray.Length <= 0))
                        {
                            return;
                        }
                        for (int index = 0; index < rowArray.Length; index++)
                        {
                            try
                            {
                                RemoveDataRow(GetDataRows(GetPromptTb1Table(promptDs)), rowArray[index]);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
    }
}
