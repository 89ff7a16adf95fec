/*
 * Runs two event handlers on the main form: one refreshes the grid and flips the colours of two
 * toolbar buttons, the other hands pending HttpRequestPM items from TaskList to eight background
 * workers. ProcessTimerTasks sorts requests into five groups by comparing their cmd text, through
 * IsAnyCommand and LookupById, with looked-up command strings. It takes only the first waiting
 * request of each group and starts it on an idle worker reserved for that group. A flag guarded by
 * PublicData.TimerTaskTickTaskLock stops two runs from dispatching at once, and FinishTimerTick
 * closes every run.
 */
using System;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        /// <summary>
        /// Queues a grid refresh, then swaps the foreground colour of each visible edit or delete
        /// button between red and black.
        /// </summary>
        private void UpdateToolbarState(object a, EventArgs b)
        {
            try
            {
                Action<int> action = RefreshGridRows;
                // RefreshGridRows is handed to BeginInvokeOnControl with flexGrid, and 0 is its
                // single argument.
                BeginInvokeOnControl(flexGrid, action, new object[] { 0 });
                if (IsToolItemVisible(EditButton))
                {
                    // If the current colour differs from red, it becomes red, otherwise black, so
                    // successive calls give red, black, red and so on.
                    SetToolStripItemForeColor(EditButton, ColorsDiffer(GetToolStripForeColor(EditButton), GetRedColor()) ? GetRedColor() : GetBlackColor());
                }
                if (IsToolItemVisible(DeleteButton))
                {
                    SetToolStripItemForeColor(DeleteButton, ColorsDiffer(GetToolStripForeColor(DeleteButton), GetRedColor()) ? GetRedColor() : GetBlackColor());
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the exception text and swallowed, so the handler
                // never throws to its caller.
                LogDebug(ConcatStrings(LookupById(1078514), ex.ToString()));
            }
        }

        /// <summary>
        /// Looks up each id's string in the order given and returns true at the first one
        /// StringEquals matches with cmd; with no ids, or with no match, the result is false.
        /// </summary>
        private bool IsAnyCommand(string cmd, params int[] ids)
        {
            foreach (int id in ids)
            {
                if (StringEquals(cmd, LookupById(id)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each call starts at most one request per group: the general group and the second and
        /// third groups each have two workers, and the last two groups each have one.
        /// </summary>
        private void ProcessTimerTasks(object a, EventArgs b)
        {
            try
            {
                // With an empty list the lock and the flag are not touched, but the outer finally
                // still calls FinishTimerTick.
                if (TaskList.Count > 0)
                {
                    object timerTaskTickTaskLock = PublicData.TimerTaskTickTaskLock;
                    // The flag is read and set inside one lock, so two overlapping calls cannot
                    // both see it as false and both dispatch.
                    lock (timerTaskTickTaskLock)
                    {
                        if (PublicData.TimerTaskTickTaskState)
                        {
                            // This run leaves without clearing the flag, because another run owns
                            // it; the outer finally still calls FinishTimerTick.
                            return;
                        }
                        PublicData.TimerTaskTickTaskState = true;
                    }
                    try
                    {
                        // Five slots, one per group; a slot counts as filled once IsEmptyText
                        // reports its cmd as non-empty, and only then is it dispatched.
                        HttpRequestPM httpRequestPM = new HttpRequestPM();
                        HttpRequestPM httpRequestPM2 = new HttpRequestPM();
                        HttpRequestPM httpRequestPM3 = new HttpRequestPM();
                        HttpRequestPM httpRequestPM4 = new HttpRequestPM();
                        HttpRequestPM httpRequestPM5 = new HttpRequestPM();
                        int index = 0;
                        // Nothing is removed while scanning, so index stays valid. Example: for [A
                        // general, B second group, C general], A fills the general slot, B fills
                        // the second slot, and C is skipped because the general slot is already
                        // taken.
                        while (index < TaskList.Count)
                        {
                            HttpRequestPM httpRequestPM6 = (HttpRequestPM)TaskList[index];
                            // Requests in this first id group go to the slot served by
                            // TertiaryWorker or QuaternaryWorker.
                            if (IsAnyCommand(httpRequestPM6.cmd,
                                475274, 1078568, 1078586, 1078608, 1078650, 1078686, 103356, 1078726,
                                1078760, 1078814, 1078844, 1078866, 1078912, 1078976, 1079024, 1079102,
                                1079174, 1079234, 1079266, 1079304, 1079336, 1079382, 1079434, 1079480,
                                1079542, 1079618, 1079700, 1079764, 1079804, 1079850, 1079890, 1079946,
                                1080016, 1080092, 1080150, 1080204, 1080240, 1080284, 1080328, 1080398,
                                1080474, 1080532, 1080580, 1080638, 1080692, 1080760, 1080842, 1080930))
                            {
                                // Only the first matching request is kept, and any later request
                                // of the same group stays in TaskList for a later run.
                                if (IsEmptyText(httpRequestPM2.cmd))
                                {
                                    httpRequestPM2 = httpRequestPM6;
                                }
                            }
                            else if (IsAnyCommand(httpRequestPM6.cmd,
                                807836, 1013286, 1013350, 1013316, 1022174, 1081000, 1012578, 937922, 1076704))
                            {
                                if (IsEmptyText(httpRequestPM3.cmd))
                                {
                                    httpRequestPM3 = httpRequestPM6;
                                }
                            }
                            else if (IsAnyCommand(httpRequestPM6.cmd, 1013002, 1081036, 1081068))
                            {
                                if (IsEmptyText(httpRequestPM4.cmd))
                                {
                                    httpRequestPM4 = httpRequestPM6;
                                }
                            }
                            else if (StringEquals(httpRequestPM6.cmd, LookupById(1071574)))
                            {
                                if (IsEmptyText(httpRequestPM5.cmd))
                                {
                                    httpRequestPM5 = httpRequestPM6;
                                }
                            }
                            else if (IsEmptyText(httpRequestPM.cmd))
                            {
                                httpRequestPM = httpRequestPM6;
                            }
                            // The scan stops early once all five slots hold a request, since later
                            // items could not be dispatched in this run anyway.
                            if (!IsEmptyText(httpRequestPM2.cmd) && !IsEmptyText(httpRequestPM3.cmd) && !IsEmptyText(httpRequestPM.cmd) && !IsEmptyText(httpRequestPM4.cmd) && !IsEmptyText(httpRequestPM5.cmd))
                            {
                                break;
                            }
                            index++;
                        }
                        if (!IsEmptyText(httpRequestPM.cmd))
                        {
                            int num = 0;
                            // PrimaryWorker is preferred. If both workers are busy, num stays 0,
                            // and the request stays in TaskList for the next call.
                            if (!PrimaryWorker.IsBusy)
                            {
                                num = 1;
                            }
                            else if (!SecondaryWorker.IsBusy)
                            {
                                num = 2;
                            }
                            if (num > 0)
                            {
                                // The request is taken off the list before its worker starts, so a
                                // later call will not dispatch it again.
                                TaskList.Remove(httpRequestPM);
                                // Picks the status bar text that matches the command, and several
                                // commands share the same text. If cmd is null or matches none of
                                // them, text stays null and the label is set to null.
                                string text = null;
                                string cmd = httpRequestPM.cmd;
                                if (cmd != null)
                                {
                                    if (cmd == (string)LookupById(1013112))
                                    {
                                        text = (string)GetSlotH();
                                    }
                                    else if (cmd == (string)LookupById(1081106))
                                    {
                                        text = (string)GetSlotI();
                                    }
                                    else if (cmd == (string)LookupById(1081134))
                                    {
                                        text = (string)GetSlotJ();
                                    }
                                    else if (cmd == (string)LookupById(723590))
                                    {
                                        text = (string)GetSlotK();
                                    }
                                    else if (cmd == (string)LookupById(416572) || cmd == (string)LookupById(1081144))
                                    {
                                        text = (string)GetSlotL();
                                    }
                                    else if (cmd == (string)LookupById(416598))
                                    {
                                        text = (string)GetSlotM();
                                    }
                                    else if (cmd == (string)LookupById(1081176))
                                    {
                                        text = (string)GetSlotN();
                                    }
                                    else if (cmd == (string)LookupById(1081192))
                                    {
                                        text = (string)GetSlotO();
                                    }
                                    else if (cmd == (string)LookupById(218008) || cmd == (string)LookupById(1013162) || cmd == (string)LookupById(1013374) || cmd == (string)LookupById(1013388) || cmd == (string)LookupById(1021720) || cmd == (string)LookupById(1013446))
                                    {
                                        text = (string)GetSlotP();
                                    }
                                    else if (cmd == (string)LookupById(1081224))
                                    {
                                        text = (string)GetSlotQ();
                                    }
                                    else if (cmd == (string)LookupById(1081244))
                                    {
                                        text = (string)GetSlotR();
                                    }
                                    else if (cmd == (string)LookupById(1081262))
                                    {
                                        text = (string)GetSlotS();
                                    }
                                    else if (cmd == (string)LookupById(1081294))
                                    {
                                        text = (string)GetSlotT();
                                    }
                                    else if (cmd == (string)LookupById(724980))
                                    {
                                        text = (string)GetSlotU();
                                    }
                                    else if (cmd == (string)LookupById(526852) || cmd == (string)LookupById(526816))
                                    {
                                        text = (string)GetSlotV();
                                    }
                                    else if (cmd == (string)LookupById(1081322))
                                    {
                                        text = (string)GetSlotW();
                                    }
                                    else if (cmd == (string)LookupById(916550) || cmd == (string)LookupById(58894) || cmd == (string)LookupById(916562))
                                    {
                                        text = (string)GetSlotX();
                                    }
                                    else if (cmd == (string)LookupById(1081348))
                                    {
                                        text = (string)GetSlotY();
                                    }
                                    else if (cmd == (string)LookupById(242306) || cmd == (string)LookupById(100652))
                                    {
                                        text = (string)GetSlotZ();
                                    }
                                    else if (cmd == (string)LookupById(1081364))
                                    {
                                        text = (string)GetSlotAA();
                                    }
                                    else if (cmd == (string)LookupById(1018860))
                                    {
                                        text = (string)GetSlotAB();
                                    }
                                    else if (cmd == (string)LookupById(16784))
                                    {
                                        text = (string)LookupById(1081382);
                                    }
                                }
                                StatusLabel.Text = text;
                                // The progress bar is reset to 0 and shown only when it is hidden,
                                // so a bar already on display keeps its current value.
                                if (!IsToolItemVisible(StatusProgress))
                                {
                                    SetProgressBarValue(StatusProgress, 0);
                                    SetToolStripItemVisible(StatusProgress, true);
                                }
                                if (num == 1)
                                {
                                    // num 1 means PrimaryWorker was idle, and num 2 means only
                                    // SecondaryWorker was idle.
                                    RunBackgroundWorker(PrimaryWorker, httpRequestPM);
                                }
                                else
                                {
                                    RunBackgroundWorker(SecondaryWorker, httpRequestPM);
                                }
                            }
                        }
                        // Same pattern for the second group: TertiaryWorker first, then
                        // QuaternaryWorker. The status label and the progress bar are left alone.
                        if (!IsEmptyText(httpRequestPM2.cmd))
                        {
                            int num2 = 0;
                            if (!TertiaryWorker.IsBusy)
                            {
                                num2 = 1;
                            }
                            else if (!QuaternaryWorker.IsBusy)
                            {
                                num2 = 2;
                            }
                            if (num2 > 0)
                            {
                                TaskList.Remove(httpRequestPM2);
                                if (num2 == 1)
                                {
                                    RunBackgroundWorker(TertiaryWorker, httpRequestPM2);
                                }
                                else
                                {
                                    RunBackgroundWorker(QuaternaryWorker, httpRequestPM2);
                                }
                            }
                        }
                        // Same pattern for the third group: QuinaryWorker first, then
                        // SenaryWorker.
                        if (!IsEmptyText(httpRequestPM3.cmd))
                        {
                            int num3 = 0;
                            if (!QuinaryWorker.IsBusy)
                            {
                                num3 = 1;
                            }
                            else if (!SenaryWorker.IsBusy)
                            {
                                num3 = 2;
                            }
                            if (num3 > 0)
                            {
                                TaskList.Remove(httpRequestPM3);
                                if (num3 == 1)
                                {
                                    RunBackgroundWorker(QuinaryWorker, httpRequestPM3);
                                }
                                else
                                {
                                    RunBackgroundWorker(SenaryWorker, httpRequestPM3);
                                }
                            }
                        }
                        // This group has one worker, so a busy SeptenaryWorker leaves the request
                        // queued.
                        if (!IsEmptyText(httpRequestPM4.cmd) && !SeptenaryWorker.IsBusy)
                        {
                            TaskList.Remove(httpRequestPM4);
                            RunBackgroundWorker(SeptenaryWorker, httpRequestPM4);
                        }
                        // The last group likewise waits in the list while OctonaryWorker is busy.
                        if (!IsEmptyText(httpRequestPM5.cmd) && !OctonaryWorker.IsBusy)
                        {
                            TaskList.Remove(httpRequestPM5);
                            RunBackgroundWorker(OctonaryWorker, httpRequestPM5);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A dispatch failure is logged, and the finally below still clears the
                        // flag so later calls are not blocked.
                        LogDebug(ConcatStrings(LookupById(1081416), ex.ToString()));
                    }
                    finally
                    {
                        // Clearing the flag under the same lock lets the next call proceed, and
                        // the empty catch keeps any error here from leaving the finally.
                        try
                        {
                            object timerTaskTickTaskLock2 = PublicData.TimerTaskTickTaskLock;
                            lock (timerTaskTickTaskLock2)
                            {
                                PublicData.TimerTaskTickTaskState = false;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // Catches failures outside the inner block, such as reading TaskList.Count or
                // taking the lock, and logs them under the same looked-up prefix.
                LogDebug(ConcatStrings(LookupById(1081416), ex2.ToString()));
            }
            finally
            {
                // Runs on every path, including an empty list and the early return when another
                // run is in progress.
                FinishTimerTick();
            }
        }
    }
}
