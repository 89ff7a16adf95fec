/*
 * Thin static forwarders let other code drive the ChangeCname dialog and its controls through
 * plain object parameters. Each one casts its arguments to the expected Windows Forms, data or
 * component type and makes a single call or property assignment, so an argument of the wrong type
 * fails with InvalidCastException at the cast. The layout forwarders bracket control setup in the
 * usual order: SuspendLayout, then properties and child controls, then ResumeLayout and
 * PerformLayout. PropertyComparer<T> orders items by reading one named property through
 * reflection, puts nulls first and then applies the chosen sort direction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro;
using SolteTro.LR.JPM;

namespace SolteTro.LR.Dialog
{
    public partial class ChangeCname : Form
    {
        /// <summary>
        /// The filter string uses DataTable expression syntax, and the result is the array of
        /// matching DataRow objects, which is empty when no row matches.
        /// </summary>
        static internal object SelectRows(object table, object filter) => ((DataTable)table).Select((string)filter);
        static internal object GetItemArray(object row) => ((DataRow)row).ItemArray;
        static internal DateTime GetPickerValue(object picker) => ((DateTimePicker)picker).Value;
        static internal object GetServiceTypeTable()
        {
            return ContactsFrm.ServiceTypeTb;
        }

        static internal object GetSharedValueA()
        {
            return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.Kn9EH3CMf12();
        }

        static internal object GetSharedValueB()
        {
            return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.wW2EHpRkME0();
        }

        static internal object GetSharedValueC()
        {
            return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.FtBE49l6mPi();
        }

        static internal bool IsChecked(object checkBox) => ((CheckBox)checkBox).Checked;
        /// <summary>
        /// CancelAsync only raises the cancellation request, so the DoWork handler must poll
        /// CancellationPending. The call throws InvalidOperationException if the worker does not
        /// support cancellation.
        /// </summary>
        static internal void CancelWorker(object worker) => ((BackgroundWorker)worker).CancelAsync();
        static internal void ProcessEvents()
        {
            // DoEvents pumps pending window messages, so event handlers of this form may run again
            // before the caller continues.
            Application.DoEvents();
        }

        static internal void CloseForm(object form) => ((Form)form).Close();
        /// <summary>
        /// Dispose(bool) is protected on Form, so outside code can reach it only through this
        /// member of the class itself.
        /// </summary>
        static internal void DisposeForm(object form, bool disposing) => ((ChangeCname)form).Dispose(disposing);
        static internal void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();
        static internal void SetAccessibleDescription(object control, object value) => ((Control)control).AccessibleDescription = (string)value;
        static internal void SetAccessibleName(object control, object value) => ((Control)control).AccessibleName = (string)value;
        /// <summary>
        /// ApplyResources looks up resource entries named after the given name plus a property,
        /// such as "name.Text", and assigns each one to the matching property of target.
        /// </summary>
        static internal void ApplyResources(object resources, object target, object name) => ((ComponentResourceManager)resources).ApplyResources(target, (string)name);
        static internal void SetControlName(object control, object value) => ((Control)control).Name = (string)value;
        static internal void SetBackgroundImage(object control, object image) => ((Control)control).BackgroundImage = (Image)image;
        static internal void SetUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;
        static internal void AddClickHandler(object control, object handler) => ((Control)control).Click += (EventHandler)handler;
        static internal void SetLabelBorderStyle(object label, BorderStyle value) => ((Label)label).BorderStyle = value;
        /// <summary>
        /// Once a button has a DialogResult, a click copies that value to the owning form's
        /// DialogResult, which closes the form when it is shown modally.
        /// </summary>
        static internal void SetButtonDialogResult(object button, DialogResult value) => ((Button)button).DialogResult = value;
        /// <summary>
        /// When true on a multiline text box, Enter inserts a new line instead of pressing the
        /// form's AcceptButton.
        /// </summary>
        static internal void SetAcceptsReturn(object textBox, bool value) => ((TextBox)textBox).AcceptsReturn = value;
        static internal void AddKeyDownHandler(object control, object handler) => ((Control)control).KeyDown += (KeyEventHandler)handler;
        static internal void SetLabelTabStop(object label, bool value) => ((Label)label).TabStop = value;
        static internal void AddLinkClickedHandler(object linkLabel, object handler) => ((LinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        static internal void AddDoWorkHandler(object worker, object handler) => ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        static internal void AddRunWorkerCompletedHandler(object worker, object handler) => ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        /// <summary>
        /// Pressing Enter on the form clicks this button, and the cancel button set below is
        /// clicked by Escape.
        /// </summary>
        static internal void SetAcceptButton(object form, object button) => ((Form)form).AcceptButton = (IButtonControl)button;
        static internal void SetFormAccessibleDescription(object control, object value) => ((Control)control).AccessibleDescription = (string)value;
        static internal void SetFormAccessibleName(object control, object value) => ((Control)control).AccessibleName = (string)value;
        static internal void SetAutoScaleMode(object container, AutoScaleMode value) => ((ContainerControl)container).AutoScaleMode = value;
        static internal void SetCancelButton(object form, object button) => ((Form)form).CancelButton = (IButtonControl)button;
        static internal object GetControls(object control) => ((Control)control).Controls;
        static internal void AddControl(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);
        static internal void SetFormBorderStyle(object form, FormBorderStyle value) => ((Form)form).FormBorderStyle = value;
        static internal void SetFormIcon(object form, object icon) => ((Form)form).Icon = (Icon)icon;
        static internal void SetMaximizeBox(object form, bool value) => ((Form)form).MaximizeBox = value;
        static internal void SetFormName(object control, object value) => ((Control)control).Name = (string)value;
        static internal void SetShowIcon(object form, bool value) => ((Form)form).ShowIcon = value;
        static internal void SetShowInTaskbar(object form, bool value) => ((Form)form).ShowInTaskbar = value;
        static internal void AddLoadHandler(object form, object handler) => ((Form)form).Load += (EventHandler)handler;
        /// <summary>
        /// ResumeLayout(false) only lifts the suspension, so PerformControlLayout then lays the
        /// control out once after all children are added.
        /// </summary>
        static internal void ResumeControlLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);
        static internal void PerformControlLayout(object control) => ((Control)control).PerformLayout();
    }
}
namespace SolteTro.LR.Sorting
{
    /// <summary>
    /// Compares two items by the value of the property named by SortProperty, looked up on each
    /// item's runtime type rather than on T.
    /// </summary>
    internal class PropertyComparer<T> : System.Collections.Generic.IComparer<T>
    {
        private System.ComponentModel.PropertyDescriptor sortProperty;
        private System.ComponentModel.ListSortDirection sortDirection;
        /// <summary>
        /// Must be set before Compare runs, because Compare reads its Name without a null check.
        /// </summary>
        public System.ComponentModel.PropertyDescriptor SortProperty
        {
            get
            {
                return sortProperty;
            }
            set
            {
                sortProperty = value;
            }
        }

        public System.ComponentModel.ListSortDirection SortDirection
        {
            get
            {
                return sortDirection;
            }
            set
            {
                sortDirection = value;
            }
        }

        public PropertyComparer() => lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
        /// <summary>
        /// Both items must be non-null and expose a public instance property named
        /// SortProperty.Name. Otherwise x.GetType() on a null item, or GetValue on the null that
        /// GetProperty returns for a missing property, throws NullReferenceException.
        /// </summary>
        public int Compare(T x, T y)
        {
            object valueX = x.GetType().GetProperty(SortProperty.Name).GetValue((object)x, (object[])null);
            object valueY = y.GetType().GetProperty(SortProperty.Name).GetValue((object)y, (object[])null);
            int result;
            // A null value sorts before any other value: with valueX null and valueY 7, the result
            // is -1 before the direction is applied.
            if (valueX == null && valueY == null)
            {
                result = 0;
            }
            else if (valueX == null)
            {
                result = -1;
            }
            else if (valueY == null)
            {
                result = 1;
            }
            else if (valueX is System.IComparable)
            {
                // valueY is passed unchanged, so its type must be one that valueX's CompareTo
                // accepts. For instance, Int32.CompareTo throws ArgumentException when given a
                // string.
                result = ((System.IComparable)valueX).CompareTo(valueY);
            }
            else if (valueX.Equals(valueY))
            {
                result = 0;
            }
            else
            {
                // This fallback handles values that are neither comparable nor equal by comparing
                // their text, so objects printing "B" and "A" give a positive result.
                result = valueX.ToString().CompareTo(valueY.ToString());
            }

            // Descending order negates the result. For example, 3 against 5 gives a negative value
            // ascending and a positive one descending, and nulls move to the end.
            if (SortDirection == System.ComponentModel.ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                return result * -1;
            }
        }

        static internal bool AlwaysTrue() => true;
        static internal bool AlwaysFalse() => false;
    }
}
