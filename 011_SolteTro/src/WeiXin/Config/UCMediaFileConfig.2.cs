/*
 * Drives a media file settings panel: selecting a grid row (click or selection change) fills the
 * editor form from the matching entry in configsByName via ShowMediaFile, and that entry is kept
 * in selectedConfig. SaveConfig and RefreshConfigList post selectedConfig, or each selected row's
 * entry, to a database API URL built from a cached token, WeiXinCode and an operation number, then
 * reload the grid. Handlers for the keyboard and toolbar add search, paging, list toggling and
 * opening the file in a viewer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
	public partial class UCMediaFileConfig : UCWeiXinConfigBase
	{
		private const string MediaPathSearchText = "MediaPathSearchText";

		private const string MediaPathReplaceText = "MediaPathReplaceText";

		private const string SaveResultText = "SaveResultText";

		private const string SaveResultCaption = "SaveResultCaption";

		private const string DeleteConfirmText = "DeleteConfirmText";

		private const string DeleteConfirmCaption = "DeleteConfirmCaption";

		private const string ListHiddenButtonText = "ListHiddenButtonText";

		private const string ListShownButtonText = "ListShownButtonText";

		private const string PreviousPageCommand = "PreviousPageCommand";

		private const string NextPageCommand = "NextPageCommand";

		/// <summary>
		/// Resets every field and disables delete and edit before the lookup, so an empty or
		/// unknown guid leaves a blank form with no selection. For images and thumbs the preview
		/// loads from the file URL and is stretched. Voice, music and video show a fixed centered
		/// icon instead. A stored order below zero shows as 1 (for example -5 becomes 1, while 7
		/// stays 7). An empty stored user name falls back to the current user's name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowMediaFile(string guid)
		{
			selectedConfig = null;
			SetToolItemEnabled(deleteButton, false);
			SetToolItemEnabled(editButton, false);
			SetPictureLocation(previewPictureBox, string.Empty);
			descriptionTextBox.Text = string.Empty;
			pathTextBox.Text = string.Empty;
			nameTextBox.Text = string.Empty;
			sequenceUpDown.Value = 1;
			SetCheckBoxChecked(enabledCheckBox, false);
			if (IsNullOrEmptyString(guid))
			{
				return;
			}
			if (!configsByName.ContainsKey(guid))
			{
				return;
			}
			selectedConfig = configsByName[guid];
			previewPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			switch (currentMediaType)
			{
				case MediaType.voice:
					SetPictureImage(previewPictureBox, iconImageList.Images[2]);
					break;
				case MediaType.music:
					SetPictureImage(previewPictureBox, iconImageList.Images[4]);
					break;
				case MediaType.image:
				case MediaType.thumb:
					previewPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
					SetPictureLocation(previewPictureBox, GetMediaFileUrl(selectedConfig));
					break;
				case MediaType.video:
					SetPictureImage(previewPictureBox, iconImageList.Images[3]);
					break;
			}
			descriptionTextBox.Text = (string)GetMediaFileName(selectedConfig);
			pathTextBox.Text = (string)GetMediaFileComment(selectedConfig);
			if (!IsNullOrEmptyString(GetMediaFileUserName(selectedConfig)))
			{
				nameTextBox.Text = (string)GetMediaFileUserName(selectedConfig);
			}
			else
			{
				nameTextBox.Text = (string)GetUserName();
			}
			sequenceUpDown.Value = GetMediaOrderNumber(selectedConfig) < 0 ? 1 : GetMediaOrderNumber(selectedConfig);
			SetCheckBoxChecked(enabledCheckBox, GetMediaStatus(selectedConfig));
			SetToolItemEnabled(deleteButton, true);
			SetToolItemEnabled(editButton, true);
		}

		/// <summary>
		/// Copies the form values into selectedConfig before posting, so the in-memory entry is
		/// changed even when the post returns nothing. The URL takes operation number 3. An empty
		/// response shows the save message and skips the grid refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveConfig()
		{
			if (selectedConfig == null)
			{
				return;
			}
			SetMediaFileName(selectedConfig, GetControlText(descriptionTextBox));
			SetMediaComment(selectedConfig, GetControlText(pathTextBox));
			SetMediaUserId(selectedConfig, GetUserId());
			SetMediaUserName(selectedConfig, GetUserName());
			SetMediaOrderNumber(selectedConfig, DecimalToInt(GetNumericValue(sequenceUpDown)));
			SetMediaStatus(selectedConfig, IsCheckBoxChecked(enabledCheckBox));
			// The stored path is rewritten by swapping one marker text for another before it is
			// sent.
			SetMediaFilePath(selectedConfig, ReplaceString(GetMediaFilePath(selectedConfig), MediaPathSearchText, MediaPathReplaceText));
			queryUrl = (string)GetDataBaseApiUrl();
			queryUrl = (string)FormatString(queryUrl, new object[] { GetCachedWeiXinToken(), WeiXinCode, DataTableType.MediaFileConfig.ToString(), 3 });
			string response = (string)PostHttpRequest(queryUrl, EncodeEntity(selectedConfig), SolteTro.LR.PublicData.IsUseGlobalProxyValue);
			if (IsNullOrEmptyString(response))
			{
				ShowMessageBox(SaveResultText, SaveResultCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			RefreshGridView(this);
		}

		/// <summary>
		/// Asks for confirmation, then posts each selected row's entry with operation number 2. It
		/// runs only when configsByName is loaded and the user answers Yes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshConfigList()
		{
			if (configsByName == null)
			{
				return;
			}
			DialogResult dialogResult = ShowMessageBox(DeleteConfirmText, DeleteConfirmCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult != DialogResult.Yes)
			{
				return;
			}
			if (GetSelectedRows(mediaGrid) == null)
			{
				return;
			}
			// Only the response of the last posted row is kept. If no selected row matched a known
			// guid, it stays empty and nothing is refreshed.
			string response = string.Empty;
			queryUrl = (string)GetDataBaseApiUrl();
			queryUrl = (string)FormatString(queryUrl, new object[] { GetCachedWeiXinToken(), WeiXinCode, DataTableType.MediaFileConfig.ToString(), 2 });
			foreach (DataGridViewRow row in (IEnumerable)GetSelectedRows(mediaGrid))
			{
				string guid = GetCellValue(GetCellAt(GetRowCells(row), 0)).ToString();
				if (!configsByName.ContainsKey(guid))
				{
					continue;
				}
				// selectedConfig is overwritten for each row, so afterwards it points at the last
				// posted entry until ShowMediaFile("") clears it.
				selectedConfig = configsByName[guid];
				response = (string)PostHttpRequest(queryUrl, EncodeEntity(selectedConfig), SolteTro.LR.PublicData.IsUseGlobalProxyValue);
			}
			if (IsNullOrEmptyString(response))
			{
				return;
			}
			RefreshGridView(this);
			ShowMediaFile("");
			UpdateButtonStates();
		}

		/// <summary>
		/// Flips the split container's first panel. Its current state alone decides the new one, so
		/// each call toggles the list and swaps the button icon and text to match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateButtonStates()
		{
			bool listShown = !GetPanel1Collapsed(splitContainer);
			if (listShown)
			{
				SetPanel1Collapsed(splitContainer, true);
				playButton.Image = iconImageList.Images[6];
				playButton.Text = ListHiddenButtonText;
			}
			else
			{
				SetPanel1Collapsed(splitContainer, false);
				playButton.Image = iconImageList.Images[7];
				playButton.Text = ListShownButtonText;
			}
		}

		/// <summary>
		/// Does nothing without a selection or with an empty URL. Otherwise it passes the URL and
		/// WeiXinCode to the viewer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOpenFileClick(object sender, EventArgs e)
		{
			if (selectedConfig == null || IsNullOrEmptyString(GetMediaFileUrl(selectedConfig)))
			{
				return;
			}
			OpenMediaFileInViewer(GetMediaFileUrl(selectedConfig), WeiXinCode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSearchKeyDown(object sender, KeyEventArgs e)
		{
			if (GetKeyData(e) != Keys.Enter)
			{
				return;
			}
			// Jumps back to page 1 before reloading, so new search results start from their first
			// page.
			SetPageIndex(pagingParam, 1);
			RefreshGridView(this);
		}

		/// <summary>
		/// Ignored while nothing is selected. Otherwise it toggles the list panel through
		/// UpdateButtonStates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnConfigChanged(object sender, EventArgs e)
		{
			if (selectedConfig == null)
			{
				return;
			}
			UpdateButtonStates();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index comes from a header click, which has no data row to show.
			if (GetCellEventRowIndex(e) < 0)
			{
				return;
			}
			if (GetCellValue(GetCellAt(GetRowCells(GetRowAt(GetGridRows(mediaGrid), GetCellEventRowIndex(e))), 0)) == null)
			{
				return;
			}
			string guid = GetCellValue(GetCellAt(GetRowCells(GetRowAt(GetGridRows(mediaGrid), GetCellEventRowIndex(e))), 0)).ToString();
			ShowMediaFile(guid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}
			// The first selected row's first cell holds the guid used as the key into
			// configsByName.
			if (GetCollectionCount(GetSelectedRows(mediaGrid)) <= 0)
			{
				return;
			}
			string guid = GetCellValue(GetCellAt(GetRowCells(GetSelectedRowAt(GetSelectedRows(mediaGrid), 0)), 0)).ToString();
			if (IsNullOrEmptyString(guid))
			{
				return;
			}
			ShowMediaFile(guid);
		}

		/// <summary>
		/// The arrow keys page only while the matching toolbar button is enabled, so the keyboard
		/// follows the same limits as the buttons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPageKeyDown(object sender, KeyEventArgs e)
		{
			if (GetKeyCode(e) == Keys.Left)
			{
				if (IsToolItemEnabled(prevPageButton))
				{
					GoToPage(PreviousPageCommand);
				}
			}
			else if (GetKeyCode(e) == Keys.Right)
			{
				if (IsToolItemEnabled(nextPageButton))
				{
					GoToPage(NextPageCommand);
				}
			}
		}
	}
}
