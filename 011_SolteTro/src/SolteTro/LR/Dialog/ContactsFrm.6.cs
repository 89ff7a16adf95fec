/*
 * Part of the contacts dialog form: one handler starts a load for the selected contact and another
 * opens an email composer, followed by many static one-line wrappers around Windows Forms,
 * data-binding and disposal members. LoadContacts2 reads the current row of contactsBindingSource,
 * puts the progress bar, status label, grid, tool strip and five tool strip items into a loading
 * state, records currentStatus and hands two column values of that row to loadWorker. ComposeEmail
 * walks every row of contactsGrid, builds a text from rows that pass three checks, and fills a new
 * SendEmailFrm from the shared PublicData fonts value and owner information before showing it.
 * ComposeEmail may overwrite the shared fonts value. Each wrapper casts its object arguments to
 * one concrete type and touches one member, so an argument of any other type throws
 * InvalidCastException.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        private void LoadContacts2(object sender, EventArgs e)
        {
            // Returns at once when the check on loadWorker is true, so a second request during a
            // run changes none of the state below.
            if (BSqgKOy1sfQouroXGpDG(loadWorker))
            {
                return;
            }
            object current = GetBindingCurrent(contactsBindingSource);
            // With no current row there is nothing to load, and the form is left as it was.
            if (current == null)
            {
                return;
            }
            // The cast throws InvalidCastException if the binding source's current item is not a
            // DataRowView.
            DataRowView rowView = (DataRowView)current;
            // The progress bar is reset to zero before it is made visible, so the previous run's
            // value is never shown.
            s3jgTayvXP1epct0Nxim(progressBar, 0);
            SetToolStripItemVisible(progressBar, true);
            PM8kvJyv8uZxgggurBC8(refreshTimer, true);
            SetToolStripItemText(statusLabel, twHJpjyBVCmHUKFjltXh());
            aYlYM3yvxX87gVVWTfsc(contactsGrid, true);
            aYlYM3yvxX87gVVWTfsc(toolStrip, true);
            SetToolStripItemEnabled(PU5QVZI34wL, true);
            SetToolStripItemEnabled(SP8QVOlQ5YD, true);
            SetToolStripItemEnabled(oTHQV0Cs0bP, true);
            SetToolStripItemEnabled(hnoQVhLNtFj, true);
            SetToolStripItemEnabled(NRUQVoWrg2e, true);
            // currentStatus is set before the worker call so it is already in place when that call
            // runs.
            currentStatus = (string)GetResourceString(242306);
            // The worker receives a two-element array holding the current row's values for two
            // resource-named columns, each turned into text with ToString.
            PnpC6Fy1Em0bTOC9mr0F(loadWorker, new string[] { GetDataRowValue(GetRowViewRow(rowView), GetResourceString(14698)).ToString(), GetDataRowValue(GetRowViewRow(rowView), GetResourceString(16222)).ToString() });
        }

        private void OnComposeClick(object sender, EventArgs e)
        {
            ComposeEmail();
        }

        /// <summary>
        /// NoInlining keeps ComposeEmail a separate frame, so it appears by name in the stack trace
        /// written to the debug log.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComposeEmail()
        {
            try
            {
                // Collects one entry per qualifying grid row. Each entry is the cell value
                // followed by a resource-string separator, so a separator also trails the last
                // entry.
                string attachments = "";
                for (int rowIndex = 0; rowIndex < GetRowCollectionCount(GetGridRows(contactsGrid)); rowIndex++)
                {
                    var cells = GetRowCells(GetRowAt(GetGridRows(contactsGrid), rowIndex));
                    // A row is skipped when the named cell's text is empty. A null cell value
                    // makes ToString throw, which ends the whole method through the catch below.
                    if (StringsEqual(GetCellValue(GetCellByName(cells, GetResourceString(238754))).ToString(), string.Empty))
                    {
                        continue;
                    }
                    // The second named cell must convert to true. Rows where it converts to false
                    // are left out.
                    if (!ToBoolean(GetCellValue(GetCellByName(cells, GetResourceString(238088)))))
                    {
                        continue;
                    }
                    // The third check runs on the same cell text as the empty test. A false result
                    // skips the row.
                    if (!k1lATPyBPUh78isqBLaI(xdB51ByD1NRiTO3ocgH9(GetCellValue(GetCellByName(cells, GetResourceString(238754))).ToString())))
                    {
                        continue;
                    }
                    attachments = (string)ConcatThreeStrings(attachments, GetCellValue(GetCellByName(cells, GetResourceString(238754))).ToString(), GetResourceString(102704));
                }

                SendEmailFrm sendEmailFrm = new SendEmailFrm();
                // The shared fonts value is passed with a '|' separator array, and the result is
                // used as a string array whose entries 0, 2 and 4 are read below.
                string[] fontSettings = (string[])Y1m8Cfy1jvZooMIyUcvY(((PublicData)GetPublicDataInstance()).fonts, new char[] { '|' });
                // Five or fewer entries trigger a reset. For example "a|b|c|d|e" gives five
                // entries, so fonts is replaced by a resource string and processed again. Six or
                // more entries keep the stored value. The reset is written back to the shared
                // PublicData instance, so other readers of fonts see it too.
                if (fontSettings.Length <= 5)
                {
                    ((PublicData)GetPublicDataInstance()).fonts = (string)GetResourceString(145534);
                    fontSettings = (string[])Y1m8Cfy1jvZooMIyUcvY(((PublicData)GetPublicDataInstance()).fonts, new char[] { '|' });
                }
                // ownerInfo is computed once from this form and reused five times in the editor
                // text.
                string ownerInfo = (string)FfMIdDy1v06uxyHs56yS(srPwTCy1YH59g1LIXB0Z(this));
                // The 21-element array alternates fixed resource fragments with ownerInfo and font
                // entries 0, 4, 0 and 2, in that order. Its combined result becomes the editor's
                // document text, so changing the fragment order changes where each value lands.
                SetEditorDocumentText(sendEmailFrm.htmlEdit21, qcPWDfy11EDdL95gT47k(new string[] { (string)GetResourceString(257424), ownerInfo, (string)GetResourceString(75328), fontSettings[0], (string)GetResourceString(257854), ownerInfo, (string)GetResourceString(245170), ownerInfo, (string)GetResourceString(13774), ownerInfo, (string)GetResourceString(13864), fontSettings[4], (string)GetResourceString(13992), ownerInfo, (string)GetResourceString(13864), fontSettings[0], (string)GetResourceString(14242), ownerInfo, (string)GetResourceString(13864), fontSettings[2], (string)GetResourceString(536) }));
                avcnCyyBv7xh2f6qCTPX(sendEmailFrm, GetResourceString(257962));
                ShowFormDialog(sendEmailFrm);
                // The composer is disposed only after ShowFormDialog returns, once the user has
                // closed it.
                DisposeComponent(sendEmailFrm);
            }
            catch (Exception ex)
            {
                // Any exception raised while building or showing the composer, including an index
                // or cast failure, is logged with its full text instead of being passed on.
                LogDebugMessage(ConcatTwoStrings(GetResourceString(258076), ex.ToString()));
            }
        }

        private void OnContactsChanged(object sender, EventArgs e)
        {
        }

        private void DoNothing()
        {
        }

        private void OnGridDataError(object sender, EventArgs e)
        {
            // The grid is asked to commit its pending edit with the Commit error context whenever
            // this handler runs.
            CommitGridEdit(contactsGrid, DataGridViewDataErrorContexts.Commit);
        }

        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        /// <summary>
        /// Calls the protected Dispose(bool) overload, which is reachable here because the wrapper
        /// lives inside ContactsFrm.
        /// </summary>
        internal static void DisposeForm(object a, bool disposing) => ((ContactsFrm)a).Dispose(disposing);

        internal static bool AlwaysTrue() => true;

        internal static bool AlwaysFalse() => false;

        /// <summary>
        /// Turns an integer metadata token into a type handle through
        /// MetadataHandles.MetadataResolver. ToType below turns that handle into a Type.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        internal static Type ToType(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Has the same effect as SuspendControlLayout. Each call must be matched by a ResumeLayout
        /// elsewhere for layout to run again.
        /// </summary>
        internal static void BeginControlLayout(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// BeginInit defers a component's initialization until a matching EndInit call.
        /// </summary>
        internal static void BeginComponentInit(object a) => ((ISupportInitialize)a).BeginInit();

        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();

        internal static void SetControlAccessibleDescription(object a, object b) => ((Control)a).AccessibleDescription = (string)b;

        internal static void SetControlAccessibleName(object a, object b) => ((Control)a).AccessibleName = (string)b;

        /// <summary>
        /// Every resource-based text in this file, including column names, status text and email
        /// fragments, is fetched through this method by integer id.
        /// </summary>
        internal static string GetResourceString(int id)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        /// <summary>
        /// ApplyResources copies the resource-manager values stored under the given name onto the
        /// object b.
        /// </summary>
        internal static void ApplyComponentResources(object a, object b, object c) => ((ComponentResourceManager)a).ApplyResources(b, (string)c);

        internal static void SetControlBackgroundImage(object a, object b) => ((Control)a).BackgroundImage = (Image)b;

        internal static void SetControlFont(object a, object b) => ((Control)a).Font = (Font)b;

        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

        /// <summary>
        /// Adds the whole array in a single AddRange call. b must be a ToolStripItem array.
        /// </summary>
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        internal static void SetControlName2(object a, object b) => ((Control)a).Name = (string)b;

        internal static void SetSizingGrip(object a, bool b) => ((StatusStrip)a).SizingGrip = b;

        internal static void SetToolStripItemAccessibleDescription(object a, object b) => ((ToolStripItem)a).AccessibleDescription = (string)b;

        internal static void SetToolStripItemAccessibleName(object a, object b) => ((ToolStripItem)a).AccessibleName = (string)b;

        internal static void SetToolStripItemBackgroundImage(object a, object b) => ((ToolStripItem)a).BackgroundImage = (Image)b;

        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        internal static void SetLabelSpring(object a, bool b) => ((ToolStripStatusLabel)a).Spring = b;

        internal static void SetToolStripItemDisplayStyle(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem)a).DisplayStyle = b;

        /// <summary>
        /// Returns the drop-down item collection, which can then be passed to AddToolStripItems.
        /// </summary>
        internal static object GetDropDownItems(object a) => ((ToolStripDropDownItem)a).DropDownItems;

        internal static void SetShortcutKeyDisplayString(object a, object b) => ((ToolStripMenuItem)a).ShortcutKeyDisplayString = (string)b;

        internal static void AddToolStripItemClick(object a, object b) => ((ToolStripItem)a).Click += (EventHandler)b;

        /// <summary>
        /// When true, the grid shows a blank row for entering new records.
        /// </summary>
        internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;

        internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;

        internal static void SetAutoGenerateColumns(object a, bool b) => ((DataGridView)a).AutoGenerateColumns = b;

        internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b) => ((DataGridView)a).ColumnHeadersHeightSizeMode = b;

        /// <summary>
        /// Returns the column collection used by AddGridColumns, which expects a DataGridViewColumn
        /// array.
        /// </summary>
        internal static object GetColumns(object a) => ((DataGridView)a).Columns;

        internal static void AddGridColumns(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);

        internal static void SetDataSource(object a, object b) => ((DataGridView)a).DataSource = b;

        internal static object GetRowTemplate(object a) => ((DataGridView)a).RowTemplate;

        /// <summary>
        /// Applied to the RowTemplate, the height sets the starting height of rows the grid creates
        /// afterwards.
        /// </summary>
        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;

        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;

        internal static void AddCellFormatting(object a, object b) => ((DataGridView)a).CellFormatting += (DataGridViewCellFormattingEventHandler)b;

        internal static void AddCurrentCellDirtyStateChanged(object a, object b) => ((DataGridView)a).CurrentCellDirtyStateChanged += (EventHandler)b;

        internal static void AddCellContentClick(object a, object b) => ((DataGridView)a).CellContentClick += (DataGridViewCellEventHandler)b;

        internal static void SetDataPropertyName(object a, object b) => ((DataGridViewColumn)a).DataPropertyName = (string)b;

        /// <summary>
        /// FalseValue and TrueValue are the values the check box column treats as unchecked and
        /// checked, matched against the bound data.
        /// </summary>
        internal static void SetFalseValue(object a, object b) => ((DataGridViewCheckBoxColumn)a).FalseValue = b;

        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;

        internal static void SetTrueValue(object a, object b) => ((DataGridViewCheckBoxColumn)a).TrueValue = b;

        /// <summary>
        /// Typed as DataGridViewBand, so the same wrapper sets read-only state on either a row or a
        /// column.
        /// </summary>
        internal static void SetReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;

        internal static void SetDataMember(object a, object b) => ((BindingSource)a).DataMember = (string)b;

        /// <summary>
        /// DataSource and DataMember together choose which list the binding source exposes, such as
        /// a table inside a DataSet.
        /// </summary>
        internal static void SetBindingDataSource(object a, object b) => ((BindingSource)a).DataSource = b;

        internal static void AddCurrentChanged(object a, object b) => ((BindingSource)a).CurrentChanged += (EventHandler)b;

        internal static void SetDataSetName(object a, object b) => ((DataSet)a).DataSetName = (string)b;

        /// <summary>
        /// Controls how the DataSet schema is written when the set is serialized.
        /// </summary>
        internal static void SetSchemaSerializationMode(object a, SchemaSerializationMode b) => ((DataSet)a).SchemaSerializationMode = b;

        internal static void SetGripStyle(object a, ToolStripGripStyle b) => ((ToolStrip)a).GripStyle = b;

        internal static void SetMargin(object a, Padding b) => ((ToolStripItem)a).Margin = b;

        internal static void AddHostValidating(object a, object b) => ((ToolStripControlHost)a).Validating += (CancelEventHandler)b;

        internal static void AddHostValidated(object a, object b) => ((ToolStripControlHost)a).Validated += (EventHandler)b;

        /// <summary>
        /// Only with this set to true does a BackgroundWorker accept CancelAsync.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object a, bool b) => ((BackgroundWorker)a).WorkerSupportsCancellation = b;

        internal static void AddWorkerDoWork(object a, object b) => ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;

        /// <summary>
        /// The completed handler is raised after the DoWork handler finishes.
        /// </summary>
        internal static void AddWorkerRunWorkerCompleted(object a, object b) => ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;

        internal static object GetControls2(object a) => ((Control)a).Controls;

        /// <summary>
        /// Adds a single control to a ControlCollection, such as the one returned by GetControls2.
        /// </summary>
        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetForeColor(object a, Color b) => ((Control)a).ForeColor = b;

        /// <summary>
        /// Has the same effect as SetControlAccessibleDescription. SetControlLabel likewise has the
        /// same effect as SetControlAccessibleName.
        /// </summary>
        internal static void SetControlDescription(object a, object b) => ((Control)a).AccessibleDescription = (string)b;

        internal static void SetControlLabel(object a, object b) => ((Control)a).AccessibleName = (string)b;
    }
}
