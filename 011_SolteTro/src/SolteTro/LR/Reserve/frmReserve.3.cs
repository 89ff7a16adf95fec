/*
 * Drives the reservation list refresh: RefreshList_Click switches the form into a busy layout with
 * ShowBusy, gathers the range values and a filter condition built by BuildSearchCondition from the
 * bpNS1vbiq4O filter object, and hands them to the x7aSuSwtdjI background worker. ShowIdle
 * restores the normal layout afterwards. BuildSearchCondition produces a pipe-delimited condition
 * for the worker and, as a side effect, a readable summary shown in nPrSuDUWelO.
 */
using operatorkind = SolteTro.LR.Dialog.SetOperatorFrm.operatorkind;
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
	public partial class frmReserve : Form
	{
		private void ShowBusy()
		{
			// Hides eight controls and shows m3VSuqGdWpG reset to zero while the worker runs.
			nS2SuC6QcPa.Visible = xXvSuY13wAe.Visible = KZgSueklYEd.Visible = l7BSuy4Yeaw.Visible = rJRSuKm7hF4.Visible = JqfSu4vEw0y.Visible = ayuSuWuCrLN.Visible = iloSuhBLsaG.Visible = false;
			m3VSuqGdWpG.Visible = true;
			m3VSuqGdWpG.Value = 0;
			W2FB7aOxGfFp2eIx5sci(zp1SudD00Dj);
			k9ILjnOuAK9J2dNhKXXD(this, true);
		}

		private void ShowIdle()
		{
			// Only four of the eight controls hidden by ShowBusy are made visible again, so the
			// other four stay hidden after a refresh.
			xXvSuY13wAe.Visible = rJRSuKm7hF4.Visible = JqfSu4vEw0y.Visible = iloSuhBLsaG.Visible = true;
			NVXSu6gphTt.Text = JKI6ODOxMc4onwxbQPg3();
			m3VSuqGdWpG.Visible = false;
			vdS8P1OxDV2OFs3XnqAW(zp1SudD00Dj);
			k9ILjnOuAK9J2dNhKXXD(this, false);
			KPlS14JVpZF();
		}

		/// <summary>
		/// Each filter that is set appends a label and its value to both strings. Text2 ends every
		/// pair with "|", while Text has no separator and shows status through GetStatusString
		/// instead of its number. With department "A" and age 30, Text2 is "科室A|年龄30|" and Text is
		/// "科室A年龄30".
		/// </summary>
		private string BuildSearchCondition()
		{
			string Text = "";
			string Text2 = string.Empty;
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.department))
			{
				Text2 = Text2 + "科室" + bpNS1vbiq4O.department + "|";
				Text = Text + "科室" + bpNS1vbiq4O.department + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.doctor))
			{
				Text2 = Text2 + "医师" + bpNS1vbiq4O.doctor + "|";
				Text = Text + "医师" + bpNS1vbiq4O.doctor + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.disease))
			{
				Text2 = Text2 + "诊断" + bpNS1vbiq4O.disease + "|";
				Text = Text + "诊断" + bpNS1vbiq4O.disease + "";
			}
			// Status and age count as set from 0 upward, but num only from 1 upward.
			if (bpNS1vbiq4O.status > -1)
			{
				Text2 = Text2 + "状态" + bpNS1vbiq4O.status.ToString() + "|";
				Text = Text + "状态" + GetStatusString(bpNS1vbiq4O.status) + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.uid))
			{
				Text2 = Text2 + "ID" + bpNS1vbiq4O.uid + "|";
				Text = Text + "挂号ID" + bpNS1vbiq4O.uid + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.region))
			{
				Text2 = Text2 + "籍贯" + bpNS1vbiq4O.region + "|";
				Text = Text + "籍贯" + bpNS1vbiq4O.region + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.pageurl))
			{
				Text2 = Text2 + "界面" + bpNS1vbiq4O.pageurl + "|";
				Text = Text + "界面" + bpNS1vbiq4O.pageurl + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.remark))
			{
				Text2 = Text2 + "备注" + bpNS1vbiq4O.remark + "|";
				Text = Text + "备注" + bpNS1vbiq4O.remark + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.sex))
			{
				Text2 = Text2 + "性别" + bpNS1vbiq4O.sex + "|";
				Text = Text + "性别" + bpNS1vbiq4O.sex + "";
			}
			if (bpNS1vbiq4O.age > -1)
			{
				Text2 = Text2 + "年龄" + bpNS1vbiq4O.age + "|";
				Text = Text + "年龄" + bpNS1vbiq4O.age.ToString() + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.name))
			{
				Text2 = Text2 + "姓名" + bpNS1vbiq4O.name + "|";
				Text = Text + "姓名" + bpNS1vbiq4O.name + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.telephone))
			{
				Text2 = Text2 + "电话" + bpNS1vbiq4O.telephone + "|";
				Text = Text + "电话" + bpNS1vbiq4O.telephone + "";
			}
			if (bpNS1vbiq4O.num > 0)
			{
				Text2 = Text2 + "号码" + bpNS1vbiq4O.num + "|";
				Text = Text + "号码" + bpNS1vbiq4O.num + "";
			}
			if (!string.IsNullOrEmpty(bpNS1vbiq4O.operatorname))
			{
				Text2 = Text2 + "操作员名称" + bpNS1vbiq4O.operatorname + "|";
				Text = Text + "操作员名称" + bpNS1vbiq4O.operatorname + "";
			}
			// When this helper check on Text2 succeeds, the last three characters are removed.
			if (AumVGQOxlNHoukJcmCvt(Text2, yCrw5COusQ35FEAY70nA(178640)))
			{
				Text2 = Text2.Substring(0, Text2.Length - 3);
			}
			// With no filter set, the summary label gets a helper's default text instead of
			// staying blank.
			if (string.IsNullOrEmpty(Text))
			{
				Text = (string)sE7omiOx06RmMwAQDqsx();
			}
			nPrSuDUWelO.Text = Text;
			return Text2;
		}

		public string GetStatusString(int status)
		{
			string empty = string.Empty;
			empty = GetStringForStatus(status);
			return empty;
		}

		private void RefreshList_Click(object sender, EventArgs e)
		{
			// Ignores the click while a previous query is still running, since RunWorkerAsync
			// cannot start a busy worker.
			if (x7aSuSwtdjI.IsBusy)
			{
				return;
			}
			act = Parameters.act_GetReserveWS;
			NVXSu6gphTt.Text = mufeVOOxS7VNNGnpKtgT();
			ShowBusy();
			kLOghkOx3kWkjlZGAmXu(sRBSuUXfpgv, 1);
			i3DS1iUrx2L = aDJS1waROb9.Value;
			YsGS1f2Ny5a = SS0S1liQqhr.Value;
			// The fields set here, together with e9CS1Rj3e9W, are also the values packed into the
			// worker argument below.
			eNES13C6Pxt = "rowcnt";
			e9CS1Rj3e9W = BuildSearchCondition();
			operatorkind kind = (operatorkind)((PublicData)nWd9iwOJzyeU4IrDhknE()).quanxianint;
			// An operator passes if the helper check succeeds or the permission bits include k33.
			bool allowed = fG3C6uOu04lfhL0Um4uI(nWd9iwOJzyeU4IrDhknE()) || (kind & operatorkind.k33) != 0;
			if (!allowed)
			{
				// Without permission, an empty condition becomes "无" and any other condition is
				// passed through a helper with "?".
				e9CS1Rj3e9W = string.IsNullOrEmpty(e9CS1Rj3e9W) ? "无" : (string)rMK6QaOuIF909SmVvTsT(e9CS1Rj3e9W, "?");
			}
			// Argument order: two values from sRBSuUXfpgv, the two range values, the condition,
			// then the "rowcnt" tag.
			object[] array = new object[6]
			{
				m4IbIVOxeJpxnQ7mmGBM(sRBSuUXfpgv),
				M7FvoLOxXXM4pytiHi5s(sRBSuUXfpgv),
				i3DS1iUrx2L,
				YsGS1f2Ny5a,
				e9CS1Rj3e9W,
				eNES13C6Pxt
			};
			x7aSuSwtdjI.RunWorkerAsync(array);
		}
	}
}
