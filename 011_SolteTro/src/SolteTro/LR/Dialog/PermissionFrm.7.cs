/*
 * Part of a WinForms permissions dialog: it clips the tab control to the selected page, shows or
 * hides the status label and operator combo from the checked state of the CurrentFilter item, and
 * fills OperatorList and OperatorCombo from rows in operatorForm.operatorsDS1.Tables[0]. Rows are
 * fetched by primary key with Rows.Find, or with DataTable.Select for the filtered list.
 * FilterTextBox swaps between empty text and the value of koXiJNQsVOrX3pIsuASD(), and
 * LoadOperatorRows skips filtering while the box holds that value. The static members at the end
 * cast object arguments to framework types and forward single property sets, event subscriptions
 * or calls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace SolteTro.LR.Dialog
{
	public partial class PermissionFrm : Form
	{
		/// <summary>
		/// Sets MainTabs.Region to the selected page's bounds, which are in MainTabs coordinates,
		/// so anything outside that rectangle, such as the tab headers, is neither drawn nor
		/// clicked; an index outside 0 to 5, including -1 for no selection, leaves the Region
		/// unchanged.
		/// </summary>
		private void ApplyTabPermissions()
		{
			if (this.MainTabs.SelectedIndex == 0)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.ViewTab.Left, (float)this.ViewTab.Top, (float)this.ViewTab.Width, (float)this.ViewTab.Height));
			}
			else if (this.MainTabs.SelectedIndex == 1)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.EditTab.Left, (float)this.EditTab.Top, (float)this.EditTab.Width, (float)this.EditTab.Height));
			}
			else if (this.MainTabs.SelectedIndex == 2)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.DeleteTab.Left, (float)this.DeleteTab.Top, (float)this.DeleteTab.Width, (float)this.DeleteTab.Height));
			}
			else if (this.MainTabs.SelectedIndex == 3)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.ExportTab.Left, (float)this.ExportTab.Top, (float)this.ExportTab.Width, (float)this.ExportTab.Height));
			}
			else if (this.MainTabs.SelectedIndex == 4)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.PrintTab.Left, (float)this.PrintTab.Top, (float)this.PrintTab.Width, (float)this.PrintTab.Height));
			}
			else if (this.MainTabs.SelectedIndex == 5)
			{
				this.MainTabs.Region = new Region(new RectangleF((float)this.ReviewTab.Left, (float)this.ReviewTab.Top, (float)this.ReviewTab.Width, (float)this.ReviewTab.Height));
			}
		}
		/// <summary>
		/// The two mouse-up handlers below do the same, so the state is recomputed after both
		/// events.
		/// </summary>
		private void OnSelectionRefresh(object a, EventArgs b)
		{
			this.RefreshSelectionState();
		}
		private void RefreshSelectionState()
		{
			// Returns unless CurrentFilter is both in the list and the selected item, so checking
			// other entries never changes the visibility.
			if (!this.SelectionList.Items.Contains(this.CurrentFilter))
			{
				return;
			}
			if (this.SelectionList.SelectedItem.ToString() != this.CurrentFilter)
			{
				return;
			}
			int index = this.SelectionList.Items.IndexOf(this.CurrentFilter);
			// Both controls follow the CurrentFilter item's check box: unchecked hides them,
			// checked shows them. PopulateOperators then runs in either case.
			if (!this.SelectionList.GetItemChecked(index))
			{
				this.StatusLabel.Visible = false;
				this.OperatorCombo.Visible = false;
			}
			else
			{
				this.StatusLabel.Visible = true;
				this.OperatorCombo.Visible = true;
			}
			this.PopulateOperators();
		}
		private bool HasMatchingOperators()
		{
			bool found = false;
			// The integer mask is read as operatorkind flags; any mask with the k2 bit set returns
			// false without looking at roles.
			SetOperatorFrm.operatorkind operatorkind2 = (SetOperatorFrm.operatorkind)this.BuildOperatorMask();
			if ((operatorkind2 & SetOperatorFrm.operatorkind.k2) != 0)
			{
				return found;
			}
			ArrayList arrayList = this.GetCheckedRoles();
			if (arrayList.Count == 0)
			{
				return false;
			}
			DataRow dataRow = null;
			// Stops at the first checked role whose row has bit value 2 set in the resource-named
			// column: a value of 6 (binary 110) matches, 5 (binary 101) does not. Names with no
			// matching row are skipped.
			foreach (string text in arrayList)
			{
				dataRow = this.operatorForm.operatorsDS1.Tables[0].Rows.Find(text);
				if (dataRow != null && (Convert.ToInt64(dataRow[GetResourceString(179654)]) & 2L) != 0L)
				{
					found = true;
					break;
				}
			}
			return found;
		}
		private void OnSelectionMouseUp(object a, MouseEventArgs b)
		{
			this.RefreshSelectionState();
		}
		private void OnOperatorMouseUp(object a, MouseEventArgs b)
		{
			this.RefreshSelectionState();
		}
		private void PopulateOperators()
		{
			// Two or more checked operators clear the combo; none leaves it as it is; only exactly
			// one goes on to the row lookup.
			if (this.OperatorList.CheckedItems.Count > 1)
			{
				this.ClearOperators();
				return;
			}
			if (this.OperatorList.CheckedItems.Count != 1)
			{
				return;
			}
			DataRow dataRow = this.operatorForm.operatorsDS1.Tables[0].Rows.Find(this.OperatorList.CheckedItems[0].ToString());
			string value = dataRow[GetResourceString(179864)].ToString();
			// An empty value, or one equal to resource string 6962, counts as unusable and clears
			// the combo.
			bool flag = !string.IsNullOrEmpty(value) && value != GetResourceString(6962);
			if (!flag)
			{
				this.ClearOperators();
				return;
			}
			// The value is also cleared when nQoOwBQ8AYknXH9O5HWU(value) compares greater than
			// AGGKlvQ8ydBNjQ2CX5SH applied to GGusb9QsF7xcvYdghpce(). Only a value that passes
			// both checks becomes the combo text.
			if (nQoOwBQ8AYknXH9O5HWU(value) > AGGKlvQ8ydBNjQ2CX5SH(GGusb9QsF7xcvYdghpce()))
			{
				this.ClearOperators();
				return;
			}
			this.OperatorCombo.Text = value;
		}
		private void OnFilterTextChanged(object a, EventArgs b)
		{
			// Typing or entering the koXiJNQsVOrX3pIsuASD() value turns the box empty.
			// OnClearFilterClick does the reverse for an empty box.
			if (this.FilterTextBox.Text == koXiJNQsVOrX3pIsuASD())
			{
				this.FilterTextBox.Text = "";
			}
		}
		private void OnPlaceholderEvent(object a, EventArgs b)
		{
		}
		private void LoadOperatorRows(object a, EventArgs b)
		{
			if (this.FilterTextBox.Text == koXiJNQsVOrX3pIsuASD())
			{
				return;
			}
			// With an empty table the method returns before Items.Clear, so the list keeps its
			// previous entries.
			if (this.operatorForm.operatorsDS1.Tables[0].Rows.Count <= 0)
			{
				return;
			}
			this.OperatorList.Items.Clear();
			uOwV4nQsGoKNEKvd5LMr(this.OperatorList, true);
			DataRow[] array;
			// Empty text selects all current rows. Otherwise the filter expression is resource
			// 179708, then the text passed through ifyBKmQRawE3KXruPVSF, then resource 11612. Both
			// branches sort by the column named by resource 179736.
			if (string.IsNullOrEmpty(this.FilterTextBox.Text))
			{
				array = this.operatorForm.operatorsDS1.Tables[0].Select("", GetResourceString(179736), DataViewRowState.CurrentRows);
			}
			else
			{
				array = this.operatorForm.operatorsDS1.Tables[0].Select(GetResourceString(179708) + ifyBKmQRawE3KXruPVSF(this.FilterTextBox.Text) + GetResourceString(11612), GetResourceString(179736));
			}
			// Rows are added in the sorted order from Select, one item per row holding the value
			// of the column named by resource 29158.
			for (int num = 0; num < array.Length; num++)
			{
				DataRow dataRow = array[num];
				this.OperatorList.Items.Add(dataRow[GetResourceString(29158)]);
			}
		}
		private void OnClearFilterClick(object a, EventArgs b)
		{
			if (this.FilterTextBox.Text == "")
			{
				this.FilterTextBox.Text = koXiJNQsVOrX3pIsuASD();
			}
		}
		/// <summary>
		/// Each wrapper casts its object arguments to the stated framework type before forwarding,
		/// so an argument of another type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a) => ((System.IDisposable)a).Dispose();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object a, bool b) => ((PermissionFrm)a).Dispose(b);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token) { return MetadataHandles.MetadataResolver.GetTypeHandle(token); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return System.Type.GetTypeFromHandle(a); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object a) => ((System.Windows.Forms.Control)a).SuspendLayout();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOf(object a) => ((System.Windows.Forms.Control)a).SuspendLayout();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerCancellable(object a, bool b) => ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDoWorkHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddWorkerCompletedHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;
		/// <summary>
		/// Looks up an entry by integer key through ResourceHost.ResourceLookup and casts it to
		/// string. Column names and filter fragments above all come from here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetResourceString(int a) { return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(a); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyComponentResources(object a, object b, object c) => ((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)c);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLayoutControls(object a) => ((System.Windows.Forms.TableLayoutPanel)a).Controls;
		/// <summary>
		/// Places the control at column c and row d of the TableLayoutPanel's control collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlToLayout(object a, object b, int c, int d) => ((System.Windows.Forms.TableLayoutControlCollection)a).Add((System.Windows.Forms.Control)b, c, d);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object a, object b) => ((System.Windows.Forms.Control)a).Name = (string)b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhiteColor() { return Color.White; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object a, Color b) => ((System.Windows.Forms.Control)a).BackColor = b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildControls(object a) => ((System.Windows.Forms.Control)a).Controls;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object a, object b) => ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabStop(object a, bool b) => ((System.Windows.Forms.GroupBox)a).TabStop = b;
		/// <summary>
		/// Setting SelectedIndex to a different value raises SelectedIndexChanged, so any handler
		/// attached with AddSelectedIndexChangedHandler also runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedTabIndex(object a, int b) => ((System.Windows.Forms.TabControl)a).SelectedIndex = b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabSizeMode(object a, System.Windows.Forms.TabSizeMode b) => ((System.Windows.Forms.TabControl)a).SizeMode = b;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChangedHandler(object a, object b) => ((System.Windows.Forms.TabControl)a).SelectedIndexChanged += (System.EventHandler)b;
	}
}
