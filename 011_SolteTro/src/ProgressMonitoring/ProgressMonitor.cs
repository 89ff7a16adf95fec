/*
 * Simulates export progress with a 200 ms Windows Forms timer and reports it to an open form or to
 * another top-level window. Start resets Progress to 0 and enables the timer. Each tick runs
 * UpdateProgress, which raises Progress by a shrinking step and then uses the shared
 * HistoryExporter's ExportMode to choose where to send it. Stop disables the timer and sets
 * Progress to 100.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ChatHistoryExport;
using DataHelpers;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.PriteTra;
using SolteTro.LR.Properties;

namespace ProgressMonitoring
{
	internal class ProgressMonitor
	{
		/// <summary>
		/// Typed as object so SetInstance can replace it; GetInstance casts it back, so storing
		/// anything other than a ProgressMonitor makes the next GetInstance throw
		/// InvalidCastException.
		/// </summary>
		private static object instance;

		private System.Windows.Forms.Timer timer;

		public double Progress;

		public static ProgressMonitor GetInstance()
		{
			if (instance == null)
			{
				instance = new ProgressMonitor();
			}
			return (ProgressMonitor)instance;
		}

		public static void SetInstance(object value)
		{
			instance = value;
		}

		public ProgressMonitor()
		{
			Progress = 0.0;
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += new EventHandler(OnTimerTick);
		}

		public void Start()
		{
			timer.Enabled = true;
			Progress = 0.0;
		}

		public void Stop()
		{
			timer.Enabled = false;
			Progress = 100.0;
		}

		public void OnTimerTick(object sender, EventArgs e)
		{
			UpdateProgress();
		}

		private static HistoryExporter Exporter
		{
			get { return (HistoryExporter)HistoryExporter.GetInstance(); }
		}

		private static string GetString(int id)
		{
			return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
		}

		private string BuildProgressText()
		{
			// The looked-up format string gets four arguments: TotalPages plus 3, CurrentPage, the
			// rounded Progress and DateText.
			object format = AccountDataHelper.LocalizedString424808();
			object[] args = new object[4];
			args[0] = Exporter.TotalPages + 3;
			args[1] = Exporter.CurrentPage;
			args[2] = Convert.ToInt32(Progress);
			args[3] = Exporter.DateText;
			return string.Format((string)format, args);
		}

		private void SendProgress(int handle, ref COPYDATASTRUCT data)
		{
			object[] parts = new object[4];
			parts[0] = GetString(152978);
			parts[1] = Convert.ToInt32(Progress);
			parts[2] = GetString(40784);
			parts[3] = BuildProgressText();
			string text = string.Concat(parts);
			byte[] bytes = Encoding.Default.GetBytes(text);
			data.dwData = (IntPtr)100;
			data.lpData = text;
			// cbData is the Encoding.Default byte count of the text plus one, not its character
			// count.
			data.cbData = bytes.Length + 1;
			MainFrm.SendMessage(handle, 74, 0, ref data);
		}

		private void UpdateProgress()
		{
			COPYDATASTRUCT data = default(COPYDATASTRUCT);
			// The step size shrinks in bands: from 0, eight ticks of 8.2 reach 65.6 (about 1.6 s
			// at 200 ms), four ticks of 5.6 reach 88.0, then Progress gains 0.2 per tick below 95
			// and 0.04 below 100.
			if (Progress < 65.0)
			{
				Progress += 8.2;
			}
			else if (Progress < 85.0)
			{
				Progress += 5.6;
			}
			else if (Progress < 95.0)
			{
				Progress += 0.2;
			}
			else if (Progress < 100.0)
			{
				Progress += 0.04;
			}
			// Once Progress reaches 100, this method stops reporting, so no form or window
			// receives 100 from here.
			if (Progress >= 100.0)
			{
				return;
			}
			// Each form-based mode returns after updating the first matching form, while the
			// window-based modes do not return and run once per open form.
			for (int index = 0; index < Application.OpenForms.Count; index++)
			{
				if (Exporter.ExportMode == GetString(152376) && Application.OpenForms[index].Name == GetString(152376))
				{
					RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[index] as RENTEVAN_RecordsSqlite;
					recordsForm.downprogress(Convert.ToInt32(Progress), BuildProgressText());
					return;
				}
				if (Exporter.ExportMode == GetString(152496) && Application.OpenForms[index].Name == GetString(152496))
				{
					ReportFormSqlite reportForm = Application.OpenForms[index] as ReportFormSqlite;
					reportForm.downprogress(Convert.ToInt32(Progress), BuildProgressText());
					return;
				}
				int handle;
				if (Exporter.ExportMode == GetString(152758))
				{
					handle = MainFrm.FindWindow(null, (string)CatalogHost.CatalogSource.Olc3OtJpjrN() + GetString(62676) + Settings.Default.websiteid + GetString(62676) + Settings.Default.loginname);
					// FindWindow returns 0 when no window has that title, so the export is
					// cancelled instead of sending the message.
					if (handle == 0)
					{
						Exporter.CancelExport();
					}
					else
					{
						SendProgress(handle, ref data);
					}
				}
				if (Exporter.ExportMode == GetString(152848))
				{
					handle = MainFrm.FindWindow(null, GetString(152902) + Settings.Default.websiteid + GetString(62676) + Settings.Default.loginname);
					if (handle == 0)
					{
						Exporter.CancelExport();
					}
					else
					{
						SendProgress(handle, ref data);
					}
				}
			}
		}
	}
}
