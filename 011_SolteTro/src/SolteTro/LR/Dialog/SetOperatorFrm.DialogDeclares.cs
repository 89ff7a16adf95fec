/*
 * Context-menu handlers for the form's embedded web browser. One handler runs as the menu opens
 * and enables or disables items based on the page body, the focused anchor element, the user's
 * permissions and the text selection. The other handlers act on the current page through the
 * browser control: they run a document command, send keystrokes, print, save the page to a file,
 * or copy the focused link's address. Every handler swallows its exceptions except the save
 * handler, which shows the error message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


using SolteTro.LR;
using Excel = NPOI.SS.UserModel;


namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqliteFrm : System.Windows.Forms.Form
	{
		#region 菜单管理

		/// <summary>
		/// 右键菜单打开时，动态探测是否有链接文字
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleFormClosing( object a, CancelEventArgs b )
		{
			try
			{
				// With no body there is nothing to inspect, so setting Cancel keeps the menu from
				// opening at all.
				bool flag = browser.Document.Body != null;
				if( !flag )
				{
					b.Cancel = true;
					return;
				}

				mshtml.IHTMLDocument2 dwDoc = ((browser.Document.DomDocument) as mshtml.IHTMLDocument2);
				mshtml.IHTMLAnchorElement iAe = dwDoc.activeElement as mshtml.IHTMLAnchorElement;

				bool linkFound = iAe != null;
				openLinkMenuItem.Enabled = linkFound;
				linkMenuItem.Enabled = linkFound;

				bool hasText = !string.IsNullOrEmpty( browser.Document.Body.OuterText );
				reloadMenuItem.Enabled = hasText;
				saveMenuItem.Enabled = hasText;

				mshtml.IHTMLTxtRange iTxt = ((dwDoc.selection.createRange( )) as mshtml.IHTMLTxtRange);

				copyTextMenuItem.Enabled = !string.IsNullOrEmpty( iTxt.text );
				// The selection item stays enabled unless the selected text already equals the
				// whole body text.
				selectionMenuItem.Enabled = iTxt.text != browser.Document.Body.OuterText;

				if( iAe == null )
					return;
				// The checks from here on can only disable the two link items; every earlier early
				// return leaves them enabled if an anchor is focused.
				if( iAe.href == (string)TbgSGWzcCt52ERmvG3o( 105030 ) )
					return;
				// The link items are disabled only for anchors whose name starts, ignoring case,
				// with the configured history flag.
				if( string.IsNullOrEmpty( iAe.name ) || string.IsNullOrEmpty( PublicData.BaiduLingYinCallBackUrlNameFlagForHistory ) )
					return;
				if( !iAe.name.ToLower( ).StartsWith( PublicData.BaiduLingYinCallBackUrlNameFlagForHistory.ToLower( ) ) )
					return;

				// The permission integer is treated as a flags value so that the single k54 bit
				// can be tested; admins or holders of that bit keep the link items.
				SetOperatorFrm.operatorkind kin = (SetOperatorFrm.operatorkind)((PublicData)GetPublicDataInstance( )).quanxianint;
				if( IsPublicDataAdmin( GetPublicDataInstance( ) ) || (kin & SetOperatorFrm.operatorkind.k54) != 0 )
					return;

				openLinkMenuItem.Enabled = false;
				linkMenuItem.Enabled = false;
			}
			catch
			{ }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleRecordActionClick( object a, EventArgs b )
		{
			try
			{
				browser.Document.ExecCommand( (string)TbgSGWzcCt52ERmvG3o( 780 ), false, null );
			}
			catch
			{ }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSecondaryActionClick( object a, EventArgs b )
		{
			try
			{
				SendKeystrokes( TbgSGWzcCt52ERmvG3o( 105058 ) );
			}
			catch
			{ }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportRecordsToFile( object a, EventArgs b )
		{
			try
			{

				SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog( );
				sd.FileName = (string)GetFallbackValue( );
				sd.Filter = string.Concat( GetInitialDataset( ), TbgSGWzcCt52ERmvG3o( 105066 ) );

				if( sd.ShowDialog( ) != DialogResult.OK )
					return;

				// The saved file gets the browser's full document text followed by the body HTML,
				// after ResolveRecordValue and StripMarker have transformed it; Close flushes the
				// writer.
				StreamWriter writer = (StreamWriter)CreateTextFile( sd.FileName );
				string s = browser.Document.Body.OuterHtml;
				s = (string)ResolveRecordValue( s );
				s = StripMarker( s );

				writer.Write( browser.DocumentText );
				writer.Write( s );
				writer.Close( );
			}
			catch( Exception err )
			{
				MessageBox.Show( err.Message );
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string StripMarker( string a )
		{
			try
			{
				// Removes every occurrence of one fixed string and then appends another; on any
				// exception the input is returned unchanged.
				string path = a.Replace( (string)TbgSGWzcCt52ERmvG3o( 105094 ), "" );
				string str2 = (string)TbgSGWzcCt52ERmvG3o( 105130 );
				return (string)ConcatStrings( path, str2 );
			}
			catch
			{
				return a;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleReloadClick( object a, EventArgs b )
		{
			try
			{
				browser.ShowPrintDialog( );
			}
			catch
			{ }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLinkState( object a, EventArgs b )
		{
			try
			{
				bool h = browser.Document.Body != null;
				if( h )
				{
					mshtml.IHTMLDocument2 dwDoc = (browser.Document.DomDocument as mshtml.IHTMLDocument2);
					mshtml.IHTMLAnchorElement iAe = dwDoc.activeElement as mshtml.IHTMLAnchorElement;
					// Only anchors whose href differs from the fixed string are passed to
					// IsValidValue, and its result is not used here.
					if( iAe != null && iAe.href != (string)TbgSGWzcCt52ERmvG3o( 105030 ) )
						IsValidValue( iAe.href );
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// 复制链接
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessSelectedLink( object a, EventArgs b )
		{
			try
			{
				bool h = browser.Document.Body != null;
				if( h )
				{
					mshtml.IHTMLDocument2 dwDoc = (browser.Document.DomDocument as mshtml.IHTMLDocument2);
					mshtml.IHTMLAnchorElement iAe = dwDoc.activeElement as mshtml.IHTMLAnchorElement;
					// With no focused anchor, the clipboard is left untouched.
					if( iAe != null )
						Clipboard.SetText( iAe.href );
				}
			}
			catch
			{
			}
		}
		#endregion

	}
}
