/*
 * Handles menu opening, toolbar clicks, link copying, saving and the load-completed hook for the
 * form's embedded browsers. The menu-opening handlers read the focused element through the mshtml
 * DOM interfaces and turn two link items on only when an anchor has focus. They turn those items
 * off again for anchors whose name starts with the history flag, unless the user is an admin or
 * holds the k54 permission bit. Every handler catches all exceptions and logs them after a
 * looked-up prefix, so a failing DOM access leaves menu states as far as they had got.
 * OnDocumentCompleted2 applies HTML staged in webBrowser1.Tag once and re-attaches the body click
 * handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using mshtml;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		private void OnEditMenuOpening(object sender, CancelEventArgs e)
		{
			try
			{
				// The selected tab's first child control is cast to MyWebBrowser; any other
				// control makes the cast throw, and the catch only logs it.
				MyWebBrowser myWebBrowser = (MyWebBrowser)MainTabs.SelectedTab.Controls[0];
				if (myWebBrowser.Document.Body == null)
				{
					// With no loaded body, cancelling the event stops the menu from showing at
					// all.
					e.Cancel = true;
					return;
				}
				IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
				IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
				// Link items start from whether an anchor has focus; the checks below can only
				// switch them off, never on.
				bool isLink = iHTMLAnchorElement != null;
				menuItemEnabled.Enabled = isLink;
				menuItemOperator.Enabled = isLink;
				if (iHTMLAnchorElement == null)
				{
					return;
				}
				// An anchor whose href equals the looked-up string keeps the items enabled and
				// skips the permission check.
				if (iHTMLAnchorElement.href == (string)LookupById(105030))
				{
					return;
				}
				string flag = PublicData.BaiduLingYinCallBackUrlNameFlagForHistory;
				if (string.IsNullOrEmpty(iHTMLAnchorElement.name) || string.IsNullOrEmpty(flag))
				{
					return;
				}
				// The prefix match ignores case: a name "FlagX" with flag "flag" goes on to the
				// permission check.
				if (!iHTMLAnchorElement.name.ToLower().StartsWith(flag.ToLower()))
				{
					return;
				}
				// The stored permission integer is read as a flags enum so single bits can be
				// tested.
				Dialog.SetOperatorFrm.operatorkind kind = (Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
				if (IsAdminUser(GetPublicData()) || (kind & Dialog.SetOperatorFrm.operatorkind.k54) != 0)
				{
					return;
				}
				menuItemEnabled.Enabled = false;
				menuItemOperator.Enabled = false;
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1013936), ex.ToString()));
			}
		}

		private void OnViewMenuOpening(object sender, CancelEventArgs e)
		{
			try
			{
				// Unlike the edit menu, this reads webBrowser1 directly rather than the selected
				// tab.
				if (webBrowser1.Document.Body == null)
				{
					e.Cancel = true;
					return;
				}
				IHTMLDocument2 iHTMLDocument = webBrowser1.Document.DomDocument as IHTMLDocument2;
				IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
				bool isLink = iHTMLAnchorElement != null;
				menuItemSeat.Enabled = isLink;
				menuItemLock.Enabled = isLink;
				// A body with no visible text disables the two page-wide items.
				bool hasText = !string.IsNullOrEmpty(webBrowser1.Document.Body.OuterText);
				VW8wInarySS.Enabled = hasText;
				menuItemCheckUrl.Enabled = hasText;
				IHTMLTxtRange iHTMLTxtRange = iHTMLDocument.selection.createRange() as IHTMLTxtRange;
				string emptyHtml = (string)LookupById(1013996);
				// Enabled when the selection has text, or when its HTML is non-empty and differs,
				// ignoring case, from a looked-up string.
				menuCheckPage.Enabled = !string.IsNullOrEmpty(iHTMLTxtRange.text) || (!string.IsNullOrEmpty(iHTMLTxtRange.htmlText) && iHTMLTxtRange.htmlText.ToLower() != emptyHtml.ToLower());
				// Stays enabled unless the selected text equals the entire body text.
				menuSameUrl.Enabled = iHTMLTxtRange.text != webBrowser1.Document.Body.OuterText;
				if (iHTMLAnchorElement == null)
				{
					return;
				}
				if (iHTMLAnchorElement.href == (string)LookupById(105030))
				{
					return;
				}
				string flag = PublicData.BaiduLingYinCallBackUrlNameFlagForHistory;
				if (string.IsNullOrEmpty(iHTMLAnchorElement.name) || string.IsNullOrEmpty(flag))
				{
					return;
				}
				if (!iHTMLAnchorElement.name.ToLower().StartsWith(flag.ToLower()))
				{
					return;
				}
				Dialog.SetOperatorFrm.operatorkind kind = (Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
				if (IsAdminUser(GetPublicData()) || (kind & Dialog.SetOperatorFrm.operatorkind.k54) != 0)
				{
					return;
				}
				menuItemSeat.Enabled = false;
				menuItemLock.Enabled = false;
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014068), ex.ToString()));
			}
		}

		private void OnHomeClick(object sender, EventArgs e)
		{
			try
			{
				// Runs the document command named by the looked-up string, with false so no
				// command UI is shown.
				webBrowser1.Document.ExecCommand((string)LookupById(780), false, null);
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014130), ex.ToString()));
			}
		}

		private void OnBackClick(object sender, EventArgs e)
		{
			try
			{
				SendKeysText(LookupById(105058));
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014186), ex.ToString()));
			}
		}

		private void OnSaveFileClick(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				// The configured value is the default file name; it is replaced only if the
				// current session has a matching row.
				string fileName = (string)GetPrimaryConfigValue();
				if (((PublicData)GetPublicData()).currentsessionid != null)
				{
					DataRow dataRow = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
					if (dataRow != null)
					{
						// Builds a guest name from three row fields and joins it to the default
						// name with a looked-up separator.
						fileName = (string)ConcatThreeStrings(BuildGuestName(CheckStringValue(GetRowValue(dataRow, LookupById(16186))), CheckStringValue(GetRowValue(dataRow, LookupById(16516))), CheckStringValue(GetRowValue(dataRow, LookupById(16222)))), LookupById(62676), fileName);
					}
				}
				saveFileDialog.FileName = fileName;
				saveFileDialog.Filter = string.Concat(GetSecondaryConfigValue(), LookupById(105066));
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The full DocumentText is written first, then the body's OuterHtml after
				// ResolveBridgeValue has processed it.
				StreamWriter streamWriter = (StreamWriter)CreateTextFile(saveFileDialog.FileName);
				string html = webBrowser1.Document.Body.OuterHtml;
				html = (string)ResolveBridgeValue(html);
				WriteTextLine2(streamWriter, webBrowser1.DocumentText);
				WriteTextLine2(streamWriter, html);
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014242), ex.ToString()));
				// Unlike the other handlers, a save failure is also shown to the user.
				ShowSimpleMessage(GetExceptionMessage(ex));
			}
		}

		private void OnPrintClick(object sender, EventArgs e)
		{
			try
			{
				webBrowser1.ShowPrintDialog();
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014304), ex.ToString()));
			}
		}

		private void OnDocumentPoll(object sender, EventArgs e)
		{
			try
			{
				MyWebBrowser myWebBrowser = (MyWebBrowser)MainTabs.SelectedTab.Controls[0];
				if (myWebBrowser.Document.Body == null)
				{
					return;
				}
				IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
				IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
				// Focus on no anchor, or on the looked-up href, ends the poll without a check.
				if (iHTMLAnchorElement == null || iHTMLAnchorElement.href == (string)LookupById(105030))
				{
					return;
				}
				IsHelperFlagSet(iHTMLAnchorElement.href);
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014360), ex.ToString()));
			}
		}

		private void OnSelectionRefresh(object sender, EventArgs e)
		{
			try
			{
				MyWebBrowser myWebBrowser = null;
				// Tab index 3 hosts the history view, so its browser comes from the history
				// control's groupBox3 instead of the tab itself.
				if (MainTabs.SelectedIndex != 3)
				{
					myWebBrowser = (MyWebBrowser)MainTabs.SelectedTab.Controls[0];
				}
				else
				{
					myWebBrowser = (MyWebBrowser)historyControl.groupBox3.Controls[0];
				}
				if (myWebBrowser.Document.Body == null)
				{
					return;
				}
				IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
				IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
				if (iHTMLAnchorElement == null)
				{
					return;
				}
				// Copies the focused link's href; nothing is copied when focus is not on an
				// anchor.
				SetClipboardData(iHTMLAnchorElement.href);
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014438), ex.ToString()));
			}
		}

		private void OnDocumentCompleted2(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				// Tag acts as a one-shot slot: HTML staged there replaces the body after loading,
				// and clearing it stops later loads from applying it again.
				if (webBrowser1.Tag != null)
				{
					webBrowser1.Document.Body.InnerHtml = (string)CheckStringValue(webBrowser1.Tag);
					webBrowser1.Tag = null;
				}
				// Removing before adding keeps at most one HandleLinkClick subscription when the
				// same body completes more than once.
				webBrowser1.Document.Body.Click -= HandleLinkClick;
				webBrowser1.Document.Body.Click += HandleLinkClick;
			}
			catch (Exception ex)
			{
				LogDebug(string.Concat(LookupById(1014514), ex.ToString()));
			}
		}
	}
}
