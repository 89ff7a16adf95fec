/*
 * Turns one prompt data set into a desktop alert: counts are read from its table, a balloon text
 * is built from them, at most one sound is picked, and the form is either shown or flashed. Every
 * count comes from ComputeDataTableExpression on the same table with the same first looked-up
 * argument and a different second one, converted by CheckInt. Each count is gated by settings from
 * GetSettingsDefault in two passes: the first builds the balloon text, the second reuses the
 * counts to choose a sound path and a show or flash flag. Failures in the sound, show and flash
 * steps are each swallowed on their own, and any other exception is logged. Two small members
 * follow: an event handler and a static method that compares its argument against two looked-up
 * strings.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPromptNotification(PromptDS _prompt)
        {
            try
            {
                // A null prompt returns at once, without a balloon, sound or log entry.
                if (_prompt == null)
                {
                    return;
                }

                // A missing table or a table with zero rows ends the method before any count is
                // read. The table getter is called again for every count below, so each read goes
                // through GetPromptTb1Table afresh.
                if (GetPromptTb1Table(_prompt) == null
                    || GetCollectionCount(GetDataRows(GetPromptTb1Table(_prompt))) == 0)
                {
                    return;
                }

                string tip = null;
                int total = 0;
                int flash = 0;
                int toast = 0;
                int common = 0;
                int instant = 0;

                // The three chat counts share the first looked-up argument and differ only in the
                // second. For example, toast 2, common 1 and instant 3 give flash 5 and total 6 on
                // the next lines.
                toast = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078118)));
                common = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078162)));
                instant = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078208)));

                // toast and instant are summed because both are gated by the same balloon setting,
                // while common has its own setting. The sound and auto-open code further down
                // still checks toast and instant separately.
                flash = toast + instant;
                total = toast + common + instant;

                if (total > 0)
                {
                    // number counts only the parts whose balloon setting is on. With toast 2,
                    // common 1, instant 3 and only the robot balloon setting enabled, number is 1,
                    // so the segment reports 1 rather than the total of 6.
                    int number = 0;

                    if (flash > 0 && GetNewChatShowBalloon(GetSettingsDefault()))
                    {
                        number += flash;
                    }

                    if (common > 0 && GetNewChatRobotShowBalloon(GetSettingsDefault()))
                    {
                        number += common;
                    }

                    if (number > 0)
                    {
                        // Each segment is appended after the text built so far and is followed by
                        // the same looked-up trailing string. The order of segments in the tip is
                        // therefore the order of these blocks.
                        tip = (string)ConcatThreeStrings(tip,
                            FormatString(GetAuxStore(), number.ToString()), LookupById(40770));
                    }
                }

                int todo = 0;
                int todoException = 0;
                int todoResident = 0;

                todoException = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078224)));
                todoResident = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078268)));

                // The two counts in this second group work like the chat group: each part is added
                // to number only when its own balloon setting is enabled.
                todo = todoException + todoResident;

                if (todo > 0)
                {
                    int number = 0;

                    if (todoException > 0 && GetGuestShowBalloon(GetSettingsDefault()))
                    {
                        number += todoException;
                    }

                    if (todoResident > 0 && GetGuestRobotShowBalloon(GetSettingsDefault()))
                    {
                        number += todoResident;
                    }

                    if (number > 0)
                    {
                        tip = (string)ConcatThreeStrings(tip,
                            FormatString(GetSlotB(), number.ToString()), LookupById(40770));
                    }
                }

                int mail = 0;

                mail = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078314)));

                // mail and im each get their own segment, but both are gated by the same
                // GetTransferShowBalloon setting.
                if (mail > 0 && GetTransferShowBalloon(GetSettingsDefault()))
                {
                    tip = (string)ConcatThreeStrings(tip,
                        FormatString(GetSlotC(), mail.ToString()), LookupById(40770));
                }

                int im = 0;

                im = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                    LookupById(1078094), LookupById(1078330)));

                if (im > 0 && GetTransferShowBalloon(GetSettingsDefault()))
                {
                    tip = (string)ConcatThreeStrings(tip,
                        FormatString(GetSlotD(), im.ToString()), LookupById(40770));
                }

                int msg = 0;

                // msg is read only when alertsEnabled is set. Otherwise it stays 0, which also
                // skips its sound and open handling further down.
                if (this.alertsEnabled)
                {
                    msg = CheckInt(ComputeDataTableExpression(GetPromptTb1Table(_prompt),
                        LookupById(1078094), LookupById(1078346)));

                    if (msg > 0 && GetNewVisitorShowBalloon(GetSettingsDefault()))
                    {
                        // This segment uses ConcatStrings, so unlike the others it gets no
                        // trailing looked-up string.
                        tip = (string)ConcatStrings(tip, FormatString(GetSlotE(), msg.ToString()));
                    }
                }

                // The balloon is shown only if at least one segment was added. The timeout setting
                // is multiplied by 1000; for example, a setting of 5 is passed as 5000.
                if (!IsNullOrEmptyString(tip))
                {
                    ShowBalloon(
                        this.notifyIcon1,
                        GetShowBalloonTimeout(GetSettingsDefault()) * 1000,
                        ConcatThreeStrings(GetRemoteServiceData(), LookupById(62676), GetSlotF()),
                        tip,
                        ToolTipIcon.Info);
                }

                // From here the same counts drive a second pass. firstContinousUrl keeps the first
                // sound path found, and a later group may replace it only while isFirstContinous
                // is false or the stored path is empty. The groups are tried in this order: toast,
                // instant, common, transfer, guest, guest robot, new visitor.
                bool isFirstContinous = false;
                bool isShow = false;
                bool isFlash = false;

                string firstContinousUrl = string.Empty;

                if (total > 0)
                {
                    if (GetNewChatPlaySound(GetSettingsDefault()) || GetNewChatRobotPlaySound(GetSettingsDefault()))
                    {
                        if (GetNewChatPlaySound(GetSettingsDefault()))
                        {
                            if (flash > 0)
                            {
                                if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                                {
                                    // Within the chat sound block the path is taken only when its
                                    // count is positive and the configured sound string is not
                                    // empty, so an empty setting leaves the choice to later
                                    // groups.
                                    if (toast > 0
                                        && !IsNullOrEmptyString(GetNewChatSound(GetSettingsDefault())))
                                    {
                                        isFirstContinous = true;
                                        firstContinousUrl = (string)GetNewChatSound(GetSettingsDefault());
                                    }
                                }

                                if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                                {
                                    if (instant > 0
                                        && !IsNullOrEmptyString(GetNewChatRobotToCsSound(GetSettingsDefault())))
                                    {
                                        isFirstContinous = true;
                                        firstContinousUrl = (string)GetNewChatRobotToCsSound(GetSettingsDefault());
                                    }
                                }
                            }
                        }

                        if (GetNewChatRobotPlaySound(GetSettingsDefault()))
                        {
                            if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                            {
                                if (common > 0
                                    && !IsNullOrEmptyString(GetNewChatRobotSound(GetSettingsDefault())))
                                {
                                    isFirstContinous = true;
                                    firstContinousUrl = (string)GetNewChatRobotSound(GetSettingsDefault());
                                }
                            }
                        }
                    }

                    // Auto-open takes precedence over flashing within a group. The flash flags are
                    // considered only when neither auto-open setting is on, even if the enabled
                    // auto-open setting matches a zero count and isShow stays false.
                    if (GetNewChatAutoOpen(GetSettingsDefault()) || GetNewChatRobotAutoOpen(GetSettingsDefault()))
                    {
                        if (GetNewChatAutoOpen(GetSettingsDefault()))
                        {
                            if (!isShow)
                            {
                                if (flash > 0)
                                {
                                    isShow = true;
                                }
                            }
                        }

                        if (GetNewChatRobotAutoOpen(GetSettingsDefault()))
                        {
                            if (!isShow)
                            {
                                if (common > 0)
                                {
                                    isShow = true;
                                }
                            }
                        }
                    }
                    else if (GetNewChatShowBalloon(GetSettingsDefault()) || GetNewChatRobotShowBalloon(GetSettingsDefault()))
                    {
                        if (GetNewChatShowBalloon(GetSettingsDefault()))
                        {
                            if (!isFlash)
                            {
                                if (flash > 0)
                                {
                                    isFlash = true;
                                }
                            }
                        }

                        if (GetNewChatRobotShowBalloon(GetSettingsDefault()))
                        {
                            if (!isFlash)
                            {
                                if (common > 0)
                                {
                                    isFlash = true;
                                }
                            }
                        }
                    }
                }

                // Transfer handling uses the combined mail and im count. Its sound path is stored
                // without an emptiness check, but the guard used by later groups still lets a
                // non-empty path replace an empty one.
                if (mail + im > 0)
                {
                    if (GetTransferPlaySound(GetSettingsDefault()))
                    {
                        if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                        {
                            isFirstContinous = true;
                            firstContinousUrl = (string)GetTransferSound(GetSettingsDefault());
                        }
                    }

                    if (GetTransferAutoOpen(GetSettingsDefault()))
                    {
                        if (!isShow)
                        {
                            isShow = true;
                        }
                    }
                    else if (GetTransferShowBalloon(GetSettingsDefault()))
                    {
                        if (!isFlash)
                        {
                            isFlash = true;
                        }
                    }
                }

                if (todo > 0)
                {
                    if (GetGuestPlaySound(GetSettingsDefault()) || GetGuestRobotPlaySound(GetSettingsDefault()))
                    {
                        if (GetGuestPlaySound(GetSettingsDefault()))
                        {
                            if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                            {
                                if (todoException > 0
                                    && !IsNullOrEmptyString(GetGuestMsgSound(GetSettingsDefault())))
                                {
                                    isFirstContinous = true;
                                    firstContinousUrl = (string)GetGuestMsgSound(GetSettingsDefault());
                                }
                            }
                        }

                        if (GetGuestRobotPlaySound(GetSettingsDefault()))
                        {
                            if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                            {
                                if (todoResident > 0
                                    && !IsNullOrEmptyString(GetGuestMsgRobotSound(GetSettingsDefault())))
                                {
                                    isFirstContinous = true;
                                    firstContinousUrl = (string)GetGuestMsgRobotSound(GetSettingsDefault());
                                }
                            }
                        }
                    }

                    if (GetGuestAutoOpen(GetSettingsDefault()) || GetGuestRobotAutoOpen(GetSettingsDefault()))
                    {
                        if (GetGuestAutoOpen(GetSettingsDefault()))
                        {
                            if (!isShow)
                            {
                                if (todoException > 0)
                                {
                                    isShow = true;
                                }
                            }
                        }

                        if (GetGuestRobotAutoOpen(GetSettingsDefault()))
                        {
                            if (!isShow)
                            {
                                if (todoResident > 0)
                                {
                                    isShow = true;
                                }
                            }
                        }
                    }
                    else if (GetGuestShowBalloon(GetSettingsDefault()) || GetGuestRobotShowBalloon(GetSettingsDefault()))
                    {
                        if (GetGuestShowBalloon(GetSettingsDefault()))
                        {
                            if (!isFlash)
                            {
                                if (todoException > 0)
                                {
                                    isFlash = true;
                                }
                            }
                        }

                        if (GetGuestRobotShowBalloon(GetSettingsDefault()))
                        {
                            if (!isFlash)
                            {
                                if (todoResident > 0)
                                {
                                    isFlash = true;
                                }
                            }
                        }
                    }
                }

                // Because msg stays 0 when alertsEnabled is off, this whole block is skipped in
                // that case, even if the new-visitor settings are enabled.
                if (msg > 0)
                {
                    if (GetNewVisitorPlaySound(GetSettingsDefault()))
                    {
                        if (!isFirstContinous || IsNullOrEmptyString(firstContinousUrl))
                        {
                            isFirstContinous = true;
                            firstContinousUrl = (string)GetNewVisitorSound(GetSettingsDefault());
                        }
                    }

                    if (GetNewVisitorAutoOpen(GetSettingsDefault()))
                    {
                        if (!isShow)
                        {
                            isShow = true;
                        }
                    }
                    else if (GetNewVisitorShowBalloon(GetSettingsDefault()))
                    {
                        if (!isFlash)
                        {
                            isFlash = true;
                        }
                    }
                }

                // Only one sound is played per call, namely the first usable path chosen above. A
                // failure in PlaySoundFile is swallowed, so showing or flashing still happens.
                if (isFirstContinous && !IsNullOrEmptyString(firstContinousUrl))
                {
                    try
                    {
                        PlaySoundFile(firstContinousUrl);
                    }
                    catch
                    {
                    }
                }

                // Showing the form wins over flashing. FlashWindow on the form's handle runs only
                // when no group asked for the form to be shown.
                if (isShow)
                {
                    try
                    {
                        this.SwitchVisible(true);
                    }
                    catch
                    {
                    }
                }
                else if (isFlash)
                {
                    try
                    {
                        FlashWindow(GetControlHandle(this), true);
                    }
                    catch
                    {
                    }
                }
            }
            catch (System.Exception ex0912)
            {
                // This catches any exception not swallowed by the inner blocks, including failures
                // while reading counts or building the tip. It logs a looked-up prefix followed by
                // the exception text, and the balloon may already have been shown at that point.
                LogDebug(ConcatStrings(LookupById(1078362), ex0912.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHostEvent(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunStateMachine(object m_obj)
        {
            try
            {
                // ok is true when m_obj differs from the first looked-up string. The second
                // comparison runs only in that case, and any exception from StringEquals or
                // LookupById is swallowed.
                bool ok = !StringEquals(m_obj, LookupById(1020660));

                if (ok)
                {
                    ok = !StringEquals(m_obj, LookupById(1078400));
                }
            }
            catch
            {
            }
        }
    }
}
