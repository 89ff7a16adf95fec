/*
 * Validates and starts a keyword search from a Windows Forms dialog. StartSearch reads the retry
 * fields and option lists, disables the input controls, starts the progress display and hands an
 * argument array to l9JMogxbRR via RunWorkerAsync. FillOptionLists rebuilds both option combo
 * boxes from dsKeyWordKind for the selected source. The Validating and change handlers check the
 * two retry text boxes against the stored xufMYqpaGD and PsoMy4CG2T values and enable
 * lnkApplyInterval only when a valid interval differs from the stored one.
 */
namespace SolteTro.LR.Robot
{
	using Microsoft.VisualBasic.CompilerServices;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Data;
	using System.Windows.Forms;

	public partial class Frm_KeyWords : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartSearch()
		{
			// Returning while l9JMogxbRR is busy stops a second run from starting, and no control
			// state changes.
			if (this.l9JMogxbRR.IsBusy)
			{
				return;
			}
			// Conversions.ToInteger throws on non-numeric text, so both retry boxes must hold
			// numbers before a search starts.
			this.xufMYqpaGD = Conversions.ToInteger(this.H0WMs3ZRxT.Text);
			this.PsoMy4CG2T = Conversions.ToInteger(this.pnZMaUUlGO.Text);
			string filter = "";
			if (!string.IsNullOrEmpty(this.wpfM3DGLWS.Filter))
			{
				filter = filter + "" + this.wpfM3DGLWS.Filter;
			}
			this.BYAMVatu5G.Value = 0;
			this.BYAMVatu5G.Visible = true;
			this.cWcMpd1nbx.Start();
			this.fIZMts1pvZ.Text = "Processing...";
			ToolStrip toolStrip = this.EK5MiVn120;
			Panel panel = this.goiMRxtxSL;
			TextBox textBox = this.g38MOOpYJ4;
			Button button = this.hlcMlOcpQt;
			GroupBox groupBox = this.IMJMChUqW3;
			GroupBox groupBox2 = this.nWNcSpmNWo;
			ComboBox comboBox = this.xtaMDos5Yj;
			ComboBox comboBox2 = this.uyicqL3Fqh;
			DataGridView dataGridView = this.TSXMQ0Jo5e;
			Button button2 = this.Mh8MrsUCtF;
			Button button3 = this.USJMW9oU8n;
			Button button4 = this.X0HM1Y951a;
			Button button5 = this.bpCMAj9f7u;
			bool enabled;
			// A chained assignment sets false on every listed control, so the user cannot change
			// inputs while the search runs.
			this.gutM2Q2C3v.Enabled = (enabled = false);
			button5.Enabled = enabled;
			button4.Enabled = enabled;
			button3.Enabled = enabled;
			button2.Enabled = enabled;
			dataGridView.Enabled = enabled;
			comboBox2.Enabled = enabled;
			comboBox.Enabled = enabled;
			groupBox2.Enabled = enabled;
			groupBox.Enabled = enabled;
			button.Enabled = enabled;
			textBox.Enabled = enabled;
			panel.Enabled = enabled;
			toolStrip.Enabled = enabled;
			this.wmUccNx3Ly.Enabled = false;
			string searchOption = "";
			string keyWordKind = "";
			string source = this.xtaMDos5Yj.SelectedValue.ToString();
			string keyWords = "";
			// A null selection gives "1", while both "ALL" and the empty item give an empty
			// string.
			if (this.uMtcMAccoW.SelectedItem == null)
			{
				searchOption = "1";
			}
			else if (this.uMtcMAccoW.SelectedItem.ToString() == "ALL")
			{
				searchOption = "";
			}
			else if (this.uMtcMAccoW.SelectedItem.ToString() == "")
			{
				searchOption = "";
			}
			if (this.uyicqL3Fqh.SelectedItem == null || this.uyicqL3Fqh.SelectedItem.ToString() == "Select Option")
			{
				keyWordKind = "";
			}
			else
			{
				// The Status filter escapes single quotes by doubling them, so a value such as
				// O'Neil becomes O''Neil inside the quoted literal; the kind is taken only when
				// exactly one row matches.
				DataRow[] rows = this.dsKeyWordKind.Tables[0].Select("Status = '" + this.xtaMDos5Yj.SelectedValue.ToString().Replace("'", "''") + "" + this.uyicqL3Fqh.SelectedItem.ToString().Replace("'", "''") + "'");
				if (rows.Length == 1)
				{
					keyWordKind = rows[0].ItemArray[0].ToString();
				}
			}
			if (this.g38MOOpYJ4.Text.Trim() == "")
			{
				keyWords = "";
			}
			else
			{
				keyWords = this.g38MOOpYJ4.Text.Trim();
			}
			this.KVIM0LyVZR = "SELECT KeyWord FROM tblKeyWords";
			this.UseWaitCursor = true;
			// The array order is site id, filter, interval, retry count, option, kind, source and
			// keywords, and the code that reads it depends on that order.
			this.l9JMogxbRR.RunWorkerAsync(new object[] { PublicData.siteid, filter, this.xufMYqpaGD, this.PsoMy4CG2T, searchOption, keyWordKind, source, keyWords });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillOptionLists()
		{
			// The handler is detached so that clearing the items and setting index 0 do not raise
			// KeyWordKind_SelectedIndexChanged; it is attached again after the list is filled.
			this.uyicqL3Fqh.SelectedIndexChanged -= new EventHandler(this.KeyWordKind_SelectedIndexChanged);
			this.uyicqL3Fqh.Items.Clear();
			this.uyicqL3Fqh.Items.Add("Select Option");
			this.uyicqL3Fqh.SelectedIndex = 0;
			DataRow[] rows = this.dsKeyWordKind.Tables[0].Select("Status = '" + this.xtaMDos5Yj.SelectedValue.ToString().Replace("'", "''") + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = rows[i];
				this.uyicqL3Fqh.Items.Add(row["KeyWordKind"]);
				// Each pass overwrites Tag, so it ends up holding the last row's KeyWordKindName,
				// and it keeps its old value when no rows match.
				this.uyicqL3Fqh.Tag = row["KeyWordKindName"];
			}
			this.uyicqL3Fqh.SelectedIndexChanged += new EventHandler(this.KeyWordKind_SelectedIndexChanged);
			this.uMtcMAccoW.SelectedIndexChanged -= new EventHandler(this.Country_SelectedIndexChanged);
			this.uMtcMAccoW.Items.Clear();
			this.uMtcMAccoW.Items.Add("ALL");
			this.uMtcMAccoW.Items.Add("");
			this.uMtcMAccoW.Items.Add("");
			this.uMtcMAccoW.SelectedIndex = 0;
			this.uMtcMAccoW.SelectedIndexChanged += new EventHandler(this.Country_SelectedIndexChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RetryTimes_Validating(object sender, CancelEventArgs e)
		{
			int retryTimes;
			// TryParse yields 0 on failure, so both "abc" and "0" cancel validation and keep focus
			// in the box.
			int.TryParse(this.pnZMaUUlGO.Text, out retryTimes);
			if (retryTimes != 0)
			{
				return;
			}
			MessageBox.Show("");
			e.Cancel = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RetryTimes_Changed(object sender, EventArgs e)
		{
			if (this.PsoMy4CG2T == Conversions.ToInteger(this.pnZMaUUlGO.Text))
			{
				return;
			}
			// When the retry count differs from the stored value, the interval box is reset to "1"
			// before MessageInfo runs.
			this.H0WMs3ZRxT.Text = "1";
			this.MessageInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RetryInterval_Validating(object sender, CancelEventArgs e)
		{
			int retryInterval;
			int.TryParse(this.H0WMs3ZRxT.Text, out retryInterval);
			// With a33MU4P77N at 60, "75" fails validation, while "30" passes and enables the link
			// only if xufMYqpaGD is not 30.
			if (retryInterval >= 1 && retryInterval <= this.a33MU4P77N)
			{
				this.lnkApplyInterval.Enabled = this.xufMYqpaGD != retryInterval;
				return;
			}
			MessageBox.Show("" + "" + this.a33MU4P77N.ToString());
			e.Cancel = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RetryInterval_TextChanged(object sender, EventArgs e)
		{
			int retryInterval;
			int.TryParse(this.H0WMs3ZRxT.Text, out retryInterval);
			// This applies the same range check as validation, but it only toggles the link and
			// never cancels.
			if (retryInterval >= 1 && retryInterval <= this.a33MU4P77N)
			{
				this.lnkApplyInterval.Enabled = this.xufMYqpaGD != retryInterval;
			}
			else
			{
				this.lnkApplyInterval.Enabled = false;
			}
		}
	}
}
