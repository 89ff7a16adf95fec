/*
 * Builds the ChangeCname dialog and supplies static helpers that take untyped object arguments,
 * cast them to Control, string, string[], char[] or Settings, and do one property read, write or
 * library call. Because the casting helpers cast before acting, a value of the wrong type throws
 * InvalidCastException and a null control throws NullReferenceException. The helpers keep no state
 * of their own; they reach only the objects passed in, Settings.Default and the current thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
	public partial class ChangeCname : Form
	{
		/// <summary>
		/// Builds the controls and takes texts, sizes and positions from the localized resources,
		/// so layout changes belong in the resource files. Enter presses btnOK and Escape
		/// presses btnCancel, which closes the dialog with DialogResult.Cancel. Layout stays
		/// suspended until every control is added, so it runs once at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChangeCname));
			this.lblName = new Label();
			this.textBox1 = new TextBox();
			this.btnOK = new Button();
			this.label_Classify = new Label();
			this.btnCancel = new Button();
			this.textBox2 = new TextBox();
			this.label3 = new Label();
			this.linkLabel_ManageContacts = new LinkLabel();
			this.CData = new BackgroundWorker();
			this.label_ClassifyTitle = new Label();
			this.textBox_WebName = new TextBox();
			this.textBox_HistoryFrom = new TextBox();
			this.label_Demo = new Label();
			base.SuspendLayout();
			this.lblName.AccessibleDescription = null;
			this.lblName.AccessibleName = null;
			componentResourceManager.ApplyResources(this.lblName, "lblName");
			this.lblName.Font = null;
			this.lblName.Name = "lblName";
			this.textBox1.AccessibleDescription = null;
			this.textBox1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.BackgroundImage = null;
			this.textBox1.Font = null;
			this.textBox1.Name = "textBox1";
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			componentResourceManager.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackgroundImage = null;
			this.btnOK.Font = null;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += this.ok_btn_Click;
			this.label_Classify.AccessibleDescription = null;
			this.label_Classify.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label_Classify, "label_Classify");
			this.label_Classify.BorderStyle = BorderStyle.Fixed3D;
			this.label_Classify.Font = null;
			this.label_Classify.Name = "label_Classify";
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += this.btnClose_Click;
			this.textBox2.AcceptsReturn = true;
			this.textBox2.AccessibleDescription = null;
			this.textBox2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.BackgroundImage = null;
			this.textBox2.Font = null;
			this.textBox2.Name = "textBox2";
			this.textBox2.KeyDown += new KeyEventHandler(this.caller_KeyDown);
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			this.linkLabel_ManageContacts.AccessibleDescription = null;
			this.linkLabel_ManageContacts.AccessibleName = null;
			componentResourceManager.ApplyResources(this.linkLabel_ManageContacts, "linkLabel_ManageContacts");
			this.linkLabel_ManageContacts.Font = null;
			this.linkLabel_ManageContacts.Name = "linkLabel_ManageContacts";
			this.linkLabel_ManageContacts.TabStop = true;
			this.linkLabel_ManageContacts.LinkClicked += this.linkLabel_ManageContacts_LinkClicked;
			this.CData.DoWork += this.bgWorker_DoWork;
			this.CData.RunWorkerCompleted += this.worker2_RunWorkerCompleted;
			this.label_ClassifyTitle.AccessibleDescription = null;
			this.label_ClassifyTitle.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label_ClassifyTitle, "label_ClassifyTitle");
			this.label_ClassifyTitle.Font = null;
			this.label_ClassifyTitle.Name = "label_ClassifyTitle";
			this.textBox_WebName.AccessibleDescription = null;
			this.textBox_WebName.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox_WebName, "textBox_WebName");
			this.textBox_WebName.BackgroundImage = null;
			this.textBox_WebName.Font = null;
			this.textBox_WebName.Name = "textBox_WebName";
			this.textBox_HistoryFrom.AccessibleDescription = null;
			this.textBox_HistoryFrom.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox_HistoryFrom, "textBox_HistoryFrom");
			this.textBox_HistoryFrom.BackgroundImage = null;
			this.textBox_HistoryFrom.Font = null;
			this.textBox_HistoryFrom.Name = "textBox_HistoryFrom";
			this.label_Demo.AccessibleDescription = null;
			this.label_Demo.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label_Demo, "label_Demo");
			this.label_Demo.Font = null;
			this.label_Demo.Name = "label_Demo";
			base.AcceptButton = this.btnOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			base.CancelButton = this.btnCancel;
			base.Controls.Add(this.textBox_HistoryFrom);
			base.Controls.Add(this.label_Demo);
			base.Controls.Add(this.textBox_WebName);
			base.Controls.Add(this.label_ClassifyTitle);
			base.Controls.Add(this.linkLabel_ManageContacts);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.label_Classify);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.lblName);
			this.Font = null;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = null;
			base.MaximizeBox = false;
			this.Name = "ChangeCname";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += this.ChangeCname_Load;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			// Trim removes leading and trailing white space, so "  Bob \n" becomes "Bob"; a null
			// text passes the cast and then throws NullReferenceException.
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		/// <summary>
		/// The cast to string lets null through, and assigning Text raises the control's
		/// TextChanged event when the value differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyText(object text)
		{
			// Returns true for null as well as for an empty string, so callers can test a missing
			// value without a separate null check.
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings()
		{
			return Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object settings)
		{
			// Reads the websiteid setting from whatever Settings instance is passed in, such as
			// the one returned by GetDefaultSettings.
			return ((Settings)settings).websiteid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareText(object first, object second)
		{
			// Culture-sensitive comparison under the current culture, returning a negative, zero
			// or positive number; null sorts before any string, so comparing null with "a" gives a
			// negative result.
			return string.Compare((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int id)
		{
			return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatText(object parts)
		{
			// Null elements of the array count as empty strings, so {"a", null, "b"} gives "ab"; a
			// null array throws ArgumentNullException.
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			// Adjacent separators yield empty entries, so "a,,b" split on ',' gives "a", "", "b";
			// a null or empty separator array splits on white space instead.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunUpdate()
		{
			lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPreferredFont()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStyleEnabled(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4 style)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.hyKEjVWYPkH(style);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyStyle(object target)
		{
			hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.N6wEj1JGQ6M(target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlWidth(object control, int width)
		{
			((Control)control).Width = width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlLeft(object control)
		{
			return ((Control)control).Left;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLeft(object control, int left)
		{
			((Control)control).Left = left;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object control)
		{
			return ((Control)control).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object control, int top)
		{
			((Control)control).Top = top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlHeight(object control)
		{
			return ((Control)control).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlHeight(object control, int height)
		{
			((Control)control).Height = height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			// Returns the thread that calls this helper, not a thread tied to the dialog.
			return System.Threading.Thread.CurrentThread;
		}
	}
}
