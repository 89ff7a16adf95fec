/*
 * Handles the reserve form's context menu, the actions it starts on the selected session or detail
 * row, and cache updates passed in from outside. Each action handler reads SessionID from the
 * current item of jVGSuI5vvn2 or iBSSutEhvUu and asks the user through frmRecord or a Yes/No box.
 * It then sets the status text, calls SeeS1UNoWmG, stores the operation name in act and calls
 * x7aSuSwtdjI.RunWorkerAsync with an argument array. UpdateCache is separate: it patches one
 * cached Reserve row from a Hashtable of named fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using SolteTro;
using SolteTro.LR;

namespace SolteTro.LR.Reserve
{
	/// <summary>
	/// frmReserve 的摘要描述。
	/// </summary>
	public partial class frmReserve : System.Windows.Forms.Form
	{
		private void cmsReserve_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu opens only when jVGSuI5vvn2 has a current item; otherwise setting e.Cancel
			// keeps it closed.
			if (jVGSuI5vvn2.Current != null)
			{
				object detailRow = iBSSutEhvUu.Current;
				// Both items are enabled only when iBSSutEhvUu also has a current item, so the
				// detail actions cannot start without a row.
				tLQSuBopZK2.Enabled = b9vSuaiXClo.Enabled = (detailRow != null);
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void tsmnSaveRefresh_Click(object sender, System.EventArgs e)
		{
			object current = jVGSuI5vvn2.Current;
			if (current == null)
				return;

			// The argument array here carries SessionID as a string, while the other handlers pass
			// it as an int.
			System.Data.DataRowView activeRow = (System.Data.DataRowView) current;
			string SessionID = activeRow["SessionID"].ToString();

			frmRecord f = new frmRecord();
			f.Text = SolteTro_LRT_LMessage.RefreshTitle;

			// Only OK goes on to start the work; any other result leaves the form as it was.
			if (f.ShowDialog(this) != DialogResult.OK)
				return;

			NVXSu6gphTt.Text = SolteTro_LRT_LMessage.RefreshStatus;
			SeeS1UNoWmG();
			// act is set before RunWorkerAsync so it names this run's operation: refresh,
			// refreshSeq, delete or deleteSession.
			act = "refresh";
			x7aSuSwtdjI.RunWorkerAsync(new object[]{SessionID, f.OperatorName, f.Record});
		}

		private void tsmnSaveRefreshSeq_Click(object sender, System.EventArgs e)
		{
			object current = iBSSutEhvUu.Current;
			if (current == null)
				return;

			System.Data.DataRowView activeRow = (System.Data.DataRowView) current;
			int SessionID = Convert.ToInt32(activeRow["SessionID"]);
			string ASPCountryCode = activeRow["ASPCountryCode"].ToString();
			string ASPChtName = activeRow["ASPChtName"].ToString();

			frmRecord f = new frmRecord();
			f.Text = SolteTro_LRT_LMessage.RefreshSeqTitle;
			// The selected row's country code and name are given to the dialog before it is shown.
			f.ASPCountryCode = ASPCountryCode;
			f.ASPChtName = ASPChtName;

			if (f.ShowDialog(this) != DialogResult.OK)
				return;

			NVXSu6gphTt.Text = SolteTro_LRT_LMessage.RefreshStatus;
			SeeS1UNoWmG();
			act = "refreshSeq";
			x7aSuSwtdjI.RunWorkerAsync(new object[]{SessionID, f.OperatorName, f.Record});
		}

		private void tsmnDelSeq_Click(object sender, System.EventArgs e)
		{
			object current = iBSSutEhvUu.Current;
			if (current == null)
				return;

			System.Data.DataRowView activeRow = (System.Data.DataRowView) current;
			int SessionID = Convert.ToInt32(activeRow["SessionID"]);

			string cap = SolteTro_LRT_LMessage.DeleteCaption;
			string msg = SolteTro_LRT_LMessage.DeleteConfirm;
			// Button2 makes No the default, so pressing Enter does not delete.
			if (System.Windows.Forms.DialogResult.Yes !=
				MessageBox.Show(
					this,
					msg,
					cap,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2))
				return;

			NVXSu6gphTt.Text = SolteTro_LRT_LMessage.DeleteStatus;
			SeeS1UNoWmG();
			act = "delete";
			x7aSuSwtdjI.RunWorkerAsync(new object[]{SessionID});
		}

		/// <summary>
		/// Does nothing unless ht has ReserveID and a cached row with that ID exists; each other
		/// key that is present overwrites its column, and absent keys leave their columns
		/// unchanged.
		/// </summary>
		public void UpdateCache(System.Collections.Hashtable ht)
		{
			if (!ht.Contains("ReserveID"))
				return;

			System.Data.DataRow row = (System.Data.DataRow) DSCache.Reserve.FindByReserveID(Convert.ToInt32(ht["ReserveID"]));
			if (row == null)
				return;

			if (ht.Contains("ChartNo"))
				row["ChartNo"] = ht["ChartNo"].ToString();
			if (ht.Contains("PatientName"))
				row["PatientName"] = ht["PatientName"].ToString();
			if (ht.Contains("SeqNo"))
				row["SeqNo"] = Convert.ToInt32(ht["SeqNo"]);
			if (ht.Contains("ReserveStatus"))
				row["ReserveStatus"] = Convert.ToInt32(ht["ReserveStatus"]);
			// ReserveTime arrives as a tick count, so for example 0 becomes midnight on 1 January
			// of year 1.
			if (ht.Contains("ReserveTime"))
				row["ReserveTime"] = new DateTime(Convert.ToInt64(ht["ReserveTime"]));
			if (ht.Contains("DeptID"))
				row["DeptID"] = Convert.ToInt32(ht["DeptID"]);
			if (ht.Contains("Phone"))
				row["Phone"] = ht["Phone"].ToString();
			if (ht.Contains("Mobile"))
				row["Mobile"] = ht["Mobile"].ToString();
			if (ht.Contains("IDNo"))
				row["IDNo"] = ht["IDNo"].ToString();
			if (ht.Contains("ASPCountryCode"))
				row["ASPCountryCode"] = ht["ASPCountryCode"].ToString();
			if (ht.Contains("Birthday"))
				row["Birthday"] = ht["Birthday"].ToString();
			if (ht.Contains("Gender"))
				row["Gender"] = ht["Gender"].ToString();
			if (ht.Contains("Address"))
				row["Address"] = ht["Address"].ToString();
			if (ht.Contains("Email"))
				row["Email"] = ht["Email"].ToString();
			if (ht.Contains("Source"))
				row["Source"] = ht["Source"].ToString();
			if (ht.Contains("Memo"))
				row["Memo"] = ht["Memo"].ToString();

			// AcceptChanges commits the edits so the table keeps no pending changes for them.
			DSCache.Reserve.AcceptChanges();
		}

		private void tsmnDel_Click(object sender, System.EventArgs e)
		{
			object current = jVGSuI5vvn2.Current;
			if (current == null)
				return;

			System.Data.DataRowView activeRow = (System.Data.DataRowView) current;
			int SessionID = Convert.ToInt32(activeRow["SessionID"]);

			string cap = SolteTro_LRT_LMessage.DeleteCaption;
			string msg = SolteTro_LRT_LMessage.DeleteConfirm;
			if (System.Windows.Forms.DialogResult.Yes !=
				MessageBox.Show(
					this,
					msg,
					cap,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2))
				return;

			NVXSu6gphTt.Text = SolteTro_LRT_LMessage.DeleteStatus;
			SeeS1UNoWmG();
			// Unlike the detail delete, this handler reads SessionID from jVGSuI5vvn2 and records
			// deleteSession.
			act = "deleteSession";
			x7aSuSwtdjI.RunWorkerAsync(new object[]{SessionID});
		}
	}
}
