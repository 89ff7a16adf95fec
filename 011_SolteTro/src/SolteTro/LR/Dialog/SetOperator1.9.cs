/*
 * Lists the rows of operatorsDS1.operatorLevel as a flat tree, filters them by search text, checks
 * that the address and number text boxes hold valid entries one per line, and asks before closing
 * when data changed. loadOperators disables four controls, shows progress and starts the
 * background worker qrt6KZqkyDE. isGroupBranch and the tree builder both read bit 0x2 of a row's
 * flag to mark a group. The select and leave handlers paint the selected node by hand so it stays
 * visible after the tree loses focus.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SolteTro.Tools;
using System.Web;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1 : System.Windows.Forms.Form
	{
		#region Browse

		/// <summary>
		/// Write-only. khl6KWJmgVm is enabled only when the value is true and the current level is
		/// one of three roles. For example, true with level "ROLE_D" leaves it disabled.
		/// </summary>
		private bool CanManage
		{
			set
			{
				khl6KWJmgVm.Enabled = value && (UserInfo.Current.Level == "ROLE_A"
					|| UserInfo.Current.Level == "ROLE_B"
					|| UserInfo.Current.Level == "ROLE_C");
			}
		}

		private void loadOperators()
		{
			SLy6K6nv3hn.Enabled = cCd6KNXFMrb.Enabled = qDu6K8Dbh98.Enabled = Kvu6Kc1Coqc.Enabled = false;
			kWV6KPdaIsY.Text = Language.getText(this, "loading");
			UQV6KTGYj7T.Visible = true;
			UQV6KTGYj7T.Value = 0;
			MsQ6Ufu5TP4 = "loading";
			vnf6KjouweJ.Enabled = true;
			// BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called while
			// the worker is still busy.
			this.qrt6KZqkyDE.RunWorkerAsync();
		}

		/// <summary>
		/// Looks up the selected node's Name as an ID. Flag 6 gives 6 &amp; 2 = 2, so true; flag 5
		/// gives 0, so false. With no selection or no matching row the result is false.
		/// </summary>
		private bool isGroupBranch()
		{
			bool retVal = false;

			if (tvOList.SelectedNode != null)
			{
				DataRow row = operatorsDS1.operatorLevel.FindByID(tvOList.SelectedNode.Name);
				if (row != null)
					retVal = (Convert.ToInt64(row["flag"]) & 0x2) != 0;
			}

			return retVal;
		}

		#region EVENTS

		#region Form EVENTS

		/// <summary>
		/// Prompts when the dataset has pending changes or BMT6UoWB7Q0 is set. Answering No lets
		/// the form close without clicking qDu6K8Dbh98.
		/// </summary>
		private void SetOperator1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			System.Data.DataSet ds = operatorsDS1.GetChanges();
			// เพิ่มเงื่อนไขตรวจสอบว่าข้อมูลมีการเปลียนแปลงจริงหรือไม่
			if ((ds != null) || BMT6UoWB7Q0)
			{
				if (DialogResult.Yes == MessageBox.Show(this,
					Language.getText(this, "confirmCloseWin"),
					Language.getText(this, "confirmCloseWinCaption"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1))
				{
					this.qDu6K8Dbh98.PerformClick();
					// Keeps the form open after the click runs, so closing must be requested
					// again.
					e.Cancel = true;
				}
			}
		}

		#endregion

		#region General EVENTS

		private void tvOList_DoubleClick(object sender, System.EventArgs ea)
		{
			frmOnLineNumber frm = new frmOnLineNumber();


			// The dialog result is ignored either way.
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
			}
			frm.Close();
		}

		private void tvOList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			setOnlineNumber();
		}

		/// <summary>
		/// Clears the manual colours from the old node, so only the new selection ends up painted.
		/// </summary>
		private void tvOList_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (tvOList.SelectedNode == null)
				return;
			tvOList.SelectedNode.BackColor = System.Drawing.Color.Empty;
			tvOList.SelectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
		}

		private void tvOList_Leave(object sender, System.EventArgs e)
		{
			if (tvOList.SelectedNode == null)
				return;
			tvOList.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
			tvOList.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
		}

		/// <summary>
		/// Blank or whitespace-only text passes. Otherwise the text is split on CRLF with empty
		/// lines dropped, so "a\r\n\r\nb" checks two items. The first invalid item shows a message
		/// and cancels, which keeps focus in the box.
		/// </summary>
		private void addressList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			if (string.IsNullOrEmpty(textBox.Text.Trim()))
				return;

			string[] items = textBox.Text.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < items.Length; i++)
			{
				if (!XConvert.IsValidAddress(items[i]))
				{
					MessageBox.Show(Language.getText(this, "invalidAddress"));
					e.Cancel = true;
					return;
				}
			}
		}

		private void numberList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			if (string.IsNullOrEmpty(textBox.Text.Trim()))
				return;

			string[] items = textBox.Text.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < items.Length; i++)
			{
				if (!XConvert.IsValidNumber(items[i]))
				{
					MessageBox.Show(Language.getText(this, "invalidNumber"));
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// The whole clipboard text is compared against each existing line and appended only if no
		/// line equals it exactly.
		/// </summary>
		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			string text = Clipboard.GetText();
			if (string.IsNullOrEmpty(text))
				return;

			string[] lines = Bku6KAfEj9s.Lines;
			if (lines == null || lines.Length <= 0)
			{
				Bku6KAfEj9s.Text = text;
			}
			else if (Array.IndexOf<string>(lines, text) == -1)
			{
				Bku6KAfEj9s.Text = Bku6KAfEj9s.Text + "\r\n" + text;
			}

			Bku6KAfEj9s.Focus();
			Bku6KAfEj9s.SelectionLength = 0;
			// The start position is clamped to the text length, which puts the caret at the end.
			Bku6KAfEj9s.SelectionStart = int.MaxValue;
		}

		#endregion

		#region Search EVENTS

		/// <summary>
		/// Ignores the hint placeholder and an empty table. Empty text lists every current row;
		/// otherwise rows whose ID contains the escaped text, sorted by ID.
		/// </summary>
		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			if (z1U6KR4owsT.Text.Equals(Language.getText(this, "searchHint")))
				return;
			if (operatorsDS1.operatorLevel.Rows.Count <= 0)
				return;

			tvOList.Nodes.Clear();
			tvOList.BeginUpdate();

			System.Data.DataRow[] rows;
			if (string.IsNullOrEmpty(z1U6KR4owsT.Text))
				rows = operatorsDS1.operatorLevel.Select("", "ID", DataViewRowState.CurrentRows);
			else
				rows = operatorsDS1.operatorLevel.Select("ID LIKE '%" + XConvert.EscapeFilter(z1U6KR4owsT.Text) + "%'", "ID");

			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = rows[i];
				System.Windows.Forms.TreeNode obtLevel1 = new System.Windows.Forms.TreeNode();
				obtLevel1.Name = row["ID"].ToString();
				bool isGroup = (Convert.ToInt64(row["flag"]) & 0x2) != 0;
				// Group rows use image 0; all others use image 1.
				obtLevel1.ImageIndex = isGroup ? 0 : 1;
				obtLevel1.SelectedImageIndex = isGroup ? 0 : 1;
				obtLevel1.ToolTipText = isGroup ? Language.getText(this, "groupTip") : "";
				obtLevel1.Text = row["ID"].ToString();
				obtLevel1.Tag = row["ID"].ToString();
				tvOList.Nodes.Add(obtLevel1);
			}
			tvOList.EndUpdate();

			if (tvOList.Nodes.Count <= 0)
				return;
			tvOList.SelectedNode = tvOList.Nodes[0];
			if (tvOList.SelectedNode == null)
				return;
			tvOList.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
			tvOList.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
		}

		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			if (z1U6KR4owsT.Text != Language.getText(this, "searchHint"))
				return;
			// Changing Text here fires TextChanged with an empty string, which rebuilds the full
			// list.
			z1U6KR4owsT.Text = "";
		}

		private void txtSearch_Leave(object sender, System.EventArgs e)
		{
			if (z1U6KR4owsT.Text != "")
				return;
			z1U6KR4owsT.Text = Language.getText(this, "searchHint");
		}

		#endregion

		#endregion
		
		#endregion
	}
}
