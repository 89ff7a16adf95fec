/*
 * Event handlers for a notes viewer form with two tabs, followed by one-line static helpers that
 * cast plain objects to WinForms, data or COM types and forward a single call. Each handler checks
 * whether the selected tab of mainTabs is notesTab. If it is, the handler works with localNotesDs,
 * NoteBindings and the local* filter fields; otherwise it uses remoteNotesDs, DetailBindings and
 * the remote* fields. The filter handler fills a NotesFilterFrm from the current tab's rows and
 * saved filter values, then writes the confirmed values back and applies the resulting filter
 * string to that tab's binding. The keyword handler keeps keywordList and selectedFilterIndex
 * between dialog openings. Each handler wraps its body in a try with an empty catch, so an
 * exception ends it without a message.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;
using mshtml;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNoteFrm : Form
	{
		/// <summary>
		/// Opens the note filter dialog for the current tab. Its combo boxes are filled from that
		/// tab's note rows, and the tab's previous filter choices are restored into them. On OK,
		/// the choices are saved and the filter is applied to the tab's binding source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FilterNotesClick(object sender, EventArgs e)
		{
			try
			{
				NotesFilterFrm filterForm = new NotesFilterFrm();
				// comboBox3 gets a blank first entry, then four entries. Each entry joins a left
				// value (GetLastValue or LoadDefaultSetting) and a right value (GetFetchValue or
				// LoadUserSetting) with the same looked-up separator, giving all 2×2 pairings.
				AddComboItem(GetComboItems(filterForm.comboBox3), "");
				AddComboItem(GetComboItems(filterForm.comboBox3), ConcatThreeStrings(GetLastValue(), LookupString(102704), GetFetchValue()));
				AddComboItem(GetComboItems(filterForm.comboBox3), ConcatThreeStrings(GetLastValue(), LookupString(102704), LoadUserSetting()));
				AddComboItem(GetComboItems(filterForm.comboBox3), ConcatThreeStrings(LoadDefaultSetting(), LookupString(102704), GetFetchValue()));
				AddComboItem(GetComboItems(filterForm.comboBox3), ConcatThreeStrings(LoadDefaultSetting(), LookupString(102704), LoadUserSetting()));
				NotesDS table = new NotesDS();
				// The tab test chooses the dataset whose rows feed the combo boxes. The same test
				// is repeated below when restoring and saving filters, so the lists, the saved
				// values and the binding all refer to one tab.
				table = (GetSelectedTab(mainTabs) == (object)notesTab) ? localNotesDs : remoteNotesDs;
				IEnumerator rows = (IEnumerator)GetRowEnumerator(GetTableRows(GetNoteFromDataSet(table)));
				try
				{
					while (MoveEnumeratorNext(rows))
					{
						DataRow row = (DataRow)GetEnumeratorCurrent(rows);
						// A person value goes into comboBox1 only if it is non-empty and not
						// already listed, so the list holds distinct values in the order they are
						// first met in the rows.
						string person = (string)CheckStringValue(GetRowValue(row, LookupString(455090)));
						if (TextDiffers(person, "") && !ComboItemExists(GetComboItems(filterForm.comboBox1), person))
						{
							AddComboItem(GetComboItems(filterForm.comboBox1), person);
						}
						string dept = (string)CheckStringValue(GetRowValue(row, LookupString(15248)));
						if (!IsEmptyText(dept))
						{
							// Only the text before the first occurrence of the looked-up marker is
							// kept. For example, if the marker starts at index 5, SubstringOf
							// keeps characters 0 to 4, so department entries that differ only
							// after the marker collapse into one combo item.
							if (IndexOfText(dept, LookupString(62676)) > -1)
							{
								dept = (string)SubstringOf(dept, 0, IndexOfText(dept, LookupString(62676)));
							}
							if (!ComboItemExists(GetComboItems(filterForm.comboBox2), dept))
							{
								AddComboItem(GetComboItems(filterForm.comboBox2), dept);
							}
						}
						string noteNo = (string)CheckStringValue(GetRowValue(row, LookupString(455244)));
						if (!IsEmptyText(noteNo))
						{
							// When the note number starts with the looked-up prefix, a fixed seven
							// characters are removed from the front, whatever the prefix's own
							// length. A 10-character value becomes 3 characters, and the
							// de-duplication check then runs on the shortened text.
							if (StartsWithText(noteNo, LookupString(2054)))
							{
								noteNo = (string)RemoveTextSpan(noteNo, 0, 7);
							}
							if (!ComboItemExists(GetComboItems(filterForm.comboBox4), noteNo))
							{
								AddComboItem(GetComboItems(filterForm.comboBox4), noteNo);
							}
						}
					}
				}
				finally
				{
					// Disposes the enumerator when it supports IDisposable, as a foreach loop
					// would, even if reading a row throws.
					IDisposable disposable = rows as IDisposable;
					if (disposable != null)
					{
						DisposeObject(disposable);
					}
				}
				// comboBox5 is bound to notekindtb, using one looked-up column for the shown text
				// and another for the value. The saved kind is therefore restored and read back
				// through SelectedValue, not through Text.
				SetComboSource(filterForm.comboBox5, notekindtb);
				SetDisplayMember(filterForm.comboBox5, LookupString(29158));
				SetValueMember(filterForm.comboBox5, LookupString(456666));
				if (GetSelectedTab(mainTabs) == (object)notesTab)
				{
					// Restores the values this tab used last time, so the dialog reopens with the
					// previous filter. The remote branch below does the same with the remote*
					// fields.
					SetControlText(filterForm.comboBox1, localFilter1);
					SetControlText(filterForm.comboBox2, localFilter2);
					SetControlText(filterForm.comboBox3, localFilter3);
					SetControlText(filterForm.comboBox4, localFilter4);
					SetControlText(filterForm.textBox1, localFilterText);
					SetSelectedValue(filterForm.comboBox5, ToKindValue(localFilterKind));
				}
				else
				{
					SetControlText(filterForm.comboBox1, remoteFilter1);
					SetControlText(filterForm.comboBox2, remoteFilter2);
					SetControlText(filterForm.comboBox3, remoteFilter3);
					SetControlText(filterForm.comboBox4, remoteFilter4);
					SetControlText(filterForm.textBox1, remoteFilterText);
					SetSelectedValue(filterForm.comboBox5, ToKindValue(remoteFilterKind));
				}
				// Stored fields and the binding filter change only when the dialog returns OK. On
				// Cancel, the previous filter stays in effect.
				if (ShowDialogOn(filterForm, this) == DialogResult.OK)
				{
					string filterstr = "";
					if (GetSelectedTab(mainTabs) == (object)notesTab)
					{
						// The fields are updated before the filter string is built. The next
						// opening of the dialog for this tab therefore shows exactly the values
						// that produced the current filter.
						localFilter1 = (string)GetControlText(filterForm.comboBox1);
						localFilter2 = (string)GetControlText(filterForm.comboBox2);
						localFilter3 = (string)GetControlText(filterForm.comboBox3);
						localFilter4 = (string)GetControlText(filterForm.comboBox4);
						localFilterText = (string)GetControlText(filterForm.textBox1);
						// The kind comes from the selected value of the bound kind list, run
						// through CheckStringValue, rather than from the displayed text.
						localFilterKind = (string)CheckStringValue(GetSelectedValue(filterForm.comboBox5));
						filterstr = BuildNoteFilterString(localFilter1, localFilter2, localFilter3, localFilter4, localFilterText, localFilterKind);
					}
					else
					{
						remoteFilter1 = (string)GetControlText(filterForm.comboBox1);
						remoteFilter2 = (string)GetControlText(filterForm.comboBox2);
						remoteFilter3 = (string)GetControlText(filterForm.comboBox3);
						remoteFilter4 = (string)GetControlText(filterForm.comboBox4);
						remoteFilterText = (string)GetControlText(filterForm.textBox1);
						remoteFilterKind = (string)CheckStringValue(GetSelectedValue(filterForm.comboBox5));
						filterstr = BuildNoteFilterString(remoteFilter1, remoteFilter2, remoteFilter3, remoteFilter4, remoteFilterText, remoteFilterKind);
					}
					// The built string replaces the filter on NoteBindings for the notes tab or on
					// DetailBindings otherwise. Only the bound view changes; the dataset rows
					// themselves are left as they are.
					if (GetSelectedTab(mainTabs) == (object)notesTab)
					{
						SetBindingFilter(NoteBindings, filterstr);
					}
					else
					{
						SetBindingFilter(DetailBindings, filterstr);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the keyword filter dialog, seeded with the current keyword list, selected index
		/// and filterTable. The new values are kept only when the dialog returns OK and its _Update
		/// flag is set. In that case addToolButton is clicked from code, so its click handler runs
		/// with the new keywords.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void KeywordFilterClick(object sender, EventArgs e)
		{
			try
			{
				frmFilterKeywords keywordForm = new frmFilterKeywords();
				SetFilterWords(keywordForm, keywordList);
				SetFilterValue(keywordForm, selectedFilterIndex);
				keywordForm.tb = filterTable;
				if (ShowFormDialog(keywordForm) == DialogResult.OK && keywordForm._Update)
				{
					keywordList = (string[])ReadFilterWords(keywordForm);
					selectedFilterIndex = ReadFilterValue(keywordForm);
					ClickToolItem(addToolButton);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs for the selected tab and sets toolbar state and note display. The delete and
		/// clear-filter buttons are enabled only when that tab's note table has at least one row:
		/// with 0 rows both are disabled, with 1 or more both are enabled. If neither notesTab nor
		/// detailTab is selected, nothing changes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshButtonStates(object sender, EventArgs e)
		{
			try
			{
				bool hasRows;
				if (GetSelectedTab(mainTabs) == (object)notesTab)
				{
					hasRows = GetCollectionCount(GetTableRows(GetNoteFromDataSet(localNotesDs))) > 0;
					SetToolStripItemEnabled(deleteToolButton, hasRows);
					SetToolStripItemEnabled(clearFilterButton, hasRows);
					// The HTML view is cleared first and then rebuilt from the binding's current
					// item, so text from the other tab's note is not left showing.
					ShowHtml("");
					BuildNoteText(GetBindingCurrent(NoteBindings));
				}
				else if (GetSelectedTab(mainTabs) == (object)detailTab)
				{
					hasRows = GetCollectionCount(GetTableRows(GetNoteFromDataSet(remoteNotesDs))) > 0;
					SetToolStripItemEnabled(deleteToolButton, hasRows);
					SetToolStripItemEnabled(clearFilterButton, hasRows);
					ShowHtml("");
					BuildNoteText(GetBindingCurrent(DetailBindings));
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens a link only when the browser document has a body and its active (focused) element
		/// is an anchor. Focus on any other element, or no body, does nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NavigateToAnchor(object sender, EventArgs e)
		{
			try
			{
				if (!IsSameHtmlElement(GetDocumentBody(GetBrowserDocument(browser)), null))
				{
					// The managed document is unwrapped to the MSHTML IHTMLDocument2 interface to
					// reach its active element. The as-casts give null instead of throwing when
					// the interfaces are not available.
					IHTMLDocument2 document = GetDomDocument(GetBrowserDocument(browser)) as IHTMLDocument2;
					IHTMLAnchorElement anchor = GetActiveElement(document) as IHTMLAnchorElement;
					if (anchor != null)
					{
						OpenActiveLink();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Used by the finally block in FilterNotesClick. Like the other one-line helpers here, it
		/// casts an object argument to the expected type, so passing the wrong type throws
		/// InvalidCastException at the call.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void DisposeObject(object target) => ((IDisposable) target).Dispose();

		/// <summary>
		/// Calls the form's Dispose(bool) overload through a static entry point that takes the form
		/// as an object.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void DisposeForm(object form, bool disposing) => ((ViewNoteFrm) form).Dispose(disposing);

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static bool AlwaysTrue() => true;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static bool AlwaysFalse() => false;

		/// <summary>
		/// Turns an integer token into a RuntimeTypeHandle through
		/// MetadataHandles.MetadataResolver. GetTypeFromHandle below can then produce the
		/// System.Type for it.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token) => MetadataHandles.MetadataResolver.GetTypeHandle(token);

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);

		/// <summary>
		/// GetSplitPanel1 and GetSplitPanel2 return the two panels of a SplitContainer so controls
		/// can be added to each one.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static object GetSplitPanel1(object container) => ((SplitContainer) container).Panel1;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SuspendControlLayout(object control) => ((Control) control).SuspendLayout();

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static object GetSplitPanel2(object container) => ((SplitContainer) container).Panel2;

		/// <summary>
		/// The target must implement ISupportInitialize. Calls made between BeginInit and the
		/// matching EndInit are treated by the component as a batch of initialization.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void BeginInitialize(object target) => ((System.ComponentModel.ISupportInitialize) target).BeginInit();

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void LockControlLayout(object control) => ((Control) control).SuspendLayout();

		/// <summary>
		/// Every column name, separator and prefix used in this file is fetched here by integer id
		/// from ResourceHost.ResourceLookup.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal string LookupString(int id) => ResourceHost.ResourceLookup.GetString(id);

		/// <summary>
		/// Applies the localized resources stored under the given name to the target through the
		/// ComponentResourceManager.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void ApplyResources2(object resources, object target, object name) => ((System.ComponentModel.ComponentResourceManager) resources).ApplyResources(target,(string) name);

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetSplitFixedPanel(object container,System.Windows.Forms.FixedPanel value) => ((SplitContainer) container).FixedPanel = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetControlName(object control, object name) => ((Control) control).Name = (string) name;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static object GetControls(object control) => ((Control) control).Controls;

		/// <summary>
		/// The control argument must be a Control and the collection a Control.ControlCollection.
		/// The added control becomes a child of the collection's owner.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddControl(object controls, object control) => ((Control.ControlCollection) controls).Add((Control) control);

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetSelectedTabIndex(object tabs,int index) => ((TabControl) tabs).SelectedIndex = index;

		/// <summary>
		/// The handler object must be an EventHandler delegate, or the cast throws before the
		/// subscription happens.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddSelectedTabIndexChangedHandler(object tabs, object handler) => ((TabControl) tabs).SelectedIndexChanged += (EventHandler) handler;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetUseVisualStyleBackColor(object page,bool value) => ((TabPage) page).UseVisualStyleBackColor = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetAllowUserToAddRows(object grid,bool value) => ((DataGridView) grid).AllowUserToAddRows = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetAllowUserToDeleteRows(object grid,bool value) => ((DataGridView) grid).AllowUserToDeleteRows = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetAllowUserToResizeRows(object grid,bool value) => ((DataGridView) grid).AllowUserToResizeRows = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetAutoGenerateColumns(object grid,bool value) => ((DataGridView) grid).AutoGenerateColumns = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetColumnHeadersHeightSizeMode(object grid,System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode mode) => ((DataGridView) grid).ColumnHeadersHeightSizeMode = mode;

		/// <summary>
		/// GetGridColumns and AddGridColumnRange together add a DataGridViewColumn array to a grid
		/// in one call.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static object GetGridColumns(object grid) => ((DataGridView) grid).Columns;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddGridColumnRange(object columns, object range) => ((DataGridViewColumnCollection) columns).AddRange((DataGridViewColumn[]) range);

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetContextMenuStrip(object control, object menu) => ((Control) control).ContextMenuStrip = (ContextMenuStrip) menu;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetGridDataSource(object grid, object source) => ((DataGridView) grid).DataSource = source;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetMultiSelect(object grid,bool value) => ((DataGridView) grid).MultiSelect = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetGridReadOnly(object grid,bool value) => ((DataGridView) grid).ReadOnly = value;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetRowHeadersVisible(object grid,bool value) => ((DataGridView) grid).RowHeadersVisible = value;

		/// <summary>
		/// Setting the height of the grid's RowTemplate through SetRowHeight sets the height that
		/// new rows take from the template.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static object GetRowTemplate(object grid) => ((DataGridView) grid).RowTemplate;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetRowHeight(object row,int height) => ((DataGridViewRow) row).Height = height;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void SetSelectionMode(object grid,System.Windows.Forms.DataGridViewSelectionMode mode) => ((DataGridView) grid).SelectionMode = mode;

		/// <summary>
		/// The three handler helpers below each cast the handler object to the delegate type of
		/// their DataGridView event. A mismatched delegate throws InvalidCastException instead of
		/// subscribing.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddCellMouseDownHandler(object grid, object handler) => ((DataGridView) grid).CellMouseDown += (DataGridViewCellMouseEventHandler) handler;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddCellFormattingHandler(object grid, object handler) => ((DataGridView) grid).CellFormatting += (DataGridViewCellFormattingEventHandler) handler;

		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining) ] internal static void AddCellContentClickHandler(object grid, object handler) => ((DataGridView) grid).CellContentClick += (DataGridViewCellEventHandler) handler;
	}
}
