/*
 * Drives a form that lists records and hosts an embedded web browser. It starts background jobs
 * for the selected row, writes HTML into the browser, and advances a progress bar on a timer. It
 * also opens dialogs for editing, settings, lookup lists and advanced search. Clear and advanced
 * search both change the shared criteria in bpNS1vbiq4O, then click JqfSu4vEw0y to rerun the
 * query. The progress accumulator NDMS1pkkBwI carries over between timer ticks.
 */
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Reserve;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
	public partial class frmReserve : Form
	{
		private void bgWorker(int i, string url, int f)
		{
			// Only one job may run at a time, so a call made while the worker is busy is dropped
			// without any notice.
			if (x7aSuSwtdjI.IsBusy)
			{
				return;
			}
			object obj = jVGSuI5vvn2.Current;
			if (obj == null)
			{
				return;
			}
			// If the selected record, the value for i, or the lookup returns null, the method
			// stops before any UI state changes.
			string str = (string)JEBLnYOu867XkEZHglQC(i);
			if (str == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)obj;
			string str1 = dataRowView[(string)yCrw5COusQ35FEAY70nA(223780)].ToString();
			SeeS1UNoWmG();
			NVXSu6gphTt.Text = (string)TMDt0OOuVDxsbyybd9sk();
			// The act field and the form state are set before the job starts, so the worker's
			// handlers can read them.
			act = (string)yCrw5COusQ35FEAY70nA(119346);
			k9ILjnOuAK9J2dNhKXXD(this, true);
			// The worker receives url, str, str1, i and f in this order, so the code that unpacks
			// the array must use the same positions.
			x7aSuSwtdjI.RunWorkerAsync(new string[] { url, str, str1, i.ToString(), f.ToString() });
		}

		public string HtmlContent
		{
			get
			{
				if (rhoSukL1PSN.Document.Body == null)
				{
					// Until the document has a body, the getter returns an empty string instead of
					// throwing.
					return "";
				}
				return rhoSukL1PSN.Document.Body.InnerHtml;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					// A null value becomes an empty string so that Replace below does not throw.
					value = "";
				}
				value = value.Replace((string)yCrw5COusQ35FEAY70nA(12994), (string)yCrw5COusQ35FEAY70nA(13012));
				value = Regex.Replace(value, (string)yCrw5COusQ35FEAY70nA(13030), (string)yCrw5COusQ35FEAY70nA(13048), RegexOptions.IgnoreCase);
				value = Regex.Replace(value, (string)yCrw5COusQ35FEAY70nA(69094), (string)yCrw5COusQ35FEAY70nA(69110), RegexOptions.IgnoreCase);
				value = Regex.Replace(value, (string)yCrw5COusQ35FEAY70nA(69128), (string)yCrw5COusQ35FEAY70nA(69150), RegexOptions.IgnoreCase);
				value = (string)V9npLgOuaKURLZltZRJV(value);
				try
				{
					if (rhoSukL1PSN.Document.Body == null)
					{
						// With no body loaded yet, the whole document text is assigned instead of
						// the body's inner HTML.
						rhoSukL1PSN.DocumentText = value;
						return;
					}
					string current = rhoSukL1PSN.Document.Body.InnerHtml;
					if (!string.IsNullOrEmpty(current) && !string.IsNullOrEmpty(value))
					{
						// If both strings are non-empty and match when case is ignored, the body
						// is left alone. If either one is empty, it is always assigned.
						if (!string.Equals(current, value, StringComparison.OrdinalIgnoreCase))
						{
							rhoSukL1PSN.Document.Body.InnerHtml = value;
						}
					}
					else
					{
						rhoSukL1PSN.Document.Body.InnerHtml = value;
					}
					// The body scrolls to its bottom after every set, so the newest content stays
					// in view.
					rhoSukL1PSN.Document.Body.ScrollTop = rhoSukL1PSN.Document.Body.ScrollRectangle.Height;
				}
				catch (Exception ex)
				{
					TLMLcBOu6LCJ9jAhSGBt((string)yCrw5COusQ35FEAY70nA(13068) + ex.ToString());
				}
			}
		}

		private void syncText_Changed(object sender, EventArgs e)
		{
			// The text is copied only when it differs, which avoids a redundant assignment to the
			// target box.
			if (aDJS1waROb9.Text != SS0S1liQqhr.Text)
			{
				SS0S1liQqhr.Text = aDJS1waROb9.Text;
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			// The criteria reset to status -1 and age -1, not the default 0, and then the search
			// runs again.
			bpNS1vbiq4O = new SearchData()
			{
				status = -1,
				age = -1
			};
			JqfSu4vEw0y.PerformClick();
		}

		private void timerProgress_Tick(object sender, EventArgs e)
		{
			StepProgress();
		}

		private void StepProgress()
		{
			// The phase depends on the rounded bar value, not the accumulator. For example, 64.8
			// shows as 65, so the next tick adds 1.6 and gives 66.4. Growth slows from 5.2 to 1.6,
			// then 0.2, then 0.04. It stops once the bar reads 100.
			int value = m3VSuqGdWpG.Value;
			if (value < 65)
			{
				NDMS1pkkBwI += 5.2;
			}
			else if (value < 85)
			{
				NDMS1pkkBwI += 1.6;
			}
			else if (value < 95)
			{
				NDMS1pkkBwI += 0.2;
			}
			else if (value < 100)
			{
				NDMS1pkkBwI += 0.04;
			}
			else
			{
				return;
			}
			// An accumulator above 100 is not written, because it would exceed the bar's range.
			if (NDMS1pkkBwI <= 100d)
			{
				m3VSuqGdWpG.Value = Convert.ToInt32(NDMS1pkkBwI);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnDepatment_Click(object sender, EventArgs e)
		{
			frmDepartment department = new frmDepartment();
			// Only an OK result clears BaseData. A cancelled dialog keeps it as it was.
			if (department.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			BaseData = null;
		}

		private void btnDoctor_Click(object sender, EventArgs e)
		{
			frmDoctor doctor = new frmDoctor();
			if (doctor.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			BaseData = null;
		}

		private void btnDoctor_Click_1(object sender, EventArgs e)
		{
			frmDisease disease = new frmDisease();
			if (disease.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			BaseData = null;
		}

		private void btnSetting_Click(object sender, EventArgs e)
		{
			frmRSetting setting = new frmRSetting();
			setting.ShowDialog(this);
		}

		private void btnWrite_Click(object sender, EventArgs e)
		{
			frmReserveEdit edit = new frmReserveEdit();
			edit.ShowDialog(this);
		}

		public void NewReserver(DSReserve ds)
		{
			if (ds != null)
			{
				// After the merge, text derived from ds is appended to sRBSuUXfpgv, so earlier
				// text is kept.
				rBITvGOxTbn1MkqhtoU9(yMalNVOxbuYB1N1AbGhF(DSCache), yMalNVOxbuYB1N1AbGhF(ds));
				sRBSuUXfpgv.Text = sRBSuUXfpgv.Text + DEmYJZOxxc7T1nvpuBGf(Os0loNOxuR9NIQV4rrOf(yMalNVOxbuYB1N1AbGhF(ds)));
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			object obj = jVGSuI5vvn2.Current;
			if (obj == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)obj;
			// Convert.ToInt32 throws on DBNull, so the id, age, num and status cells must hold
			// values.
			int id = Convert.ToInt32(dataRowView[(string)yCrw5COusQ35FEAY70nA(25964)]);
			frmReserveEdit edit = new frmReserveEdit();
			edit.id = id;
			edit.name = dataRowView[(string)yCrw5COusQ35FEAY70nA(20844)].ToString();
			edit.age = Convert.ToInt32(dataRowView[(string)yCrw5COusQ35FEAY70nA(223656)]);
			edit.num = Convert.ToInt32(dataRowView[(string)yCrw5COusQ35FEAY70nA(223690)]);
			edit.sex = dataRowView[(string)yCrw5COusQ35FEAY70nA(190476)].ToString();
			edit.telephone = dataRowView[(string)yCrw5COusQ35FEAY70nA(223700)].ToString();
			edit.doctor = dataRowView[(string)yCrw5COusQ35FEAY70nA(223722)].ToString();
			edit.disease = dataRowView[(string)yCrw5COusQ35FEAY70nA(223738)].ToString();
			edit.arrivetime = m0xRkZOxOd3Ho1MIDICF(dataRowView[(string)yCrw5COusQ35FEAY70nA(223756)]);
			edit.department = dataRowView[(string)yCrw5COusQ35FEAY70nA(223666)].ToString();
			edit.status = Convert.ToInt32(dataRowView[(string)yCrw5COusQ35FEAY70nA(31488)]);
			edit.uid = dataRowView[(string)yCrw5COusQ35FEAY70nA(223780)].ToString();
			edit.pageurl = dataRowView[(string)yCrw5COusQ35FEAY70nA(40946)].ToString();
			edit.region = dataRowView[(string)yCrw5COusQ35FEAY70nA(223790)].ToString();
			edit.note = dataRowView[(string)yCrw5COusQ35FEAY70nA(126596)].ToString();
			edit.ShowDialog(this);
		}

		private void btnAdvSearch_Click(object sender, EventArgs e)
		{
			frmAdvSearch search = new frmAdvSearch();
			// The dialog starts from the current criteria, which are copied back and searched only
			// when the user confirms with OK.
			search.AdvSearch = bpNS1vbiq4O;
			if (search.ShowDialog(this) == DialogResult.OK)
			{
				bpNS1vbiq4O = search.AdvSearch;
				JqfSu4vEw0y.PerformClick();
			}
		}
	}
}
