/*
 * Handles the buttons, grid formatting and context menu of a form that lists records bound through
 * ResultBindings and shows pages in an embedded browser. The submit, change-status and export
 * handlers follow one pattern: confirm or collect input, update StatusLabel, disable controls,
 * store the operation in the shared act field, then start Worker with an object array of
 * arguments. The browser handlers use the mshtml interfaces to read the focused anchor and the
 * current text selection of the hosted document, and swallow every exception.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Collections;
using PELLELIO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using mshtml;
using PeldeNix.WinFormHelper;
using SolteTro.LR.Util;
using System.Security.Cryptography;
using System.Media;
using ICSharpCode.SharpZipLib.Zip;
using DataHelper;
using SolteTro.LR.Util.UploadFiles;
using Microsoft.Win32;
using SolteTro.LR.Reserve;
using SolteTro.LR.Dialog;
using PELLELIO.ExamineService;
using PELLELIO.CK1Service;
using SolteTro.LR.ComentReport;

namespace SolteTro.LR.Reserve
{
    public partial class ReserveFrm: Form
    {
        private void OnSubmitClick(object sender, EventArgs e)
        {
            object current = ResultBindings.Current;
            // Current is null when no row is selected, for example when the result set is empty,
            // so the handler does nothing.
            if (current == null)
            {
                return;
            }

            DataRowView row = (DataRowView)current;
            // The id is read and validated before the confirmation box, so the user is only asked
            // when a usable row exists.
            int id = ValidateInteger(row[LookupString(14698)]);
            string caption = GetConfirmCaption();
            string text = GetSubmitConfirmText();
            // Button2 is the default, so pressing Enter answers No; any answer other than Yes
            // abandons the submit.
            if (MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            StatusLabel.Text = GetSubmittingText();
            DisableControls();
            // act is assigned before RunWorkerAsync, so it already holds this operation's value
            // when the background work starts.
            act = LookupString(814954);
            // The id travels boxed as the only element of the argument array.
            Worker.RunWorkerAsync(new object[]{id});
        }

        private void OnChangeStatusClick(object sender, EventArgs e)
        {
            object current = ResultBindings.Current;
            if (current == null)
            {
                return;
            }

            DataRowView row = (DataRowView)current;
            int id = ValidateInteger(row[LookupString(14698)]);
            ChangeStatusFrm statusForm = new ChangeStatusFrm();
            // The row's current status seeds the dialog and is later compared with the chosen one.
            int oldStatus = ValidateInteger(row[LookupString(29310)]);
            statusForm.Status = oldStatus;
            if (statusForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // An unchanged choice starts no work: old status 2 and chosen status 2 return here.
            if (oldStatus == statusForm.Status)
            {
                return;
            }

            // The worker receives a single Hashtable holding the id, the new status and the login
            // name under looked-up keys.
            Hashtable values = new Hashtable();
            StatusLabel.Text = GetChangingStatusText();
            values.Add(LookupString(566748), id);
            values.Add(LookupString(29310), statusForm.Status);
            values.Add(LookupString(426962), GetLoginName(GetAppSettings()));
            act = LookupString(780460);
            DisableControls();
            Worker.RunWorkerAsync(new object[]{values});
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // DataPropertyName names the bound column no matter where the column is displayed.
            string propertyName = lsn318Wcooc.Columns[e.ColumnIndex].DataPropertyName;
            if (propertyName == LookupString(29310))
            {
                // Null or empty cells keep their raw value, so no conversion is attempted on them.
                if (e.Value == null || e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // Only the displayed value is replaced; the bound integer in the row stays
                // unchanged.
                e.Value = GetStringForStatus(ValidateInteger(e.Value));
            }
            else if (propertyName == LookupString(426804))
            {
                if (e.Value == null || e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // The value is parsed to a date and shown again using the looked-up format string.
                e.Value = GetCheckedDateTime(e.Value).ToString(LookupString(197132));
            }
        }

        private void OnSettingsClick(object sender, EventArgs e)
        {
            ReserveSettingFrm settingForm = new ReserveSettingFrm();
            settingForm.ShowDialog(this);
        }

        private void OnViewClick(object sender, EventArgs e)
        {
            object current = ResultBindings.Current;
            if (current == null)
            {
                return;
            }

            DataRowView row = (DataRowView)current;
            ViewFrm viewForm = new ViewFrm();
            // Both values are handed to the viewer as strings through ToString.
            viewForm.ReserveCode = row[LookupString(14706)].ToString();
            viewForm.ReserveId = row[LookupString(14698)].ToString();
            viewForm.ShowDialog(this);
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            // RunWorkerAsync throws while the worker is busy, so export is silently refused until
            // the running operation ends.
            if (Worker.IsBusy)
            {
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = GetExportFilter();
            // The suggested name joins a shared prefix, looked-up separator pieces and the start
            // and end dates, both formatted with the same file-date format.
            saveDialog.FileName = string.Concat(new string[]{(string)GetSharedValue19(), LookupString(62676), StartDatePicker.Value.ToString((string)GetFileDateFormat()), LookupString(63364), EndDatePicker.Value.ToString((string)GetFileDateFormat()), LookupString(63374)});
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            StatusLabel.Text = GetExportingText();
            DisableControls();
            act = LookupString(213578);
            // Argument order is start date, end date, SavedPath, chosen file name.
            Worker.RunWorkerAsync(new object[]{StartDatePicker.Value, EndDatePicker.Value, SavedPath, saveDialog.FileName});
        }

        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            // Any failure, such as the selection not yielding a text range, is swallowed, leaving
            // whatever enabled states were set before it.
            try
            {
                // With no body loaded the menu is cancelled and does not open.
                if (Browser.Document.Body == null)
                {
                    e.Cancel = true;
                    return;
                }

                IHTMLDocument2 document = Browser.Document.DomDocument as IHTMLDocument2;
                IHTMLAnchorElement anchor = document.activeElement as IHTMLAnchorElement;
                HistoryMenuItem.Enabled = OpenInBrowserItem.Enabled = anchor != null;
                ReserveMenuItem.Enabled = ExportItem.Enabled = !string.IsNullOrEmpty(Browser.Document.Body.InnerText);
                IHTMLTxtRange range = document.selection.createRange() as IHTMLTxtRange;
                CopyUrlItem.Enabled = !string.IsNullOrEmpty(range.text);
                // Selecting the whole body text disables SaveItem; an empty selection of a
                // non-empty page leaves it enabled.
                SaveItem.Enabled = range.text != Browser.Document.Body.InnerText;
                if (anchor == null)
                {
                    return;
                }

                // Anchors with this href, or with no name, keep the link items enabled.
                if (anchor.href == LookupString(105030))
                {
                    return;
                }

                if (string.IsNullOrEmpty(anchor.name))
                {
                    return;
                }

                // Only anchors whose name starts with the flag, compared in lower case, are
                // restricted; an empty flag restricts nothing.
                if (string.IsNullOrEmpty(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory) || !anchor.name.ToLower().StartsWith(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory.ToLower()))
                {
                    return;
                }

                // quanxianint is treated as flags; an admin user or one holding the k54 bit keeps
                // the link items, everyone else has them disabled.
                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicDataInstance()).quanxianint;
                if (IsAdminUser(GetPublicDataInstance()) || (kind & SetOperatorFrm.operatorkind.k54) != 0)
                {
                    return;
                }

                HistoryMenuItem.Enabled = OpenInBrowserItem.Enabled = false;
            }
            catch
            {
            }
        }

        private void OnLinkAction(object sender, EventArgs e)
        {
            try
            {
                if (Browser.Document.Body == null)
                {
                    return;
                }

                IHTMLDocument2 document = Browser.Document.DomDocument as IHTMLDocument2;
                IHTMLAnchorElement anchor = document.activeElement as IHTMLAnchorElement;
                // Anchors with the looked-up href are ignored; any other href goes to
                // CheckPermission.
                if (anchor == null || anchor.href == LookupString(105030))
                {
                    return;
                }

                CheckPermission(anchor.href);
            }
            catch
            {
            }
        }

        private void OnLinkCopy(object sender, EventArgs e)
        {
            try
            {
                if (Browser.Document.Body == null)
                {
                    return;
                }

                IHTMLDocument2 document = Browser.Document.DomDocument as IHTMLDocument2;
                IHTMLAnchorElement anchor = document.activeElement as IHTMLAnchorElement;
                if (anchor == null)
                {
                    return;
                }

                // Clipboard.SetText throws on an empty string, and that exception is swallowed by
                // the catch below.
                Clipboard.SetText(anchor.href);
            }
            catch
            {
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            try
            {
                // Errors from OpenTarget are swallowed, so a failed refresh gives the user no
                // message.
                OpenTarget(LookupString(105058));
            }
            catch
            {
            }
        }

        private void OnNavigateClick(object sender, EventArgs e)
        {
            try
            {
                // The command runs on the current document without showing any user interface and
                // with no value argument.
                Browser.Document.ExecCommand(LookupString(780), false, null);
            }
            catch
            {
            }
        }
    }
}
