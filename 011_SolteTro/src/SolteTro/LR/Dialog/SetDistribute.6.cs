/*
 * Holds four selection handlers for the SetDistribute form and a long set of static one-line
 * helpers around WinForms, data and settings members. All four handlers follow the same path. Each
 * reads the current value of GlkE6zJeR55 through V2n33kC0vMlgKwnd724T and turns it into a string
 * key. It then gets a DataRow for that key from what WIekO7C0JGG1xxUBnTaL yields for YtdEqaNk9C6,
 * and hands the row to zJUxnZC03ATBEvbfjMlO. Each helper takes its target as object, casts it to
 * one concrete type and touches one member, so a wrong type fails with InvalidCastException and
 * null fails with NullReferenceException inside the helper. Every method is marked NoInlining, so
 * the JIT keeps each one as a separate call.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    
    public partial class SetDistribute : System.Windows.Forms.Form
    {
        /// <summary>
        /// Neither parameter is read, so the handler acts the same whatever raised it. It returns
        /// without side effects when there is no current value or when the key matches no row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OperatorList_Changed(object a, System.EventArgs b)
        {
            // A null value here means there is nothing to look up. The ToString call below would
            // throw on null, so this guard has to run first.
            bool hasSelection = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55) != null;
            if (!hasSelection)
            {
                return;
            }

            // The value is fetched a second time and reduced to its string form.
            // xUYOJbC0ltks193RD9NI therefore sees only that text, never the original object.
            string text = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55).ToString();
            // This is a direct cast, so a result of another type throws InvalidCastException. A
            // null result passes through to the check below.
            DataRow dataRow = (DataRow)xUYOJbC0ltks193RD9NI(WIekO7C0JGG1xxUBnTaL(this.YtdEqaNk9C6), text);
            // A key with no matching row ends the handler quietly instead of passing null on.
            if (dataRow == null)
            {
                return;
            }

            // This is reached only with a non-null row. The second argument is the object
            // GetString returns for id 226864, and the third is whatever w2bE6CKA3Mi returns at
            // this moment.
            zJUxnZC03ATBEvbfjMlO(dataRow, GetString(226864), w2bE6CKA3Mi());
        }

        /// <summary>
        /// The body is identical to OperatorList_Changed, with the same guards and the same call at
        /// the end. A change to that lookup path has to be copied into all four handlers or their
        /// behaviour drifts apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OperatorList_Clicked(object a, System.EventArgs b)
        {
            // The null check guards the ToString call below, as in the other handlers.
            bool hasSelection = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55) != null;
            if (!hasSelection)
            {
                return;
            }

            string text = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55).ToString();
            // The cast throws on a non-DataRow result, and null falls through to the check below.
            DataRow dataRow = (DataRow)xUYOJbC0ltks193RD9NI(WIekO7C0JGG1xxUBnTaL(this.YtdEqaNk9C6), text);
            if (dataRow == null)
            {
                return;
            }

            // The arguments are built exactly as in the other handlers, including string id
            // 226864.
            zJUxnZC03ATBEvbfjMlO(dataRow, GetString(226864), w2bE6CKA3Mi());
        }

        /// <summary>
        /// This is a third copy of the same select-lookup-forward sequence, with unused sender and
        /// event arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OperatorList_Activated(object a, System.EventArgs b)
        {
            // The method returns early when no value is current.
            bool hasSelection = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55) != null;
            if (!hasSelection)
            {
                return;
            }

            string text = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55).ToString();
            // The method exits on a missing row rather than forwarding null.
            DataRow dataRow = (DataRow)xUYOJbC0ltks193RD9NI(WIekO7C0JGG1xxUBnTaL(this.YtdEqaNk9C6), text);
            if (dataRow == null)
            {
                return;
            }

            zJUxnZC03ATBEvbfjMlO(dataRow, GetString(226864), w2bE6CKA3Mi());
        }

        /// <summary>
        /// This is the fourth identical copy. Keep it in step with the three handlers above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OperatorList_Confirmed(object a, System.EventArgs b)
        {
            // The guard has to precede the ToString call on the value.
            bool hasSelection = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55) != null;
            if (!hasSelection)
            {
                return;
            }

            string text = V2n33kC0vMlgKwnd724T(this.GlkE6zJeR55).ToString();
            // The string key and the direct cast follow the same rules as the other handlers.
            DataRow dataRow = (DataRow)xUYOJbC0ltks193RD9NI(WIekO7C0JGG1xxUBnTaL(this.YtdEqaNk9C6), text);
            if (dataRow == null)
            {
                return;
            }

            zJUxnZC03ATBEvbfjMlO(dataRow, GetString(226864), w2bE6CKA3Mi());
        }

        /// <summary>
        /// Dispose is called through the IDisposable interface. An argument that does not implement
        /// it throws InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((System.IDisposable)a).Dispose();
        }

        /// <summary>
        /// Because this is a static member of SetDistribute, it may call the protected
        /// Dispose(bool) on any SetDistribute instance. By the standard dispose pattern, true also
        /// releases managed components.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object a, bool b)
        {
            ((SetDistribute)a).Dispose(b);
        }

        /// <summary>
        /// Returns a constant. With NoInlining the caller still makes a real call instead of seeing
        /// a literal true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// This is the constant-false counterpart of AlwaysTrue, and it also stays a real call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Turns an int token into a RuntimeTypeHandle by delegating to
        /// Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI. Pass the handle to TypeFromHandle
        /// to get a Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
        }

        /// <summary>
        /// Converts a handle from ResolveTypeHandle into a System.Type through the framework call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type TypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        /// <summary>
        /// SuspendLayout calls nest. Layout logic runs again only after a matching
        /// ResumeControlLayout or ResumeFormLayout brings the count back down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        /// <summary>
        /// Starts a batch of property changes on an ISupportInitialize component. EndInitComponent
        /// has to follow on the same object to close the batch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitComponent(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).BeginInit();
        }

        /// <summary>
        /// Has the same body as SuspendControlLayout, and the same pairing rule with a resume call
        /// applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object a)
        {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        /// <summary>
        /// Returns the result of TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D for the given
        /// id as object. Helpers such as ApplyResources cast it to string, so a non-string result
        /// fails only at that cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int a)
        {
            return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);
        }

        /// <summary>
        /// Uses the string argument as the resource name prefix and copies matching localized
        /// property values onto the object given as b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(object a, object b, object c)
        {
            ((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)c);
        }

        /// <summary>
        /// By standard RadioButton behaviour, setting Checked to true on a button with AutoCheck
        /// clears the other radio buttons in the same container.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioChecked(object a, bool b)
        {
            ((System.Windows.Forms.RadioButton)a).Checked = b;
        }

        /// <summary>
        /// Assigns the control's Name. A null value casts through and is handed to the property
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        /// <summary>
        /// Sets whether the radio button takes part in tab navigation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioTabStop(object a, bool b)
        {
            ((System.Windows.Forms.RadioButton)a).TabStop = b;
        }

        /// <summary>
        /// Setting this to true makes the button draw its text with GDI+ instead of GDI text
        /// rendering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering(object a, bool b)
        {
            ((System.Windows.Forms.ButtonBase)a).UseCompatibleTextRendering = b;
        }

        /// <summary>
        /// Applies to any ButtonBase, such as Button, CheckBox or RadioButton.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonVisualStyleBackColor(object a, bool b)
        {
            ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// Event subscription combines delegates, so adding the same handler twice makes it run
        /// twice per event. The same holds for every Add*Handler helper here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddValidatedHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Validated += (System.EventHandler)b;
        }

        /// <summary>
        /// Enables format conversion when the ListControl displays items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object a, bool b)
        {
            ((System.Windows.Forms.ListControl)a).FormattingEnabled = b;
        }

        /// <summary>
        /// The argument must be an EventHandler. Another delegate type throws InvalidCastException
        /// at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectedIndexChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.ListBox)a).SelectedIndexChanged += (System.EventHandler)b;
        }

        /// <summary>
        /// Hooks Click on any control, including the form itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
        }

        /// <summary>
        /// Returns the live item collection, so adding to it changes the strip directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            return ((System.Windows.Forms.ToolStrip)a).Items;
        }

        /// <summary>
        /// The second argument must be exactly a ToolStripItem array, not an object array. Items
        /// are appended in array order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
        }

        /// <summary>
        /// Turns the resize grip drawn in the strip's corner on or off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSizingGrip(object a, bool b)
        {
            ((System.Windows.Forms.StatusStrip)a).SizingGrip = b;
        }

        /// <summary>
        /// Names the item in the same way SetControlName does for controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Name = (string)b;
        }

        /// <summary>
        /// With Spring set to true, the label takes up whatever width is left in the StatusStrip,
        /// shared among all springing labels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelSpring(object a, bool b)
        {
            ((System.Windows.Forms.ToolStripStatusLabel)a).Spring = b;
        }

        /// <summary>
        /// The interval is in milliseconds. A value below 1 throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object a, int b)
        {
            ((System.Windows.Forms.Timer)a).Interval = b;
        }

        /// <summary>
        /// A WinForms Timer raises Tick on the UI thread that owns it, so its handlers may touch
        /// controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTickHandler(object a, object b)
        {
            ((System.Windows.Forms.Timer)a).Tick += (System.EventHandler)b;
        }

        /// <summary>
        /// If this stays false, a later CancelAsync on the worker throws InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object a, bool b)
        {
            ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;
        }

        /// <summary>
        /// DoWork runs on a thread-pool thread, so handlers added here must not touch controls
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object a, object b)
        {
            ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the thread that started the worker when that thread has
        /// a synchronization context, such as the UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRunWorkerCompletedHandler(object a, object b)
        {
            ((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;
        }

        /// <summary>
        /// Returns the live child collection of any control. AddControl expects exactly this
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlCollection(object a)
        {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        /// <summary>
        /// Adding a control that already has a parent moves it to this collection. The first
        /// argument must be a ControlCollection, not the control itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b)
        {
            ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
        }

        /// <summary>
        /// Selects a tab by index, where 0 is the first page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabSelectedIndex(object a, int b)
        {
            ((System.Windows.Forms.TabControl)a).SelectedIndex = b;
        }

        /// <summary>
        /// Lets the tab page paint its background using the current visual style.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabPageVisualStyleBackColor(object a, bool b)
        {
            ((System.Windows.Forms.TabPage)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// The handler fires after the check box's Checked value changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.CheckBox)a).CheckedChanged += (System.EventHandler)b;
        }

        /// <summary>
        /// Takes a BorderStyle value, such as None, FixedSingle or Fixed3D.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelBorderStyle(object a, BorderStyle b)
        {
            ((System.Windows.Forms.Label)a).BorderStyle = b;
        }

        /// <summary>
        /// Returns the named color. It is typically handed to SetForeColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        /// <summary>
        /// Takes any control. Children that do not set their own ForeColor pick up this color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object a, Color b)
        {
            ((System.Windows.Forms.Control)a).ForeColor = b;
        }

        /// <summary>
        /// This is a CancelEventHandler rather than an EventHandler. A handler that sets Cancel to
        /// true keeps focus on the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddValidatingHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Validating += (System.ComponentModel.CancelEventHandler)b;
        }

        /// <summary>
        /// Setting Checked to true gives CheckState.Checked, and false gives Unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object a, bool b)
        {
            ((System.Windows.Forms.CheckBox)a).Checked = b;
        }

        /// <summary>
        /// Indeterminate also makes Checked read true, so Checked alone cannot tell Indeterminate
        /// from Checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxCheckState(object a, CheckState b)
        {
            ((System.Windows.Forms.CheckBox)a).CheckState = b;
        }

        /// <summary>
        /// TextChanged fires on every edit, including changes made by code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTextChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).TextChanged += (System.EventHandler)b;
        }

        /// <summary>
        /// Leave fires when focus moves off the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLeaveHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Leave += (System.EventHandler)b;
        }

        /// <summary>
        /// Enter fires when focus arrives on the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddEnterHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Enter += (System.EventHandler)b;
        }

        /// <summary>
        /// Sets the name the DataSet uses, for example as its root element in XML.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object a, object b)
        {
            ((System.Data.DataSet)a).DataSetName = (string)b;
        }

        /// <summary>
        /// The enum value is passed through unchanged to the DataSet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSchemaSerializationMode(object a, SchemaSerializationMode b)
        {
            ((System.Data.DataSet)a).SchemaSerializationMode = b;
        }

        /// <summary>
        /// The cast needs a ContainerControl, which a Form is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, AutoScaleMode b)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        }

        /// <summary>
        /// Has the same body as GetControlCollection. It returns the live Controls collection of
        /// whatever control it is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object a)
        {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        /// <summary>
        /// Sets the form frame style, for example fixed or sizable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, FormBorderStyle b)
        {
            ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        }

        /// <summary>
        /// false hides or disables the title-bar maximize button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object a, bool b)
        {
            ((System.Windows.Forms.Form)a).MaximizeBox = b;
        }

        /// <summary>
        /// Has the same body as SetControlName. Any Control is accepted, not only a form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        /// <summary>
        /// false keeps the form out of the taskbar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b)
        {
            ((System.Windows.Forms.Form)a).ShowInTaskbar = b;
        }

        /// <summary>
        /// Load fires once, before the form is first shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b)
        {
            ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        }

        /// <summary>
        /// Passing true also runs any layout that was held back while suspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        /// <summary>
        /// Forces a layout pass even when nothing is pending.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// Closes the batch opened by BeginInitComponent on the same component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitComponent(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        }

        /// <summary>
        /// Has the same body as ResumeControlLayout. It resumes layout after a suspend and, with
        /// true, runs the pending layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        /// <summary>
        /// Has the same body as PerformControlLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// Takes no arguments and returns nothing. It only calls
        /// lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
        }

        /// <summary>
        /// Returns whatever hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX yields, untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedObject()
        {
            return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
        }

        /// <summary>
        /// The second argument must be a System.Drawing.Font, or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Font = (System.Drawing.Font)b;
        }

        /// <summary>
        /// Returns the result of eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.KhuExiWhvR4 as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAppObject()
        {
            return eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.KhuExiWhvR4();
        }

        /// <summary>
        /// Attaches the string in c as the tooltip text for control b on the ToolTip component a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTip(object a, object b, object c)
        {
            ((System.Windows.Forms.ToolTip)a).SetToolTip((System.Windows.Forms.Control)b, (string)c);
        }

        /// <summary>
        /// The value is cast to string, so a non-string argument throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Text = (string)b;
        }

        /// <summary>
        /// Forwards its argument to hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.N6wEj1JGQ6M without
        /// changing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PassToShared(object a)
        {
            hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.N6wEj1JGQ6M(a);
        }

        /// <summary>
        /// The argument has the nested type c2snTSQbUI2SbwmIMT4, not object. The result comes
        /// straight from hyKEjVWYPkH.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckShared(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4 a)
        {
            return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.hyKEjVWYPkH(a);
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key is already present and
        /// ArgumentNullException when the key is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToHashtable(object a, object b, object c)
        {
            ((System.Collections.Hashtable)a).Add(b, c);
        }

        /// <summary>
        /// Hiding a control also hides its children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).Visible = b;
        }

        /// <summary>
        /// Returns the live TabPages collection, which RemoveTabPageAt and RemoveTabPage expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTabPages(object a)
        {
            return ((System.Windows.Forms.TabControl)a).TabPages;
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException. Later pages shift down
        /// by one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveTabPageAt(object a, int b)
        {
            ((System.Windows.Forms.TabControl.TabPageCollection)a).RemoveAt(b);
        }

        /// <summary>
        /// The location is relative to the parent's client area.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object a, Point b)
        {
            ((System.Windows.Forms.Control)a).Location = b;
        }

        /// <summary>
        /// Returns the shared settings instance, typed only as object. GetLanguage casts it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        /// <summary>
        /// The argument must be the Settings object from GetSettings, or the cast fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLanguage(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).lng;
        }

        /// <summary>
        /// String == compares by ordinal value, not by reference. Two nulls compare equal, and null
        /// against "x" gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsEqual(object a, object b)
        {
            return ((string)a == (string)b);
        }

        /// <summary>
        /// Removes the given page object from the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveTabPage(object a, object b)
        {
            ((System.Windows.Forms.TabControl.TabPageCollection)a).Remove((System.Windows.Forms.TabPage)b);
        }

        /// <summary>
        /// Disabling a control also disables its children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).Enabled = b;
        }

        /// <summary>
        /// Reads the progress bar's current value, which lies between its Minimum and Maximum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetProgressValue(object a)
        {
            return ((System.Windows.Forms.ToolStripProgressBar)a).Value;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, sending halves to the even neighbour: 2.5
        /// gives 2 and 3.5 gives 4. NaN or a value outside the int range throws OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt32(double a)
        {
            return System.Convert.ToInt32(a);
        }

        /// <summary>
        /// A value outside Minimum to Maximum throws ArgumentOutOfRangeException, so clamp the
        /// value before calling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object a, int b)
        {
            ((System.Windows.Forms.ToolStripProgressBar)a).Value = b;
        }

        /// <summary>
        /// IsBusy stays true from RunWorkerAsync until RunWorkerCompleted has been raised. Starting
        /// the worker again while it is true throws InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a)
        {
            return ((System.ComponentModel.BackgroundWorker)a).IsBusy;
        }

        /// <summary>
        /// Returns the result of eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.eZ2ExzM29m8. This is a
        /// different member of the class used by GetAppObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOtherAppObject()
        {
            return eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.eZ2ExzM29m8();
        }

        /// <summary>
        /// Works like SetControlText, but for ToolStripItem, which is not a Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Text = (string)b;
        }

        /// <summary>
        /// Sets the item's own Visible value, which is separate from the control helper
        /// SetControlVisible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Visible = b;
        }

        /// <summary>
        /// Setting Enabled to true starts the timer and false stops it, matching Start and Stop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object a, bool b)
        {
            ((System.Windows.Forms.Timer)a).Enabled = b;
        }
    }
}
