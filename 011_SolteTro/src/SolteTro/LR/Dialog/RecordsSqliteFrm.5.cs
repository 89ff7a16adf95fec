/*
 * Handles link clicks inside the records browser view and the filter button that reloads or
 * refilters the records, in one part of the RecordsSqliteFrm form. Clicks on the active anchor are
 * dispatched by its href and name to URL handling, an IP dialog, a background query, a note dialog
 * or the clipboard. Several actions are gated on the same admin-or-k54 permission check and
 * otherwise show the GetSyncStatus message instead. The filter button and the close path both
 * coordinate with dataLoadWorker, so that no new load starts while one is running and the form
 * only closes after it stops.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        private void OnBrowserNavigated(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Before the page body exists there is nothing to inspect, so the event is left
                // with its default handling.
                if (this.browser.Document.Body == null)
                {
                    return;
                }

                mshtml.IHTMLDocument2 hTMLDocument = this.browser.Document.DomDocument as mshtml.IHTMLDocument2;
                // The clicked link is taken from the document's active element rather than from
                // the event, so focus on anything other than an anchor ends handling here with
                // navigation cancelled.
                mshtml.IHTMLAnchorElement a = hTMLDocument.activeElement as mshtml.IHTMLAnchorElement;
                if (a == null)
                {
                    e.ReturnValue = false;
                    return;
                }

                // Every href except the one matching DecryptString(105030) is routed through
                // IsValidValue, either directly or behind the permission check.
                if (a.href != DecryptString(105030))
                {
                    string url = a.href;
                    if (url.StartsWith(DecryptString(108002)))
                    {
                        // Hrefs with the DecryptString(108002) prefix are turned into server URLs:
                        // serverurl plus DecryptString(108046), then the href with every
                        // occurrence of DecryptString(108056) removed.
                        url = PublicData.instance().serverurl + DecryptString(108046) + url.Replace(DecryptString(108056), "");
                    }

                    string historyFlag = PublicData.BaiduLingYinCallBackUrlNameFlagForHistory;
                    // The history-flag match ignores case, and an empty flag or anchor name skips
                    // the permission gate entirely.
                    if (String.IsNullOrEmpty(a.name)
                        || String.IsNullOrEmpty(historyFlag)
                        || !a.name.ToLower().StartsWith(historyFlag.ToLower()))
                    {
                        IsValidValue(url);
                    }
                    else
                    {
                        SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)PublicData.instance().quanxianint;
                        // Access is granted when the user is an admin or quanxianint has the k54
                        // bit set; everyone else gets the GetSyncStatus text.
                        if (!IsPublicDataAdmin(PublicData.instance()) && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                        {
                            MessageBox.Show(GetSyncStatus());
                        }
                        else
                        {
                            IsValidValue(url);
                        }
                    }
                }

                // The name is compared ignoring case, and this action is offered only when the
                // configured language equals DecryptString(0).
                if (a.name != null
                    && String.Compare(a.name, DecryptString(108072), true) == 0
                    && GetLanguage(GetSettingsDefault()) == DecryptString(0))
                {
                    HtmlElement element = browser.Document.GetElementById(DecryptString(108094));
                    if (element != null)
                    {
                        string value = "";
                        value = element.InnerText;

                        // The dialog opens only if the element has text, with that text prefilled
                        // in the first box and the second cleared.
                        if (!string.IsNullOrEmpty(value))
                        {
                            IPAddFrm iPAddFrm = new IPAddFrm();
                            iPAddFrm.textBox1.Text = value;
                            iPAddFrm.textBox2.Text = "";
                            iPAddFrm.ShowDialog();
                        }
                    }
                }
                else if (a.name != null && a.name.StartsWith(DecryptString(108110)))
                {
                    // Replace removes every occurrence of the prefix, not only the leading one.
                    // For example, if the remainder is "12_abc", the split gives ["12","abc"] and
                    // the query runs with CheckIntValue("12") and "abc".
                    String identifyFlag = a.name.Replace(DecryptString(108110), "");
                    if (!String.IsNullOrEmpty(identifyFlag))
                    {
                        String[] ss = identifyFlag.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        // Because empty parts are dropped, "12__abc" still yields two parts, while
                        // a remainder of just "12" does nothing; parts after the second are
                        // ignored.
                        if (ss.Length > 1)
                        {
                            SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)PublicData.instance().quanxianint;
                            if (!IsPublicDataAdmin(PublicData.instance()) && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                            {
                                MessageBox.Show(GetSyncStatus());
                            }
                            else
                            {
                                StartBackgroundQuery(CheckIntValue(ss[0]), ss[1], 1);
                            }
                        }
                    }
                }
                else if (a.name != null && a.name.StartsWith(DecryptString(108132)))
                {
                    // Parsed in the same way as the background-query prefix, but the two parts
                    // open the note dialog instead.
                    String identifyFlag = a.name.Replace(DecryptString(108132), "");
                    if (!String.IsNullOrEmpty(identifyFlag))
                    {
                        String[] ss = identifyFlag.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ss.Length > 1)
                        {
                            SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)PublicData.instance().quanxianint;
                            if (!IsPublicDataAdmin(PublicData.instance()) && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                            {
                                MessageBox.Show(GetSyncStatus());
                            }
                            else
                            {
                                OpenViewNoteDialog(CheckIntValue(ss[0]), ss[1]);
                            }
                        }
                    }
                }
                else if (a.name != null && a.name.StartsWith(DecryptString(108156)))
                {
                    // The anchor name itself, minus the prefix, is the text copied to the
                    // clipboard.
                    string copyText = a.name.Replace(DecryptString(108156), "");
                    if (!String.IsNullOrEmpty(copyText))
                    {
                        CopyToClipboard(copyText);
                    }
                }

                // Setting ReturnValue to false cancels the browser's own handling of the click, so
                // the link never navigates the embedded page.
                e.ReturnValue = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void WaitForWorkerIdle(object sender, EventArgs e)
        {
            try
            {
                if (dataLoadWorker.IsBusy)
                {
                    // CancelAsync only requests cancellation, so the loop below waits until the
                    // worker has actually finished.
                    dataLoadWorker.CancelAsync();
                }

                while (dataLoadWorker.IsBusy)
                {
                    // The UI thread keeps pumping messages while it waits, because blocking it
                    // outright would freeze the form.
                    Application.DoEvents();
                }

                this.Close();
            }
            catch
            {
            }
        }

        private void OnFilterButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Clicks are ignored during a load, so two loads never run at the same time.
                if (dataLoadWorker.IsBusy)
                {
                    return;
                }

                // With no ipfrom set, the click starts a full reload over the date range instead
                // of opening a filter dialog. It resets the progress bar, starts the busy timer
                // and passes the two picker values to the worker as an object array.
                if (this.filters.ipfrom == null)
                {
                    filtersChanged = true;
                    progressBar.Value = 0;
                    progressBar.Visible = true;
                    busyTimer.Enabled = true;
                    statusLabel.Text = (string)LoadRecordSource();
                    currentQuery = DecryptString(100088);
                    this.UseWaitCursor = true;
                    PrepareRecordsLoad();
                    dataLoadWorker.RunWorkerAsync(new object[] { dateTimePicker2.Value, dateTimePicker3.Value });
                    return;
                }

                filtersChanged = true;
                // The dialog is chosen by search state first and language second, and each branch
                // carries the current search and exact-match settings into its dialog.
                if (GetSearchState() == DecryptString(10860))
                {
                    RecordsFilterFrm_Ext filtersFrm = new RecordsFilterFrm_Ext(this.filters);
                    SetFilterRecordsSearch(filtersFrm, this.search);
                    if (filtersFrm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.search = GetFilterRecordsSearch(filtersFrm);
                        searchTextBox.Text = DecryptString(10860);
                        UIFlushBlocking();
                    }
                }
                else if (GetLanguage(GetSettingsDefault()) == DecryptString(0))
                {
                    ClassificationQueryFrm filtersFrmw = new ClassificationQueryFrm(filters);
                    // In radiokind 15 the OnlyShowXST option is forced on for the dialog. The
                    // user's own choice is saved in previousOnlyShowXst only outside that mode, so
                    // the forced value never overwrites it.
                    if (radiokind == 15)
                    {
                        this.search.OnlyShowXST = true;
                    }

                    SetClassificationBdtgReport(filtersFrmw, radiokind == 15);
                    SetClassificationRecordsSearch(filtersFrmw, this.search);
                    SetClassificationExactMatch(filtersFrmw, IsExactMatch);
                    if (filtersFrmw.ShowDialog(this) == DialogResult.OK)
                    {
                        this.search = GetClassificationRecordsSearch(filtersFrmw);
                        if (radiokind != 15)
                        {
                            previousOnlyShowXst = this.search.OnlyShowXST;
                        }

                        IsExactMatch = GetClassificationExactMatch(filtersFrmw);
                        searchTextBox.Text = DecryptString(10860);
                        // Results refresh only when the dialog returns OK. Cancelling leaves
                        // search and IsExactMatch unchanged, although filtersChanged has already
                        // been set.
                        UIFlushBlocking();
                    }
                }
                else
                {
                    RecordsFilterFrm filtersFrm = new RecordsFilterFrm(filters);
                    SetRecordsFilterRecordsSearch(filtersFrm, this.search);
                    SetRecordsFilterExactMatch(filtersFrm, IsExactMatch);

                    if (filtersFrm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.search = GetRecordsFilterRecordsSearch(filtersFrm);
                        IsExactMatch = GetRecordsFilterExactMatch(filtersFrm);
                        searchTextBox.Text = DecryptString(10860);
                        UIFlushBlocking();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
