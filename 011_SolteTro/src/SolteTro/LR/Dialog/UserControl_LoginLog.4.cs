/*
 * Static helpers that take their targets as plain objects, cast them to Windows Forms,
 * BindingSource, DataSet or BackgroundWorker types, and do one thing each: set a property,
 * subscribe a handler, add items or controls, or finish initialization and layout. No helper
 * checks types, so a wrong argument throws InvalidCastException and a null target throws
 * NullReferenceException. Together they cover the steps of building this control's menus, data
 * bindings, background worker and child controls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog;

public partial class UserControl_LoginLog : UserControl
{
	/// <summary>
	/// The second argument must be a ToolStripItem array and the first a ToolStripItemCollection,
	/// such as a menu's Items.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddToolStripItems(object a, object b)
	{
		((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
	}

	/// <summary>
	/// The handler is a CancelEventHandler, so it can set Cancel to keep the drop-down from
	/// opening.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindDropDownOpening(object a, object b)
	{
		((ToolStripDropDown)a).Opening += (System.ComponentModel.CancelEventHandler)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetToolStripItemName(object a, object b)
	{
		((ToolStripItem)a).Name = (string)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindToolStripItemClick(object a, object b)
	{
		((ToolStripItem)a).Click += (EventHandler)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBindingDataMember(object a, object b)
	{
		((BindingSource)a).DataMember = (string)b;
	}

	/// <summary>
	/// DataSource takes any object, so unlike the string setters no cast is applied to the value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBindingDataSource(object a, object b)
	{
		((BindingSource)a).DataSource = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDataSetName(object a, object b)
	{
		((System.Data.DataSet)a).DataSetName = (string)b;
	}

	/// <summary>
	/// The mode is passed as the enum itself, so it is never cast from object.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSchemaSerializationMode(object a, System.Data.SchemaSerializationMode b)
	{
		((System.Data.DataSet)a).SchemaSerializationMode = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetToolStripGripStyle(object a, ToolStripGripStyle b)
	{
		((ToolStrip)a).GripStyle = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetToolStripItemDisplayStyle(object a, ToolStripItemDisplayStyle b)
	{
		((ToolStripItem)a).DisplayStyle = b;
	}

	/// <summary>
	/// DoWork handlers run on a thread-pool thread, so they must not touch controls directly.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindWorkerDoWork(object a, object b)
	{
		((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
	}

	/// <summary>
	/// RunWorkerCompleted is raised on the thread that started the worker when that thread has a
	/// synchronization context, which makes it the place to update controls.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindWorkerCompleted(object a, object b)
	{
		((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetUseVisualStyleBackColor(object a, bool b)
	{
		((ButtonBase)a).UseVisualStyleBackColor = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindControlClick(object a, object b)
	{
		((Control)a).Click += (EventHandler)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFormattingEnabled(object a, bool b)
	{
		((ListControl)a).FormattingEnabled = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindSelectedIndexChanged(object a, object b)
	{
		((ComboBox)a).SelectedIndexChanged += (EventHandler)b;
	}

	/// <summary>
	/// Returns the ControlCollection typed as object, to be passed to AddControlToCollection as its
	/// first argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetControls(object a)
	{
		return ((Control)a).Controls;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddControlToCollection(object a, object b)
	{
		((Control.ControlCollection)a).Add((Control)b);
	}

	/// <summary>
	/// Sets TabStop on a GroupBox.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetGroupBoxTabStop(object a, bool b)
	{
		((GroupBox)a).TabStop = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAutoScaleMode(object a, AutoScaleMode b)
	{
		((ContainerControl)a).AutoScaleMode = b;
	}

	/// <summary>
	/// Does the same as GetControls and returns the same collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetChildControls(object a)
	{
		return ((Control)a).Controls;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetControlName(object a, object b)
	{
		((Control)a).Name = (string)b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BindLoadHandler(object a, object b)
	{
		((UserControl)a).Load += (EventHandler)b;
	}

	/// <summary>
	/// Ends an ISupportInitialize batch, after which the component applies the properties set
	/// during initialization.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void EndInitialization(object a)
	{
		((System.ComponentModel.ISupportInitialize)a).EndInit();
	}

	/// <summary>
	/// With false, the layout pending since suspension is not run here but deferred to
	/// ApplyControlLayout.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ResumeControlLayout(object a, bool b)
	{
		((Control)a).ResumeLayout(b);
	}

	/// <summary>
	/// Forces the layout pass that ResumeControlLayout(false) left undone.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ApplyControlLayout(object a)
	{
		((Control)a).PerformLayout();
	}

	/// <summary>
	/// Does the same as ResumeControlLayout, used for the containing control.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ResumeContainerLayout(object a, bool b)
	{
		((Control)a).ResumeLayout(b);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ApplyContainerLayout(object a)
	{
		((Control)a).PerformLayout();
	}
}
