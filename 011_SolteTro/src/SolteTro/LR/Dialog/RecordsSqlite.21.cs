/*
 * Handles record-form commands that either start a background data reload or open a related
 * dialog. Quxiaogongji, ReLoadfeydj and the rules-button handler share one start sequence: hide
 * some panels, disable most buttons, reset and show the progress control, set c2pqHWtxxQF to
 * "loaddata", turn on the wait cursor, then call RunWorkerAsync on nGjq4ipht6G. The worker's
 * argument differs by caller: a two-string array, a two-date array, or a four-item array of user,
 * IP and time range. Other handlers open the visitors window, the appeal dialog for the selected
 * row, or the delete dialog after a permission check.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.feydj;
using SolteTro.LR.HistoryData;
using SolteTro.Report;
using Microsoft.Reporting.WinForms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : Form
	{
		#region    函数
		/// <summary>
		/// Starts a reload filtered by a value taken from the row currently selected in
		/// w5Gq4Njmtv5, and does nothing when no row is selected. An strAttackType of "按用户" reads
		/// the "按用户" column and passes {"按用户", value}; any other strAttackType reads the "按法附条例"
		/// column instead. This path also disables query, export and refresh on Lksqh6bic6t.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Quxiaogongji(string strCID_IP,string strAttackType)
		{
			object current = this.w5Gq4Njmtv5.Current;
			if (current == null)
			{
				return;
			}
			DataRowView view = (DataRowView)current;
			if (strAttackType == "按用户")
			{
				string strCID = view.Row["按用户"].ToString();
				if (strCID == null)
				{
					return;
				}
				this.R8Rq4uHiFY5.Visible = false;
				this.uvmq4LLplll.Visible = false;
				this.h3Pq4TPJIXP.Visible = false;

				this.Lksqh6bic6t.QueryEnabled = false;
				this.Lksqh6bic6t.ExportEnabled = false;
				this.Lksqh6bic6t.RefreshEnabled = false;
				this.hmjq4QSttaS.Enabled = false;
				this.uVGq41BPrpB.Enabled = false;
				this.button8.Enabled = false;
				this.button4.Enabled = false;
				this.button3.Enabled = false;
				this.button10.Enabled = false;
				this.button2.Enabled = false;
				this.SJtq4B1A4lJ.Enabled = false;
				this.PhBq4a7O0BQ.Enabled = false;
				this.eGJqhSvSuIA.Enabled = false;

				this.dUoq4PC1P4Z.Value = 0;
				this.dUoq4PC1P4Z.Visible = true;
				this.ORwq47n1pKk.Enabled = true;
				this.Fovq4xlpdJV.Text = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.c2pqHWtxxQF = "loaddata";
				this.UseWaitCursor = true;
				this.nGjq4ipht6G.RunWorkerAsync(new string[] { "按用户", strCID });
			}
			else
			{
				string strIP = view.Row["按法附条例"].ToString();
				if (strIP == null)
				{
					return;
				}
				this.R8Rq4uHiFY5.Visible = false;
				this.uvmq4LLplll.Visible = false;
				this.h3Pq4TPJIXP.Visible = false;

				this.Lksqh6bic6t.QueryEnabled = false;
				this.Lksqh6bic6t.ExportEnabled = false;
				this.Lksqh6bic6t.RefreshEnabled = false;
				this.hmjq4QSttaS.Enabled = false;
				this.uVGq41BPrpB.Enabled = false;
				this.button8.Enabled = false;
				this.button4.Enabled = false;
				this.button3.Enabled = false;
				this.button10.Enabled = false;
				this.button2.Enabled = false;
				this.SJtq4B1A4lJ.Enabled = false;
				this.PhBq4a7O0BQ.Enabled = false;
				this.eGJqhSvSuIA.Enabled = false;

				this.dUoq4PC1P4Z.Value = 0;
				this.dUoq4PC1P4Z.Visible = true;
				this.ORwq47n1pKk.Enabled = true;
				this.Fovq4xlpdJV.Text = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.c2pqHWtxxQF = "loaddata";
				this.UseWaitCursor = true;
				this.nGjq4ipht6G.RunWorkerAsync(new string[] { "按法附条例", strIP });
			}
		}

		/// <summary>
		/// Passes the time range, type and user-or-IP value from the GongJiEventArgs to
		/// ReLoadfeydj, so that method's busy check and argument packing apply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UAHqHBDUEyy(object sender, Historyfeydj.GongJiEventArgs e)
		{
			this.ReLoadfeydj(e.time0, e.time1, e.type, e.strCID_IP);
		}

		//监听【指挥】设置某用户规则按钮被点击时触发的
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void YrbqHFDimA1(object sender, EventArgs e)
		{
			// The rules dialog starts with the current picker range and is shown before the busy
			// check. If the worker is still running when the dialog closes with OK, the dialog's
			// choices are dropped; Cancel leaves pickers and rules unchanged.
			Frm_SetFeydjRules x = new Frm_SetFeydjRules();
			x.Time0 = this.dateTimePicker2.Value;
			x.Time1 = this.dateTimePicker3.Value;
			if (x.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (this.nGjq4ipht6G.IsBusy)
			{
				return;
			}
			// The dialog's range is written back to the pickers, and the worker then receives the
			// pickers' values, so the query uses the range as the pickers hold it.
			this.dateTimePicker2.Value = x.Time0;
			this.dateTimePicker3.Value = x.Time1;
			this.Lksqh6bic6t.RuleType = x.RuleType;
			this.Lksqh6bic6t.RuleValue = x.RuleValue;
			// Previous results in cflq4f43Pm0 and the Html text are cleared before the new load
			// starts.
			this.cflq4f43Pm0.Clear();
			this.h3Pq4TPJIXP.Visible = false;
			this.Html = "";
			this.LlmqJ2NDY4h();
			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			this.ORwq47n1pKk.Enabled = true;
			this.Fovq4xlpdJV.Text = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
			this.c2pqHWtxxQF = "loaddata";
			this.UseWaitCursor = true;
			this.nGjq4ipht6G.RunWorkerAsync(new object[] { this.dateTimePicker2.Value, this.dateTimePicker3.Value });
		}

		//重新加载
		/// <summary>
		/// 指定查询时间 指定数据内容
		/// </summary>
		/// <param name="time0"></param>
		/// <param name="time1"></param>
		/// <param name="type"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReLoadfeydj(DateTime time0, DateTime time1, int type, string strCID_IP)
		{
			// Returns without changes while nGjq4ipht6G is busy, so a second request is ignored
			// rather than queued.
			if (this.nGjq4ipht6G.IsBusy)
			{
				return;
			}
			if (strCID_IP == null)
			{
				return;
			}
			string strCID="",strIP = "";
			// A type of 1 treats strCID_IP as a user ID; any other value treats it as an IP. The
			// unused slot in {user, ip, time0, time1} is "". Example: type 1 with "A7" sends
			// {"A7", "", time0, time1}, while type 2 sends {"", "A7", time0, time1}.
			if (type == 1)
			{
				strCID = strCID_IP;
				if (strCID == null)
				{
					return;
				}
				this.R8Rq4uHiFY5.Visible = false;
				this.uvmq4LLplll.Visible = false;
				this.h3Pq4TPJIXP.Visible = false;

				this.hmjq4QSttaS.Enabled = false;
				this.uVGq41BPrpB.Enabled = false;
				this.button8.Enabled = false;
				this.button4.Enabled = false;
				this.button3.Enabled = false;
				this.button10.Enabled = false;
				this.button2.Enabled = false;
				this.SJtq4B1A4lJ.Enabled = false;
				this.PhBq4a7O0BQ.Enabled = false;
				this.eGJqhSvSuIA.Enabled = false;

				this.dUoq4PC1P4Z.Value = 0;
				this.dUoq4PC1P4Z.Visible = true;
				this.ORwq47n1pKk.Enabled = true;
				this.Fovq4xlpdJV.Text = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.Lksqh6bic6t.StatusText = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.c2pqHWtxxQF = "loaddata";
				this.UseWaitCursor = true;
				this.nGjq4ipht6G.RunWorkerAsync(new object[] { strCID, "", time0, time1 });
			}
			else
			{
				strIP = strCID_IP;
				if (strIP == null)
				{
					return;
				}
				this.R8Rq4uHiFY5.Visible = false;
				this.uvmq4LLplll.Visible = false;
				this.h3Pq4TPJIXP.Visible = false;

				this.hmjq4QSttaS.Enabled = false;
				this.uVGq41BPrpB.Enabled = false;
				this.button8.Enabled = false;
				this.button4.Enabled = false;
				this.button3.Enabled = false;
				this.button10.Enabled = false;
				this.button2.Enabled = false;
				this.SJtq4B1A4lJ.Enabled = false;
				this.PhBq4a7O0BQ.Enabled = false;
				this.eGJqhSvSuIA.Enabled = false;

				this.dUoq4PC1P4Z.Value = 0;
				this.dUoq4PC1P4Z.Visible = true;
				this.ORwq47n1pKk.Enabled = true;
				this.Fovq4xlpdJV.Text = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.Lksqh6bic6t.StatusText = PubStaticFun.SwitchLanguageString("功能调用 → 查询数据",base.Name);
				this.c2pqHWtxxQF = "loaddata";
				this.UseWaitCursor = true;
				this.nGjq4ipht6G.RunWorkerAsync(new object[] { "", strIP, time0, time1 });
			}
		}

		//打开恶意访客窗口，已打开时激活
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void C3CqHL1GYSR(object sender, EventArgs e)
		{
			// Reuses the first open form named "frmMaliciousVisitors", activating and focusing it,
			// so no second copy opens. A new window is created only when no form has that name.
			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				if (Application.OpenForms[i].Name == "frmMaliciousVisitors")
				{
					frmMaliciousVisitors visitors = Application.OpenForms[i] as frmMaliciousVisitors;
					visitors.Activate();
					visitors.BringToFront();
					visitors.Focus();
					return;
				}
			}
			frmMaliciousVisitors form = new frmMaliciousVisitors();
			form.Show();
		}
		#endregion

		#region  长功能事件函数  ok  两个功能按钮单击事件
		//根据选中行，打开申诉窗口
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LVFqHs6WqDu(object sender, EventArgs e)
		{
			// Copies the selected row's "bain" and "phone" columns into the appeal dialog's site
			// and chat IDs. The dialog is modal, owned by this form, and its result triggers
			// nothing further here.
			object selectdata = this.w5Gq4Njmtv5.Current;
			if (selectdata == null)
			{
				return;
			}
			DataRowView view = (DataRowView)selectdata;
			string strSiteID = view.Row["bain"].ToString();
			string strChatID = view.Row["phone"].ToString();
			frmWELDELIAShenSu shensu = new frmWELDELIAShenSu();
			shensu.ChatID = strChatID;
			shensu.S_SiteID = strSiteID;
			if (shensu.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
		}
		#region 删除记录函数
		/// <summary>
		/// 删除记录函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CdhqHbXZjvI(object sender, EventArgs e)
		{
			// The permission value from the object returned by Module.GetAssemblyName() is treated
			// as bit flags. Example: if quanxianint lacks the k55 bit, the AND yields 0, the
			// no-permission message is shown, and the delete dialog never opens.
			SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)Module.GetAssemblyName()).quanxianint;
			if ((kind & SetOperatorFrm.operatorkind.k55) == 0)
			{
				MessageBox.Show(Module.NoPermissionMessage);
				return;
			}
			frmDelPhoneNum delPhoneNum = new frmDelPhoneNum();
			if (delPhoneNum.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
		}
		#endregion
		#endregion
	}
}
