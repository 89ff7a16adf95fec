/*
 * Keyword grid actions: deleting a row, exporting newly added rows, choosing which columns show,
 * and animating a progress bar while a background worker runs. Delete and export share one
 * pattern: check that l9JMogxbRR is not busy, reset and show the progress bar, start cWcMpd1nbx,
 * disable the form's controls, store a command string in KVIM0LyVZR, then pass the worker its
 * argument. After either one, the table's AcceptChanges is called, so changes are not kept pending
 * in QRTMzrvtpa.
 */
using System;
using System.Data;
using LR.Tools.ADO;
using System.Windows.Forms;
using System.IO;
using LW;
using C1.C1Zip;
using LR.Tools;
using System.Web;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using LW.Layout;
namespace SolteTro.LR.Robot
{
	public partial class Frm_KeyWords : System.Windows.Forms.Form
	{
		private void btn_del_Click(object sender, System.EventArgs e)
		{
			System.Data.DataRow dataRow;
			string rowno;
			if (DialogResult.OK != MessageBox.Show("删除数据需同步至机器人！是否确定？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
			{
				return;
			}
			// Checked after the confirmation dialog, so a click during a running job still asks
			// first and then silently does nothing.
			if (this.l9JMogxbRR.IsBusy)
			{
				return;
			}
			try
			{
				if (this.wpfM3DGLWS.Current == null)
				{
					MessageBox.Show("请选择待删除的行！", "注意");
					return;
				}
				DataRowView rv = (DataRowView)this.wpfM3DGLWS.Current;
				rowno = rv.Row["rowno"].ToString();
				// Find needs "rowno" to be the table's primary key; a null result makes the next
				// line throw, and the catch below shows the exception.
				dataRow = this.QRTMzrvtpa.tb.Rows.Find(rowno);
				// The state must be read before RemoveCurrent and AcceptChanges, which delete the
				// row. A row that was never saved is dropped locally, and the worker is not
				// started.
				if (dataRow.RowState == DataRowState.Added)
				{
					this.wpfM3DGLWS.RemoveCurrent();
					this.QRTMzrvtpa.AcceptChanges();
					MessageBox.Show("操作完成！", "注意");
					return;
				}
				this.wpfM3DGLWS.RemoveCurrent();
				this.QRTMzrvtpa.AcceptChanges();
				this.BYAMVatu5G.Value = 0;
				this.BYAMVatu5G.Visible = true;
				this.cWcMpd1nbx.Start();
				this.fIZMts1pvZ.Text = "处理中请稍侯！";
				this.gutM2Q2C3v.Enabled = false;
				this.bpCMAj9f7u.Enabled = false;
				this.X0HM1Y951a.Enabled = false;
				this.USJMW9oU8n.Enabled = false;
				this.Mh8MrsUCtF.Enabled = false;
				this.TSXMQ0Jo5e.Enabled = false;
				this.uyicqL3Fqh.Enabled = false;
				this.xtaMDos5Yj.Enabled = false;
				this.nWNcSpmNWo.Enabled = false;
				this.IMJMChUqW3.Enabled = false;
				this.hlcMlOcpQt.Enabled = false;
				this.g38MOOpYJ4.Enabled = false;
				this.goiMRxtxSL.Enabled = false;
				this.EK5MiVn120.Enabled = false;
				this.wmUccNx3Ly.Enabled = false;
				this.KVIM0LyVZR = "0{{86}}KeywordConfig.Upload{{86}}";
				this.UseWaitCursor = true;
				// The worker receives the site id and the deleted row's number as a two-element
				// object array.
				this.l9JMogxbRR.RunWorkerAsync(new object[]
				{
					PublicData.siteid,
					rowno
				});
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
        private void btn_export_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only rows still in the Added state are exported; AcceptChanges elsewhere clears
				// that state.
				DataRow[] dataRows = this.QRTMzrvtpa.tb.Select("", "", DataViewRowState.Added);
				if (dataRows.Length <= 0)
				{
					MessageBox.Show("无新增的关键字！", "注意");
				}
				else if (!this.l9JMogxbRR.IsBusy)
				{
					this.gutM2Q2C3v.Enabled = false;
					this.bpCMAj9f7u.Enabled = false;
					this.X0HM1Y951a.Enabled = false;
					this.USJMW9oU8n.Enabled = false;
					this.Mh8MrsUCtF.Enabled = false;
					this.TSXMQ0Jo5e.Enabled = false;
					this.xtaMDos5Yj.Enabled = false;
					this.nWNcSpmNWo.Enabled = false;
					this.IMJMChUqW3.Enabled = false;
					this.hlcMlOcpQt.Enabled = false;
					this.g38MOOpYJ4.Enabled = false;
					this.goiMRxtxSL.Enabled = false;
					this.EK5MiVn120.Enabled = false;
					this.fIZMts1pvZ.Text = "导出数据到机器人端";
					this.BYAMVatu5G.Visible = true;
					this.BYAMVatu5G.Value = 0;
					this.KVIM0LyVZR = "0{{86}}KeywordConfig.Import{{86}}";
					this.cWcMpd1nbx.Start();
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(memoryStream);
					char c = ' ';
					DataRow[] array = dataRows;
					for (int i = 0; i < array.Length; i++)
					{
						DataRow dataRow = array[i];
						// Each row becomes one space-separated line of six trimmed fields, e.g.
						// keyword "abc", hl "1", the rest "0" gives "abc 1 0 0 0 0".
						string str = dataRow["keyword"].ToString().Trim();
						str = str + c + dataRow["hl"].ToString().Trim();
						str = str + c + dataRow["LongBlnk"].ToString().Trim();
						str = str + c + dataRow["FullStop"].ToString().Trim();
						str = str + c + dataRow["QMark"].ToString().Trim();
						str = str + c + dataRow["Tab"].ToString().Trim();
						streamWriter.WriteLine(str);
					}
					// Flush pushes the buffered text into memoryStream before U2U8 reads from it;
					// the second stream is what the worker gets.
					streamWriter.Flush();
					MemoryStream memoryStream2 = new System.IO.MemoryStream();
					this.U2U8(memoryStream, memoryStream2);
					this.l9JMogxbRR.RunWorkerAsync(memoryStream2);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				// Runs on every path, including no added rows or a busy worker, so all Added rows
				// are accepted after any click.
				this.QRTMzrvtpa.AcceptChanges();
			}
		}
        private void SearchShortcut_Click(object sender, System.EventArgs e)
		{
			// Each shortcut forwards to a button's click, so that button's handler and its guards
			// run unchanged.
			this.X0HM1Y951a.PerformClick();
		}
        private void PrevShortcut_Click(object sender, System.EventArgs e)
		{
			this.bpCMAj9f7u.PerformClick();
		}
        private void NextShortcut_Click(object sender, System.EventArgs e)
		{
			this.gutM2Q2C3v.PerformClick();
		}
        private void Shortcut4_Click(object sender, System.EventArgs e)
		{
			this.Mh8MrsUCtF.PerformClick();
		}
        private void Shortcut5_Click(object sender, System.EventArgs e)
		{
			this.wmUccNx3Ly.PerformClick();
		}
        private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.ExportProgressing();
		}
        private void btn_set_head_Click(object sender, System.EventArgs e)
		{
			// The two arrays are filled in the grid's column collection order and handed to the
			// settings dialog.
			string[] array = new string[this.TSXMQ0Jo5e.Columns.Count];
			string[] headerTexts = new string[this.TSXMQ0Jo5e.Columns.Count];
			int num = 0;
			foreach (DataGridViewColumn dataGridViewColumn in this.TSXMQ0Jo5e.Columns)
			{
				array[num] = dataGridViewColumn.Name;
				headerTexts[num] = dataGridViewColumn.HeaderText;
				num++;
			}
			Frm_KeywordsHeadSetting frm_KeywordsHeadSetting = new Frm_KeywordsHeadSetting(array, headerTexts);
			if (frm_KeywordsHeadSetting.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// Runs only when the dialog returns OK.
			this.ResetGridViewVisibleColumn();
		}
        private void ResetGridViewVisibleColumn()
		{
			string[] array;
			if (string.IsNullOrEmpty(AppInitialData._MenuExportedExcel.KeywordsNameOfHead_Visible))
			{
				// An empty setting is replaced with the default list and stored back.
				AppInitialData._MenuExportedExcel.KeywordsNameOfHead_Visible = "sortid|keyword|hl|LongBlnk|FullStop|QMark|Tab";
			}
			array = AppInitialData._MenuExportedExcel.KeywordsNameOfHead_Visible.Split(new char[]
			{
				'|'
			}, StringSplitOptions.RemoveEmptyEntries);
			int displayIndex = 0;
			int num = 0;
			while (num < array.Length)
			{
				string name = array[num];
				// Listed names not in the grid are skipped and take no display index.
				if (this.TSXMQ0Jo5e.Columns.Contains(name))
				{
					this.TSXMQ0Jo5e.Columns[name].DisplayIndex = displayIndex;
					displayIndex++;
				}
				num++;
			}
			foreach (DataGridViewColumn dataGridViewColumn in this.TSXMQ0Jo5e.Columns)
			{
				// IndexOf matches substrings of the whole pipe string, so a column named "key"
				// would count as listed because "keyword" contains it.
				dataGridViewColumn.Visible = AppInitialData._MenuExportedExcel.KeywordsNameOfHead_Visible.IndexOf(dataGridViewColumn.Name) > -1;
			}
		}
		private void ExportProgressing()
		{
			// The step shrinks as the bar fills: 5.2 below 65, 1.6 below 85, 0.2 below 95, 0.04
			// below 100. From 0, thirteen ticks give 67.6, shown as 68.
			if (this.BYAMVatu5G.Value < 65)
			{
				this.ijVMeWEd2r += 5.2;
				// The double keeps growing; the bar is only updated while the rounded value stays
				// at or under 100, the ProgressBar's default maximum.
				if (this.ijVMeWEd2r <= 100.0)
				{
					this.BYAMVatu5G.Value = Convert.ToInt32(this.ijVMeWEd2r);
				}
				return;
			}
			if (this.BYAMVatu5G.Value < 85)
			{
				this.ijVMeWEd2r += 1.6;
				if (this.ijVMeWEd2r <= 100.0)
				{
					this.BYAMVatu5G.Value = Convert.ToInt32(this.ijVMeWEd2r);
				}
				return;
			}
			if (this.BYAMVatu5G.Value < 95)
			{
				this.ijVMeWEd2r += 0.2;
				if (this.ijVMeWEd2r <= 100.0)
				{
					this.BYAMVatu5G.Value = Convert.ToInt32(this.ijVMeWEd2r);
				}
				return;
			}
			if (this.BYAMVatu5G.Value < 100)
			{
				this.ijVMeWEd2r += 0.04;
				if (this.ijVMeWEd2r <= 100.0)
				{
					this.BYAMVatu5G.Value = Convert.ToInt32(this.ijVMeWEd2r);
				}
			}
		}
	}
}
