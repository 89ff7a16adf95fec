/*
 * Builds and drives a paged client list. Setup creates the paging state, wires toolbar, paging,
 * grid and key events, and creates a background worker that loads clients. A page change updates
 * the page index in the shared paging object, and ResetState then starts that worker for the new
 * page. AddClientPanel fills ControlList with one label and one UCClientInFoPanel per client. It
 * reuses panels cached by position, and currentIndex (reset to 0 before each load) picks the slot.
 */
using CRM.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage.UC
{
	///	<summary>
	///	UCClientInFo
	///	</summary>
	public partial class UCClientInFoAdvancedManage : UCEditBase
	{
		private void BuildLayout()
		{
			try
			{
				this.Dock = DockStyle.Fill;
				this.paging = new PagingParam();
				SetPageIndex(this.paging, 1);
				SetPageSize(this.paging, this.defaultPageSize);
				SetPageTotal(this.paging, 0);
				// The page size is set just above because UpdatePagingButtons divides the row
				// total by it.
				this.UpdatePagingButtons();
				this.searchKeyword = string.Empty;
				this.SearchText = string.Empty;
				// Both combo boxes get their indexes before their SelectedIndexChanged handlers
				// are attached below, so these assignments start no search or refresh.
				this.cmbRowsPerPage.SelectedIndex = 1;
				this.tsButAdd.Image = this.IconList.Images[12];
				this.toolbarButton.Image = this.IconList.Images[11];
				this.ResetFilters();
				this.BuildCategoryButtons();
				this.BuildOrderByList();
				this.UpdateToolbarState2();
				this.ExportButton.Image = this.IconList.Images[1];
				this.ListViewButton.Image = this.IconList.Images[1];
				this.PrintButton.Image = this.IconList.Images[1];
				this.exportButton.Image = this.IconList.Images[13];
				this.exportButton.Enabled = false;
				this.cmbSortOrder.SelectedIndex = this.sortIndex;
				this.bottomToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.OnPagingItemClicked);
				this.mainToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.OnToolbarMenuClicked);
				this.actionToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.OnToolbarTagClicked);
				this.btnQuery.Click += new EventHandler(this.OnSearchClick2);
				this.btnCancel.Click += new EventHandler(this.OnSearchClick2);
				this.cmbRowsPerPage.SelectedIndexChanged += new EventHandler(this.OnSearchClick);
				this.PageNumberBox.KeyDown += new KeyEventHandler(this.OnPageNumberKeyDown);
				this.cmbSortOrder.SelectedIndexChanged += new EventHandler(this.OnRefreshClick);
				this.clientGrid.CellClick += new DataGridViewCellEventHandler(this.OnGridCellClick);
				this.clientGrid.SelectionChanged += new EventHandler(this.OnGridSelectionChanged);
				this.clientGrid.KeyDown += new KeyEventHandler(this.OnNavigationKeyDown);
				// DoWork runs LoadClientsInBackground off the UI thread. The completion and
				// progress handlers run afterwards.
				this.loadWorker = new BackgroundWorker();
				this.loadWorker.WorkerSupportsCancellation = true;
				this.loadWorker.WorkerReportsProgress = true;
				this.loadWorker.DoWork += new DoWorkEventHandler(this.LoadClientsInBackground);
				this.loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnLoadCompleted);
				this.loadWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnLoadProgress);
				SetSplitContainerOption(this.ContentSplitter, true);
				this.ApplyHideState();
				this.UpdateToolbarState();
				// Users who are not admins can't change the friend-user boxes, and the delete and
				// edit buttons are hidden from them.
				if (!IsCurrentUserAdmin())
				{
					this.FriendUserBox.Enabled = false;
					this.SecondFriendUserBox.Enabled = false;
					this.tsButDelete.Visible = false;
					this.tsButEdit.Visible = false;
				}
				this.callSite = new ClientInFoHandler(this.AddClientPanel);
				this.completionSite = new CompletionSite(this.RefreshClientPanel);
			}
			catch (Exception ex)
			{
				// Any exception is only logged, and every setup step after the failing one is
				// skipped.
				LogDebugMessage(ex.ToString());
			}
		}

		private void ResetState()
		{
			try
			{
				// If a load is already running, this call does nothing, so a second request during
				// a load starts no new one.
				if (this.loadWorker.IsBusy)
				{
					return;
				}
				this.UseWaitCursor = true;
				this.loadButton.Text = (string)GetResourceString(533532);
				this.loadButton.Enabled = false;
				this.exportButton.Enabled = false;
				this.BuildSearchCondition();
				// The slot index goes back to 0 so AddClientPanel reuses cached panels from the
				// first slot onward.
				this.currentIndex = 0;
				this.ControlList = new List<Control>();
				// The loaded client list is cleared only when the page index is 1. Loads for later
				// pages keep what is already in clientInFos.
				if (GetPageIndex(this.paging) == 1)
				{
					this.clientInFos = new List<ClientInFo>();
					FlushMemoryUsage();
				}
				this.loadWorker.RunWorkerAsync();
			}
			catch
			{
			}
		}

		private void UpdatePagingButtons()
		{
			// This is ceiling division: 45 rows at 20 per page give 2 + 1 = 3 pages, and 40 rows
			// give exactly 2.
			SetPageTotal(this.paging, GetRowTotal(this.paging) / GetPageSize(this.paging) + (GetRowTotal(this.paging) % GetPageSize(this.paging) > 0 ? 1 : 0));
			this.lblPageCount.Text = GetPageTotal3(this.paging).ToString();
			this.PageNumberBox.Text = GetPageIndex(this.paging).ToString();
			this.tsButFirstPage.Enabled = false;
			this.PrevButton.Enabled = false;
			this.NextButton.Enabled = false;
			this.tsButLastPage.Enabled = false;
			// With zero rows the page total is 0, which also passes this test, so Next and Last
			// are enabled.
			if (GetPageIndex(this.paging) == 1 && GetPageTotal3(this.paging) != 1)
			{
				this.NextButton.Enabled = true;
				this.tsButLastPage.Enabled = true;
			}
			else if (GetPageIndex(this.paging) > 1)
			{
				this.tsButFirstPage.Enabled = true;
				this.PrevButton.Enabled = true;
				// Next and Last stay disabled only when the current page is the last one.
				if (GetPageIndex(this.paging) != GetPageTotal3(this.paging))
				{
					this.NextButton.Enabled = true;
					this.tsButLastPage.Enabled = true;
				}
			}
			this.lblRecordCount.Text = string.Concat(GetResourceString(186608), GetRowTotal(this.paging).ToString(), GetResourceString(11166));
		}

		///	<summary>
		/// 切换页
		///	</summary>
		///	<param name="direction">切换方向</param>
		private void HandleNavigation(string direction)
		{
			try
			{
				if (direction == null)
				{
					return;
				}
				// The direction is compared with four resource strings: first, previous, next and
				// last. Any other value returns before a reload.
				if (direction == (string)GetResourceString(10714))
				{
					SetPageIndex(this.paging, 1);
				}
				else if (direction == (string)GetResourceString(10752))
				{
					// Previous never goes below page 1, and next never goes past the page total.
					if (GetPageIndex(this.paging) > 1)
					{
						SetPageIndex(this.paging, GetPageIndex(this.paging) - 1);
					}
				}
				else if (direction == (string)GetResourceString(10982))
				{
					if (GetPageIndex(this.paging) + 1 <= GetPageTotal3(this.paging))
					{
						SetPageIndex(this.paging, GetPageIndex(this.paging) + 1);
					}
				}
				else if (direction == (string)GetResourceString(11022))
				{
					SetPageIndex(this.paging, GetPageTotal3(this.paging));
				}
				else
				{
					return;
				}
				DateTime now = DateTime.Now;
				this.ResetState();
				// RunWorkerAsync returns at once, so this time covers only starting the load, not
				// the load itself.
				this.lblElapsed.Text = (DateTime.Now - now).TotalSeconds.ToString((string)GetResourceString(186614));
			}
			catch (Exception ex)
			{
				LogDebugMessage(ex.ToString());
			}
		}

		///	<summary>
		/// 创建一个控件
		///	</summary>
		///	<param name="item">要绑定的数据</param>
		private void AddClientPanel(ClientInFo item)
		{
			try
			{
				Label label = new Label();
				// A new panel and its label are created and cached only when no panel exists yet
				// at the current slot. Otherwise the cached pair is reused, and the label made
				// above is discarded.
				if (this.clientInFoPanels.Count - 1 < this.currentIndex)
				{
					this.InfoPanel = new UCClientInFoPanel();
					this.InfoPanel.txtName.KeyDown += new KeyEventHandler(this.OnScrollKeyDown);
					this.InfoPanel.Margin = new Padding(3, 0, 3, 0);
					this.clientInFoPanels.Add(this.InfoPanel);
					label.Font = new Font((string)GetResourceString(8582), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
					label.Margin = new Padding(3, 0, 3, 0);
					label.Padding = new Padding(0);
					label.AutoSize = false;
					label.Width = this.InfoPanel.Width;
					label.Height = 14;
					this.panelLabels.Add(label);
				}
				else
				{
					this.InfoPanel = this.clientInFoPanels[this.currentIndex];
					label = this.panelLabels[this.currentIndex];
				}
				// The panel's task-hide caption depends on ExportButton's trimmed text, which sets
				// how HideTaskPanel2 shows the new panel.
				if (this.ExportButton.Text.Trim() != (string)GetResourceString(533272))
				{
					this.InfoPanel.tsButHideTask.Text = (string)GetResourceString(533272);
				}
				else
				{
					this.InfoPanel.tsButHideTask.Text = (string)GetResourceString(533548);
				}
				HideTaskPanel2(this.InfoPanel);
				// In the same way, ListViewButton's text sets the tag that HideClientInFo2 reads.
				if (this.ListViewButton.Text.Trim() != (string)GetResourceString(533184))
				{
					this.InfoPanel.picHideClientInFo.Tag = GetResourceString(533184);
				}
				else
				{
					this.InfoPanel.picHideClientInFo.Tag = GetResourceString(533560);
				}
				HideClientInFo2(this.InfoPanel);
				// The index moves on before data is bound. If a later step throws, the slot stays
				// used and the error is silently swallowed.
				this.currentIndex++;
				label.Text = string.Concat(GetResourceString(144176), this.currentPage.ToString(), GetResourceString(144176));
				// The label is added before its panel, so ControlList alternates label, panel,
				// label, panel.
				this.ControlList.Add(label);
				SetCurrentClientInFo(this.InfoPanel, item);
				LoadPanelData(this.InfoPanel);
				this.ControlList.Add(this.InfoPanel);
			}
			catch
			{
			}
		}
	}
}
