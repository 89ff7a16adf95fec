/*
 * Event handlers for the form's embedded browser and its context menu. Most handlers read the
 * browser document's active element through helper calls, then act on it: they enable or disable
 * menu items, run a document command, send keys, copy a link, open printing, or write the page to
 * a chosen file. Every handler swallows its exceptions except the save handler, which shows the
 * exception message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        #region UI

        /// <summary>
        /// Takes cancellable arguments: when the document has no active element it sets Cancel and
        /// stops before touching any menu item.
        /// </summary>
        private void UpdateLinkMenus(object sender, CancelEventArgs e)
        {
            try
            {
                if (AreSameElement(GetDocumentActiveElement(GetBrowserDocument(browser)), null))
                {
                    SetCancel(e, true);
                    return;
                }

                var document = GetDomDocument(GetBrowserDocument(browser)) as mshtml.IHTMLDocument2;
                var anchor = GetActiveElement(document) as mshtml.IHTMLAnchorElement;

                // Both link items are enabled only when the active element is an anchor.
                bool enabled = anchor != null;
                SetToolItemEnabled(menuOpenLink, enabled);
                SetToolItemEnabled(menuLinkActions, enabled);

                // View-source and image items depend only on whether the active element's outer
                // text is non-empty.
                enabled = !IsEmptyText(GetElementOuterText(GetDocumentActiveElement(GetBrowserDocument(browser))));
                SetToolItemEnabled(menuViewSource, enabled);
                SetToolItemEnabled(menuImageActions, enabled);

                var range = CreateTextRange(GetSelection(document)) as mshtml.IHTMLTxtRange;
                SetToolItemEnabled(menuCopyText, !IsEmptyText(GetSelectedText(range)));
                // Search is enabled only when the selection differs from the whole element's text,
                // so selecting the entire element disables it.
                SetToolItemEnabled(menuSearchSelection, TextDiffers(GetSelectedText(range), GetElementOuterText(GetDocumentActiveElement(GetBrowserDocument(browser)))));

                // The checks below can only disable the link items again. The anchor's href must
                // differ from the decoded value, and its name must start with the PublicData flag,
                // compared case-insensitively. For example, with flag "ab" and name "ABc", "abc"
                // starts with "ab", so the restriction applies.
                if (anchor == null || !TextDiffers(GetAnchorHref(anchor), DecodeString(105030)))
                {
                    return;
                }
                if (IsEmptyText(GetAnchorName(anchor)))
                {
                    return;
                }
                if (IsEmptyText(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory))
                {
                    return;
                }
                if (!StartsWithText(ToLowerText(GetAnchorName(anchor)), ToLowerText(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory)))
                {
                    return;
                }

                // The permission integer is cast to a flags enum and tested bitwise, so any
                // combination that includes k54 exempts the user, as admin status does.
                var kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                if (GetPublicDataIsAdmin(GetPublicData()) || (kind & SetOperatorFrm.operatorkind.k54) != 0)
                {
                    return;
                }

                SetToolItemEnabled(menuOpenLink, false);
                SetToolItemEnabled(menuLinkActions, false);
            }
            catch
            {
            }
        }

        private void ExecuteBrowserCommand(object sender, EventArgs e)
        {
            try
            {
                // Runs a document command named by a decoded string, with no UI and no value
                // argument.
                ExecuteDocumentCommand(GetBrowserDocument(browser), DecodeString(780), false, null);
            }
            catch
            {
            }
        }

        private void ShowHelpMessage(object sender, EventArgs e)
        {
            try
            {
                // Sends a decoded key sequence through SendKeysText.
                SendKeysText(DecodeString(105058));
            }
            catch
            {
            }
        }

        private void UpdateAnchorState(object sender, EventArgs e)
        {
            try
            {
                if (AreSameElement(GetDocumentActiveElement(GetBrowserDocument(browser)), null))
                {
                    return;
                }
                var document = GetDomDocument(GetBrowserDocument(browser)) as mshtml.IHTMLDocument2;
                var anchor = GetActiveElement(document) as mshtml.IHTMLAnchorElement;
                // Same anchor and href filter as in the menu handler; only anchors that pass reach
                // the form-data check.
                if (anchor == null || !TextDiffers(GetAnchorHref(anchor), DecodeString(105030)))
                {
                    return;
                }
                IsValidFormData(GetAnchorHref(anchor));
            }
            catch
            {
            }
        }

        private void SaveHtmlToFile(object sender, EventArgs e)
        {
            try
            {
                var dialog = new SaveFileDialog();
                // Prefills the file name from the stored default setting and builds the filter
                // from the export filter plus a decoded suffix.
                SetDialogFileName(dialog, LoadDefaultSetting());
                SetDialogFilter(dialog, ConcatText(FetchExportFilter(), DecodeString(105066)));
                if (ShowCommonDialog(dialog) != DialogResult.OK)
                {
                    return;
                }

                // Writes the document text first, then the processed outer HTML of the active
                // element, so the file holds both in that order.
                var sw = (StreamWriter)CreateTextFile(GetDialogFileName(dialog));
                var html = (string)GetElementOuterHtml(GetDocumentActiveElement(GetBrowserDocument(browser)));
                html = (string)ConvertForDisplay(html);
                html = ReplaceTextSegment(html);
                WriteText(sw, GetDocumentText(browser));
                WriteText(sw, html);
                CloseWriter(sw);
            }
            catch (Exception ex)
            {
                ShowMessage(GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// Removes every occurrence of a decoded segment, then appends a decoded suffix; on any
        /// exception the input comes back unchanged.
        /// </summary>
        private string ReplaceTextSegment(string source)
        {
            try
            {
                var text = (string)ReplaceText(source, DecodeString(105094), "");
                var suffix = (string)DecodeString(105130);
                return (string)ConcatText(text, suffix);
            }
            catch
            {
                return source;
            }
        }

        private void ReloadBrowser(object sender, EventArgs e)
        {
            try
            {
                // Opens the browser's print dialog.
                ShowBrowserPrintDialog(browser);
            }
            catch
            {
            }
        }

        private void UpdateSelectionState(object sender, EventArgs e)
        {
            try
            {
                if (AreSameElement(GetDocumentActiveElement(GetBrowserDocument(browser)), null))
                {
                    return;
                }
                var document = GetDomDocument(GetBrowserDocument(browser)) as mshtml.IHTMLDocument2;
                var anchor = GetActiveElement(document) as mshtml.IHTMLAnchorElement;
                if (anchor == null)
                {
                    return;
                }
                // Copies the active anchor's href to the clipboard; non-anchor elements leave the
                // clipboard untouched.
                SetClipboardData(GetAnchorHref(anchor));
            }
            catch
            {
            }
        }

        #endregion
    }
}
