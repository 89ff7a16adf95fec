/*
 * Starts background loads for the row selected in a bound records grid, and custom-paints two grid
 * columns as a 16x16 icon followed by text. Both loaders read the current row from
 * recordsBindingSource and check the current operator against the row's comma-separated user_name
 * list. If the check passes, they reset the progress bar, enable refreshTimer, clear the view and
 * hand a string array to loadWorker. A request made while loadWorker is busy does nothing. The
 * painting handler takes the icon from resources or draws it from a first letter, then marks the
 * event handled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Starts a load for the selected row, using a mapped name looked up from a. The worker
        /// receives five strings in this order: b, the mapped name, the row's caseid, a and c. Any
        /// exception ends the method silently, so UI changes already made stay in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartRecordsLoad(int a, string b, int c)
        {
            try
            {
                // Only one load may run at a time, so a second request is dropped rather than
                // queued.
                if (loadWorker.IsBusy)
                {
                    return;
                }
                object obj = recordsBindingSource.Current;
                if (obj == null)
                {
                    return;
                }
                // If a maps to nothing, the method stops before touching any UI state.
                string mappedName = (string)GetMappedObject(a);
                if (mappedName == null)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)obj;
                string caseId = dataRowView.Row["caseid"].ToString();
                string userNames = dataRowView.Row["user_name"].ToString();
                SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                // Access is granted if the operator is an admin, or if bit 0x8000 of the rights
                // value is clear, or if the operator's name is in user_name. Commas wrap both
                // strings so only whole names match. For example, with "op1,op2" the search for
                // ",op2," in ",op1,op2," succeeds, while ",op," does not.
                bool allowed = GetPublicDataIsAdmin(GetPublicData())
                    || ((long)operatorkind & 32768L) <= 0L
                    || IndexOfText(string.Concat(",", userNames, ","), string.Concat(",", GetOperatorName(GetCurrentOperator()), ","), StringComparison.OrdinalIgnoreCase) != -1;
                if (!allowed)
                {
                    // A refused load shows a message and leaves the grid, progress bar and timer
                    // unchanged.
                    ShowMessage(LoadPreviousList());
                    return;
                }
                // The UI is prepared before the worker starts, so the worker begins from a cleared
                // view and a zeroed progress bar.
                progressBar.Value = 0;
                progressBar.Visible = true;
                SetTimerEnabled(refreshTimer, true);
                statusLabel.Text = (string)LoadCustomerList();
                ResetRecordsView();
                statusMessage = "Loading...";
                UseWaitCursor = true;
                StartBackgroundWork(loadWorker, new string[]
                {
                    b,
                    mappedName,
                    caseId,
                    a.ToString(),
                    c.ToString()
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event handler that reloads the selected row. It has the same shape as StartRecordsLoad
        /// but sends three strings: patientname, inputtime as ticks, and caseid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshTick(object a, EventArgs b)
        {
            try
            {
                if (loadWorker.IsBusy)
                {
                    return;
                }
                object obj = recordsBindingSource.Current;
                if (obj == null)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)obj;
                string patientName = dataRowView.Row["patientname"].ToString();
                string caseId = dataRowView.Row["caseid"].ToString();
                // The input time is sent as its tick count in 100-nanosecond units. This keeps the
                // full precision of the DateTime inside a plain string argument.
                DateTime inputTime = ConvertToDateTime(dataRowView.Row["inputtime"]);
                long ticks = inputTime.Ticks;
                string ticksText = ticks.ToString();
                string userNames = dataRowView.Row["user_name"].ToString();
                SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                // This check has only two conditions, the rights bit and the name match. An admin
                // whose rights value has bit 0x8000 set and whose name is not in user_name is
                // refused here.
                bool allowed = ((long)operatorkind & 32768L) <= 0L
                    || IndexOfText(string.Concat(",", userNames, ","), string.Concat(",", GetOperatorName(GetCurrentOperator()), ","), StringComparison.OrdinalIgnoreCase) != -1;
                if (!allowed)
                {
                    ShowMessage(LoadPreviousList());
                    return;
                }
                progressBar.Value = 0;
                progressBar.Visible = true;
                // The handler enables refreshTimer itself before starting the worker.
                SetTimerEnabled(refreshTimer, true);
                statusLabel.Text = (string)LoadCustomerList();
                ResetRecordsView();
                statusMessage = "Loading...";
                UseWaitCursor = true;
                StartBackgroundWork(loadWorker, new string[]
                {
                    patientName,
                    ticksText,
                    caseId
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Paints "surgeonname" and "colorflagbit0" cells as a 16x16 icon drawn at X, Y+3, with
        /// text starting at X+17. Other columns, and any cell that exits early, fall back to
        /// default painting because Handled stays unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecordsCellPainting(object a, DataGridViewCellPaintingEventArgs b)
        {
            try
            {
                // Header cells report index -1, so only data cells are painted here.
                if (GetCellPaintRowIndex(b) < 0 || GetCellPaintColumnIndex(b) < 0)
                {
                    return;
                }
                DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)GetGridColumnAt(GetGridColumns(recordsGrid), GetCellPaintColumnIndex(b));
                if (dataGridViewColumn == null)
                {
                    return;
                }
                string columnName = (string)GetColumnName(dataGridViewColumn);
                if (string.Equals(columnName, columnPrefix))
                {
                    return;
                }
                if (columnName == null)
                {
                    return;
                }
                if (string.Equals(columnName, "surgeonname"))
                {
                    try
                    {
                        string cellText = GetCellPaintValue(b) as string;
                        // colorkind is read from the same row in another column. An empty value
                        // leaves the cell to default painting.
                        string colorKind = (string)CheckString(GetCellValue(GetGridCell(recordsGrid, "colorkind", GetCellPaintRowIndex(b))));
                        if (string.IsNullOrEmpty(colorKind))
                        {
                            return;
                        }
                        // When the cell itself is empty, the text is looked up again from the
                        // grid. If it is still empty and colorkind is positive, the text comes
                        // from colorkinds1 at the index where colorkind appears in colorkinds0.
                        // The two arrays are read as parallel lists.
                        if (string.IsNullOrEmpty(cellText))
                        {
                            cellText = (string)CheckString(GetCellValue(GetGridCell(recordsGrid, "surgeonname", GetCellPaintRowIndex(b))));
                            if (string.IsNullOrEmpty(cellText) && Convert.ToInt32(colorKind) > 0)
                            {
                                if (((PublicData)GetPublicData()).colorkinds0 != null && ((PublicData)GetPublicData()).colorkinds0.Length > 0)
                                {
                                    int num = Array.IndexOf<string>(((PublicData)GetPublicData()).colorkinds0, colorKind);
                                    // Only colorkinds1's emptiness is tested, not its length
                                    // against num. A shorter colorkinds1 throws, and the inner
                                    // catch leaves the cell to default painting.
                                    if (num > -1 && ((PublicData)GetPublicData()).colorkinds1 != null && ((PublicData)GetPublicData()).colorkinds1.Length > 0)
                                    {
                                        cellText = ((PublicData)GetPublicData()).colorkinds1[num];
                                        if (!string.IsNullOrEmpty(cellText))
                                        {
                                            cellText = (string)GetColorKindText(cellText);
                                        }
                                    }
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(cellText))
                        {
                            return;
                        }
                        // Kinds up to 35 use a resource image keyed "78" plus the kind. For
                        // example, kind 5 gives "785". Larger kinds draw an icon from the text's
                        // first letter. A non-numeric colorkind throws in Convert.ToInt32, and the
                        // catch leaves default painting.
                        if (Convert.ToInt32(colorKind) <= 35)
                        {
                            object image = GetResourceObject(GetResourceImage(), "78" + Convert.ToInt32(colorKind).ToString());
                            if (image == null)
                            {
                                return;
                            }
                            // The background is painted first so the icon and text are drawn over
                            // a cleared cell.
                            PaintCellBackground(b, GetCellPaintBounds(b), false);
                            DrawCellImage(GetCellPaintGraphics(b), (Bitmap)image, GetCellPaintBounds(b).X, GetCellPaintBounds(b).Y + 3, 16, 16);
                        }
                        else
                        {
                            string firstLetter = string.Empty;
                            if (!string.IsNullOrEmpty(cellText))
                            {
                                firstLetter = cellText.Substring(0, 1);
                            }
                            Bitmap bitmap = (Bitmap)DrawData(firstLetter);
                            PaintCellBackground(b, GetCellPaintBounds(b), false);
                            DrawCellImage(GetCellPaintGraphics(b), bitmap, GetCellPaintBounds(b).X, GetCellPaintBounds(b).Y + 3, 16, 16);
                        }
                        DrawTextString(GetCellPaintGraphics(b), cellText, GetCellStyleFont(GetCellPaintStyle(b)), new SolidBrush(GetCellStyleForeColor(GetCellPaintStyle(b))), GetCellPaintBounds(b).X + 17, GetCellPaintBounds(b).Y + 3, GetGenericStringFormat());
                        // Marking the event handled stops the grid from painting the default
                        // content over the custom drawing.
                        SetEventHandled(b, true);
                    }
                    catch
                    {
                    }
                }
                else if (string.Equals(columnName, "colorflagbit0"))
                {
                    try
                    {
                        string cellText = GetCellPaintValue(b) as string;
                        if (string.IsNullOrEmpty(cellText))
                        {
                            return;
                        }
                        // The cell value maps to an image name that must parse as an integer. An
                        // empty name means default painting.
                        string imageName = (string)GetChatKindImageName(GetPublicData(), cellText);
                        if (string.IsNullOrEmpty(imageName))
                        {
                            return;
                        }
                        // The formatted value of the cell is preferred. The text from
                        // ValidateChatKindText is used only when that formatted value is empty.
                        string displayText = (string)CheckString(GetFormattedCellValue(GetGridCell(recordsGrid, "colorflagbit0", GetCellPaintRowIndex(b))));
                        if (string.IsNullOrEmpty(displayText))
                        {
                            displayText = (string)ValidateChatKindText(GetPublicData(), cellText);
                        }
                        if (string.IsNullOrEmpty(displayText))
                        {
                            return;
                        }
                        // Numbers under 1000 select a resource keyed "80" plus the number. For
                        // example, 12 gives "8012". Numbers of 1000 and above draw an icon from
                        // the display text's first letter.
                        int imageNumber = Convert.ToInt32(imageName);
                        if (imageNumber < 1000)
                        {
                            object image = GetResourceObject(GetResourceImage(), "80" + imageNumber.ToString());
                            if (image == null)
                            {
                                return;
                            }
                            PaintCellBackground(b, GetCellPaintBounds(b), false);
                            DrawCellImage(GetCellPaintGraphics(b), (Bitmap)image, GetCellPaintBounds(b).X, GetCellPaintBounds(b).Y + 3, 16, 16);
                        }
                        else
                        {
                            string firstLetter = string.Empty;
                            if (!string.IsNullOrEmpty(displayText))
                            {
                                firstLetter = displayText.Substring(0, 1);
                            }
                            Bitmap bitmap = (Bitmap)DrawChatKindIcon(firstLetter);
                            PaintCellBackground(b, GetCellPaintBounds(b), false);
                            DrawCellImage(GetCellPaintGraphics(b), bitmap, GetCellPaintBounds(b).X, GetCellPaintBounds(b).Y + 3, 16, 16);
                        }
                        // The text is drawn with the cell style's font and fore color at X+17, one
                        // pixel past the 16-pixel icon.
                        DrawTextString(GetCellPaintGraphics(b), displayText, GetCellStyleFont(GetCellPaintStyle(b)), new SolidBrush(GetCellStyleForeColor(GetCellPaintStyle(b))), GetCellPaintBounds(b).X + 17, GetCellPaintBounds(b).Y + 3, GetGenericStringFormat());
                        SetEventHandled(b, true);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
    }
}
