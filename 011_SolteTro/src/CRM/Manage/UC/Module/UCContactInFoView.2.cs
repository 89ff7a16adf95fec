/*
 * Colors a contact grid and routes its user events. LoadContactDetails walks the rows and sets the
 * colors of a status cell and a flag cell from their values. The event handlers send toolbar
 * clicks, cell clicks, selection and paging keys to helpers that select, edit, configure or reload
 * contacts. Column and toolbar item names come from BoxInt calls, so each comparison depends on
 * what those calls return. ApplySearchFilter and OnPagingKeyDown change sort and paging state,
 * then ask for a reload through CallRefreshDataView or CallPaging.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage.UC.Module
{
	public partial class UCContactInFoView : UCViewBase
	{
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadContactDetails()
		{
			// Styles only the rows present when it is called, so rows added later keep their
			// default style until it runs again.
			for (int rowIndex = 0; rowIndex < contactGrid.Rows.Count; rowIndex++)
			{
				DataGridViewRow contactRow = contactGrid.Rows[rowIndex];

				DataGridViewCell statusCell = contactRow.Cells[(string)BoxInt(269512)];
				// A null or empty status gets the same white-on-black style as an unmatched one,
				// so a cell whose status was cleared loses its earlier color.
				if (statusCell.Value == null || string.IsNullOrEmpty(statusCell.Value.ToString()))
				{
					statusCell.Style.BackColor = Color.White;
					statusCell.Style.ForeColor = Color.Black;
				}
				else
				{
					string status = statusCell.Value.ToString();
					// Seven status strings each map to their own background with white text. The
					// comparison is exact and case-sensitive, so any other spelling falls to the
					// final white-on-black branch.
					if (status == (string)BoxInt(269440))
					{
						statusCell.Style.BackColor = Color.Red;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269448))
					{
						statusCell.Style.BackColor = Color.Yellow;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269456))
					{
						statusCell.Style.BackColor = Color.Blue;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269464))
					{
						statusCell.Style.BackColor = Color.Green;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269472))
					{
						statusCell.Style.BackColor = Color.Orange;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269480))
					{
						statusCell.Style.BackColor = Color.OrangeRed;
						statusCell.Style.ForeColor = Color.White;
					}
					else if (status == (string)BoxInt(269488))
					{
						statusCell.Style.BackColor = Color.Orchid;
						statusCell.Style.ForeColor = Color.White;
					}
					else
					{
						statusCell.Style.BackColor = Color.White;
						statusCell.Style.ForeColor = Color.Black;
					}
				}

				DataGridViewCell flagCell = contactRow.Cells[(string)BoxInt(207206)];
				// A null or false flag is shaded AntiqueWhite and a true one white. Both keep
				// black text.
				if (flagCell.Value == null || !Convert.ToBoolean(flagCell.Value))
				{
					flagCell.Style.BackColor = Color.AntiqueWhite;
					flagCell.Style.ForeColor = Color.Black;
				}
				else
				{
					flagCell.Style.BackColor = Color.White;
					flagCell.Style.ForeColor = Color.Black;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowContactExtendConfig()
		{
			ExtendItemConfigManage extendItemConfigManage = new ExtendItemConfigManage(CRM.Models.ExtendDataType.Contact);
			ShowFormDialog(extendItemConfigManage);
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateToolbarState()
		{
			try
			{
				// When canEdit is true, all seven edit, delete, save and copy controls are
				// disabled. When it is false they are left as they are, and any exception here is
				// swallowed.
				if (canEdit)
				{
					deleteButton.Enabled = false;
					addButton.Enabled = false;
					deleteButton2.Enabled = false;
					saveButton.Enabled = false;
					copyMenuItem.Enabled = false;
					deleteMenuItem.Enabled = false;
					deleteMenuItem2.Enabled = false;
				}
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToolbarItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only ToolStripButton clicks are dispatched. Other item kinds, unnamed buttons and
			// names matching none of the six branches do nothing.
			if (!(e.ClickedItem is ToolStripButton))
			{
				return;
			}

			string itemName = e.ClickedItem.Name;
			if (itemName == null)
			{
				return;
			}

			if (itemName == (string)BoxInt(9638))
			{
				HandleFirstToolbarButton();
			}
			else if (itemName == (string)BoxInt(9658))
			{
				HandleSecondToolbarButton();
			}
			else if (itemName == (string)BoxInt(269542))
			{
				OpenContactEditor();
			}
			else if (itemName == (string)BoxInt(11814))
			{
				CallRefreshDataView(this);
			}
			else if (itemName == (string)BoxInt(197188))
			{
				ShowContactExtendConfig();
			}
			else if (itemName == (string)BoxInt(190402))
			{
				RefreshGrid();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDataGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index means the header row, which holds no contact.
			if (e.RowIndex < 0)
			{
				return;
			}

			// The id comes from the same column that OnGridLoaded reads.
			object contactId = contactGrid.Rows[e.RowIndex].Cells[(string)BoxInt(10360)].Value;
			if (contactId == null)
			{
				return;
			}

			SelectContact(contactId.ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGridSelectionChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Opens the editor only while deleteButton2 is enabled, a control that
			// UpdateToolbarState disables when canEdit is true.
			if (!deleteButton2.Enabled)
			{
				return;
			}

			OpenContactEditor();
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGridLoaded(object sender, EventArgs e)
		{
			if (sender == null || !(sender is DataGridView))
			{
				return;
			}

			if (contactGrid.SelectedRows.Count <= 0)
			{
				return;
			}

			// Uses the first selected row.
			string contactId = contactGrid.SelectedRows[0].Cells[(string)BoxInt(10360)].Value.ToString();
			if (string.IsNullOrEmpty(contactId))
			{
				return;
			}

			SelectContact(contactId);
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplySearchFilter(object sender, EventArgs e)
		{
			try
			{
				string columnName = contactGrid.SortedColumn.DataPropertyName;
				// One sorted column ends the method without a reload. Another is renamed before
				// the sort text is built.
				if (columnName == (string)BoxInt(192516))
				{
					return;
				}

				if (columnName == (string)BoxInt(192932))
				{
					columnName = (string)BoxInt(7630);
				}

				// Alternates between two suffixes. If searchText already holds this column with
				// the first suffix, it switches to the second; otherwise it takes the first.
				// Repeated sorts on one column flip back and forth, and a new column starts with
				// the first suffix.
				if (searchText == columnName + (string)BoxInt(197372))
				{
					searchText = columnName + (string)BoxInt(197386);
				}
				else
				{
					searchText = columnName + (string)BoxInt(197372);
				}

				// The page index returns to 1 before the reload so the new order is shown from its
				// start. Exceptions are logged and not rethrown.
				SetPagingPageIndex(pagingTools.PagingParam, 1);
				CallRefreshDataView(this);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPagingKeyDown(object sender, KeyEventArgs e)
		{
			// The Left and Right arrow keys pass different BoxInt values to CallPaging; other keys
			// are ignored.
			if (e.KeyCode == Keys.Left)
			{
				CallPaging(pagingTools, BoxInt(10752));
			}
			else if (e.KeyCode == Keys.Right)
			{
				CallPaging(pagingTools, BoxInt(10982));
			}
		}
	}
}
