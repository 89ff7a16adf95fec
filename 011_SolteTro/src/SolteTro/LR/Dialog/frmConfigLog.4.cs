/*
 * Sets up a dialog for exporting log entries. On load it runs ERX6IMLQhYs. The category list pairs
 * each key, used as the selected value, with a numbered label, and SetupGridColumns relabels two
 * grid columns to match a key. The export click builds a file name from the category text and the
 * two date pickers, sets GWg6IdP3eh6 to "Export", locks the controls and hands the range and path
 * to t7D6IIuBy2f.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class frmConfigLog : Form
	{
		/// <summary>
		/// The calling thread must already hold the lock on xBZ6IyEk8oL through a matching
		/// Monitor.Enter, or Monitor.Exit throws SynchronizationLockException.
		/// </summary>
		public static void LockFlagExit()
		{
			Monitor.Exit(xBZ6IyEk8oL);
		}

		private void frmConfigLog_Load(object sender, EventArgs e)
		{
			ERX6IMLQhYs();
		}

		/// <summary>
		/// Prevents the settings from changing during an export; EnableControls undoes exactly
		/// these six controls and must stay in step with this list.
		/// </summary>
		private void DisableControls()
		{
			KSX6IVFsGjN.Text = "Exporting...";
			OJ66IbrWtGw.Enabled = false;
			JmP6Ia6DUsP.Enabled = false;
			Lr36ILfL3CH.Enabled = false;
			WG26Iuv0FTQ.Enabled = false;
			NiN6IXgjgW3.Enabled = false;
			TSH6IJIaVOE.Enabled = false;
		}

		private void EnableControls()
		{
			KSX6IVFsGjN.Text = "Ready";
			OJ66IbrWtGw.Enabled = true;
			JmP6Ia6DUsP.Enabled = true;
			Lr36ILfL3CH.Enabled = true;
			WG26Iuv0FTQ.Enabled = true;
			NiN6IXgjgW3.Enabled = true;
			TSH6IJIaVOE.Enabled = true;
		}

		private void LoadCategories()
		{
			// Column LogDateTime holds the key and becomes ValueMember, while C1Time holds the
			// label shown to the user.
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("LogDateTime");
			dataTable.Columns.Add("C1Time");
			string name = "";
			string key = "";
			// Runs through cases 0 to 7 in order, so "All" is always the last entry in the list.
			for (int i = 0; i < 8; i++)
			{
				DataRow dataRow = dataTable.NewRow();
				switch (i)
				{
				case 0:
					name = "1 File not Exist";
					key = "File not Exist";
					break;
				case 1:
					name = "2 Weigh Not Confirm";
					key = "Weigh Not Confirm";
					break;
				case 2:
					name = "3 weigh - heg";
					key = "Weigh - Height";
					break;
				case 3:
					name = "4 Locked Reason";
					key = "Lock Reason";
					break;
				case 4:
					name = "5 Lock Reason";
					key = "Unlock Reason";
					break;
				case 5:
					name = "6 Data Not Found";
					key = "Data not Found";
					break;
				case 6:
					name = "7 Error Encountered";
					key = "Error Encountered";
					break;
				case 7:
					name = "All";
					key = "All";
					break;
				}
				dataRow[0] = key;
				dataRow[1] = name;
				dataTable.Rows.Add(dataRow);
			}
			JmP6Ia6DUsP.DataSource = dataTable;
			JmP6Ia6DUsP.DisplayMember = "C1Time";
			JmP6Ia6DUsP.ValueMember = "LogDateTime";
		}

		/// <summary>
		/// Returns the same label LoadCategories pairs with each key, so a label changed in one
		/// place must change in the other; an unknown key gives "".
		/// </summary>
		private string GetCategoryName(string key)
		{
			switch (key)
			{
			case "File not Exist":
				return "1 File not Exist";
			case "Weigh Not Confirm":
				return "2 Weigh Not Confirm";
			case "Weigh - Height":
				return "3 weigh - heg";
			case "Lock Reason":
				return "4 Locked Reason";
			case "Unlock Reason":
				return "5 Lock Reason";
			case "Data not Found":
				return "6 Data Not Found";
			case "Error Encountered":
				return "7 Error Encountered";
			case "All":
				return "All";
			default:
				return "";
			}
		}

		private void SetupGridColumns(string key)
		{
			// Both columns are made visible first so that a column hidden for the previous
			// category shows again.
			DataGridViewColumn firstColumn = WG26Iuv0FTQ.Columns["Column1"];
			WG26Iuv0FTQ.Columns["Column2"].Visible = true;
			firstColumn.Visible = true;
			string firstHeader = "";
			string secondHeader = "";
			switch (key)
			{
			case "File not Exist":
				firstHeader = "Remark";
				secondHeader = "Detail";
				break;
			case "Weigh Not Confirm":
				firstHeader = "Reason";
				secondHeader = "User";
				break;
			case "Weigh - Height":
				firstHeader = "Weight";
				secondHeader = "Remark";
				break;
			case "Lock Reason":
				firstHeader = "Lock";
				secondHeader = "Detail";
				break;
			case "Unlock Reason":
				firstHeader = "Reason";
				secondHeader = "User";
				break;
			case "Data not Found":
				// This key leaves the first header empty and hides Column1; "Error Encountered"
				// hides Column2 instead. An unknown key leaves both headers blank.
				secondHeader = "Error";
				firstColumn.Visible = false;
				break;
			case "Error Encountered":
				firstHeader = "Message";
				WG26Iuv0FTQ.Columns["Column2"].Visible = false;
				break;
			case "All":
				firstHeader = "Info";
				secondHeader = "Value";
				break;
			}
			firstColumn.HeaderText = firstHeader;
			WG26Iuv0FTQ.Columns["Column2"].HeaderText = secondHeader;
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			// Ignores clicks while the worker is still running, so two exports never overlap.
			if (t7D6IIuBy2f.IsBusy)
			{
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// Times use semicolons rather than colons because Windows does not allow colons in
			// file names.
			saveFileDialog.FileName = string.Concat(new string[6]
			{
				JmP6Ia6DUsP.Text,
				" --> ",
				xTk6I4pqtGi.Value.ToString("yyyy-MM-dd HH;mm;ss"),
				" To ",
				ppT6InyFXfd.Value.ToString("yyyy-MM-dd HH;mm;ss"),
				".txt"
			});
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string value = saveFileDialog.FileName;
			GWg6IdP3eh6 = "Export";
			UseWaitCursor = true;
			DisableControls();
			// The worker handler receives the start value, the end value and the path, in that
			// order, and must unpack the array in the same order.
			t7D6IIuBy2f.RunWorkerAsync(new object[3] { xTk6I4pqtGi.Value, ppT6InyFXfd.Value, value });
		}

		protected override void Dispose(bool disposing)
		{
			// UWl6IeKskCi is released only on explicit disposal and not during finalization,
			// before the base form cleans up.
			if (disposing && UWl6IeKskCi != null)
			{
				UWl6IeKskCi.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
