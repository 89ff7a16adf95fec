/*
 * Manages a permission dialog's UI state. It clips a tabbed control to the page for its selected
 * index. When one tracked list item is selected, its checked state decides whether two controls
 * are shown, and the operator checked in a second list can fill one of those controls with its
 * stored condition. A predicate tests the operator kind and the operator rows for the collected
 * keys. Both mouse-up handlers and the event-signature overload route into the same state update.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class frmPermission : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets the Region to the bounds of the page control matching SelectedIndex 0 to 5. Any
		/// other index leaves the existing Region in place.
		/// </summary>
		private void displayTab()
		{
			switch (this.wHqMUjYI8Z1.SelectedIndex)
			{
			case 0:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.VCIMUkhuw1s.Left, (float)this.VCIMUkhuw1s.Top, (float)this.VCIMUkhuw1s.Width, (float)this.VCIMUkhuw1s.Height));
				return;
			case 1:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.pELMU0K7u6J.Left, (float)this.pELMU0K7u6J.Top, (float)this.pELMU0K7u6J.Width, (float)this.pELMU0K7u6J.Height));
				return;
			case 2:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.etoMUmwhpFd.Left, (float)this.etoMUmwhpFd.Top, (float)this.etoMUmwhpFd.Width, (float)this.etoMUmwhpFd.Height));
				return;
			case 3:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.oU1MUdkra40.Left, (float)this.oU1MUdkra40.Top, (float)this.oU1MUdkra40.Width, (float)this.oU1MUdkra40.Height));
				return;
			case 4:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.DkqMUUL9Uy0.Left, (float)this.DkqMUUL9Uy0.Top, (float)this.DkqMUUL9Uy0.Width, (float)this.DkqMUUL9Uy0.Height));
				return;
			case 5:
				this.wHqMUjYI8Z1.Region = new System.Drawing.Region(new System.Drawing.RectangleF((float)this.HLiMUrIJE8b.Left, (float)this.HLiMUrIJE8b.Top, (float)this.HLiMUrIJE8b.Width, (float)this.HLiMUrIJE8b.Height));
				return;
			default:
				return;
			}
		}

		private void chklbxActiveControls(object sender, System.EventArgs e)
		{
			this.chklbxActiveControls();
		}

		private void chklbxActiveControls()
		{
			bool flag = false;
			int index = 0;
			// Returns without changing anything unless the tracked item is both in the list and
			// the selected item, so clicks on other items are ignored.
			flag = !this.a5PMUbeoKsq.Items.Contains(this.EGBMU68LSig);
			if (flag)
			{
				return;
			}
			flag = this.a5PMUbeoKsq.SelectedItem.ToString() != this.EGBMU68LSig;
			if (flag)
			{
				return;
			}
			index = this.a5PMUbeoKsq.Items.IndexOf(this.EGBMU68LSig);
			// The two controls' visibility follows the checked state of the tracked item, and then
			// the text is refreshed from the checked operator.
			flag = !this.a5PMUbeoKsq.GetItemChecked(index);
			if (flag)
			{
				this.GXiMKTX9LmY.Visible = false;
				this.XRQMKKbEqAj.Visible = false;
			}
			else
			{
				this.GXiMKTX9LmY.Visible = true;
				this.XRQMKKbEqAj.Visible = true;
			}
			this.setCombobox();
		}

		private bool isNCondition()
		{
			bool result = false;
			SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)this.getOperatorKind();
			// When the kind has the k2 flag, the result is false without looking at any keys.
			if ((operatorkind & SetOperatorFrm.operatorkind.k2) != 0)
			{
				return result;
			}
			ArrayList allKeys = this.getAllKeys();
			if (allKeys.Count == 0)
			{
				return false;
			}
			IEnumerator enumerator = allKeys.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string text = (string)enumerator.Current;
					DataRow dataRow = null;
					dataRow = this.xQqMdzqucUd.operatorsDS1.Items.FindBycode(text);
					if (dataRow != null)
					{
						// Bit value 2 of itemkind decides the result: itemkind 6 gives 6 & 2 = 2,
						// so true, while itemkind 5 gives 0. Keys with no matching row are
						// skipped.
						if ((System.Convert.ToInt64(dataRow["itemkind"]) & 2L) != 0L)
						{
							result = true;
							break;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return result;
		}

		private void js_chklst_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.chklbxActiveControls();
		}

		private void j1200201_chklst_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.chklbxActiveControls();
		}

		private void setCombobox()
		{
			// Two or more checked operators reset the operator, and none leaves everything as it
			// is.
			if (this.ydvMUhJl1kZ.CheckedItems.Count > 1)
			{
				this.resetOperator();
				return;
			}
			if (this.ydvMUhJl1kZ.CheckedItems.Count != 1)
			{
				return;
			}
			DataRow dataRow = this.xQqMdzqucUd.operatorsDS1.Items.FindBycode(this.ydvMUhJl1kZ.CheckedItems[0].ToString());

			string condition = dataRow["condition"].ToString();
			// An empty condition or "==" resets instead of being copied.
			bool flag = string.IsNullOrEmpty(condition) || condition == "==";
			if (flag)
			{
				this.resetOperator();
				return;
			}
			// The condition is read as a number, and one above the current year resets. For
			// example, "5" passes and becomes the text.
			flag = System.Convert.ToInt32(condition) > System.DateTime.Now.Year;
			if (flag)
			{
				this.resetOperator();
				return;
			}
			this.XRQMKKbEqAj.Text = condition;
		}

		protected override void Dispose(bool disposing)
		{
			// SgPMUgiVMiN is disposed only on explicit disposal, before the base form releases its
			// own resources.
			if (disposing && this.SgPMUgiVMiN != null)
			{
				this.SgPMUgiVMiN.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
