/*
 * Sets up a paged list dialog. The constructor gives the paging fields their start values, shows
 * some controls only to role 1 users or to users with an empty Account, and adds five link labels
 * to the dHZEOlsi63v tool strip. Each link handler only rewrites the page number held as text in
 * slxEOryKw02 and then calls PNLEOgVU4Oe(false). That text box is the state the links share, and
 * an empty box stands for the first page.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Web;
using System.Web.Services.Protocols;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SolteTro.LR.Util;
using SolteTro.LR.Util.OleDb;

namespace SolteTro.LR.Dialog
{
	public partial class Frm_MyContacts : Form
	{
		/// <summary>
		/// Fields get their start values before GdyEWoWYTT9 runs. The control fields are configured
		/// only after that call, and the two strings at the end are computed last of all.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Frm_MyContacts()
		{
			this.ROvEOaIUvPZ = null;
			this.IyVElhHr6l3 = "";
			this.ffhElnNCP4v = "";
			this.SrBElI9yn1x = 1;
			this.krAElt3rVoR = 0;
			this.aU2ElVxC6qe = 1;
			this.holElQgaaui = 50;
			this.boNEl1JjB56 = "";
			this.cGGEluMB22U = "";
			this.PgvElLCBxyb = 0;
			this.GdyEWoWYTT9();
			this.Icon = Properties.Resources.AppIcon;

			// Role 1 shows all five of these controls, and any other role hides them.
			bool visible = Global.CurrentUser.Role == 1;
			this.MbTEOpNpqDM.Visible = visible;
			this.tuEEwxuURf8.Visible = visible;
			this.MwnEwrLTfJ2.Visible = visible;
			this.TdJEOzYbYdE.Visible = visible;
			this.aTUEOWseOxv.Visible = visible;

			// These two controls are visible only when the current user's Account is an empty
			// string.
			visible = Global.CurrentUser.Account == "";
			this.oviEwi15CxR.Visible = visible;
			this.VYaEwfQ6sBd.Visible = visible;

			this.ROGEl5PFSkZ = new ToolStripLinkLabel();
			this.ROGEl5PFSkZ.Text = Properties.Resources.FirstPage;
			this.ROGEl5PFSkZ.LinkClicked += this.FirstLink_LinkClicked;
			this.ROGEl5PFSkZ.AutoSize = false;
			this.ROGEl5PFSkZ.LinkColor = Color.Blue;
			this.ROGEl5PFSkZ.Padding = new Padding(0, 12, 0, 0);
			this.ROGEl5PFSkZ.Margin = new Padding(20, 1, 0, 2);
			this.ROGEl5PFSkZ.Visible = true;
			// Inserting at indexes 0 to 3 places First, Previous, Next and Last ahead of the
			// strip's existing items, in that order.
			this.dHZEOlsi63v.Items.Insert(0, this.ROGEl5PFSkZ);

			this.T0rElGwNhgy = new ToolStripLinkLabel();
			this.T0rElGwNhgy.Text = Properties.Resources.PreviousPage;
			this.T0rElGwNhgy.LinkClicked += this.PreviousLink_LinkClicked;
			this.T0rElGwNhgy.AutoSize = false;
			this.T0rElGwNhgy.Padding = new Padding(0, 12, 0, 0);
			this.T0rElGwNhgy.LinkColor = Color.Blue;
			this.T0rElGwNhgy.Margin = new Padding(10, 1, 0, 2);
			this.T0rElGwNhgy.Visible = true;
			this.dHZEOlsi63v.Items.Insert(1, this.T0rElGwNhgy);

			this.vfSElagB0PS = new ToolStripLinkLabel();
			this.vfSElagB0PS.Text = Properties.Resources.NextPage;
			this.vfSElagB0PS.LinkClicked += this.NextLink_LinkClicked;
			this.vfSElagB0PS.AutoSize = false;
			this.vfSElagB0PS.Padding = new Padding(0, 12, 0, 0);
			this.vfSElagB0PS.LinkColor = Color.Blue;
			this.vfSElagB0PS.Margin = new Padding(10, 1, 0, 2);
			this.vfSElagB0PS.Visible = true;
			this.dHZEOlsi63v.Items.Insert(2, this.vfSElagB0PS);

			this.CFrElBCMV4H = new ToolStripLinkLabel();
			this.CFrElBCMV4H.Text = Properties.Resources.LastPage;
			this.CFrElBCMV4H.LinkClicked += this.LastLink_LinkClicked;
			this.CFrElBCMV4H.AutoSize = false;
			this.CFrElBCMV4H.Padding = new Padding(0, 12, 0, 0);
			this.CFrElBCMV4H.LinkColor = Color.Blue;
			this.CFrElBCMV4H.Margin = new Padding(10, 1, 0, 2);
			this.CFrElBCMV4H.Visible = true;
			this.dHZEOlsi63v.Items.Insert(3, this.CFrElBCMV4H);

			this.NdGElFoyBCU = new ToolStripLinkLabel();
			this.NdGElFoyBCU.Text = Properties.Resources.GoToPage;
			this.NdGElFoyBCU.LinkClicked += this.GoLink_LinkClicked;
			this.NdGElFoyBCU.AutoSize = false;
			this.NdGElFoyBCU.Padding = new Padding(0, 12, 0, 0);
			this.NdGElFoyBCU.LinkColor = Color.Blue;
			this.NdGElFoyBCU.Margin = new Padding(10, 1, 0, 2);
			this.NdGElFoyBCU.Visible = true;
			// Add rather than Insert, so the Go link ends up after every item already on the
			// strip.
			this.dHZEOlsi63v.Items.Add(this.NdGElFoyBCU);

			// Both strings are computed after all controls are set up, and s63EOIciUG8 is given an
			// empty string.
			this.cGGEluMB22U = this.tUOEOtQUhdj();
			this.boNEl1JjB56 = this.s63EOIciUG8("");
		}

		/// <summary>
		/// Reloads with whatever page number is already in the box, unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.PNLEOgVU4Oe(false);
		}

		/// <summary>
		/// Clearing the box, rather than writing 1, is how the first page is requested.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FirstLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.slxEOryKw02.Text = "";
			this.PNLEOgVU4Oe(false);
		}

		/// <summary>
		/// Steps back one page, so "3" becomes "2". A value of "1" or lower clears the box, which
		/// is the same first-page state the First link uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviousLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (Conversions.ToInteger(this.slxEOryKw02.Text) <= 1)
			{
				this.slxEOryKw02.Text = "";
			}
			else
			{
				this.slxEOryKw02.Text = (Conversions.ToInteger(this.slxEOryKw02.Text) - 1).ToString();
			}
			this.PNLEOgVU4Oe(false);
		}

		/// <summary>
		/// Adds one to the page in the box, so "4" becomes "5".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NextLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.slxEOryKw02.Text = (Conversions.ToInteger(this.slxEOryKw02.Text) + 1).ToString();
			this.PNLEOgVU4Oe(false);
		}

		/// <summary>
		/// Copies SrBElI9yn1x, which starts at 1, into the box as the page to load.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LastLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.slxEOryKw02.Text = this.SrBElI9yn1x.ToString();
			this.PNLEOgVU4Oe(false);
		}
	}
}
