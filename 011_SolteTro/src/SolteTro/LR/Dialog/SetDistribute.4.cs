/*
 * Event handlers that copy this dialog's control state into the data row of the entry selected in
 * GlkE6zJeR55, which is found through YtdEqaNk9C6.Operators.FindByfiled. Each handler reads the
 * selected value, looks up its row, and writes the matching Mapx.field column, or clears it. Form
 * flags such as zt2EqiiOpyI, rpWEqvxwk5C and CwREqfIvYjH decide which controls are enabled and
 * which columns are written. Two handlers reorder the list and then renumber the rows' field[21]
 * values, and two more check or uncheck every item in CnvEqhrW2SS.
 */
using C1.Win.C1FlexGrid;
using MelteLin.Data.Access;
using MelteLin.Data.DAL;
using sntOCS;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Management;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistribute : Form
    {
        //------------------------------------------------------------------
        // Methods
        //------------------------------------------------------------------

        private void AohE6tQFZ8l(object a, EventArgs b)
        {
            if (GlkE6zJeR55.SelectedValue == null)
                return;

            string c = GlkE6zJeR55.SelectedValue.ToString();
            DataRow d = YtdEqaNk9C6.Operators.FindByfiled(c);
            // When no row matches, every dependent checkbox is disabled so none can be edited
            // against a missing row.
            if (d == null)
            {
                gLNEqlotKgs.Enabled = false;
                EpTEqRKqUQm.Enabled = false;
                oRUEqOQWw2g.Enabled = false;
                Ta9EqWq0kPn.Enabled = false;
                tMWEqwUhViZ.Enabled = false;
                return;
            }

            // Checked stores 0 and unchecked stores 1; the move handlers later treat any positive
            // field[21] as fixed and renumber the rest.
            d[Mapx.field[21]] = ujtEqt6Xcal.Checked ? 0 : 1;

            bool enabled = zt2EqiiOpyI && !ujtEqt6Xcal.Checked;
            oRUEqOQWw2g.Enabled = enabled;
            Ta9EqWq0kPn.Enabled = enabled;
            tMWEqwUhViZ.Enabled = enabled;

            enabled = rpWEqvxwk5C && !ujtEqt6Xcal.Checked;
            gLNEqlotKgs.Enabled = enabled;
            EpTEqRKqUQm.Enabled = enabled;

            // Neither flag set means no checkbox group applies, so field[15] is left untouched.
            if (!zt2EqiiOpyI && !rpWEqvxwk5C)
                return;

            if (ujtEqt6Xcal.Checked)
            {
                d[Mapx.field[15]] = "";
                return;
            }

            // Each checkbox state comes from a substring test on field[15], so the characters can
            // appear in any order. EpTEqRKqUQm is checked only when both the first and second
            // characters are present.
            if (!string.IsNullOrEmpty(d[Mapx.field[15]].ToString()))
            {
                string e = d[Mapx.field[15]].ToString();
                tMWEqwUhViZ.Checked = (e.IndexOf("住") > -1);
                oRUEqOQWw2g.Checked = (e.IndexOf("岗") > -1);
                Ta9EqWq0kPn.Checked = (e.IndexOf("孕") > -1);
                EpTEqRKqUQm.Checked = (e.IndexOf("住") > -1 && e.IndexOf("岗") > -1);
                gLNEqlotKgs.Checked = (e.IndexOf("孕") > -1);
            }
            else
            {
                // An empty field[15] falls back to checking the group whenever zt2EqiiOpyI is set.
                Ta9EqWq0kPn.Checked = zt2EqiiOpyI;
                oRUEqOQWw2g.Checked = zt2EqiiOpyI;
                tMWEqwUhViZ.Checked = zt2EqiiOpyI;
                gLNEqlotKgs.Enabled = rpWEqvxwk5C;
                EpTEqRKqUQm.Enabled = rpWEqvxwk5C;
            }
        }

        private void Nw5E6VLDHvk(object a, EventArgs b)
        {
            if (GlkE6zJeR55.SelectedValue == null)
                return;

            // Enabling runs before the row lookup, so the text boxes follow the checkbox even when
            // no row is found.
            bool enabled = !OkAEqQysvO4.Checked;
            SlCEqKQ3QNH.Enabled = enabled;
            zjpE6rwi4k7.Enabled = enabled;

            string c = GlkE6zJeR55.SelectedValue.ToString();
            DataRow d = YtdEqaNk9C6.Operators.FindByfiled(c);
            if (d == null)
                return;

            if (!OkAEqQysvO4.Checked)
            {
                d[Mapx.field[17]] = zjpE6rwi4k7.Text;
                d[Mapx.field[16]] = SlCEqKQ3QNH.Text;
            }
            else
            {
                // Checked clears both columns instead of storing the text.
                d[Mapx.field[17]] = null;
                d[Mapx.field[16]] = null;
            }
        }

        private void qkEE6QH4qfd(object a, EventArgs b)
        {
            if (GlkE6zJeR55.SelectedValue == null)
                return;

            // Mirrors the previous handler, with fields 19 and 18 in place of 17 and 16.
            bool enabled = !KVEEqVcVHpy.Checked;
            QeGEqmwJMdv.Enabled = enabled;
            VgtE6p5yWXw.Enabled = enabled;

            string c = GlkE6zJeR55.SelectedValue.ToString();
            DataRow d = YtdEqaNk9C6.Operators.FindByfiled(c);
            if (d == null)
                return;

            if (!KVEEqVcVHpy.Checked)
            {
                d[Mapx.field[19]] = VgtE6p5yWXw.Text;
                d[Mapx.field[18]] = QeGEqmwJMdv.Text;
            }
            else
            {
                d[Mapx.field[19]] = null;
                d[Mapx.field[18]] = null;
            }
        }

        private void tgsE61Y1FPk(object a, EventArgs b)
        {
            if (GlkE6zJeR55.SelectedValue == null)
                return;

            string c = GlkE6zJeR55.SelectedValue.ToString();
            DataRow d = YtdEqaNk9C6.Operators.FindByfiled(c);
            // field[22] is written only while CwREqfIvYjH is set.
            if (d == null || !CwREqfIvYjH)
                return;

            d[Mapx.field[22]] = vLCEqbl1LBd.Text;
        }

        /// <summary>
        /// Validating handler: empty or zero input is replaced with "3", so "  0 " becomes "3" and
        /// " 7 " becomes "7".
        /// </summary>
        private void qiNE6uwSRtJ(object a, CancelEventArgs b)
        {
            vLCEqbl1LBd.Text = vLCEqbl1LBd.Text.Trim();

            bool d;
            if (string.IsNullOrEmpty(vLCEqbl1LBd.Text))
                d = false;
            else
                d = Convert.ToInt32(vLCEqbl1LBd.Text.Trim()) != 0;

            if (!d)
                vLCEqbl1LBd.Text = "3";

            int c;
            // A non-integer value cancels validation, which keeps focus on the box.
            if (!int.TryParse(vLCEqbl1LBd.Text, out c))
                b.Cancel = true;
        }

        private void WksE65IgFex(object a, EventArgs b)
        {
            int c = GlkE6zJeR55.SelectedIndex;
            // An index of 0 (already first) or -1 (no selection) leaves the order unchanged.
            if (c <= 0)
                return;

            object d = GlkE6zJeR55.Items[c];
            object e = GlkE6zJeR55.Items[c - 1];
            GlkE6zJeR55.Items[c - 1] = d;
            GlkE6zJeR55.Items[c] = e;
            GlkE6zJeR55.SelectedIndex = c - 1;

            // Rows whose field[21] is positive keep their value. The rest get -1, -2, … in list
            // order, so field[21] values of 0, 1 and 0 on items A, B and C become A=-1, B=1 and
            // C=-2.
            int g = -1;
            for (int i = 0; i < GlkE6zJeR55.Items.Count; i++)
            {
                DataRow k = YtdEqaNk9C6.Operators.FindByfiled(GlkE6zJeR55.Items[i].ToString());
                if (k == null)
                    continue;
                if (Convert.ToInt32(k[Mapx.field[21]]) > 0)
                    continue;
                k[Mapx.field[21]] = g;
                g--;
            }
        }

        private void UfxE6GJjKTf(object a, EventArgs b)
        {
            int c = GlkE6zJeR55.SelectedIndex;
            // Returns when nothing is selected or the last item is selected. With 3 items, index 2
            // exceeds Count-2=1 and returns.
            if (c < 0 || c > GlkE6zJeR55.Items.Count - 2)
                return;

            object d = GlkE6zJeR55.Items[c];
            object e = GlkE6zJeR55.Items[c + 1];
            GlkE6zJeR55.Items[c + 1] = d;
            GlkE6zJeR55.Items[c] = e;
            GlkE6zJeR55.SelectedIndex = c + 1;

            // Same renumbering as the move-up handler, so the negative field[21] values follow the
            // new order.
            int g = -1;
            for (int i = 0; i < GlkE6zJeR55.Items.Count; i++)
            {
                DataRow k = YtdEqaNk9C6.Operators.FindByfiled(GlkE6zJeR55.Items[i].ToString());
                if (k == null)
                    continue;
                if (Convert.ToInt32(k[Mapx.field[21]]) > 0)
                    continue;
                k[Mapx.field[21]] = g;
                g--;
            }
        }

        private void MxnE6acY9aa(object a, EventArgs b)
        {
            // Checks every item in CnvEqhrW2SS; the next handler unchecks them all.
            for (int c = 0; c < CnvEqhrW2SS.Items.Count; c++)
            {
                CnvEqhrW2SS.SetItemChecked(c, true);
            }
        }

        private void BuJE6B2NWew(object a, EventArgs b)
        {
            for (int c = 0; c < CnvEqhrW2SS.Items.Count; c++)
            {
                CnvEqhrW2SS.SetItemChecked(c, false);
            }
        }
    }
}
