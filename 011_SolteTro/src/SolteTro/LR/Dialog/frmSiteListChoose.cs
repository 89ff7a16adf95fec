/*
 * Shows a borderless dialog that lists sites from a JSON array, one row per site with its site id
 * and login name. Choosing exactly one row stores that pair as the pending choice. OK copies the
 * pending choice into the public properties and sets DialogResult to OK, or shows a prompt if
 * nothing has been picked. Close shuts the form without filling the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
	public partial class frmSiteListChoose : Form
	{
		private const string SiteIdField = "SITE_ID_FIELD";

		private const string LoginNameField = "LOGIN_NAME_FIELD";

		private string currentSiteId;

		private string seletedSiteID;

		private string currentLoginName;

		private string selectedLonginName;

		public string SeletedSiteID
		{
			get
			{
				return seletedSiteID;
			}
			set
			{
				seletedSiteID = value;
			}
		}

		public string SelectedLonginName
		{
			get
			{
				return selectedLonginName;
			}
			set
			{
				selectedLonginName = value;
			}
		}

		public frmSiteListChoose(JArray siteids)
		{
			components = null;
			InitializeComponent();
			// This must run after InitializeComponent, because listView1 is created there.
			LoadSites(siteids);
			Font = global::SolteTro.LR.Common.AppFont.DefaultFont;
		}

		private void LoadSites(JArray siteids)
		{
			listView1.Items.Clear();
			listView1.FullRowSelect = true;
			listView1.Columns.Add(global::SolteTro.LR.Common.LangText.Site, 130, HorizontalAlignment.Left);
			listView1.Columns.Add(global::SolteTro.LR.Common.LangText.LoginName, 70, HorizontalAlignment.Left);
			listView1.BeginUpdate();
			if (siteids.Count > 0)
			{
				foreach (JToken site in siteids)
				{
					ListViewItem item = new ListViewItem();
					// A site whose login-name field is missing or empty gets no row.
					if (site[LoginNameField] == null || string.IsNullOrEmpty(site[LoginNameField].ToString()))
					{
						continue;
					}
					item.Text = site[SiteIdField].ToString();
					item.SubItems.Add(site[LoginNameField].ToString());
					listView1.Items.Add(item);
				}
			}
			listView1.EndUpdate();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Both values are set only by listView1_SelectedIndexChanged.
			if (!string.IsNullOrEmpty(currentSiteId) && !string.IsNullOrEmpty(currentLoginName))
			{
				SeletedSiteID = currentSiteId;
				SelectedLonginName = currentLoginName;
				DialogResult = DialogResult.OK;
				return;
			}
			MessageBox.Show(global::SolteTro.LR.Common.LangText.PleaseSelectSite);
		}

		private void btnOK_MouseHover(object sender, EventArgs e)
		{
			btnOK.Image = global::SolteTro.LR.Properties.Resources.Valider4_over;
		}

		private void btnOK_MouseLeave(object sender, EventArgs e)
		{
			btnOK.Image = global::SolteTro.LR.Properties.Resources.Valider4;
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection drops to zero rows or grows to several, the last single-row
			// choice is kept, so OK still uses it.
			if (listView1.SelectedItems.Count != 1)
			{
				return;
			}
			ListViewItem item = listView1.SelectedItems[0];
			currentSiteId = item.Text;
			// Index 0 is the item's own text, the site id, so index 1 is the login name added in
			// LoadSites.
			currentLoginName = item.SubItems[1].Text;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmSiteListChoose_Load(object sender, EventArgs e)
		{
			// Moves the form 25 pixels down from where it first appears.
			Location = new Point(Location.X, Location.Y + 25);
		}

		private void btnClose_MouseHover(object sender, EventArgs e)
		{
			btnClose.Image = global::SolteTro.LR.Properties.Resources.close_noir_2;
		}

		private void btnClose_MouseLeave(object sender, EventArgs e)
		{
			btnClose.Image = global::SolteTro.LR.Properties.Resources.close_noir;
		}
	}
}
