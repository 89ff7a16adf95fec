/*
 * Builds the task filter text for this form, sets a preset time range, and toggles the background
 * task load and the detail panel. UpdateTimeRange stores a time condition in the shared summary
 * field and then calls ReloadTasks. BuildSummary puts the user, description, category, time and
 * text conditions together. Each piece is a string fetched by id, and the finished text is stored
 * in CurrentUserId. InitializeControls either rebuilds that text and starts TaskWorker, or asks
 * TaskWorker to cancel, depending on StopRequested.
 */
using System;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class UserTaskInFo : Form
    {
        /// <summary>
        /// The where text starts with the current user's condition, so it is never empty and every
        /// later piece is preceded by the separator. The header piece goes last, with no separator
        /// in front of it.
        /// </summary>
        private void BuildSummary()
        {
            string where = string.Empty;
            string separator = string.Empty;
            string textWhere = string.Empty;
            string textSeparator = string.Empty;
            string headerPart = GetStringById(268210);

            if (!string.IsNullOrEmpty(header))
            {
                headerPart = GetStringById(11734) + header;
            }
            where = GetStringById(185572) + Function.Common.BLLCommonFun.gUserMessage.UserID.ToString() + GetStringById(268250);
            separator = GetStringById(193876);

            // Single quotes in the typed text are doubled so that the text stays inside its quoted
            // literal.
            if (!string.IsNullOrEmpty(DescriptionBox.Text.Trim()))
            {
                where = where + separator + GetStringById(268318) + DescriptionBox.Text.Trim().Replace("'", "''") + GetStringById(11612);
                separator = GetStringById(193876);
            }
            if (!string.IsNullOrEmpty(CategoryCombo.SelectedIndex.ToString()))
            {
                where = where + separator + GetStringById(195510) + CategoryCombo.SelectedIndex.ToString() + GetStringById(64904);
                separator = GetStringById(193876);
            }
            // A preset range from UpdateTimeRange replaces the time condition. Only when summary
            // is empty does the form fall back to the check box and the date pickers.
            if (!string.IsNullOrEmpty(summary))
            {
                where = where + separator + summary;
                separator = GetStringById(193876);
            }
            else
            {
                DateTime now = Function.Common.BLLCommonFun.DtGetSystemDate();
                // When AllDayCheck is unchecked, the condition uses only the current system time.
                // When it is checked, it uses the picker range, formatted with the same format
                // string as the preset ranges.
                if (!AllDayCheck.Checked)
                {
                    where = where + separator + GetStringById(268422) + now.ToString(GetStringById(44612)) + GetStringById(268412);
                    separator = GetStringById(193876);
                }
                else
                {
                    DateTime sDate = StartDatePicker.Value;
                    DateTime eDate = EndDatePicker.Value;
                    where = where + separator + GetStringById(268362) + sDate.ToString(GetStringById(44612)) + GetStringById(185658) + eDate.ToString(GetStringById(44612)) + GetStringById(268412);
                    separator = GetStringById(193876);
                }
            }

            // These conditions build up in their own textWhere and textSeparator. Whichever box is
            // filled first therefore gets no leading separator.
            if (!string.IsNullOrEmpty(TitleBox.Text.Trim()))
            {
                textWhere = textWhere + textSeparator + GetStringById(268472) + TitleBox.Text.Trim().Replace("'", "''") + GetStringById(11612);
                textSeparator = GetStringById(193876);
            }
            if (!string.IsNullOrEmpty(ContentBox.Text.Trim()))
            {
                textWhere = textWhere + textSeparator + GetStringById(268514) + ContentBox.Text.Trim().Replace("'", "''") + GetStringById(11612);
                textSeparator = GetStringById(193876);
            }
            if (!string.IsNullOrEmpty(NotesBox.Text.Trim()))
            {
                textWhere = textWhere + textSeparator + GetStringById(268542) + NotesBox.Text.Trim().Replace("'", "''") + GetStringById(11612);
                textSeparator = GetStringById(193876);
            }
            // The title, ContentBox and notes conditions are joined among themselves and added to
            // the filter as one wrapped clause.
            if (!string.IsNullOrEmpty(textWhere))
            {
                where = where + separator + GetStringById(268572) + textWhere + GetStringById(11560);
                separator = GetStringById(193876);
            }

            where = where + headerPart;
            CurrentUserId = where;
        }

        /// <summary>
        /// Range 1 runs from 00:00:01 today to one hour before now, 2 runs from one hour before now
        /// to one hour after, and 3 runs from one hour after now to 23:59:59. Any other value
        /// clears summary, so BuildSummary uses the pickers or the current time instead.
        /// </summary>
        private void UpdateTimeRange(int range)
        {
            DateTime now = Function.Common.BLLCommonFun.DtGetSystemDate();
            DateTime sDate;
            DateTime eDate;

            // All three preset buttons are disabled first, and then each case enables exactly one
            // of them.
            AllDayButton.Enabled = false;
            NextHourButton.Enabled = false;
            PreviousHourButton.Enabled = false;

            switch (range)
            {
                case 1:
                    sDate = new DateTime(now.Year, now.Month, now.Day, 0, 0, 1);
                    // The hour is clamped to at least 1. At 14:30 the range ends at 13:30:00,
                    // while at 00:20 it ends at 01:20:00.
                    eDate = new DateTime(now.Year, now.Month, now.Day, now.Hour > 1 ? now.Hour - 1 : 1, now.Minute, 0);
                    summary = GetStringById(268362) + sDate.ToString(GetStringById(44612)) + GetStringById(185658) + eDate.ToString(GetStringById(44612)) + GetStringById(268412);
                    AllDayButton.Enabled = true;
                    break;
                case 2:
                    sDate = now.AddHours(-1d);
                    eDate = now.AddHours(1d);
                    summary = GetStringById(268362) + sDate.ToString(GetStringById(44612)) + GetStringById(185658) + eDate.ToString(GetStringById(44612)) + GetStringById(268412);
                    NextHourButton.Enabled = true;
                    break;
                case 3:
                    // The hour is clamped to at most 23. At 22:40 the range starts at 23:40:00,
                    // and at 23:15 it starts at 23:15:00.
                    sDate = new DateTime(now.Year, now.Month, now.Day, now.Hour < 23 ? now.Hour + 1 : 23, now.Minute, 0);
                    eDate = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
                    summary = GetStringById(268362) + sDate.ToString(GetStringById(44612)) + GetStringById(185658) + eDate.ToString(GetStringById(44612)) + GetStringById(268412);
                    PreviousHourButton.Enabled = true;
                    break;
                default:
                    summary = "";
                    break;
            }
            ReloadTasks();
        }

        /// <summary>
        /// The method acts as a start/stop toggle based on StopRequested. Any exception thrown here
        /// is discarded.
        /// </summary>
        private void InitializeControls()
        {
            try
            {
                if (!StopRequested)
                {
                    // The filter is rebuilt before the worker is started, so each run uses the
                    // controls' current values.
                    BuildSummary();
                    StopRequested = true;
                    ForceRefresh = true;
                    StatusButton.Image = StatusImages.Images[1];
                    RefreshButton.Enabled = false;
                    // If the worker is still busy, no second run is started, but the flags and
                    // button state are still updated.
                    if (!TaskWorker.IsBusy)
                    {
                        TaskWorker.RunWorkerAsync();
                    }
                }
                else
                {
                    StopRequested = false;
                    StatusButton.Image = StatusImages.Images[0];
                    // CancelAsync only requests cancellation; the worker decides when to stop.
                    TaskWorker.CancelAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call reverses the collapsed state of the second panel and gives the button the text
        /// and image for the next action.
        /// </summary>
        private void UpdatePanelState()
        {
            if (!MainSplitter.Panel2Collapsed)
            {
                PanelButton.Text = GetStringById(268688);
                PanelButton.Image = StatusImages.Images[3];
                MainSplitter.Panel2Collapsed = true;
            }
            else
            {
                PanelButton.Text = GetStringById(267644);
                PanelButton.Image = StatusImages.Images[2];
                MainSplitter.Panel2Collapsed = false;
            }
        }

        private void ResetForm()
        {
            AllDayCheck.Checked = false;
            DescriptionBox.Text = "";
            TitleBox.Text = "";
            // The pickers are reset to cover today from 00:00:01 to 23:59:59, which is the same
            // start time that range 1 uses.
            StartDatePicker.Value = new DateTime(Function.Common.BLLCommonFun.DtGetSystemDate().Year, Function.Common.BLLCommonFun.DtGetSystemDate().Month, Function.Common.BLLCommonFun.DtGetSystemDate().Day, 0, 0, 1);
            EndDatePicker.Value = new DateTime(Function.Common.BLLCommonFun.DtGetSystemDate().Year, Function.Common.BLLCommonFun.DtGetSystemDate().Month, Function.Common.BLLCommonFun.DtGetSystemDate().Day, 23, 59, 59);
            CategoryCombo.SelectedIndex = 0;
        }
    }
}
