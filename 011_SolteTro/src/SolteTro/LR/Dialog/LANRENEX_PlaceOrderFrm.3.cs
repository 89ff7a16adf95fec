/*
 * Static helpers for building this form's controls at run time. Each takes its target, and usually
 * its value or handler, as object, casts it to the WinForms type that owns the member, then sets
 * one property, adds items or attaches one handler. A target of the wrong type throws
 * InvalidCastException at the cast. Calls are meant to run between a SuspendLayout and the
 * ResumeLayout and PerformLayout helpers at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SolteTro;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// ウインドウのフォーム クラスの定義
	/// </summary>
	public partial class LANRENEX_PlaceOrderFrm : System.Windows.Forms.Form
	{
		internal static void SetMultiline(object control, bool value)
		{
			((TextBoxBase)control).Multiline = value;
		}

		internal static void SetScrollBars(object control, ScrollBars value)
		{
			((TextBox)control).ScrollBars = value;
		}

		internal static void SetDropDownStyle(object control, ComboBoxStyle value)
		{
			((ComboBox)control).DropDownStyle = value;
		}

		internal static void SetFormattingEnabled(object control, bool value)
		{
			((ListControl)control).FormattingEnabled = value;
		}

		internal static void SubscribeSelectedIndexChanged(object control, object handler)
		{
			((ComboBox)control).SelectedIndexChanged += (EventHandler)handler;
		}

		internal static void SetAnchor(object control, AnchorStyles value)
		{
			((Control)control).Anchor = value;
		}

		internal static void SetLabelBorderStyle(object control, BorderStyle value)
		{
			((Label)control).BorderStyle = value;
		}

		/// <summary>
		/// This cast is to Label, not Control, so only labels are accepted here.
		/// </summary>
		internal static void SetImeMode(object control, ImeMode value)
		{
			((Label)control).ImeMode = value;
		}

		internal static object GetToolStripItems(object toolStrip)
		{
			// Returns the live collection rather than a copy; pass it to AddToolStripItems so the
			// items land on this strip.
			return ((ToolStrip)toolStrip).Items;
		}

		/// <summary>
		/// The range must really be a ToolStripItem[]; an object[] holding ToolStripItems fails the
		/// cast even though its elements fit.
		/// </summary>
		internal static void AddToolStripItems(object items, object range)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
		}

		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		internal static void SetToolStripItemSize(object item, Size value)
		{
			((ToolStripItem)item).Size = value;
		}

		/// <summary>
		/// Spring makes the label stretch over the StatusStrip space left by the other items, so
		/// TextAlign decides where its text sits.
		/// </summary>
		internal static void SetStatusLabelSpring(object item, bool value)
		{
			((ToolStripStatusLabel)item).Spring = value;
		}

		internal static void SetToolStripItemTextAlign(object item, ContentAlignment value)
		{
			((ToolStripItem)item).TextAlign = value;
		}

		internal static void SetUseVisualStyleBackColor(object control, bool value)
		{
			((ButtonBase)control).UseVisualStyleBackColor = value;
		}

		internal static void SubscribeClick(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		/// <summary>
		/// Must be true before CancelAsync is called on this worker, otherwise BackgroundWorker
		/// throws InvalidOperationException.
		/// </summary>
		internal static void SetWorkerSupportsCancellation(object worker, bool value)
		{
			((BackgroundWorker)worker).WorkerSupportsCancellation = value;
		}

		/// <summary>
		/// DoWork runs on a thread-pool thread, so handlers attached here must not touch controls
		/// directly.
		/// </summary>
		internal static void SubscribeDoWork(object worker, object handler)
		{
			((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
		}

		internal static void SubscribeRunWorkerCompleted(object worker, object handler)
		{
			((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
		}

		internal static void SubscribeTick(object timer, object handler)
		{
			((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
		}

		/// <summary>
		/// Array covariance lets a string[] pass the object[] cast.
		/// </summary>
		internal static void AddComboBoxItems(object items, object range)
		{
			((ComboBox.ObjectCollection)items).AddRange((object[])range);
		}

		internal static void SetAutoScaleMode(object control, AutoScaleMode value)
		{
			((ContainerControl)control).AutoScaleMode = value;
		}

		internal static void SetClientSize(object form, Size value)
		{
			((Form)form).ClientSize = value;
		}

		/// <summary>
		/// Adding a control makes this collection's owner its parent, detaching it from any
		/// previous parent.
		/// </summary>
		internal static void AddControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static void SetFormBorderStyle(object form, FormBorderStyle value)
		{
			((Form)form).FormBorderStyle = value;
		}

		internal static void SetMaximizeBox(object form, bool value)
		{
			((Form)form).MaximizeBox = value;
		}

		internal static void SetControlName2(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetStartPosition(object form, FormStartPosition value)
		{
			((Form)form).StartPosition = value;
		}

		internal static void SubscribeLoad(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		/// <summary>
		/// Ends a SuspendLayout on the same control; with false no layout runs yet, so
		/// PerformLayout follows.
		/// </summary>
		internal static void ResumeLayoutCore(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Same body as ResumeLayoutCore.
		/// </summary>
		internal static void ResumeLayoutWithFlag(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformLayoutRefresh(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
