/*
 * Handles the SetCann form's buttons and an import that runs in the background. Each button opens
 * the kaXEQXyxRDQ dialog only when CannChk finds no problem, and first records a mode in
 * XlEEQ6aGjhC (1 or 2). SetCann_FormClosing copies the dialog's FileName into HrmEVzcV3E0 and
 * starts a BackgroundWorker whose work runs in backgroundWorker_do. Progress goes to the
 * q2NEQ0xmUeK bar, and on completion the form refreshes the view and reports the result string.
 * MergeCann folds an imported table into lR_CannDS1.Cann: Cann2tmpCann copies it into a scratch
 * table, then each row is matched or added, and its children are re-pointed to the merged id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using SolteTro.LR.Ws;
using C1.Win.C1FlexGrid;
namespace SolteTro.LR.Dialog
{
	public partial class SetCann :System.Windows.Forms. Form
	{
		private void btnClose_Click(object sender, EventArgs e)
		{
			// When CannChk returns true the dialog is not shown. The only difference from
			// btnExcel_Click is the value written to XlEEQ6aGjhC.
			if (! CannChk(lR_CannDS1))
			{
				XlEEQ6aGjhC = 1;
				kaXEQXyxRDQ.ShowDialog();
			}
			else
			{
				MessageBoxCommon.showMessageBox(Properties.Resources.MsgCannCheckError);
			}
		}

		private void btnExcel_Click(object sender, EventArgs e)
		{
			if (! CannChk(lR_CannDS1))
			{
				XlEEQ6aGjhC = 2;
				kaXEQXyxRDQ.ShowDialog();
			}
			else
			{
				MessageBoxCommon.showMessageBox(Properties.Resources.MsgCannCheckError);
			}
		}

		private void SetCann_FormClosing(object sender, CancelEventArgs e)
		{
			m4uEQkl2qGs.Text = Properties.Resources.MsgImporting;
			q2NEQ0xmUeK.Visible = true;
			q2NEQ0xmUeK.Value = 0;
			// The file name is read here, on the UI thread, before the worker starts.
			HrmEVzcV3E0 = kaXEQXyxRDQ.FileName;
			BackgroundWorker backgroundWorker = new BackgroundWorker();

			backgroundWorker. DoWork += new DoWorkEventHandler  (backgroundWorker_do);

			backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_progressReport)  ;

			backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_final);
			if  ( backgroundWorker.IsBusy) return;
			backgroundWorker.RunWorkerAsync();
		}
		#region "backgroundWorker"

		private void backgroundWorker_progressReport(object sender, ProgressChangedEventArgs e)
		{
			q2NEQ0xmUeK.Value = e.ProgressPercentage;
		}

		private void backgroundWorker_final(object sender, RunWorkerCompletedEventArgs e)
		{
			// The view is refreshed and the progress bar is hidden in every outcome, including
			// cancellation and errors.
			RefreshCannView();
			q2NEQ0xmUeK.Value = 0;
			q2NEQ0xmUeK.Visible = false;
			m4uEQkl2qGs.Text = Properties.Resources.MsgReady;
			// On a completed run the message depends on the result. An exception shows its
			// message. A null result or "Upload_Error" shows MsgImportFailed. Any other string
			// except "Upload_Complete" is shown as an error, and "Upload_Complete" shows
			// MsgImportCompleted.
			if  (! e.Cancelled)
			{
				if  (e.Error != null)
				{
					MessageBoxCommon.showMessageBox(e.Error.Message);
				}
				else if  (e.Result == null || e.Result.ToString().Equals("Upload_Error"))
				{
					MessageBoxCommon.showMessageBox(Properties.Resources.MsgImportFailed);
				}
				else if  (! e.Result.ToString().Equals("Upload_Complete"))
				{
					MessageBoxCommon.showErrorMessage(e.Result.ToString());
				}
				else
				{
					MessageBoxCommon.showMessageBox(Properties.Resources.MsgImportCompleted);
				}
			}
		}

		private void MergeCann(DataTable table)
		{
			DataRow nr = null;
			try
			{
				DataTable cR;
				DataRow[] dr;
				int intCo;
				int intR;
				int intTmpKeyed;
				int intRId;
				int intAd;
				int intFoundId;
				string strTmpCo;
				string strRId;
				string strRKId ;
				bool isFound;
				DataRow[] children;
				LR_CannDS.CannRow ni;
				if  (table != null && table.Rows.Count > 0)
				{
					// In the scratch copy, MAO and MAL are -1 for every row that has no parent (aF
					// is -1) or has an empty aN.
					cR = Cann2tmpCann(table);
					// The rows are sorted by tmpcR. The list is rebuilt after each row so that it
					// picks up the aF values rewritten below.
					dr = cR.Select("", "tmpcR");
					intFoundId = 0;
					strTmpCo = "";
					strRId = "";
					strRKId = "";
					isFound = false;
					while (dr.Length > 0)
					{
						strTmpCo = (dr[0]["aC"] == null) ? "" : dr[0]["aC"].ToString();
						strRId = dr[0]["aN"] == null ? "" : dr[0]["aN"].ToString();
						intCo = CConvEx.ToInt32(dr[0]["aR"]);
						intR = CConvEx.ToInt32(dr[0]["aF"]);
						intTmpKeyed = CConvEx.ToInt32(dr[0]["MAA"]);
						intRId = CConvEx.ToInt32(dr[0]["MAO"]);
						intAd = CConvEx.ToInt32(dr[0]["MAL"]);
						strRKId = dr[0]["view"].ToString();
						// Rows with no parent and rows with no aN are merged by aC alone, against
						// a Cann row whose aN is empty.
						if  (intR == -1 || string.IsNullOrEmpty(strRId))
						{
							isFound = false;
							foreach (DataRow nr_loopVariable in lR_CannDS1.Cann.Rows)
							{
								nr = nr_loopVariable;
								if  (string.Compare(nr["aC"].ToString(), strTmpCo) == 0 && (nr["aN"] == null || string.IsNullOrEmpty(nr["aN"].ToString())))
								{
									intFoundId = CConvEx.ToInt32(nr["aR"]);
									nr["MAL"] = CConvEx.ToInt32(dr[0]["MAL"]);
									nr["MAO"] = CConvEx.ToInt32(dr[0]["MAO"]);
									isFound = true;
									break;
								}
							}
							if  (isFound)
							{
								// For example, if a scratch row with aR 5 matches a Cann row with
								// aR 12, scratch rows with aF 5 get aF 12. When their turn comes,
								// they are matched under parent 12.
								children = cR.Select("aF = " + intCo.ToString());
								foreach (DataRow child in children)
								{
									child["aF"] = intFoundId;
								}
							}
							else
							{
								ni = lR_CannDS1.Cann.NewCannRow();
								ni.aC = strTmpCo;
								ni.MAA = intTmpKeyed;
								ni.aN = strRId;
								ni.view = strRKId;
								ni.aF = intR;
								ni.MAO = intRId;
								ni.MAL = intAd;
								lR_CannDS1.Cann.AddCannRow(ni);
								// Children of this entry point to its new id
								children = cR.Select("aF = " + intCo.ToString());
								foreach (DataRow child in children)
								{
									// ni.aR is read after AddCannRow, so children take the id that
									// the Cann table holds for the new row.
									child["aF"] = ni.aR;
								}
							}
						}
						else
						{
							isFound = false;
							foreach (DataRow nr_loopVariable in lR_CannDS1.Cann.Rows)
							{
								nr = nr_loopVariable;
								// A named child matches only when aC, aN and the parent id all
								// agree, compared as strings. A match only refreshes MAL and MAO.
								if  (string.Compare(nr["aC"].ToString(), strTmpCo) == 0 && string.Compare(nr["aN"].ToString(), strRId) == 0 && string.Compare(nr["aF"].ToString(), intR.ToString()) == 0)
								{
									nr["MAL"] = CConvEx.ToInt32(dr[0]["MAL"]);
									nr["MAO"] = CConvEx.ToInt32(dr[0]["MAO"]);
									isFound = true;
									break;
								}
							}
							if  (! isFound)
							{
								ni = lR_CannDS1.Cann.NewCannRow();
								ni.aC = strTmpCo;
								ni.MAA = intTmpKeyed;
								ni.aN = strRId;
								ni.view = strRKId;
								ni.aF = intR;
								ni.MAO = intRId;
								ni.MAL = intAd;
								lR_CannDS1.Cann.AddCannRow(ni);
							}
						}
						// Deleting the row and then accepting changes removes it from cR, so the
						// loop ends once every scratch row has been merged.
						dr[0].Delete();
						cR.AcceptChanges();
						dr = cR.Select("", "tmpcR");
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a plain Exception that carries the full text of the
				// original, including its stack trace.
				throw new Exception(ex.ToString());
			}
		}

		private DataTable Cann2tmpCann(System.Data.DataTable source)
		{
			DataRow dr, ndr;
			try
			{
				// Clone copies the Cann schema without its rows, so the scratch table has the same
				// columns as the target.
				DataTable tmp = lR_CannDS1.Cann.Clone();
				foreach (DataRow  dr_loopVariable in source.Rows)
				{
					dr = dr_loopVariable;
					ndr = tmp.NewRow();
					ndr["aR"] = CConvEx.ToInt32(dr["aR"].ToString());
					// Values are read through ToString, so a DBNull in aC, aN or view becomes an
					// empty string.
					ndr["aC"] = dr["aC"].ToString();
					ndr["MAA"] = CConvEx.ToInt32(dr["MAA"].ToString());
					ndr["aN"] = dr["aN"].ToString();
					ndr["view"] = dr["view"].ToString();
					ndr["aF"] = CConvEx.ToInt32(dr["aF"].ToString());
					// MAO and MAL are copied only for rows that have a parent and a non-empty aN.
					// All other rows get -1.
					if  (Convert.ToInt32(ndr["aF"]) != -1 && ndr["aN"] != null && ! string.IsNullOrEmpty(ndr["aN"].ToString()))
					{
						ndr["MAO"] = CConvEx.ToInt32(dr["MAO"].ToString());
						ndr["MAL"] = CConvEx.ToInt32(dr["MAL"].ToString());
					}
					else
					{
						ndr["MAO"] = -1;
						ndr["MAL"] = -1;
					}
					tmp.Rows.Add(ndr);
				}
				return tmp;
			}
			catch  (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		#endregion
	}
}
