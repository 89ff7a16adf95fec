/*
 * Builds the detail text for one message row and starts the view's two export paths, and also
 * handles toolbar clicks and start-date changes. Both exports return early while ExportWorker is
 * busy. Otherwise they suggest a file name built from the two date pickers, reset and show the
 * progress bar and status label, set ExportStatus and hand the worker an argument array: six items
 * for the report export, three for the data export. Toolbar buttons are matched by name, and the
 * filter and session-type dialogs are created on first use and then reused.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace WeiXin
{
	public partial class WeiXinHistoryMessageView : Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildMessageDetailHtml(DateTime startDate, DateTime endDate, DataRow row, int index)
		{
			startDate = NormalizeDate(startDate);
			endDate = NormalizeDate(endDate);
			StringBuilder builder = new StringBuilder();
			string indexText = index.ToString();
			// Besides returning text, this method writes the MessageTime and jtHFiQX0ynr fields
			// from the row, so each call changes form state that other members can read.
			MessageTime = ConvertToDateTime(GetRowField(row, GetResourceString(549302)));
			jtHFiQX0ynr = GetRowField(row, GetResourceString(185120)).ToString();
			AppendLine4(builder, GetResourceString(141780));
			// The thirteen parts alternate fixed resource pieces with values: the index fills
			// parts 1, 3 and 5, and GetStoredValueI fills parts 9 and 11. They are then joined
			// into one appended line.
			string[] header = new string[13];
			header[0] = (string)GetResourceString(141792);
			header[1] = indexText;
			header[2] = (string)GetResourceString(141924);
			header[3] = indexText;
			header[4] = (string)GetResourceString(141966);
			header[5] = indexText;
			header[6] = (string)GetResourceString(142066);
			header[7] = (string)GetStoredValueH();
			header[8] = (string)GetResourceString(142112);
			header[9] = (string)GetStoredValueI();
			header[10] = (string)GetResourceString(142122);
			header[11] = (string)GetStoredValueI();
			header[12] = (string)GetResourceString(53162);
			AppendLine4(builder, ConcatStringArray(header));
			// Each key names a row column through GetResourceString and yields one output line, in
			// this array's order. Keys 185120 and 549302 are also read above.
			int[] fieldKeys = new int[] { 5558, 185120, 10522, 200282, 200324, 549088, 549170, 549244, 549302, 360992 };
			foreach (int fieldKey in fieldKeys)
			{
				string value = GetRowField(row, GetResourceString(fieldKey)).ToString();
				// The field value appears twice in each five-part line, between fixed pieces, and
				// resource 53162 closes the line as it closes the header.
				string[] line = new string[5];
				line[0] = (string)GetResourceString(142220);
				line[1] = value;
				line[2] = (string)GetResourceString(45794);
				line[3] = value;
				line[4] = (string)GetResourceString(53162);
				AppendLine4(builder, ConcatStringArray(line));
			}
			AppendLine4(builder, GetResourceString(53176));
			AppendLine4(builder, ConcatThreeStrings(GetResourceString(142470), indexText, GetResourceString(142494)));
			AppendLine4(builder, GetResourceString(142544));
			AppendLine4(builder, ConcatThreeStrings(GetResourceString(142582), GetStoredValueJ(), GetResourceString(142762)));
			// The text of column 417348 is expanded by BuildHistoryHtml, and the result goes in as
			// a single appended block before the closing pieces.
			AppendLine4(builder, BuildHistoryHtml(GetRowField(row, GetResourceString(417348)).ToString()));
			AppendLine4(builder, GetResourceString(47206));
			AppendLine4(builder, GetResourceString(53162));
			AppendLine4(builder, GetResourceString(53176));
			return builder.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportHistoryReport()
		{
			// A click during a running export does nothing and shows no message, because
			// ExportWorker can run only one job at a time.
			if (IsWorkerBusy(ExportWorker))
			{
				return;
			}
			SaveFileDialog dialog = new SaveFileDialog();
			string[] nameParts = new string[6];
			nameParts[0] = (string)GetStoredValueA();
			nameParts[1] = (string)GetResourceString(45788);
			// Both dates use the same GetStoredValueK format, so the suggested name reads start,
			// separator, end.
			nameParts[2] = GetPickerValue(StartDatePicker).ToString((string)GetStoredValueK());
			nameParts[3] = (string)GetResourceString(63364);
			nameParts[4] = GetPickerValue(EndDatePicker).ToString((string)GetStoredValueK());
			nameParts[5] = (string)GetResourceString(144164);
			SetDialogFileName(dialog, TrimString(ConcatStringArray(nameParts)));
			SetDialogFilter(dialog, ConcatStrings(GetStoredValueL(), GetResourceString(105066)));
			if (ShowCommonDialog(dialog) != DialogResult.OK)
			{
				return;
			}
			string fileName = (string)GetDialogFileName(dialog);
			// The chosen path is cut at the last occurrence of the resource 37796 text and rebuilt
			// with three more pieces, so the file written is not named exactly as picked.
			fileName = (string)RemoveCharsFrom(fileName, LastIndexOfText(fileName, GetResourceString(37796)));
			fileName = (string)ConcatFourStrings(fileName, GetResourceString(62676), GetStoredValueM(), GetResourceString(144164));
			// The bar is reset to 0 before it is shown, so a value left from an earlier export is
			// not displayed.
			SetToolStripProgressBarValue(ProgressBar, 0);
			SetToolStripItemVisible(ProgressBar, true);
			SetItemText(statusLabel, GetStoredValueN());
			SetToolStripItemVisible(statusLabel, true);
			// ExportStatus tells the worker which export is running; it is set before
			// RunWorkerAsyncWithArgument so the worker never reads a stale value.
			ExportStatus = (string)GetResourceString(100292);
			SetUseWaitCursor(this, true);
			// The worker must unpack this array in this order: start, end, report text, grid
			// columns text, cfhFisYPSfO, file name. ExportStatus tells this six-item form apart
			// from the three-item data export.
			RunWorkerAsyncWithArgument(ExportWorker, new object[] { (object)GetPickerValue(StartDatePicker), (object)GetPickerValue(EndDatePicker), BuildReportText(), BuildGridColumnsText(), cfhFisYPSfO, fileName });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportHistoryData()
		{
			if (IsWorkerBusy(ExportWorker))
			{
				return;
			}
			SaveFileDialog dialog = new SaveFileDialog();
			// Unlike the report export, the picked file name is passed on unchanged and the
			// suggested name is not trimmed.
			SetDialogFilter(dialog, GetRemoteValue());
			string[] nameParts = new string[6];
			nameParts[0] = (string)GetStoredValueA();
			nameParts[1] = (string)GetResourceString(62676);
			nameParts[2] = GetPickerValue(StartDatePicker).ToString((string)GetStoredValueK());
			nameParts[3] = (string)GetResourceString(63364);
			nameParts[4] = GetPickerValue(EndDatePicker).ToString((string)GetStoredValueK());
			nameParts[5] = (string)GetResourceString(63374);
			SetDialogFileName(dialog, ConcatStringArray(nameParts));
			if (ShowCommonDialog(dialog) != DialogResult.OK)
			{
				return;
			}
			string fileName = (string)GetDialogFileName(dialog);
			SetToolStripProgressBarValue(ProgressBar, 0);
			SetToolStripItemVisible(ProgressBar, true);
			SetItemText(statusLabel, GetStoredValueN());
			SetToolStripItemVisible(statusLabel, true);
			// This status value differs from the one used by the report export, so the worker can
			// tell which argument layout it received.
			ExportStatus = (string)GetResourceString(63386);
			SetUseWaitCursor(this, true);
			RunWorkerAsyncWithArgument(ExportWorker, new object[] { (object)GetPickerValue(StartDatePicker), (object)GetPickerValue(EndDatePicker), fileName });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only button clicks are handled; any other item type is ignored.
			if (!(GetClickedItem(e) is ToolStripButton))
			{
				return;
			}
			string itemName = GetToolStripItemName(GetClickedItem(e)).ToString();
			if ((object)itemName == null)
			{
				return;
			}
			// Names are compared exactly, and a name that matches none of the four does nothing.
			if (IsStringEqualExact(itemName, GetResourceString(547822)))
			{
				// The dialog is bound to this view once, then reopened on later clicks, so its
				// settings persist between uses.
				if ((object)ActiveFilter == null)
				{
					ActiveFilter = new WeiXinHistoryFilterSet();
					SetFilterSetCurrentView(ActiveFilter, this);
				}
				ShowFormDialog(ActiveFilter);
			}
			else if (IsStringEqualExact(itemName, GetResourceString(547868)))
			{
				SaveClientEdit();
			}
			else if (IsStringEqualExact(itemName, GetResourceString(547902)))
			{
				if ((object)sessionTypeSet == null)
				{
					sessionTypeSet = new WeiXinHistorySessionTypeSet();
					SetSessionTypeSetCurrentView(sessionTypeSet, this);
				}
				ShowFormDialog(sessionTypeSet);
			}
			else if (IsStringEqualExact(itemName, GetResourceString(554264)))
			{
				LoadClientInfo();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartDateValueChanged(object sender, EventArgs e)
		{
			// For example, if the start is moved to the 10th while the end is the 5th, the end
			// becomes the 10th. An end date set earlier than the start is not corrected here.
			if (IsBeforeTime(GetPickerValue(EndDatePicker), GetPickerValue(StartDatePicker)))
			{
				SetDateValue(EndDatePicker, GetPickerValue(StartDatePicker));
			}
		}
	}
}
