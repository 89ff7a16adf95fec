/*
 * Handles what a BackgroundWorker returns for the operator dialog. A MemoryStream result is read
 * as XML into the typed dataset and the tree view is rebuilt from it, while a string result is
 * handled as a status code. A timer moves a simulated progress bar until completion sets it to
 * 100. After a "CONNECT" result, the names of deleted operators go to a background thread, which
 * removes their bindings through SettingsManage. The check-list handlers edit the selected row's
 * comma-delimited BINDNAMES and BINDITEMS, finding the row by the OPNAME held in the node's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using SolteTro.LR.Common;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
/// <summary>
/// 사용자구분 Form
/// </summary>
public partial class SetOperator1 : Form
{
	/// <summary>
	///
	/// </summary>
	/// <param name="sender">sender</param>
	/// <param name="e">RunWorkerCompletedEventArgs</param>
	private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		DataRow dataRow = null;
		// Cancel returns before anything else, so the progress bar and labels keep their state.
		// Reading e.Result on a cancelled or failed run throws, which is why Cancelled and then
		// Error are checked before Result is used.
		if (e.Cancelled)
		{
			return;
		}

		try
		{
			this.z1U6KR4owsT.Text = TextMessage.M_GetOperatorInfo;
			this.UQV6KTGYj7T.Value = 100;
			this.NyL6UpZv9x4 = 0.0;
			this.UQV6KTGYj7T.Visible = false;
			this.kWV6KPdaIsY.Text = OSGlobal.gDataSourceName;
			vnf6KjouweJ.Enabled = false;

			if (e.Error != null)
			{
				MsgBox.MessageInfoBox(e.Error.Message);
				return;
			}

			if (e.Result == null)
			{
				MsgBox.MessageInfoBox(TextMessage.DBM_Error_DBAccessRetryLater);
				return;
			}

			if (e.Result.GetType() == typeof(MemoryStream))
			{
				MemoryStream ms = (MemoryStream)e.Result;
				this.operatorsDS1.ReadXml(ms);
				ms.Close();
				// AcceptChanges marks the loaded rows Unchanged, so a later GetChanges(Deleted)
				// sees only rows deleted after this load.
				this.operatorsDS1.AcceptChanges();
				tvOList.Nodes.Clear();

				if (this.operatorsDS1.tOperator.Rows.Count > 0)
				{
					this.tvOList.CollapseAll();

					// An empty filter selects every current row, sorted by OPID, so the nodes
					// appear in OPID order.
					DataRow[] rows = this.operatorsDS1.tOperator.Select("", "OPID", DataViewRowState.CurrentRows);
					for (int i = 0; i < rows.Length; i++)
					{
						dataRow = rows[i];
						TreeNode treeNode = new TreeNode
						{
							Text = dataRow["OPNAME"].ToString()
						};
						// Bit value 2 of PERMISSIONSETTING chooses image 0 and the tooltip. For
						// example, 6 & 2 = 2 sets the flag, but 5 & 2 = 0 gives image 1 and no
						// tooltip.
						bool flag = (Convert.ToInt64(dataRow["PERMISSIONSETTING"]) & 2L) != 0L;
						treeNode.ImageIndex = (flag ? 0 : 1);
						treeNode.SelectedImageIndex = (flag ? 0 : 1);
						treeNode.ToolTipText = (flag ? "사용가능" : "");
						// Tag holds OPNAME because the other handlers pass it to Rows.Find, so the
						// table's primary key must be that column.
						treeNode.Tag = dataRow["OPNAME"].ToString();
						treeNode.Name = dataRow["OPNAME"].ToString();
						tvOList.Nodes.Add(treeNode);
					}
					this.tvOList.ExpandAll();
					if (this.tvOList.Nodes.Count > 0)
					{
						this.tvOList.SelectedNode = this.tvOList.Nodes[0];
						if (this.tvOList.SelectedNode != null)
						{
							this.tvOList.SelectedNode.BackColor = SystemColors.Highlight;
							this.tvOList.SelectedNode.ForeColor = SystemColors.HighlightText;
						}
					}
				}

				SLy6K6nv3hn.Visible = Kvu6Kc1Coqc.Visible = qDu6K8Dbh98.Visible = cCd6KNXFMrb.Visible = true;
				return;
			}

			string resultString = e.Result.ToString();
			//데이터가 없는 경우
			if (resultString.Equals("DATA_NOT_EXIST"))
			{
				MsgBox.MessageInfoBox(TextMessage.DBM_Error_No_Operator);
			}
			else
			{
				//이름이 중복되는 사람이 존재하는 경우
				if (resultString.StartsWith("U0002"))
				{
					// The expected form is "U0002|first|second". Fewer than three parts shows no
					// message.
					string[] cmplist = resultString.Split('|');
					if (cmplist.Length > 2)
					{
						MsgBox.MessageInfoBox(string.Format(TextMessage.DBM_Error_Name_Duplicated, new string[] { cmplist[1].Trim(), cmplist[2].Trim() }));
					}
				}
				else if (resultString.Equals("CONNECT"))
				{
					// Deleted rows must be read before the AcceptChanges below, because that call
					// removes them and their original OPNAME values would be lost.
					DataTable changes = this.operatorsDS1.tOperator.GetChanges(DataRowState.Deleted);
					if (changes != null && changes.Rows.Count > 0)
					{
						List<string> list = new List<string>();
						string pInquiry = string.Empty;
						foreach (DataRow row in changes.Rows)
						{
							// A deleted row only has its Original version, so reading the default
							// version would throw.
							pInquiry = row["OPNAME", DataRowVersion.Original].ToString();
							if (!list.Contains(pInquiry))
							{
								list.Add(pInquiry);
							}
						}
						if (list.Count > 0)
						{
							// The binding clean-up runs on a background thread so the UI is not
							// held up, and the dialog goes on without waiting for it.
							Thread thread = new Thread(DeleteBindNames_Thread);
							thread.IsBackground = true;
							thread.Start(list);
						}
					}
					this.operatorsDS1.AcceptChanges();
					// If BMT6UoWB7Q0 is false, the next step goes to h4h6UaO0pSD. Otherwise the
					// pending state in xFY6UiXu033 and Oa86UrSTxkY is cleared and the four
					// controls are shown again.
					if (!BMT6UoWB7Q0)
					{
						h4h6UaO0pSD();
					}
					else
					{
						xFY6UiXu033.Clear();
						MsgBox.MessageInfoBox(TextMessage.UMEP_INFO_00002);

						BMT6UoWB7Q0 = false;
						Oa86UrSTxkY = null;

						SLy6K6nv3hn.Visible = Kvu6Kc1Coqc.Visible = qDu6K8Dbh98.Visible = cCd6KNXFMrb.Visible = true;
					}
				}
				else if (resultString.Equals("Lic_over"))
				{
					MsgBox.MessageInfoBox(TextMessage.UMEP_INFO_00002);

					SLy6K6nv3hn.Visible = Kvu6Kc1Coqc.Visible = qDu6K8Dbh98.Visible = cCd6KNXFMrb.Visible = true;
					BMT6UoWB7Q0 = false;
					Oa86UrSTxkY = null;
				}
				else
				{
					// Only when MsQ6Ufu5TP4 equals this fixed string are all four controls shown
					// again. Otherwise only Kvu6Kc1Coqc is shown.
					if (MsQ6Ufu5TP4 == "LRaliveLil")
					{
						SLy6K6nv3hn.Visible = Kvu6Kc1Coqc.Visible = qDu6K8Dbh98.Visible = cCd6KNXFMrb.Visible = true;
					}
					else
					{
						Kvu6Kc1Coqc.Visible = true;
					}
					ShowError(e.Result.ToString());
					MsgBox.MessageInfoBox(TextMessage.DBM_Error_DBAccessRetryLater);
				}
			}

		}
		catch (Exception ex)
		{
			ShowError(TextMessage.UMEP_ERR_UPDATE_OPERATOR + ex.ToString());
		}
	}

	private void DeleteBindNames_Thread(object state)
	{
		// A null or empty list returns before any SettingsManage is created. Aborting the thread
		// is swallowed silently, while other errors go to ShowError.
		List<string> list = state as List<string>;
		try
		{
			if (list == null || list.Count == 0)
			{
				return;
			}
			SettingsManage settingsManage = new SettingsManage();
			settingsManage.DeleteBindNames(list);
		}
		catch (ThreadAbortException)
		{
		}
		catch (Exception ex)
		{
			ShowError("M_SetOperator1_backgroundWorker1_RunWorkerCompleted(서버의 편집담당자 Binding 정보 삭제중 오류) : " + ex.ToString());
		}
	}
	/// <summary>
	/// progressbar value update
	/// </summary>
	private void backgroundWorker1_ProgressChanged()
	{
		// The step size shrinks as the bar fills, so it slows down near the end. For example, 5.2
		// per tick reaches 67.6 on tick 13, shown as 68. After that, steps of 1.6, 0.2 and then
		// 0.04 apply. The handler only sets 100 itself on completion.
		if (UQV6KTGYj7T.Value < 65)
		{
			NyL6UpZv9x4 += 5.2;
		}else if (UQV6KTGYj7T.Value < 85)
		{
			NyL6UpZv9x4 += 1.6;
		}else if (UQV6KTGYj7T.Value < 95)
		{
			NyL6UpZv9x4 += 0.2;
		}else if (UQV6KTGYj7T.Value < 100)
		{
			NyL6UpZv9x4 += 0.04;
		}
		else
		{
			return;
		}
		// If the running total passes 100, the bar is left unchanged, because ProgressBar.Value
		// cannot go above its maximum.
		if (NyL6UpZv9x4 <= 100.0)
		{
			this.UQV6KTGYj7T.Value = Convert.ToInt32(NyL6UpZv9x4);
		}
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
		backgroundWorker1_ProgressChanged();
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		if (qrt6KZqkyDE.IsBusy)
		{
			qrt6KZqkyDE.CancelAsync();
		}
		// Pumping messages lets the worker's completion event run on the UI thread before the form
		// closes.
		while (qrt6KZqkyDE.IsBusy)
		{
			Application.DoEvents();
		}
		Close();
	}

	private void button3_Click(object sender, EventArgs e)
	{
		aRE6doP4odi();
	}

	private void button4_Click(object sender, EventArgs e)
	{
		kO36dvysSda();
	}

	private void button5_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	///
	/// </summary>
	/// <param name="sender">sender</param>
	/// <param name="e">EventArgs</param>
    private void button2_Click(object sender, EventArgs e)
    {
        DataRow dataRow = null;
        if (tvOList.SelectedNode == null)
        {
            return;
        }
        dataRow = operatorsDS1.tOperator.Rows.Find(tvOList.SelectedNode.Tag);
        if (dataRow == null)
        {
            return;
        }
        // BINDNAMES keeps names between commas, such as ",A,B,", so each name can be matched as
        // ",name,". An empty value starts as ",".
        string names = dataRow["BINDNAMES"].ToString();
        if (string.IsNullOrEmpty(names))
        {
            names = ",";
        }
        for (int i = 0; i < checkedListBox3.Items.Count; i++)
        {
            string item = checkedListBox3.Items[i].ToString();
            // Only the text before "(" is the name, so "B(3)" gives "B".
            item = item.Substring(0, item.IndexOf("("));
            if (checkedListBox3.GetItemChecked(i))
            {
                if (names.IndexOf("," + item + ",") == -1)
                {
                    names = names + item + ",";
                }
            }
            else if (names.IndexOf("," + item + ",") != -1)
            {
                // For example, unchecking A turns ",A,B," into ",B,". Checking C then appends "C,"
                // to give ",B,C,".
                names = names.Replace("," + item + ",", ",");
            }
        }
        dataRow["BINDNAMES"] = names;
    }

	/// <summary>
	///
	/// </summary>
	/// <param name="sender">sender</param>
	/// <param name="e">EventArgs</param>
	private void radioButton1_CheckedChanged(object sender, EventArgs e)
	{
		// The two check lists swap visibility. Itp6K4N27Er is shown only while checkedListBox3 is
		// hidden.
		Itp6K4N27Er.Visible = !checkedListBox3.Visible;
		if (tvOList.SelectedNode == null || !qrV6KnosYff.Checked)
		{
			return;
		}
		DataRow dataRow = operatorsDS1.tOperator.Rows.Find(tvOList.SelectedNode.Tag);
		if (dataRow == null)
		{
			return;
		}
		string text = ",";
		// When qrV6KnosYff is checked, every item is checked and BINDITEMS is rebuilt as
		// ",item1,item2,". The row is written only when that text differs from the stored value.
		for (int num = 0; num < Itp6K4N27Er.Items.Count; num++)
		{
			Itp6K4N27Er.SetItemChecked(num, true);
			text = text + Itp6K4N27Er.Items[num] + ",";
		}
		if (dataRow["BINDITEMS"].ToString() != text)
		{
			dataRow["BINDITEMS"] = text;
		}
	}
}
}
