using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : Form
	{
		private void 置为访客ToolStripMenuItem_Click(object sender, EventArgs e)
		{

			object selectedItem = this.w5Gq4Njmtv5.Current;
			if (selectedItem == null)
				return;
			System.Data.DataRowView selectitem = (System.Data.DataRowView)selectedItem;

			ChangeCname af = new ChangeCname();
			af.HistoryRow = selectitem;
			af.Cid = selectitem["cid"].ToString();
			af.OVisitorName = selectitem["visitorname"].ToString();
			af.OVisitorNote = selectitem["visitornote"].ToString();
			String operators = selectitem[""].ToString();
			af.Operators = operators;

			System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex("<cname>[\\s\\S]*\\</cname>");
			System.Text.RegularExpressions.MatchCollection nameMatches = r1.Matches(selectitem["visitorname"].ToString());
			System.Text.RegularExpressions.MatchCollection noteMatches = r1.Matches(selectitem["visitornote"].ToString());
			if (nameMatches.Count > 0 || noteMatches.Count > 0)
			{
				SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
				if (PublicData.CheckRight(SetOperatorFrm.operatorkind.k2) == 0L && (kind & SetOperatorFrm.operatorkind.k54) == 0)
				{
					MessageBox.Show(Properties.Resources.NoRightToChangeName);
					return;
				}
				if (((long)kind & 32768L) > 0L
					&& String.Concat(",", operators, ",").IndexOf(String.Concat(",", PublicData.Instance.OperatorName, ","), StringComparison.OrdinalIgnoreCase) == -1)
				{
					MessageBox.Show(Properties.Resources.NotOwnVisitor);
					return;
				}

				af.rowid = Convert.ToInt32(selectitem["rowid"]);
				if (nameMatches.Count > 0)
					af.guid = nameMatches[0].Value;
				if (string.IsNullOrEmpty(af.guid) && noteMatches.Count > 0)
					af.guid = noteMatches[0].Value;
			}

			String ticks = Convert.ToDateTime(selectitem[""]).Ticks.ToString();
			if (DialogResult.OK != af.ShowDialog(this))
				return;

			if (string.IsNullOrEmpty(af.OVisitorNote) && string.IsNullOrEmpty(af.OVisitorName))
			{
				if (String.Compare(af.VisitorName, selectitem["visitorname"].ToString()) == 0
					&& String.Compare(af.VisitorNote, selectitem["visitornote"].ToString()) == 0)
					return;
			}
			else if (String.Compare(af.VisitorName, af.OVisitorName) == 0
				&& String.Compare(af.VisitorNote, af.OVisitorNote) == 0)
				return;

			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			ORwq47n1pKk.Enabled = true;
			Fovq4xlpdJV.Text = Properties.Resources.WaitChangeName;
			LlmqJ2NDY4h();
			c2pqHWtxxQF = "";
			this.UseWaitCursor = true;
			nGjq4ipht6G.RunWorkerAsync(new String[] { af.VisitorName, af.VisitorNote, selectitem["cid"].ToString(), ticks });

		}
		private void InformationNote(int rowid, string guid)
		{

			string[] arr = GetVisitorNameAndNote(rowid);
			if (arr == null)
				return;
			frmViewNameNote frm = new frmViewNameNote();
			frm.rowid = rowid;
			frm.Cid = arr[0];
			frm.name = arr[1];
			frm.note = arr[2];
			frm.guid = guid;
			frm.ShowDialog(this);


		}
		private void 修改标记ToolStripMenuItem2_Click(object sender, EventArgs e)
		{

			object selectedItem = this.w5Gq4Njmtv5.Current;
			if (selectedItem == null)
				return;
			System.Data.DataRowView selectitem = (System.Data.DataRowView)selectedItem;

			frmScore af = new frmScore();
			string note = selectitem["levelnote"].ToString();
			int score = 0;
			int.TryParse(selectitem["level"].ToString(), out score);
			af.textBox1.Text = note;
			af.numericUpDown1.Value = score;
			String ticks = Convert.ToDateTime(selectitem[""]).Ticks.ToString();
			if (DialogResult.OK != af.ShowDialog(this))
				return;
			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			ORwq47n1pKk.Enabled = true;
			Fovq4xlpdJV.Text = Properties.Resources.WaitProcessing;
			LlmqJ2NDY4h();
			c2pqHWtxxQF = "level";
			this.UseWaitCursor = true;
			nGjq4ipht6G.RunWorkerAsync(new String[] { af.numericUpDown1.Value.ToString(),
		af.textBox1.Text,selectitem["rowid"].ToString(),ticks});

		}

		private void 修改访客ToolStripMenuItem1_Click(object sender, EventArgs e)
		{

			object selectedItem = this.w5Gq4Njmtv5.Current;
			if (selectedItem == null)
				return;
			System.Data.DataRowView selectitem = (System.Data.DataRowView)selectedItem;

			frmSetChatKind af = new frmSetChatKind();
			af.chatkindStr = selectitem["chatkind"].ToString();
			String ticks = Convert.ToDateTime(selectitem[""]).Ticks.ToString();
			if (DialogResult.OK != af.ShowDialog() || String.Compare(af.chatkindStr, selectitem["chatkind"].ToString()) == 0)
				return;
			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			ORwq47n1pKk.Enabled = true;
			Fovq4xlpdJV.Text = Properties.Resources.WaitProcessing;
			LlmqJ2NDY4h();
			c2pqHWtxxQF = "";
			this.UseWaitCursor = true;
			nGjq4ipht6G.RunWorkerAsync(new String[] { af.chatkindStr,selectitem["rowid"].ToString(),ticks});
		}

		private void KeywordEdit_Click(object sender, EventArgs e)
		{
			EditKeyword();
		}

		private void EditKeyword()
		{

			object selectedItem = this.w5Gq4Njmtv5.Current;
			if (selectedItem == null)
				return;

			System.Data.DataRowView selectitem = (System.Data.DataRowView)selectedItem;
			String ticks = Convert.ToDateTime(selectitem[""]).Ticks.ToString();
			String kw = selectitem["Informationkeyword"].ToString();
			String id = selectitem["rowid"].ToString();

			if (string.IsNullOrEmpty(kw))
			{
				MessageBox.Show("");
				return;
			}

			KeyWordEditFrm af = new KeyWordEditFrm(kw, id);

			if (DialogResult.OK != af.ShowDialog(this))
				return;

			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			ORwq47n1pKk.Enabled = true;
			Fovq4xlpdJV.Text = Properties.Resources.WaitProcessing;
			LlmqJ2NDY4h();
			c2pqHWtxxQF = "";
			this.UseWaitCursor = true;
			string[] arg = new String[3];
			arg[0] = af._keywords;
			arg[1] = af._sid;
			arg[2] = ticks;
			nGjq4ipht6G.RunWorkerAsync(arg);

		}
	}
}
