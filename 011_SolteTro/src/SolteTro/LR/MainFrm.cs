/*
 * Sets up the main form when it loads. It stores the synchronization context, puts presence icons
 * on menu items, spreads the editor font over the menus and controls, and builds a language
 * drop-down and combo box from the same language table. It also creates two grid cell styles if
 * they are missing, turns on editor features and subscribes to visit-analysis events. Several
 * features are shown or hidden by site checks. Finally it may start background work and show a
 * modal password dialog. The steps run in order inside one try block, so an exception skips every
 * later step and is only logged.
 */
#pragma warning disable 0168
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BindingControls;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using SolteTro.LR.MaliceVisit;


namespace SolteTro.LR
{
	/// <summary>
	///主程序界面
	/// </summary>
	public partial class MainFrm : Form
	{
		private void OnMainFormLoad(object sender, EventArgs e)
		{
			try
			{
				// The context is kept in the syncContext field so other members of the form can
				// use the context captured here, on the loading thread.
				syncContext = (SynchronizationContext)GetSyncContext();
				SetFormIcon(this, GetOnlineStatus());

				// The chained assignment gives three items the same bitmap from a single
				// conversion; each of the four lines pairs one status icon with three menu items.
				adminMenuItem.Image = menuDisconnect.Image = connectMenuItem.Image = (Image)IconToBitmap(GetOnlineStatus());
				exportMenuItem2.Image = logoutMenuItem.Image = disconnectMenuItem.Image = (Image)IconToBitmap(GetBusyStatus());
				clearCacheMenuItem.Image = menuSearch.Image = menuFile.Image = (Image)IconToBitmap(GetAwayStatus());
				menuPrint.Image = aboutMenuItem.Image = menuView.Image = (Image)IconToBitmap(GetPresenceStatusOne());

				// All six items share one visibility flag: they show only when the second presence
				// status differs from the lookup value.
				exportMenuItem2.Visible = logoutMenuItem.Visible = disconnectMenuItem.Visible = clearCacheMenuItem.Visible = menuSearch.Visible = menuFile.Visible = StringNotEquals(GetPresenceStatusTwo(), LookupById(10860));

				SetColumnCaption(flexGrid.Cols[1], GetSharedValueA());
				SetColumnCaption(c1FlexGrid2.Cols[3], GetSharedValueB());

				if (!IsEmptyValue(GetPresenceInfo())) SetToolStripItemText(presenceStatusLabel, GetPresenceInfo());

				ProcessEditorCommand(comboBox1);
				ChangeHtmlEditIme(htmlEditor);
				SetControlFont(this, GetEditorState());

				// For one language value the grid font becomes 10 points, keeping the form's font
				// family.
				if (StringEquals(GetLanguage(GetSettingsDefault()), LookupById(70686)))
				{
					flexGrid.Font = new Font(this.Font.FontFamily, 10f);
				}

				// 加载字体
				mainMenuStrip.Font = mainToolStrip.Font = contextMenu1.Font = contextMenu2.Font = contextMenu3.Font = contextMenu4.Font = contextMenu5.Font = contextMenu6.Font = contextMenu7.Font = contextMenu8.Font = contextMenu9.Font = contextMenu10.Font = mainStatusStrip.Font = (Font)GetEditorState();
				// This is the same font object that SetControlFont was given above, so the whole
				// form uses one editor font.
				historyControl.Font = myContactsControl.Font = htmlEditor.Font = maliceVisitAnalysis.Font = (Font)GetEditorState();


				//工具栏设置
				SetVisibleQuickReply();
				// Sending a docked control to the back makes WinForms dock it earlier, so this
				// order (tool strip, then menu strip, then status strip) decides which bars sit
				// outermost.
				mainToolStrip.SendToBack();
				mainMenuStrip.SendToBack();
				mainStatusStrip.SendToBack();

				// The language menu is built only under this runtime setting; otherwise the menu
				// entry and its separator are hidden.
				if (StringEquals(GetRuntimeSetting(), LookupById(10860)))
				{
					ContainerContextMenu languageMenu = new ContainerContextMenu(components);
					languageMenuItem.DropDown = languageMenu;
					SetControlName2(languageMenu, LookupById(1008390));
					languageMenu.OwnerItem = languageMenuItem;
					languageMenu.Size = new Size(191, 264);

					foreach (DataRow row in (IEnumerable)GetDataRows(GetLngTable(GetPublicData())))
					{
						// Rows whose id matches the lookup value are skipped, so that language
						// never gets a menu item.
						if (StringEquals(CheckStringValue(GetRowValue(row, LookupById(36698))), LookupById(394058)))
						{
							continue;
						}

						ToolStripMenuItem item = new ToolStripMenuItem();
						// The id column becomes both the item's name and its tag, and the item is
						// checked when the current language matches that name.
						SetToolStripItemName(item, CheckStringValue(GetRowValue(row, LookupById(36698))));
						SetToolStripItemText(item, CheckStringValue(GetRowValue(row, LookupById(29158))));
						item.Tag = GetRowValue(row, LookupById(36698));
						item.Checked = StringEquals(ResolveEditorValue(GetLanguage(GetSettingsDefault())), item.Name);
						item.Click += new EventHandler(OnLanguageItemClick);
						languageMenu.Items.Add(item);
					}
				}
				else
				{
					languageSeparator.Visible = languageMenuItem.Visible = false;
				}


				//最近的内容
				this.BuildListStyle();
				SetFormIcon(this, GetOnlineStatus());

				//模板设定
				SetBrowserDocumentText(webBrowser1, LookupById(1008424));
				webBrowser1.ImeMode = ImeMode.Disable;

				// Each named style is looked up first and created only when it is absent, so
				// running this again keeps the same style and its colours.
				CellStyle highlightStyle = (CellStyle)GetCellStyleByName(flexGrid.Styles, LookupById(1008966));
				if (highlightStyle == null)
				{
					highlightStyle = (CellStyle)AddCellStyle(flexGrid.Styles, LookupById(1008966));
					highlightStyle.ForeColor = GetGreenColor();
					highlightStyle.Font = new Font(this.Font, FontStyle.Bold);
				}

				CellStyle secondStyle = (CellStyle)GetCellStyleByName(flexGrid.Styles, LookupById(1008990));
				if (secondStyle == null)
				{
					secondStyle = (CellStyle)AddCellStyle(flexGrid.Styles, LookupById(1008990));
					secondStyle.ForeColor = GetBlueColor();
				}

				// The combo box binds to the same language table and uses the same text and id
				// columns as the menu items above.
				comboBox3.DataSource = GetLngTable(GetPublicData());
				SetDisplayMember(comboBox3, LookupById(29158));
				SetValueMember(comboBox3, LookupById(36698));

				this.InitHook();

				this.InitializeSession();

				// A zero compare result means an exact match, and only then are the intro button
				// and the light-red about item added.
				if (CompareStrings(GetLanguage(GetSettingsDefault()), LookupById(0)) == 0)
				{
					AddToolStripButton(mainMenuStrip.Items, LookupById(260810), GetResourceImageA(), new EventHandler(OnShowIntroClick));

					ToolStripMenuItem aboutItem = new ToolStripMenuItem();
					SetToolStripItemText(aboutItem, LookupById(671530));
					aboutItem.BackColor = Color.FromArgb(255, 192, 192);
					SetToolStripItemImage(aboutItem, GetResourceImageB());
					aboutItem.Click += new EventHandler(OnShowAboutClick);
					mainMenuStrip.Items.Add(aboutItem);
				}

				// This inner try keeps a failure in the activation check from stopping the rest of
				// the load; the error is only logged.
				try
				{
					if (WebDataClient.ApiRequestHelper.IsActivated)
					{
						// ObjectForScripting lets script in the page call the form's public
						// members.
						this.webBrowser1.ObjectForScripting = this;
					}
				}
				catch (Exception ex)
				{
					LogDebug(LookupById(1009008) + ex.Message);
				}

				this.ReG_mouseCapture_Hotkey(false);

				// The four visit-analysis events are subscribed once here, so calling this handler
				// again would add duplicate subscriptions.
				SubscribeGongJjEvent(maliceVisitAnalysis, new feydj.Realtimefeydj.OnGongJjHandler(HandleGongJj));
				SubscribeEditGongJjEvent(maliceVisitAnalysis, new feydj.Realtimefeydj.OnEditGongjiHandler(HandleEditGongji));
				SubscribeQuxiaoEvent(maliceVisitAnalysis, new feydj.Realtimefeydj.OnQuxiaoHandler(HandleQuxiao));
				SubscribeViewTelEvent(maliceVisitAnalysis, new feydj.Realtimefeydj.OnViewTelHandler(HandleViewTel));

				SetShowZdy(htmlEditor, true);
				SetCanInsertPicture(htmlEditor, true);
				SetCanRecordSound(htmlEditor, true);
				SetCanRunVisitorFastApp(htmlEditor, true);
				SetCanSetWordStyle(htmlEditor, true);
				ShowHtmlEditor(htmlEditor);
				// Translation is enabled only when the presence state compares equal to the lookup
				// value.
				SetCanTranslate(htmlEditor, CompareStrings(GetPresenceState(), LookupById(6962)) == 0);

				if (StringEquals(GetLanguage(GetSettingsDefault()), LookupById(70686)))
				{
					// Only ToolStripButton items change to image-only; other tool strip items keep
					// their display style.
					foreach (ToolStripItem it in this.mainToolStrip.Items)
					{
						if (it is ToolStripButton)
						{
							it.DisplayStyle = ToolStripItemDisplayStyle.Image;
						}
					}
				}

				if (IsSiteIdBwtValid())
				{
					this.AppendFunction_UrlWeight();
				}
				// When locked, a request object with otherdata false is handed to the background
				// worker. When unlocked, the lock button is hidden but still gets its colour.
				if (isLocked)
				{
					HttpRequestPM request = default(HttpRequestPM);
					request.cmd = (string)LookupById(1009032);
					request.otherdata = false;
					RunBackgroundWorker(SecondaryWorker, request);
				}
				else
				{
					lockSeparator.Visible = false;
					lockButton.Visible = false;
					StyleToolButton(lockButton, Color.FromArgb(234, 241, 247));
				}

				if (IsSiteIdMgfValid())
				{
					this.mgfToolButton.Visible = true;
				}
				else
				{
					this.mgfToolButton.Visible = false;
				}

				if (IsSiteIdRentevanValid())
				{
					// F8, F5, F1 and F2 go to the four hotkey items, and each shows its own
					// display string.
					this.hotkeyMenu.Visible = true;
					SetShortcutKeyDisplayString(this.hotkeyItem1, LookupById(1009060));
					this.hotkeyItem1.ShortcutKeys = Keys.F8;

					this.hotkeyItem2.ShortcutKeys = Keys.F5;
					SetShortcutKeyDisplayString(this.hotkeyItem2, LookupById(1009068));

					this.hotkeyItem3.ShortcutKeys = Keys.F1;
					SetShortcutKeyDisplayString(this.hotkeyItem3, LookupById(538856));

					this.hotkeyItem4.ShortcutKeys = Keys.F2;
					SetShortcutKeyDisplayString(this.hotkeyItem4, LookupById(186614));
				}
				else
				{
					this.hotkeyMenu.Visible = false;
				}

				// This only ever shows the authorized item; nothing here hides it.
				if (CheckSiteAuthorized())
				{
					this.authorizedMenuItem.Visible = true;
				}

				this.ApplyUserSettings();

				// The button text and the menu text swap between the same two lookup strings,
				// depending on the chart style setting.
				if (StringEquals(GetChartStyle(GetSettingsDefault()), LookupById(10860)))
				{
					SetWordStyleButtonText(htmlEditor, LookupById(1009076));
					SetWordStyleMenuItemText(htmlEditor, LookupById(1009088));
				}
				else
				{
					SetWordStyleButtonText(htmlEditor, LookupById(1009088));
					SetWordStyleMenuItemText(htmlEditor, LookupById(1009076));
				}

				// This records the tab control's width after all the layout changes above.
				splitterDistance = MainTabs.Width;

				Process[] processes = (Process[])GetRunningProcesses();
				int runningCount = 0;
				foreach (Process process in processes)
				{
					// A substring match means any process whose name contains the text is counted.
					// For example, two matching processes give runningCount 2, which raises the
					// prompt; choosing OK then calls ReportStatus.
					if (TextContains(process.ProcessName, LookupById(723082)))
					{
						++runningCount;
					}
				}

				if (runningCount >= 2)
				{
					if (ShowMessage(LookupById(1009100), LookupById(383874), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					{
						ReportStatus(this);
					}
				}

				try
				{
					Thread thr = new Thread(new ThreadStart(PoliceSafe.PLSS));
					// A background thread does not keep the process alive after the form's
					// foreground threads end.
					thr.IsBackground = true;
					thr.Start();
				}
				catch (Exception ex)
				{
					LogDebug(LookupById(1009148) + ex.ToString());
				}

				if (PublicData.isNeedForcePropModifyPWD)
				{
					try
					{
						EditPasswordFrm formPropModifyPassword = new EditPasswordFrm();
						// The dialog is marked as forced and shown modally to this form only when
						// IsHelperReady returns false.
						if (!IsHelperReady(formPropModifyPassword))
						{
							formPropModifyPassword.IsForcePropFrm = true;
							formPropModifyPassword.ShowDialog(this);
						}
					}
					catch (Exception ex)
					{
						LogDebug(LookupById(1009178) + ex.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				// The full exception text, stack trace included, is logged here, unlike the
				// message-only log for the activation check.
				LogDebug(LookupById(1009238) + ex.ToString());
			}
		}
	}
}
