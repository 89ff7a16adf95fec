/*
 * Backs the form's open and save buttons: each asks the user for a file, returns early if the
 * dialog is not confirmed with OK, then disables the action buttons and results grid, sets status
 * text and passes the chosen path to BackgroundLoader. Most of the file is static helpers. Each
 * takes loosely typed object arguments, casts them to one Windows Forms, data or resource type,
 * and makes a single property set, event subscription or call. A wrong argument type throws
 * InvalidCastException, and a null target throws NullReferenceException at the member access.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
namespace SolteTro.LR.Dialog
{

	public partial class ConsumeKeyWordFrm : Form
	{
        /// <summary>
        /// Runs on the UI thread when the open control is clicked; the file is read later by the
        /// background job, not here.
        /// </summary>
        private void OpenFileClick(object a, EventArgs b)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter must be applied before ShowFileDialog, because the dialog reads it only
            // when it opens.
            SetDialogFilter(openFileDialog, GetSessionInfo());
            // Cancel or close returns before any control is touched, so the form stays fully
            // usable.
            if (ShowFileDialog(openFileDialog) != DialogResult.OK)
            {
                return;
            }
            // Buttons and grid are disabled before the job starts, so they cannot be used while it
            // runs; nothing in this method turns them back on.
            SetControlEnabled(this.SixthButton, false);
            SetControlEnabled(this.SeventhButton, false);
            SetControlEnabled(this.ThirdButton, false);
            SetControlEnabled(this.FirstButton, false);
            SetControlEnabled(this.SecondButton, false);
            SetControlEnabled(this.FourthButton, false);
            SetControlEnabled(this.ResultsGrid, false);
            // The result is cast, not converted, so anything other than a string (or null) throws
            // InvalidCastException here.
            string name = (string)GetSelectedFileName(openFileDialog);
            StatusText = (string)GetResourceString(387940);
            SetItemText(StatusLabel, GetAppDataStore());
            // Started last, so the status text and disabled controls are already in place when the
            // job begins with the selected path.
            StartBackgroundJob(BackgroundLoader, name);
        }

        /// <summary>
        /// Follows the same steps as OpenFileClick, but shows a save dialog, uses a different
        /// resource key for StatusText and fills StatusLabel from GetCachedSettings.
        /// </summary>
        private void SaveFileClick(object a, EventArgs b)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            SetDialogFilter(saveFileDialog, GetSessionInfo());
            if (ShowFileDialog(saveFileDialog) != DialogResult.OK)
            {
                return;
            }
            SetControlEnabled(this.SixthButton, false);
            SetControlEnabled(this.SeventhButton, false);
            SetControlEnabled(this.ThirdButton, false);
            SetControlEnabled(this.FirstButton, false);
            SetControlEnabled(this.SecondButton, false);
            SetControlEnabled(this.FourthButton, false);
            SetControlEnabled(this.ResultsGrid, false);
            string name = (string)GetSelectedFileName(saveFileDialog);
            StatusText = (string)GetResourceString(213578);
            SetItemText(StatusLabel, GetCachedSettings());
            StartBackgroundJob(BackgroundLoader, name);
        }

        /// <summary>
        /// A null argument passes the cast and then throws NullReferenceException on Dispose.
        /// </summary>
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        /// <summary>
        /// Calls the form's protected Dispose(bool); true releases managed components as well as
        /// unmanaged resources.
        /// </summary>
        internal static void DisposeForm(object a, bool b)
        {
            ((ConsumeKeyWordFrm)a).Dispose(b);
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Hands the integer token to MetadataResolver and returns the handle it yields, which
        /// GetTypeFromHandle can turn into a Type.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        /// <summary>
        /// SuspendLayout calls nest, so each must be matched by a ResumeLayout call before layout
        /// runs again; SuspendLayoutAgain does the same thing.
        /// </summary>
        internal static void SuspendLayoutOf(object a)
        {
            ((Control)a).SuspendLayout();
        }

        /// <summary>
        /// Must be paired with EndInitOf on the same object; properties set in between are applied
        /// together at EndInit.
        /// </summary>
        internal static void BeginInitOf(object a)
        {
            ((ISupportInitialize)a).BeginInit();
        }

        internal static void SuspendLayoutAgain(object a)
        {
            ((Control)a).SuspendLayout();
        }

        /// <summary>
        /// Returns whatever ResourceLookup yields for the integer key, typed as object; callers
        /// cast it to string.
        /// </summary>
        internal static object GetResourceString(int a)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
        }

        /// <summary>
        /// ApplyResources sets every property whose resource name starts with the given object
        /// name, so that name must match the one used in the resource file.
        /// </summary>
        internal static void ApplyComponentResources(object a, object b, object c)
        {
            ((ComponentResourceManager)a).ApplyResources(b, (string)c);
        }

        

        /// <summary>
        /// Returns the live collection, so adding to it changes the control at once;
        /// GetChildControls does the same thing.
        /// </summary>
        internal static object GetControls(object a)
        {
            return ((Control)a).Controls;
        }

        internal static void AddControl(object a, object b)
        {
            ((Control.ControlCollection)a).Add((Control)b);
        }

        internal static void SetControlName(object a, object b)
        {
            ((Control)a).Name = (string)b;
        }

        internal static void SetGroupBoxTabStop(object a, bool b)
        {
            ((GroupBox)a).TabStop = b;
        }

        internal static void SetAllowUserToAddRows(object a, bool b)
        {
            ((DataGridView)a).AllowUserToAddRows = b;
        }

        internal static void SetAllowUserToOrderColumns(object a, bool b)
        {
            ((DataGridView)a).AllowUserToOrderColumns = b;
        }

        internal static void SetAllowUserToResizeRows(object a, bool b)
        {
            ((DataGridView)a).AllowUserToResizeRows = b;
        }

        internal static void SetAutoGenerateColumns(object a, bool b)
        {
            ((DataGridView)a).AutoGenerateColumns = b;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetBackgroundColor(object a, Color b)
        {
            ((DataGridView)a).BackgroundColor = b;
        }

        internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b)
        {
            ((DataGridView)a).ColumnHeadersHeightSizeMode = b;
        }

        internal static object GetColumns(object a)
        {
            return ((DataGridView)a).Columns;
        }

        /// <summary>
        /// AddRange needs a real DataGridViewColumn array; a column already owned by another grid
        /// cannot be added.
        /// </summary>
        internal static void AddColumns(object a, object b)
        {
            ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);
        }

        internal static void SetDataSource(object a, object b)
        {
            ((DataGridView)a).DataSource = b;
        }

        internal static Color GetDesktopColor()
        {
            return SystemColors.Desktop;
        }

        internal static void SetGridColor(object a, Color b)
        {
            ((DataGridView)a).GridColor = b;
        }

        internal static void SetReadOnly(object a, bool b)
        {
            ((DataGridView)a).ReadOnly = b;
        }

        internal static void SetRowHeadersVisible(object a, bool b)
        {
            ((DataGridView)a).RowHeadersVisible = b;
        }

        /// <summary>
        /// The row template only shapes rows created after it is changed, so SetRowHeight on it
        /// leaves rows already in the grid as they are.
        /// </summary>
        internal static object GetRowTemplate(object a)
        {
            return ((DataGridView)a).RowTemplate;
        }

        internal static void SetRowHeight(object a, int b)
        {
            ((DataGridViewRow)a).Height = b;
        }

        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b)
        {
            ((DataGridView)a).SelectionMode = b;
        }

        internal static void AddMouseDownHandler(object a, object b)
        {
            ((Control)a).MouseDown += (MouseEventHandler)b;
        }

        internal static void AddCellPaintingHandler(object a, object b)
        {
            ((DataGridView)a).CellPainting += (DataGridViewCellPaintingEventHandler)b;
        }

        internal static void SetDataPropertyName(object a, object b)
        {
            ((DataGridViewColumn)a).DataPropertyName = (string)b;
        }

        

        internal static void SetColumnName(object a, object b)
        {
            ((DataGridViewColumn)a).Name = (string)b;
        }

        internal static void SetBandReadOnly(object a, bool b)
        {
            ((DataGridViewBand)a).ReadOnly = b;
        }

      

        internal static void SetAutoSizeMode(object a, DataGridViewAutoSizeColumnMode b)
        {
            ((DataGridViewColumn)a).AutoSizeMode = b;
        }

        /// <summary>
        /// Weight only matters for Fill columns, whose free width is shared in proportion: weights
        /// 100 and 300 split 400 pixels into 100 and 300.
        /// </summary>
        internal static void SetFillWeight(object a, float b)
        {
            ((DataGridViewColumn)a).FillWeight = b;
        }

        internal static void SetDataMember(object a, object b)
        {
            ((BindingSource)a).DataMember = (string)b;
        }

        internal static void SetBindingDataSource(object a, object b)
        {
            ((BindingSource)a).DataSource = b;
        }

        internal static void AddCurrentChangedHandler(object a, object b)
        {
            ((BindingSource)a).CurrentChanged += (EventHandler)b;
        }

        internal static void SetDataSetName(object a, object b)
        {
            ((DataSet)a).DataSetName = (string)b;
        }

        /// <summary>
        /// DataSet rejects ExcludeSchema with InvalidOperationException unless the set is a typed
        /// DataSet.
        /// </summary>
        internal static void SetSchemaSerializationMode(object a, SchemaSerializationMode b)
        {
            ((DataSet)a).SchemaSerializationMode = b;
        }

        internal static object GetToolStripItems(object a)
        {
            return ((ToolStrip)a).Items;
        }

        internal static void AddToolStripItems(object a, object b)
        {
            ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
        }

        internal static void SetSizingGrip(object a, bool b)
        {
            ((StatusStrip)a).SizingGrip = b;
        }

        internal static void SetToolStripItemName(object a, object b)
        {
            ((ToolStripItem)a).Name = (string)b;
        }

        /// <summary>
        /// A sprung label takes whatever width the other strip items leave free, so it grows and
        /// shrinks with the form.
        /// </summary>
        internal static void SetSpring(object a, bool b)
        {
            ((ToolStripStatusLabel)a).Spring = b;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetCursor(object a, object b)
        {
            ((Control)a).Cursor = (Cursor)b;
        }

        internal static void SetUseVisualStyleBackColor(object a, bool b)
        {
            ((ButtonBase)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// Subscriptions add up: calling this twice with the same delegate runs the handler twice
        /// per click.
        /// </summary>
        internal static void AddClickHandler(object a, object b)
        {
            ((Control)a).Click += (EventHandler)b;
        }

        /// <summary>
        /// When the form is shown modally, clicking this button closes it and returns the given
        /// result from ShowDialog.
        /// </summary>
        internal static void SetDialogResult(object a, DialogResult b)
        {
            ((Button)a).DialogResult = b;
        }

        internal static void SetColorDepth(object a, ColorDepth b)
        {
            ((ImageList)a).ColorDepth = b;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetTransparentColor(object a, Color b)
        {
            ((ImageList)a).TransparentColor = b;
        }

        /// <summary>
        /// The value is in milliseconds; Timer throws ArgumentOutOfRangeException for values below
        /// 1.
        /// </summary>
        internal static void SetInterval(object a, int b)
        {
            ((System.Windows.Forms.Timer)a).Interval = b;
        }

      

        internal static void AddTickHandler(object a, object b)
        {
            ((System.Windows.Forms.Timer)a).Tick += (EventHandler)b;
        }

        /// <summary>
        /// With this false, calling CancelAsync on the worker throws InvalidOperationException.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object a, bool b)
        {
            ((BackgroundWorker)a).WorkerSupportsCancellation = b;
        }

        /// <summary>
        /// DoWork handlers run on a thread pool thread, so they must not touch controls directly.
        /// </summary>
        internal static void AddDoWorkHandler(object a, object b)
        {
            ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;
        }

        /// <summary>
        /// Raised after DoWork ends, including when it throws, in which case the exception arrives
        /// in the event's Error property.
        /// </summary>
        internal static void AddRunWorkerCompletedHandler(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;
        }

     

        internal static void AddToolStripClickHandler(object a, object b)
        {
            ((ToolStripItem)a).Click += (EventHandler)b;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetForeColor(object a, Color b)
        {
            ((Control)a).ForeColor = b;
        }

        /// <summary>
        /// The accept button is clicked when Enter is pressed and the focused control does not take
        /// Enter itself.
        /// </summary>
        internal static void SetAcceptButton(object a, object b)
        {
            ((Form)a).AcceptButton = (IButtonControl)b;
        }

        internal static void SetAutoScaleMode(object a, AutoScaleMode b)
        {
            ((ContainerControl)a).AutoScaleMode = b;
        }

  

        /// <summary>
        /// The cancel button is clicked when Escape is pressed anywhere on the form.
        /// </summary>
        internal static void SetCancelButton(object a, object b)
        {
            ((Form)a).CancelButton = (IButtonControl)b;
        }


        internal static object GetChildControls(object a)
        {
            return ((Control)a).Controls;
        }

        /// <summary>
        /// Does the same thing as SetControlName; the name is what Controls.Find and key lookups
        /// use.
        /// </summary>
        internal static void SetControlIdentifier(object a, object b)
        {
            ((Control)a).Name = (string)b;
        }

        internal static void SetShowIcon(object a, bool b)
        {
            ((Form)a).ShowIcon = b;
        }

        internal static void SetShowInTaskbar(object a, bool b)
        {
            ((Form)a).ShowInTaskbar = b;
        }

        internal static void AddFormClosingHandler(object a, object b)
        {
            ((Form)a).FormClosing += (FormClosingEventHandler)b;
        }

        /// <summary>
        /// True lays out at once any changes made while layout was suspended; false only ends the
        /// suspension. ResumeLayoutPending does the same thing.
        /// </summary>
        internal static void ResumeLayoutDeferred(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        internal static void EndInitOf(object a)
        {
            ((ISupportInitialize)a).EndInit();
        }

        internal static void PerformLayoutOf(object a)
        {
            ((Control)a).PerformLayout();
        }

        internal static void ResumeLayoutPending(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        internal static void PerformLayoutPending(object a)
        {
            ((Control)a).PerformLayout();
        }

        /// <summary>
        /// Calls Bootstrap.Preload and nothing else.
        /// </summary>
        internal static void RunStartupHook()
        {
            RuntimeSupport.Bootstrap.Preload();
        }

        /// <summary>
        /// Despite its name, returns the object made by CreateFallbackFont; SetControlFont casts
        /// such a value to Font.
        /// </summary>
        internal static object GetSharedInstance()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }
        
        internal static void SetControlFont(object a, object b)
        {
            ((Control)a).Font = (Font)b;
        }

      

        /// <summary>
        /// Hashtable.Add throws ArgumentException for a key already present and
        /// ArgumentNullException for a null key.
        /// </summary>
        internal static void AddHashtableItem(object a, object b, object c)
        {
            ((Hashtable)a).Add(b, c);
        }

        internal static object GetImages(object a)
        {
            return ((ImageList)a).Images;
        }

        

        /// <summary>
        /// Reads one resource property from the project's Resources class; its type decides what
        /// callers may cast it to.
        /// </summary>
        internal static object GetResourceObject()
        {
            return global::SolteTro.LR.Properties.Resources.S5jZlE0jxM;
        }

        /// <summary>
        /// A null operand counts as an empty string, so null plus "x" yields "x" and two nulls
        /// yield "".
        /// </summary>
        internal static object ConcatStrings(object a, object b)
        {
            return (string)a + (string)b;
        }

        /// <summary>
        /// GetObject returns null when no resource has that name, so callers must expect null.
        /// </summary>
        internal static object GetResourceObjectByName(object a, object b)
        {
            return ((System.Resources.ResourceManager)a).GetObject((string)b);
        }

        internal static void AddImage(object a, object b)
        {
            ((ImageList.ImageCollection)a).Add((Image)b);
        }
        
        /// <summary>
        /// The only helper used by the click handlers above, where every call passes false.
        /// </summary>
        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control)a).Enabled = b;
        }
    }
}
