/*
 * Event handlers for a contacts form. A toolbar button reopens or creates a note-sending window.
 * Grid clicks in one column trigger an action. Two toolbar text boxes are validated as a positive
 * size and an in-range page number. The details command copies the current bound record, plus
 * related Level and ServiceType lookups, into a new non-modal detail form.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	public partial class Frm_MyContacts : System.Windows.Forms.Form
	{
		private void toolStripButton4_Click(object sender, System.EventArgs e)
		{
			// The sibling MDI children of this form's parent are scanned first, so an open child
			// with the matching Name is shown and activated instead of a second one being created.
			Form[] children = this.MdiParent.MdiChildren;
			for ( int i = 0; i < children.Length; i++ )
			{
				if ( children[i].Name == demEnWMOSQ3DSpA069Fu(190148) )
				{
					children[i].Show();
					children[i].BringToFront();
					children[i].Activate();
					return;
				}
			}

			// Passing this as the owner ties the new window to this form.
			Frm_SendNote SendNote = new Frm_SendNote();
			SendNote.Show( this );
		}

		private void dataTable1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// 行索引为 -1 时，表示修改的是列索引，直接返回
			if ( e.RowIndex == -1 ) return;

			// Clicks in any column other than the one named here are ignored.
			if ( this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name != demEnWMOSQ3DSpA069Fu(175420) ) return;

			string value = this.aUxEOO7mlLi[e.ColumnIndex, e.RowIndex].Value.ToString();
			if ( string.IsNullOrEmpty(value) ) return;

			pyFEO13rAbv();
		}

		private void toolStripTextBox2_Validated(object sender, System.EventArgs e)
		{
			// Nothing is reset when the parsed box value equals the value already held; otherwise
			// the page box is set back to the start and the view is reloaded through PNLEOgVU4Oe.
			if ( holElQgaaui == OfBase.OfBase.JQULl9MrswRlbXG1vm6d(this.tyVEO3jjjEg.Text) ) return;

			this.slxEOryKw02.Text = demEnWMOSQ3DSpA069Fu(16558);
			PNLEOgVU4Oe( false );
		}

		private void toolStripTextBox2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int size = OfBase.OfBase.JQULl9MrswRlbXG1vm6d(this.tyVEO3jjjEg.Text);
			// A parsed value of zero is rejected, and cancelling keeps focus in the box until a
			// nonzero value is entered.
			if ( size != 0 ) return;

			MessageBox.Show( NvrbVUMiieVeo1Wgtq90() );
			e.Cancel = true;
		}

		private void toolStripTextBox3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int page = OfBase.OfBase.JQULl9MrswRlbXG1vm6d(this.slxEOryKw02.Text);
			// The page must lie in 1..SrBElI9yn1x. For example, with 5 pages and current page 2,
			// entering 3 enables NdGElFoyBCU, entering 2 disables it, and entering 0 or 6 shows
			// the message with the page count substituted and cancels.
			if ( page <= SrBElI9yn1x && page >= 1 )
			{
				NdGElFoyBCU.Enabled = aU2ElVxC6qe != page;
				return;
			}

			MessageBox.Show( uYqdZnMi7b84ZaTC5UPk().Replace( demEnWMOSQ3DSpA069Fu(25746), SrBElI9yn1x.ToString() ) );
			e.Cancel = true;
		}

		private void viewDetail_Click(object sender, System.EventArgs e)
		{
			object current = this.KwTEw7REdTG.Current;
			if ( current == null )
			{
				MessageBox.Show( y5Sei1MijQ6pPf46nYbm() );
				return;
			}

			DataRowView view = (DataRowView)current;
			// The full record is fetched from the MyContacts table by primary key, taken from the
			// bound view row.
			DataRow row = faDEwZHPSQe.MyContacts.Rows.Find( (int)view[demEnWMOSQ3DSpA069Fu(25964)] );

			Frm_ContactsDetail detail = new Frm_ContactsDetail();
			detail.txtCid.Text = row[demEnWMOSQ3DSpA069Fu(33538)].ToString();
			detail.txtNickname.Text = row[demEnWMOSQ3DSpA069Fu(30056)].ToString();

			string sex = row[demEnWMOSQ3DSpA069Fu(190476)].ToString();
			if ( sex != null && sex.Length > 0 )
			{
				// Two stored codes map to localized labels and any other non-empty value clears
				// the box, while an empty value leaves the box untouched.
				if ( sex == demEnWMOSQ3DSpA069Fu(16558) )
				{
					detail.txtSex.Text = nCTaR7MraLnophOhbVwT();
				}
				else if ( sex == demEnWMOSQ3DSpA069Fu(65790) )
				{
					detail.txtSex.Text = LFDetTMrHPUye7lig7LQ();
				}
				else
				{
					detail.txtSex.Text = "";
				}
			}

			detail.txtUrl.Text = row[demEnWMOSQ3DSpA069Fu(24460)].ToString();
			detail.txtEmail.Text = row[demEnWMOSQ3DSpA069Fu(190546)].ToString();
			detail.txtQQ.Text = row[demEnWMOSQ3DSpA069Fu(190570)].ToString();
			detail.txtMSN.Text = row[demEnWMOSQ3DSpA069Fu(190560)].ToString();
			detail.txtTel.Text = row[demEnWMOSQ3DSpA069Fu(190590)].ToString();
			detail.txtMobile.Text = row[demEnWMOSQ3DSpA069Fu(23174)].ToString();
			detail.txtCompany.Text = row[demEnWMOSQ3DSpA069Fu(190510)].ToString();
			detail.txtAddress.Text = row[demEnWMOSQ3DSpA069Fu(190528)].ToString();
			detail.txtCreator.Text = row[demEnWMOSQ3DSpA069Fu(39570)].ToString();
			detail.txtCreateTime.Text = row[demEnWMOSQ3DSpA069Fu(26496)].ToString();
			detail.txtLastEditor.Text = row[demEnWMOSQ3DSpA069Fu(106070)].ToString();
			// This column holds a tick count, so it is converted to Int64 and then to a DateTime.
			detail.txtLastEditTime.Text = new DateTime( Convert.ToInt64( row[demEnWMOSQ3DSpA069Fu(26510)] ) ).ToString();
			detail.txtMemo.Text = row[demEnWMOSQ3DSpA069Fu(190464)].ToString();
			detail.txtOname.Text = row[demEnWMOSQ3DSpA069Fu(19402)].ToString();

			// The stored id is parsed and looked up in the Level table, and a missing row shows an
			// empty level.
			DataRow level = faDEwZHPSQe.Level.Rows.Find( OfBase.OfBase.JQULl9MrswRlbXG1vm6d( row[demEnWMOSQ3DSpA069Fu(190486)].ToString() ) );
			if ( level == null )
			{
				detail.txtLevel.Text = "";
			}
			else
			{
				detail.txtLevel.Text = level[demEnWMOSQ3DSpA069Fu(20844)].ToString();
			}

			DateTime time = (DateTime)row[demEnWMOSQ3DSpA069Fu(340258)];
			// DateTime.MinValue marks an unset contact time and is shown as blank.
			if ( time != DateTime.MinValue )
			{
				detail.dtpLastContactTime.Text = time.ToString();
			}
			else
			{
				detail.dtpLastContactTime.Text = "";
			}

			time = (DateTime)row[demEnWMOSQ3DSpA069Fu(190668)];
			if ( time != DateTime.MinValue )
			{
				detail.dtpNextContactTime.Text = time.ToString();
			}
			else
			{
				detail.dtpNextContactTime.Text = "";
			}

			DataRow serviceType = faDEwZHPSQe.ServiceType.Rows.Find( OfBase.OfBase.JQULl9MrswRlbXG1vm6d( row[demEnWMOSQ3DSpA069Fu(190642)].ToString() ) );
			if ( serviceType == null )
			{
				detail.txtServiceType.Text = "";
			}
			else
			{
				detail.txtServiceType.Text = serviceType[demEnWMOSQ3DSpA069Fu(20844)].ToString();
			}

			detail.txtIP.Text = row[demEnWMOSQ3DSpA069Fu(33760)].ToString();
			detail.txtIPDetail.Text = row[demEnWMOSQ3DSpA069Fu(190600)].ToString();
			detail.txtInfo1.Text = lsHGsFMrQRlXEbIwpq38( row[demEnWMOSQ3DSpA069Fu(190682)].ToString() );
			detail.txtInfo2.Text = lsHGsFMrQRlXEbIwpq38( row[demEnWMOSQ3DSpA069Fu(190692)].ToString() );

			// When the split result is not null it must have at least six elements, because
			// indices 0 through 5 are read.
			string[] parts = gsLweQMiNhm72r8Nm24q( row[demEnWMOSQ3DSpA069Fu(33538)].ToString() );
			if ( parts != null )
			{
				detail.txtName.Text = parts[0];
				detail.txtRemarks.Text = parts[1];

				// The icon is loaded only when the third part is non-empty and does not parse to
				// -1. It comes from the resource set under a key formed by appending that part to
				// a prefix, and it becomes the sole combo item, captioned with the fourth part.
				if ( !string.IsNullOrEmpty(parts[2]) && OfBase.OfBase.JQULl9MrswRlbXG1vm6d(parts[2]) != -1 )
				{
					detail.imageList2.Images.Clear();
					detail.imageCombo1.Items.Clear();
					detail.imageList2.Images.Add( (Bitmap)hotv4hMiKWjO2pmP1LVl().GetObject( demEnWMOSQ3DSpA069Fu(97662) + parts[2] ) );
					detail.imageCombo1.Items.Add( new ImageComboItem( parts[3], 0, false ) );
					detail.imageCombo1.SelectedIndex = 0;
				}

				detail.txtMembername.Text = parts[4];

				if ( string.IsNullOrEmpty(parts[5]) )
				{
					detail.txtMembernameInfo.Text = "";
				}
				else
				{
					detail.txtMembernameInfo.Text = u77SU0MDqDAeahQZsnVB( parts[5] );
				}
			}

			// The second tab page is removed when this column is empty or whitespace only.
			if ( string.IsNullOrEmpty( row[demEnWMOSQ3DSpA069Fu(340238)].ToString().Trim() ) )
			{
				detail.tabControl1.TabPages.Remove( detail.tabPage2 );
			}

			detail.Show();
		}
	}
}
