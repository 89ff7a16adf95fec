/*
 * A Windows Forms dialog that lists records in pages with a date range, and hides or shows
 * columns, tabs and buttons according to permission bits and site flags. The constructor runs in
 * two guarded stages. The first builds the list of excluded columns and the designer controls, and
 * the second sets the icon, title, fonts, embedded browser markup, date pickers and pager links.
 * The replay-success handler drops the current row's cached entry and reloads, and the date
 * handler keeps the end date from falling before the start date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RENTEVAN_RecordsSqlite : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Any exception in the first stage is swallowed silently and the second stage still runs,
		/// so a failure there shows up only as the second stage's logged stack trace.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RENTEVAN_RecordsSqlite(List<ChatType> chatTypeList)
		{
			isLoading = false;
			searchKeyword = "";
			radiokind = -1;
			currentName = "";
			maxRecords = 1;
			pageIndex = 0;
			recordCount = 1;
			pageSize = 50;
			totalCount = 0;
			telTable = new Hashtable();
			htTel1 = new Hashtable();
			defaultSortText = ResourceHost.ResourceLookup.GetString(6962);
			filterValue1 = "";
			filterValue2 = "";
			filterValue3 = "";
			filterValue4 = "";
			filterValue5 = "";
			filterValue6 = "";
			filterValue7 = "";
			filterValue8 = "";
			filterValue9 = "";
			filterValue10 = "";
			filterValue11 = "";
			onlyShowXst = false;
			accountFeatureEnabled = false;
			IsExactMatch = false;
			deafultWELDELIA = false;
			loadingdata = false;
			progressPercent = 0.0;
			loadedCount = 0;
			columnPrefix = ResourceHost.ResourceLookup.GetString(65036);
			suppressEvents = false;
			selectedRecordId = string.Empty;
			isExporting = false;
			exportPath = string.Empty;
			lastError = string.Empty;
			pendingRequest = null;
			// When flag is true, every permission-bit test below is bypassed: no extra excluded
			// columns are added and every bit-gated control is shown.
			bool flag = false;
			SetOperatorFrm.operatorkind operatorkind = SetOperatorFrm.operatorkind.k0;
			try
			{
				// Returning here leaves the constructor before the second try, so its finally and
				// the visit-rule resets are not run on this path.
				if (PublicData.Instance.friends == ResourceHost.ResourceLookup.GetString(70360) && !MACEncrypt.UseCheck())
				{
					System.Windows.Forms.Application.Exit();
					return;
				}
				else
				{
					_chatTypeList = chatTypeList;
					// flag is true whenever CheckPurview(k2) returns any nonzero value.
					flag = !(PublicData.CheckPurview(SetOperatorFrm.operatorkind.k2) == 0);
					// The permission value is used as a bitmask, and each test below ANDs it with
					// a single enum member.
					operatorkind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
					string text = ResourceHost.ResourceLookup.GetString(70372);
					text += ResourceHost.ResourceLookup.GetString(70424);
					// The polarity differs between tests: the k54 column text is appended when
					// that bit is absent, while the k27, k50 and k29 texts are appended when their
					// bits are present.
					if (!flag && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
					{
						text += ResourceHost.ResourceLookup.GetString(70526);
					}
					if (!flag && (operatorkind & SetOperatorFrm.operatorkind.k27) != 0)
					{
						text += ResourceHost.ResourceLookup.GetString(70562);
					}
					if (!flag && (operatorkind & SetOperatorFrm.operatorkind.k50) != 0)
					{
						text += ResourceHost.ResourceLookup.GetString(70578);
					}
					if (!flag && (operatorkind & SetOperatorFrm.operatorkind.k29) != 0)
					{
						text += ResourceHost.ResourceLookup.GetString(70602);
					}
					// YKTCols is excluded unless site flag 262144 is set and the user is either an
					// admin or holds k42.
					if (!Access.BrowserStartupHelper.HasSiteFlag((Access.BrowserStartupHelper.PageFlags)262144L) || (!PublicData.Instance.IsAdmin && (operatorkind & SetOperatorFrm.operatorkind.k42) == 0))
					{
						text += YKTCols;
					}
					text += ResourceHost.ResourceLookup.GetString(70642);
					// Splitting on both ',' and '|' with RemoveEmptyEntries drops blanks from
					// doubled or trailing separators, so "a,b||c," gives a, b and c.
					excludedColumns = text.Split(new char[2]
					{
						',',
						'|'
					}, StringSplitOptions.RemoveEmptyEntries);
					InitializeComponent();
					browser.ObjectForScripting = this;
					toggleButton.Visible = false;
					accountButton.Visible = false;
					// The account filter needs site flag 262144 and either admin rights or bit
					// 2199023255552 (2^41) of the mask, and that bit is tested as a raw number
					// rather than through an enum member.
					if (Access.BrowserStartupHelper.HasSiteFlag((Access.BrowserStartupHelper.PageFlags)262144L) && (PublicData.Instance.IsAdmin || ((long)operatorkind & 2199023255552L) > 0))
					{
						LoadAccountFilter();
						accountButton.Visible = true;
						accountFeatureEnabled = true;
					}
					InitializeColumns();
					if (SolteTro.LR.Properties.Settings.Default.lng == ResourceHost.ResourceLookup.GetString(70686))
					{
						// The chained assignment gives both buttons the same ControlText colour.
						deleteButton.ForeColor = (restoreButton.ForeColor = System.Drawing.SystemColors.ControlText);
					}
					personalSettingsButton.Visible = PublicData.isOpenHistoryPersonalSettingsFunc;
					UpdateToolbarState(false);
					LoadChatTypes();
					suppressEvents = false;
				}
			}
			catch
			{
			}
			try
			{
				base.Icon = ConfigHost2.OnlineState.online;
				Text = ConfigHost2.OnlineState.GetProductName() + ResourceHost.ResourceLookup.GetString(62676) + SolteTro.LR.Properties.Settings.Default.websiteid + ResourceHost.ResourceLookup.GetString(70694) + Text;
				// One font from CreateFallbackFont is created and assigned to the form and to
				// every strip, menu and child view in the chain. The markup built below reads
				// Font.Name, so it depends on this assignment having run first.
				Font = (searchToolStrip.Font = (dateToolStrip.Font = (pagerToolStrip.Font = (statusStrip.Font = (rowContextMenu.Font = (columnStore.Font = (contactsHistory.Font = (historyVisit.Font = Access.BrowserStartupHelper.CreateFallbackFont()))))))));
				detailToggleButton.Text = detailSplit.Panel2Collapsed ? DataHelpers.AppInfo.LocalizedString424848() : DataHelpers.AppInfo.LocalizedString424868();
				if (SolteTro.LR.Properties.Settings.Default.lng != ResourceHost.ResourceLookup.GetString(0))
				{
					mainTabs.TabPages.Remove(localTabPage);
				}
				if (!Access.BrowserStartupHelper.HasSiteFlag((Access.BrowserStartupHelper.PageFlags)2097152L) || (!flag && (operatorkind & SetOperatorFrm.operatorkind.k31) == 0))
				{
					mainTabs.TabPages.Remove(visitTabPage);
					visitButton.Visible = false;
					visitSeparator.Visible = false;
				}
				// canViewAll and button2 require their bit to be present, while button10,
				// deleteButton, button8 and settingsButton are shown when their bit is absent,
				// unless flag is set.
				canViewAll = (flag || (operatorkind & SetOperatorFrm.operatorkind.k12) != 0);
				button10.Visible = (flag || (operatorkind & SetOperatorFrm.operatorkind.k21) == 0);
				button2.Visible = (flag || (operatorkind & SetOperatorFrm.operatorkind.k4) != 0);
				deleteButton.Visible = (flag || (operatorkind & SetOperatorFrm.operatorkind.k39) == 0);
				button8.Visible = (flag || (operatorkind & SetOperatorFrm.operatorkind.k15) == 0);
				settingsButton.Visible = (flag || (operatorkind & SetOperatorFrm.operatorkind.k61) == 0);
				currentSearch = default(RecordsSearch);
				// sidkind -1 matches the radiokind default set above.
				currentSearch.sidkind = -1;
				buildstatemenu();
				// The markup reads fonts parts 0 to 5, so it is built only when the split yields
				// at least six parts. With fewer parts, browser.DocumentText is left unset.
				string[] array = PublicData.Instance.fonts.Split('|');
				if (array.Length > 5)
				{
					string text2 = ResourceHost.ResourceLookup.GetString(70702) + PublicData.Instance.strAudioIdentifying + ResourceHost.ResourceLookup.GetString(72216) + DataHelpers.AppInfo.LocalizedString424868() + ResourceHost.ResourceLookup.GetString(13172) + DataHelpers.AppInfo.LocalizedString424848() + ResourceHost.ResourceLookup.GetString(74536) + Font.Name + ResourceHost.ResourceLookup.GetString(74916) + Font.Name + ResourceHost.ResourceLookup.GetString(75098) + Font.Name + ResourceHost.ResourceLookup.GetString(75242) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[4] + ResourceHost.ResourceLookup.GetString(13922) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[1] + ResourceHost.ResourceLookup.GetString(13992) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[0] + ResourceHost.ResourceLookup.GetString(14054) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[3] + ResourceHost.ResourceLookup.GetString(14242) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[2] + ResourceHost.ResourceLookup.GetString(14120) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[3] + ResourceHost.ResourceLookup.GetString(14300) + Font.Name + ResourceHost.ResourceLookup.GetString(14188) + array[2] + ResourceHost.ResourceLookup.GetString(14360) + Font.Name + ResourceHost.ResourceLookup.GetString(75328) + array[5] + ResourceHost.ResourceLookup.GetString(75380) + XstManager.xstResourceDomain + ResourceHost.ResourceLookup.GetString(97974);
					string markupString = text2;
					markupString += ResourceHost.ResourceLookup.GetString(99158) + Font.Name + ResourceHost.ResourceLookup.GetString(99634) + array[0] + ResourceHost.ResourceLookup.GetString(99674) + Font.Name + ResourceHost.ResourceLookup.GetString(99634) + array[0] + ResourceHost.ResourceLookup.GetString(99862);
					markupString += ResourceHost.ResourceLookup.GetString(99916);
					browser.DocumentText = markupString;
				}
				// num is reused: first as the width of both date pickers, then as the left margin
				// of the pager links.
				int num = 0;
				DateTime now = DateTime.Now;
				dateTimePicker2 = new ToolStripDateTimePicker();
				dateTimePicker3 = new ToolStripDateTimePicker();
				dateTimePicker2.Format = DateTimePickerFormat.Custom;
				dateTimePicker3.Format = DateTimePickerFormat.Custom;
				dateTimePicker2.CustomFormat = DataHelpers.AppInfo.LocalizedString560278();
				dateTimePicker3.CustomFormat = DataHelpers.AppInfo.LocalizedString560278();
				dateTimePicker2.imemode = (dateTimePicker3.imemode = ImeMode.Off);
				ToolStripDateTimePicker toolStripDateTimePicker = dateTimePicker2;
				ToolStripDateTimePicker toolStripDateTimePicker2 = dateTimePicker3;
				// The upper date limit is the last millisecond of the current month. On 15 March
				// it goes to 1 March, then 1 April, then 31 March 23:59:59.999, and both pickers
				// get that limit.
				DateTime dateTime2 = DateTime.Now;
				int year = dateTime2.Year;
				dateTime2 = DateTime.Now;
				dateTime2 = new DateTime(year, dateTime2.Month, 1);
				dateTime2 = dateTime2.AddMonths(1);
				dateTime2 = (toolStripDateTimePicker2.MaxDate = dateTime2.AddMilliseconds(-1.0));
				toolStripDateTimePicker.MaxDate = dateTime2;
				// The handlers are attached before the values are assigned, so the two assignments
				// below already run the start/end check.
				dateTimePicker2.ValueChanged += OnDateRangeValueChanged;
				dateTimePicker3.ValueChanged += OnDateRangeValueChanged;
				// The start value is today at midnight plus one millisecond, and the end value is
				// the current time.
				dateTimePicker2.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 1);
				dateTimePicker3.Value = DateTime.Now;
				// The insert positions depend on the language setting. The second index counts the
				// picker that was just inserted, so each picker ends up after a different existing
				// item.
				if (SolteTro.LR.Properties.Settings.Default.lng == ResourceHost.ResourceLookup.GetString(99996))
				{
					dateToolStrip.Items.Insert(2, dateTimePicker2);
					dateToolStrip.Items.Insert(4, dateTimePicker3);
				}
				else
				{
					dateToolStrip.Items.Insert(3, dateTimePicker2);
					dateToolStrip.Items.Insert(5, dateTimePicker3);
				}
				num = CheckData.Check_Int(DataHelpers.AppInfo.LocalizedString560304());
				dateTimePicker2.Size = new System.Drawing.Size(num, dateTimePicker2.Height);
				dateTimePicker3.Size = new System.Drawing.Size(num, dateTimePicker3.Height);
				num = CheckData.Check_Int(DataHelpers.AppInfo.LocalizedString422044());
				// The four pager links are created disabled and inserted at positions 0 to 3,
				// ahead of the strip's designer items. The count label is appended at the end and
				// starts hidden.
				firstPageLink = new ToolStripLinkLabel();
				firstPageLink.Text = DataHelpers.AppInfo.LocalizedString421890();
				firstPageLink.LinkClicked += OnFirstPageClicked;
				firstPageLink.Enabled = false;
				firstPageLink.Padding = new Padding(0, 5, 0, 0);
				firstPageLink.AutoSize = true;
				pagerToolStrip.Items.Insert(0, firstPageLink);
				previousPageLink = new ToolStripLinkLabel();
				previousPageLink.Text = DataHelpers.AppInfo.LocalizedString421912();
				previousPageLink.LinkClicked += OnPreviousPageClicked;
				previousPageLink.Enabled = false;
				previousPageLink.Padding = new Padding(0, 5, 0, 0);
				previousPageLink.Margin = new Padding(num, 0, 0, 0);
				previousPageLink.AutoSize = true;
				pagerToolStrip.Items.Insert(1, previousPageLink);
				nextPageLink = new ToolStripLinkLabel();
				nextPageLink.Text = DataHelpers.AppInfo.LocalizedString421934();
				nextPageLink.LinkClicked += OnNextPageClicked;
				nextPageLink.Enabled = false;
				nextPageLink.Padding = new Padding(0, 5, 0, 0);
				nextPageLink.AutoSize = true;
				nextPageLink.Margin = new Padding(num, 0, 0, 0);
				pagerToolStrip.Items.Insert(2, nextPageLink);
				lastPageLink = new ToolStripLinkLabel();
				lastPageLink.Text = DataHelpers.AppInfo.LocalizedString421956();
				lastPageLink.LinkClicked += OnLastPageClicked;
				lastPageLink.Enabled = false;
				lastPageLink.Padding = new Padding(0, 5, 0, 0);
				lastPageLink.AutoSize = true;
				lastPageLink.Margin = new Padding(num, 0, 0, 0);
				pagerToolStrip.Items.Insert(3, lastPageLink);
				countLabel = new ToolStripLabel();
				// totalCount is still 0 at this point, so the label first shows a zero count.
				countLabel.Text = string.Format(DataHelpers.AppInfo.LocalizedString422726(), totalCount);
				countLabel.Padding = new Padding(15, 5, 0, 0);
				countLabel.AutoSize = true;
				countLabel.Visible = false;
				countLabel.ForeColor = System.Drawing.Color.Red;
				pagerToolStrip.Items.Add(countLabel);
				refreshButton.Text = DataHelpers.AppInfo.LocalizedString421978();
				historyVisit.OnViewTel += ApplyChatKindUpdate;
				// Without site flag 268435456 the replay handler is never attached and the replay
				// panel is collapsed.
				if (Access.BrowserStartupHelper.HasSiteFlag((Access.BrowserStartupHelper.PageFlags)268435456L))
				{
					replayView.ReplaySuccess += LoadHistoryOnReplaySuccess;
				}
				else
				{
					splitContainer.Panel2Collapsed = true;
				}
				// clientInfoPage receives the form's telTable Hashtable instance, the same object
				// created at the top of the constructor, together with historyCache.
				clientInfoPage.historyCacheDS = historyCache;
				clientInfoPage.htTel = telTable;
			}
			catch (Exception ex)
			{
				// Only the stack trace is logged, not the exception message.
				DebugLogger.debug(ex.StackTrace.ToString());
			}
			finally
			{
				// Runs after the second stage whether or not it threw.
				VisitDataAccess.VisitDataHelper.ResetVisitRules();
				VisitDataAccess.VisitDataHelper.ResetSiteVisitRules();
			}
		}

		/// <summary>
		/// Runs when a replay succeeds. It reads the current row's id column, removes any
		/// history-cache row with that id, then calls TryLoadHtml. Any failure is logged with the
		/// full exception text rather than thrown.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadHistoryOnReplaySuccess(object sender, global::System.EventArgs e)
		{
			try
			{
				object currentRow = GetCurrentItem(recordsBindingSource);
				if (currentRow == null)
				{
					// With no current item there is nothing to invalidate, and TryLoadHtml is not
					// called.
					return;
				}
				// This assumes the binding source yields DataRowView items. Any other type throws
				// here, and the exception is logged below.
				DataRowView view = (DataRowView)currentRow;
				string fileid = GetRowValue(GetViewRow(view), LookupString(16222)).ToString();
				DataRow dr = (DataRow)FindCachedRow(GetCacheRows(historyCache), fileid);
				// The object cast makes this a plain reference null check.
				if ((object)dr != null)
				{
					RemoveCachedRow(dr);
				}
				TryLoadHtml();
			}
			catch (Exception ex)
			{
				WriteDebug(JoinText(LookupString(100004), ex.ToString()));
			}
		}

		/// <summary>
		/// Clamps only the end picker. If the end is earlier than the start, the end is set to the
		/// start, so start 10:00 with end 09:00 makes the end 10:00. Setting the end raises this
		/// handler again, but the dates are now equal, so it stops. Exceptions are ignored.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDateRangeValueChanged(object sender, global::System.EventArgs e)
		{
			try
			{
				bool flag = !IsEarlier(GetPickerValue(dateTimePicker3), GetPickerValue(dateTimePicker2));
				if (!flag)
				{
					SetPickerValue(dateTimePicker3, GetPickerValue(dateTimePicker2));
				}
			}
			catch
			{
			}
		}
	}
}
