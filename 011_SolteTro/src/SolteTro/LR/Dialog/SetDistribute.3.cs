/*
 * Keeps a form's editing controls in step with one row of the YtdEqaNk9C6 table, the row whose key
 * equals the item picked in GlkE6zJeR55. On a new selection, the row's limit, names, passwords,
 * admin value and rights are copied into the controls. The flags zt2EqiiOpyI, rpWEqvxwk5C and
 * CwREqfIvYjH decide which groups are filled and which check boxes are enabled. The TextChanged
 * handlers work the other way, writing each box's text straight back into that same row, so edits
 * land in the table without a separate save step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetDistribute : Form
	{
		private void lstConName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no selection, or no row matching the selected text, jKyE6eGWH5a is called and
			// nothing is copied into the controls.
			if (GlkE6zJeR55.SelectedIndex < 0)
			{
				jKyE6eGWH5a();
				return;
			}
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			// Rows.Find searches by the table's primary key, so the selected item's text must
			// equal a key value exactly.
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
			{
				jKyE6eGWH5a();
				return;
			}
			KayEqeBKAWM.Text = LiveXMLService.OperatorCaption + selected;
			s83EqJqamHq.Text = rowToChange[LiveXMLService.cConLimit].ToString();
			// A rep-admin value of zero or less ticks this box, and a ticked box forces all five
			// rights boxes to be disabled below.
			ujtEqt6Xcal.Checked = (Convert.ToInt32(rowToChange[LiveXMLService.cConRepAdmin]) <= 0);
			if (zt2EqiiOpyI)
			{
				h3KEqdErYxw.Text = hNCEqYwwqa1.Text = KayEqeBKAWM.Text;
				N1wEqylr2rP.Enabled = RKqEqx6bhAp.Enabled = GI5EqP0aew3.Enabled = true;
				VgtE6p5yWXw.Text = rowToChange[LiveXMLService.cconPassword].ToString();
				zjpE6rwi4k7.Text = rowToChange[LiveXMLService.cconName].ToString();
				QeGEqmwJMdv.Text = rowToChange[LiveXMLService.cconNewName].ToString();
				SlCEqKQ3QNH.Text = rowToChange[LiveXMLService.cconNewPassword].ToString();
				// Each of these two boxes is ticked only when both of its two fields are empty; a
				// single filled field leaves it unticked.
				KVEEqVcVHpy.Checked = string.IsNullOrEmpty(rowToChange[LiveXMLService.cconPassword].ToString()) && string.IsNullOrEmpty(rowToChange[LiveXMLService.cconNewName].ToString());
				OkAEqQysvO4.Checked = string.IsNullOrEmpty(rowToChange[LiveXMLService.cconName].ToString()) && string.IsNullOrEmpty(rowToChange[LiveXMLService.cconNewPassword].ToString());
			}
			// The rights boxes are disabled when neither zt2EqiiOpyI nor rpWEqvxwk5C is set, or
			// when the rep-admin box is ticked.
			if ((!zt2EqiiOpyI && !rpWEqvxwk5C) || ujtEqt6Xcal.Checked)
			{
				tMWEqwUhViZ.Enabled = oRUEqOQWw2g.Enabled = Ta9EqWq0kPn.Enabled = EpTEqRKqUQm.Enabled = gLNEqlotKgs.Enabled = false;
			}
			else
			{
				tMWEqwUhViZ.Enabled = oRUEqOQWw2g.Enabled = Ta9EqWq0kPn.Enabled = zt2EqiiOpyI;
				EpTEqRKqUQm.Enabled = rpWEqvxwk5C;
				if (!string.IsNullOrEmpty(rowToChange[LiveXMLService.cConRights].ToString()))
				{
					string rights = rowToChange[LiveXMLService.cConRights].ToString();
					tMWEqwUhViZ.Checked = (rights.IndexOf(LiveXMLService.cRightA) > -1);
					oRUEqOQWw2g.Checked = (rights.IndexOf(LiveXMLService.cRightB) > -1);
					Ta9EqWq0kPn.Checked = (rights.IndexOf(LiveXMLService.cRightC) > -1);
					// The rights are matched by substring search, and this box needs both the A
					// and B markers; a rights string holding only A leaves it unticked.
					EpTEqRKqUQm.Checked = rights.IndexOf(LiveXMLService.cRightA) > -1 && rights.IndexOf(LiveXMLService.cRightB) > -1;
					gLNEqlotKgs.Checked = (rights.IndexOf(LiveXMLService.cRightC) > -1);
				}
				else
				{
					// An empty rights value ticks all five boxes.
					tMWEqwUhViZ.Checked = oRUEqOQWw2g.Checked = Ta9EqWq0kPn.Checked = EpTEqRKqUQm.Checked = gLNEqlotKgs.Checked = true;
				}
			}
			// The admin group is filled only when CwREqfIvYjH is set.
			if (!CwREqfIvYjH)
				return;
			AXtEqLPDhLQ.Text = KayEqeBKAWM.Text;
			SvKEqFUqwZd.Enabled = true;
			vLCEqbl1LBd.Text = string.IsNullOrEmpty(rowToChange[LiveXMLService.cConAdmin].ToString()) ? "" : rowToChange[LiveXMLService.cConAdmin].ToString();
		}
		private void txtCName_Validating(object sender, CancelEventArgs e)
		{
			// For example, "  " trims to empty and becomes cDefaultLimit, while "12a" fails
			// TryParse, so the event is cancelled and focus stays in the box.
			s83EqJqamHq.Text = s83EqJqamHq.Text.Trim();
			if (string.IsNullOrEmpty(s83EqJqamHq.Text))
				s83EqJqamHq.Text = LiveXMLService.cDefaultLimit;
			int value;
			if (!int.TryParse(s83EqJqamHq.Text, out value))
				e.Cancel = true;
		}
		private void txtCName_TextChanged(object sender, EventArgs e)
		{
			// Writes are dropped when nothing is selected or the selected key has no row, using
			// the same lookup as the selection handler.
			if (GlkE6zJeR55.SelectedItem == null)
				return;
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
				return;
			rowToChange[LiveXMLService.cConLimit] = s83EqJqamHq.Text;
		}
		private void txtConPass_TextChanged(object sender, EventArgs e)
		{
			if (GlkE6zJeR55.SelectedItem == null)
				return;
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
				return;
			rowToChange[LiveXMLService.cconPassword] = VgtE6p5yWXw.Text;
		}
		private void txtNewName_TextChanged(object sender, EventArgs e)
		{
			if (GlkE6zJeR55.SelectedItem == null)
				return;
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
				return;
			rowToChange[LiveXMLService.cconNewName] = QeGEqmwJMdv.Text;
		}
		private void txtConName_TextChanged(object sender, EventArgs e)
		{
			if (GlkE6zJeR55.SelectedItem == null)
				return;
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
				return;
			rowToChange[LiveXMLService.cconName] = zjpE6rwi4k7.Text;
		}
		private void txtNewPass_TextChanged(object sender, EventArgs e)
		{
			if (GlkE6zJeR55.SelectedItem == null)
				return;
			string selected = GlkE6zJeR55.SelectedItem.ToString();
			DataRow rowToChange = YtdEqaNk9C6.Rows.Find(selected);
			if (rowToChange == null)
				return;
			rowToChange[LiveXMLService.cconNewPassword] = SlCEqKQ3QNH.Text;
		}
	}
}
