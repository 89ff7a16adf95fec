/*
 * Handlers for a keyword-editing dialog whose grid is bound to KeywordDataSet.T_Z_ConsumeKeyWord.
 * Unsaved changes are detected by comparing each SourceTable entry with the TargetTable entry
 * under the same key through IsMatchKey. LoadKeywords uses that check to start BackgroundLoader,
 * while ConfirmSave and ConfirmFormClosing use it to ask before closing. The remaining handlers
 * keep buttons and the context menu in step with the grid selection and draw the keyword column as
 * a star image plus text.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Util;

namespace SolteTro.LR.Dialog
{
	public partial class ConsumeKeyWordFrm : System.Windows.Forms.Form
	{
		private void LoadKeywords(object sender, System.EventArgs e)
		{
			// Each key whose two values fail IsMatchKey counts as one change; zero changes means
			// there is nothing to submit.
			int liCount = 0;
			foreach (DictionaryEntry de in SourceTable)
			{
				if (!IsMatchKey(SourceTable[de.Key].ToString(), TargetTable[de.Key].ToString()))
				{
					liCount = liCount + 1;
				}
			}
			if (liCount == 0)
			{
				MessageBox.Show("数据未改变", "确认");
				return;
			}
			try
			{
				DataRow[] ldrs = this.KeywordDataSet.T_Z_ConsumeKeyWord.Select("", "KeyWord desc", DataViewRowState.CurrentRows);
				// The limit counts current rows only, so rows already deleted in the table are not
				// included.
				if (ldrs.Length > 400)
				{
					MessageBox.Show("关键词数量超过400条", "确认");
					return;
				}
				// Changes are accepted before the worker starts, so the table has no pending row
				// states from this point on.
				this.KeywordDataSet.AcceptChanges();
				// The chained assignment evaluates right to left, so every control in the chain
				// receives false and cannot be used while the worker runs.
				this.ResultsGrid.Enabled = this
				.FourthButton.Enabled = this
				.SecondButton.Enabled = this
				.FirstButton.Enabled = this
				.ThirdButton.Enabled = this
				.SeventhButton.Enabled = this
				.SixthButton.Enabled = false;
				this.StatusLabel.Text = "正在处理...";
				this.ProgressBar.Visible = true;
				this.ProgressBar.Value = 0;
				// StatusText, the progress bar and PollTimer are reset or enabled before
				// RunWorkerAsync, so they are ready before the work begins.
				this.StatusText = "false";
				this.PollTimer.Enabled = true;
				this.BackgroundLoader.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void ConfirmSave(object sender, System.EventArgs e)
		{
			int liCount = 0;
			foreach (DictionaryEntry de in SourceTable)
			{
				if (!IsMatchKey(SourceTable[de.Key].ToString(), TargetTable[de.Key].ToString()))
				{
					liCount = liCount + 1;
				}
			}
			// The user is asked only when some entry differs; declining leaves the dialog open.
			if (liCount != 0)
			{
				if (MessageBox.Show("数据已改变未保存，是否退出", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
					return;
			}
			this.Hide();
			this.Dispose();
		}

		private void UpdateButtonStates(object sender, EventArgs e)
		{
			// With no current row, nothing can be edited or removed, so both buttons and both menu
			// items are turned off.
			if (this.KeywordBindingSource.Current == null)
			{
				this.SecondButton.Enabled = this.ThirdButton.Enabled = this.AddMenuItem.Enabled = this.RemoveMenuItem.Enabled = false;
				return;
			}
			// Editing is offered only for a single selected row, while removal stays enabled for
			// any selection.
			if (this.ResultsGrid.SelectedRows.Count <= 1)
				this.SecondButton.Enabled = this.AddMenuItem.Enabled = true;
			else
				this.SecondButton.Enabled = this.AddMenuItem.Enabled = false;
			this.ThirdButton.Enabled = this.RemoveMenuItem.Enabled = true;
		}

		private void OnFourthButtonClick(object sender, EventArgs e)
		{
			// Raises the button's Click event so this entry point shares the button's own handler.
			FourthButton.PerformClick();
		}

		private void OnSecondButtonClick(object sender, System.EventArgs e)
		{
			SecondButton.PerformClick();
		}

		private void OnThirdButtonClick(object sender, System.EventArgs e)
		{
			ThirdButton.PerformClick();
		}

		private void OnFirstButtonClick(object sender, System.EventArgs e)
		{
				FirstButton.PerformClick();
		}

		private void OnFifthButtonClick(object sender, System.EventArgs e)
		{
			FifthButton.PerformClick();
		}

		private void ShowGridContextMenu(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			DataGridView.HitTestInfo hi = this.ResultsGrid.HitTest(e.X, e.Y);
			if (hi.Type != DataGridViewHitTestType.Cell)
			  return;
			// Moving the current cell to the clicked cell first makes the menu act on the row
			// under the pointer.
			this.ResultsGrid.CurrentCell = this.ResultsGrid.Rows[hi.RowIndex].Cells[hi.ColumnIndex];
			GridContextMenu.Show(ResultsGrid, new Point(e.X, e.Y));
		}

		private void ConfirmFormClosing(object sender, FormClosingEventArgs e)
		{
			int liCount = 0;
			foreach (DictionaryEntry de in SourceTable)
			{
				if (!IsMatchKey(SourceTable[de.Key].ToString(), TargetTable[de.Key].ToString()))
				{
					liCount = liCount + 1;
				}
			}
			if (liCount != 0)
			{
				if (MessageBox.Show("数据已改变未保存，是否退出", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				{
					// Cancelling the close event keeps the form open when the user declines to
					// discard changes.
					e.Cancel = true;
					return;
				}
			}
			this.Hide();
			this.Dispose();
		}

		private void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (this.ResultsGrid.Columns["KeyWord"].Index != e.ColumnIndex || e.RowIndex < 0)
				return;
			if (string.IsNullOrEmpty(e.Value.ToString()))
				return;
			// Cell text has the form "level|keyword"; for example "3|coffee" draws the image star3
			// followed by "coffee".
			string[] tags = e.Value.ToString().Split('|');
			if (tags.Length != 2)
				return;
			string valString = tags[1];
			string popTime = tags[0];
			if (string.IsNullOrEmpty(popTime))
				return;

			e.PaintBackground(e.CellBounds, true);
			int star = int.Parse(popTime);
			// Levels above 4 fall back to star0, so "7|tea" is drawn with star0.
			if (star > 4)
			{
				star = 0;
			}

			Image im2 = (Bitmap)SolteTro.LR.Properties.Resources.ResourceManager.GetObject("star" + star.ToString());
			e.Graphics.DrawImageUnscaled(im2, e.CellBounds.X, e.CellBounds.Y);

			if (!this.ResultsGrid.Rows[e.RowIndex].Selected)
				e.Graphics.DrawString(valString, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), e.CellBounds.X + 19, e.CellBounds.Y + 2, StringFormat.GenericDefault);
			else
				e.Graphics.DrawString(valString, e.CellStyle.Font, new SolidBrush(e.CellStyle.SelectionForeColor), e.CellBounds.X + 19, e.CellBounds.Y + 2, StringFormat.GenericDefault);
			// Marking the event handled stops the grid from painting the raw "level|keyword" text
			// over the custom drawing.
			e.Handled = true;
		}
	}
}
