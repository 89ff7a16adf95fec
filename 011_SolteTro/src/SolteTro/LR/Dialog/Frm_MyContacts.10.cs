/*
 * Two event handlers of the contacts form each start the form's background worker for the row
 * currently selected in the binding source. The edit handler opens an edit dialog on that row and,
 * after OK, passes 27 values as a string array. The confirmation handler passes only the row's key
 * string. Both reset the same progress and button controls, store their own value in ffhElnNCP4v
 * and call DgAqPkMGEUwgh1UUXItC(true) before starting the worker.
 */
#region Using Directives

using System;

using System.Data;
using System.Web;

using System.Windows.Forms;

using LREC = SolteTro.LiveReceptionEnableControl;
using LMis = SolteTro.LiveMisControl;
using LCom = SolteTro.LiveCommon;
using LWS = SolteTro.LiveWebSrvControl;
using LWSR = SolteTro.LR.WS.WS_Reception;
using LDSM = SolteTro.LR.DS.MyContactsDS;
using LDItm = SolteTro.LR.DS.MyContactsDS.tMyContactsRow;

using PrsM = LiveReception.Common.PresenceMaster;

#endregion

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// Frm_MyContacts の概要説明です。
	/// </summary>
	public partial class Frm_MyContacts : System.Windows.Forms.Form
	{
		//--------------------------------------------------
		/// <summary>
		/// 編集メニュークリックイベント
		/// </summary>
		//--------------------------------------------------
		private void vPsEOxbouTY( object sender, EventArgs e )
		{
			// Current is null when the binding source has no rows, and then nothing is edited.
			object current = this.KwTEw7REdTG.Current;
			if ( current == null )
			{
				return;
			}
			DataRowView rowView = (DataRowView)current;
			// The key read from the view is used to look up the row in the typed tMyContacts
			// table, so the edit dialog receives that table row rather than the view.
			DataRow row = this.faDEwZHPSQe.tMyContacts.FindByEID( (int)rowView[demEnWMOSQ3DSpA069Fu( 25964 ) ] );

			Frm_MyContactsEdit editForm = new Frm_MyContactsEdit();
			editForm.SetParams( row );
			DialogResult result = editForm.ShowDialog();
			if ( result != DialogResult.OK )
			{
				return;
			}
			// RunWorkerAsync throws InvalidOperationException on a worker that is already running,
			// so a busy worker ends the handler here.
			if ( this.kFdEw9mbWmP.IsBusy )
			{
				return;
			}

			string eid = row[demEnWMOSQ3DSpA069Fu( 25964 ) ].ToString();
			string value00 = row[demEnWMOSQ3DSpA069Fu( 33538 ) ].ToString();
			string value01 = row[demEnWMOSQ3DSpA069Fu( 30056 ) ].ToString();
			string value02 = row[demEnWMOSQ3DSpA069Fu( 190476 ) ].ToString();
			string value03 = row[demEnWMOSQ3DSpA069Fu( 24460 ) ].ToString();
			string value16 = row[demEnWMOSQ3DSpA069Fu( 190546 ) ].ToString();
			string value04 = row[demEnWMOSQ3DSpA069Fu( 190570 ) ].ToString();
			string value05 = row[demEnWMOSQ3DSpA069Fu( 190560 ) ].ToString();
			string value06 = row[demEnWMOSQ3DSpA069Fu( 190590 ) ].ToString();
			string value07 = row[demEnWMOSQ3DSpA069Fu( 23174 ) ].ToString();
			string value08 = row[demEnWMOSQ3DSpA069Fu( 190510 ) ].ToString();
			string value09 = row[demEnWMOSQ3DSpA069Fu( 190528 ) ].ToString();
			string value10 = row[demEnWMOSQ3DSpA069Fu( 39570 ) ].ToString();
			string loginValue = (string)xoctY2MCpUQIuCtcBu1U();
			string value12 = row[demEnWMOSQ3DSpA069Fu( 190464 ) ].ToString();
			string value13 = row[demEnWMOSQ3DSpA069Fu( 41256 ) ].ToString();
			string value14 = row[demEnWMOSQ3DSpA069Fu( 340238 ) ].ToString();
			string value15 = row[demEnWMOSQ3DSpA069Fu( 19402 ) ].ToString();
			string value17 = row[demEnWMOSQ3DSpA069Fu( 190486 ) ].ToString();
			// These casts throw InvalidCastException if the column holds DBNull. Each date is sent
			// as its Ticks count, in 100-nanosecond units since 0001-01-01, written as decimal
			// text.
			DateTime dateValue = (DateTime)row[demEnWMOSQ3DSpA069Fu( 340258 ) ];
			long ticks = dateValue.Ticks;
			string ticksText1 = ticks.ToString();
			dateValue = (DateTime)row[demEnWMOSQ3DSpA069Fu( 190668 ) ];
			ticks = dateValue.Ticks;
			string ticksText2 = ticks.ToString();
			string value20 = row[demEnWMOSQ3DSpA069Fu( 190642 ) ].ToString();
			string value21 = row[demEnWMOSQ3DSpA069Fu( 33760 ) ].ToString();
			string value22 = row[demEnWMOSQ3DSpA069Fu( 190600 ) ].ToString();
			// Index 23 of the array is always sent as an empty string.
			string value23 = "";
			string value25 = row[demEnWMOSQ3DSpA069Fu( 190682 ) ].ToString();
			string value26 = row[demEnWMOSQ3DSpA069Fu( 190692 ) ].ToString();

			this.tk2EOLMZKjP.Value = 0;
			this.tk2EOLMZKjP.Visible = true;
			this.B5AEw65QhC7.Enabled = true;
			this.slxEOryKw02.Visible = false;
			this.T0rElGwNhgy.Visible = this.ROGEl5PFSkZ.Visible = this.vfSElagB0PS.Visible = this.CFrElBCMV4H.Visible = this.NdGElFoyBCU.Visible = this.p8dEOsXku2e.Enabled = this.aUxEOO7mlLi.Enabled = true;
			this.BSPEOFmxT2O.Text = AfjrMNMDj5ibTf5L4KLf();
			this.ffhElnNCP4v = demEnWMOSQ3DSpA069Fu( 503772 );
			this.DgAqPkMGEUwgh1UUXItC(true);
			// The worker gets these values by position, not in the order they were read. The login
			// value is at index 11, value16 is at 16 though it was read fifth, the two tick
			// strings are at 18 and 19, and the key is at 24. Reordering the array changes which
			// value the worker sees at each index.
			this.kFdEw9mbWmP.RunWorkerAsync( new string[]{
				value00,
				value01,
				value02,
				value03,
				value04,
				value05,
				value06,
				value07,
				value08,
				value09,
				value10,
				loginValue,
				value12,
				value13,
				value14,
				value15,
				value16,
				value17,
				ticksText1,
				ticksText2,
				value20,
				value21,
				value22,
				value23,
				eid,
				value25,
				value26
			} );
		}

		//--------------------------------------------------
		/// <summary>
		/// 確認後、選択行のバックグラウンド処理を開始する
		/// </summary>
		//--------------------------------------------------
		private void SCxEOPdBEB6( object sender, EventArgs e )
		{
			// Any answer but OK on the confirmation dialog returns before any state changes.
			if ( wKSM7lMDcyT1ArcON0yK().ShowDialog( "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) != DialogResult.OK )
			{
				return;
			}
			// As in the edit handler, a worker that is already running is not started again.
			if ( this.kFdEw9mbWmP.IsBusy )
			{
				return;
			}
			try
			{
				object current = this.KwTEw7REdTG.Current;
				if ( current == null )
				{
					// With no selected row, the text from Tb3dSmMDY75jY0hm8W6Y is shown instead
					// and no work starts.
					dre4FYMGiPYuZKmU4wXC( Tb3dSmMDY75jY0hm8W6Y() );
					return;
				}
				DataRowView rowView = (DataRowView)current;
				string eid = rowView.Row[demEnWMOSQ3DSpA069Fu( 25964 ) ].ToString();
				this.tk2EOLMZKjP.Value = 0;
				this.tk2EOLMZKjP.Visible = true;
				this.B5AEw65QhC7.Enabled = true;
				this.slxEOryKw02.Visible = false;
				this.T0rElGwNhgy.Visible = this.ROGEl5PFSkZ.Visible = this.vfSElagB0PS.Visible = this.CFrElBCMV4H.Visible = this.NdGElFoyBCU.Visible = this.p8dEOsXku2e.Enabled = this.aUxEOO7mlLi.Enabled = true;
				this.BSPEOFmxT2O.Text = Ftr2VpMD4V2NobHDEBEd();
				this.ffhElnNCP4v = demEnWMOSQ3DSpA069Fu( 503798 );
				this.DgAqPkMGEUwgh1UUXItC(true);
				// Here the worker argument is a single key string, not an array.
				// lytE9bMDEpKNVp47P7S6 then runs on the UI thread with the same row view, while
				// the worker may already be running.
				this.kFdEw9mbWmP.RunWorkerAsync( eid );
				lytE9bMDEpKNVp47P7S6( rowView );
			}
			catch ( Exception ex )
			{
				// Any exception from the steps above, including one from starting the worker, is
				// shown as text, and the handler returns normally.
				dre4FYMGiPYuZKmU4wXC( ex.ToString() );
			}
		}
	}
}
