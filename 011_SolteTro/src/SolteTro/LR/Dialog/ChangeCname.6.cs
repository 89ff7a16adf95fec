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
		/// so layout changes belong in the resource files. Enter presses ctXSsEmOXbc and Escape
		/// presses VrZSsc85bV2, which closes the dialog with DialogResult.Cancel. Layout stays
		/// suspended until every control is added, so it runs once at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChangeCname));
			this.R4BSsS6iLod = new Label();
			this.textBox1 = new TextBox();
			this.ctXSsEmOXbc = new Button();
			this.Ca8SsMY1JJ9 = new Label();
			this.VrZSsc85bV2 = new Button();
			this.textBox2 = new TextBox();
			this.qLHSs8dMeWc = new Label();
			this.linkLabel_ManageContacts = new LinkLabel();
			this.R7fSsgI3Bhn = new BackgroundWorker();
			this.w7ASsNJRj2O = new Label();
			this.Sv7Ss74qTKi = new TextBox();
			this.XLiSsZUxHyW = new TextBox();
			this.cd7Ssx8qRKH = new Label();
			base.SuspendLayout();
			this.R4BSsS6iLod.AccessibleDescription = null;
			this.R4BSsS6iLod.AccessibleName = null;
			componentResourceManager.ApplyResources(this.R4BSsS6iLod, "R4BSsS6iLod");
			this.R4BSsS6iLod.Font = null;
			this.R4BSsS6iLod.Name = "R4BSsS6iLod";
			this.textBox1.AccessibleDescription = null;
			this.textBox1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.BackgroundImage = null;
			this.textBox1.Font = null;
			this.textBox1.Name = "textBox1";
			this.ctXSsEmOXbc.AccessibleDescription = null;
			this.ctXSsEmOXbc.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ctXSsEmOXbc, "ctXSsEmOXbc");
			this.ctXSsEmOXbc.BackgroundImage = null;
			this.ctXSsEmOXbc.Font = null;
			this.ctXSsEmOXbc.Name = "ctXSsEmOXbc";
			this.ctXSsEmOXbc.UseVisualStyleBackColor = true;
			this.ctXSsEmOXbc.Click += this.Iq0SLiu0Jtx;
			this.Ca8SsMY1JJ9.AccessibleDescription = null;
			this.Ca8SsMY1JJ9.AccessibleName = null;
			componentResourceManager.ApplyResources(this.Ca8SsMY1JJ9, "Ca8SsMY1JJ9");
			this.Ca8SsMY1JJ9.BorderStyle = BorderStyle.Fixed3D;
			this.Ca8SsMY1JJ9.Font = null;
			this.Ca8SsMY1JJ9.Name = "Ca8SsMY1JJ9";
			this.VrZSsc85bV2.AccessibleDescription = null;
			this.VrZSsc85bV2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.VrZSsc85bV2, "VrZSsc85bV2");
			this.VrZSsc85bV2.BackgroundImage = null;
			this.VrZSsc85bV2.DialogResult = DialogResult.Cancel;
			this.VrZSsc85bV2.Font = null;
			this.VrZSsc85bV2.Name = "VrZSsc85bV2";
			this.VrZSsc85bV2.UseVisualStyleBackColor = true;
			this.VrZSsc85bV2.Click += this.nGoSLoG54td;
			TNOFA2OpkcQRn0VSpG6e(this.textBox2, true);
			this.textBox2.AccessibleDescription = null;
			this.textBox2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.BackgroundImage = null;
			this.textBox2.Font = null;
			this.textBox2.Name = "textBox2";
			KwRIsJOpgt5wU6HaL7hm(this.textBox2, new KeyEventHandler(this.rgoSLfly8xR));
			this.qLHSs8dMeWc.AccessibleDescription = null;
			this.qLHSs8dMeWc.AccessibleName = null;
			componentResourceManager.ApplyResources(this.qLHSs8dMeWc, "qLHSs8dMeWc");
			this.qLHSs8dMeWc.Font = null;
			this.qLHSs8dMeWc.Name = "qLHSs8dMeWc";
			this.linkLabel_ManageContacts.AccessibleDescription = null;
			this.linkLabel_ManageContacts.AccessibleName = null;
			componentResourceManager.ApplyResources(this.linkLabel_ManageContacts, "linkLabel_ManageContacts");
			this.linkLabel_ManageContacts.Font = null;
			this.linkLabel_ManageContacts.Name = "linkLabel_ManageContacts";
			this.linkLabel_ManageContacts.TabStop = true;
			this.linkLabel_ManageContacts.LinkClicked += this.ViWSLv6hOeB;
			this.R7fSsgI3Bhn.DoWork += this.JcXSLR7njlU;
			this.R7fSsgI3Bhn.RunWorkerCompleted += this.fb3SL3WT7tK;
			this.w7ASsNJRj2O.AccessibleDescription = null;
			this.w7ASsNJRj2O.AccessibleName = null;
			componentResourceManager.ApplyResources(this.w7ASsNJRj2O, "w7ASsNJRj2O");
			this.w7ASsNJRj2O.Font = null;
			this.w7ASsNJRj2O.Name = "w7ASsNJRj2O";
			this.Sv7Ss74qTKi.AccessibleDescription = null;
			this.Sv7Ss74qTKi.AccessibleName = null;
			componentResourceManager.ApplyResources(this.Sv7Ss74qTKi, "Sv7Ss74qTKi");
			this.Sv7Ss74qTKi.BackgroundImage = null;
			this.Sv7Ss74qTKi.Font = null;
			this.Sv7Ss74qTKi.Name = "Sv7Ss74qTKi";
			this.XLiSsZUxHyW.AccessibleDescription = null;
			this.XLiSsZUxHyW.AccessibleName = null;
			componentResourceManager.ApplyResources(this.XLiSsZUxHyW, "XLiSsZUxHyW");
			this.XLiSsZUxHyW.BackgroundImage = null;
			this.XLiSsZUxHyW.Font = null;
			this.XLiSsZUxHyW.Name = "XLiSsZUxHyW";
			this.cd7Ssx8qRKH.AccessibleDescription = null;
			this.cd7Ssx8qRKH.AccessibleName = null;
			componentResourceManager.ApplyResources(this.cd7Ssx8qRKH, "cd7Ssx8qRKH");
			this.cd7Ssx8qRKH.Font = null;
			this.cd7Ssx8qRKH.Name = "cd7Ssx8qRKH";
			base.AcceptButton = this.ctXSsEmOXbc;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			base.CancelButton = this.VrZSsc85bV2;
			base.Controls.Add(this.XLiSsZUxHyW);
			base.Controls.Add(this.cd7Ssx8qRKH);
			base.Controls.Add(this.Sv7Ss74qTKi);
			base.Controls.Add(this.w7ASsNJRj2O);
			base.Controls.Add(this.linkLabel_ManageContacts);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.qLHSs8dMeWc);
			base.Controls.Add(this.VrZSsc85bV2);
			base.Controls.Add(this.Ca8SsMY1JJ9);
			base.Controls.Add(this.ctXSsEmOXbc);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.R4BSsS6iLod);
			this.Font = null;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = null;
			base.MaximizeBox = false;
			this.Name = "ChangeCname";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += this.K8VSLrCEhBY;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			// Throws InvalidCastException unless the argument is a Control; every wrapper in this
			// class casts its object arguments the same way.
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			// Throws NullReferenceException on null text, so callers pass a control's Text rather
			// than a raw value.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyText(object text)
		{
			// Treats null and "" alike, so an unset value and a cleared field both count as empty.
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
			return ((Settings)settings).websiteid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareText(object first, object second)
		{
			// Uses a culture-sensitive comparison; 0 means equal, and null sorts before any
			// string.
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
			// Joins the parts with no separator, so { "a", "b" } gives "ab".
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			// Empty entries are kept, so "a;;b" split on ';' gives three parts with an empty one
			// in the middle.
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
			// Returns the calling thread, which tells the UI thread apart from the
			// BackgroundWorker thread.
			return System.Threading.Thread.CurrentThread;
		}
	}
}
