/*
 * Reads an operator number from a combo box, edits a long permission bitmask from radio buttons
 * and global state, and runs a background upload whose completion resets the progress UI.
 * InitializePermissionState sets sessionId, turns on the poll timer, disables the close and clear
 * buttons, stores the install command in PurviewList under a per-user key, and then starts
 * checkWorker. OnPermissionDoWork hands back the server response or the handler's error as the
 * worker result. OnPermissionWorkCompleted reads that result and closes the dialog with OK only on
 * one expected response.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Access;
namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns 0 when nothing is selected. Otherwise the item's text is parsed with
        /// short.Parse, so a non-numeric or out-of-range item throws.
        /// </summary>
        private short ReadOperatorValue()
        {
            if (OperatorCombo.SelectedItem == null)
            {
                return 0;
            }
            short sv = short.Parse(OperatorCombo.SelectedItem.ToString());
            return sv;
        }

        /// <summary>
        /// The radio buttons set two bits as exclusive states. No access sets 0x20000 and clears
        /// 0x80000000, full access does the reverse, and read-only clears both. If no radio is
        /// checked, sh is left as it was. Example: sh = 0x80000001 with no access gives 0x20001.
        /// </summary>
        private void ApplyPermissionFlags(ref long sh)
        {
            if (noAccessRadio.Checked)
            {
                // Testing before the XOR clears the bit only when it is set. A bare XOR would turn
                // a clear bit on.
                if ((sh & 0x80000000) > 0)
                {
                    sh ^= 0x80000000;
                }
                sh |= 0x20000;
            }
            else if (fullAccessRadio.Checked)
            {
                if ((sh & 0x20000) > 0)
                {
                    sh ^= 0x20000;
                }
                sh |= 0x80000000;
            }
            else if (readOnlyRadio.Checked)
            {
                if ((sh & 0x80000000) > 0)
                {
                    sh ^= 0x80000000;
                }
                if ((sh & 0x20000) > 0)
                {
                    sh ^= 0x20000;
                }
            }
        }

        /// <summary>
        /// Returns with sh unchanged when operatorMap is null or empty. On each entry only the
        /// first matching branch of the else-if chain runs, and it clears bits. The conditions read
        /// only global state, not the entry.
        /// </summary>
        private void BuildPermissionFlags(ref long sh)
        {
            if (operatorMap == null) return;
            System.Collections.IDictionaryEnumerator e = operatorMap.GetEnumerator();
            try
            {
                while (e.MoveNext())
                {
                    // In the system mode held by this resource string, bits 0x20, 0x100 and
                    // 0x40000 are cleared.
                    if (PublicData.SystemMode == (string)GetResourceString(10860))
                    {
                        if ((sh & 0x20) > 0)
                        {
                            sh ^= 0x20;
                        }
                        if ((sh & 0x100) > 0)
                        {
                            sh ^= 0x100;
                        }
                        if ((sh & 0x40000) > 0)
                        {
                            sh ^= 0x40000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit17))
                    {
                        // Reached only when the system mode differs and Bit17 is not set.
                        if ((sh & 0x200000) > 0)
                        {
                            sh ^= 0x200000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit16))
                    {
                        if ((sh & 0x2000000) > 0)
                        {
                            sh ^= 0x2000000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit14))
                    {
                        if ((sh & 0x4000000) > 0)
                        {
                            sh ^= 0x4000000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit24))
                    {
                        if ((sh & 0x8000000) > 0)
                        {
                            sh ^= 0x8000000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit21))
                    {
                        if ((sh & 0x40000000) > 0)
                        {
                            sh ^= 0x40000000;
                        }
                    }
                    else if (!BrowserStartupHelper.HasFlag(BrowserStartupHelper.PageFlags.Bit18))
                    {
                        if ((sh & 0x20000000000) > 0)
                        {
                            sh ^= 0x20000000000;
                        }
                    }
                    else if (PublicData.CurrentUser.UserCode == (string)GetResourceString(0))
                    {
                        // Reached only when every page flag tested above is present and the
                        // current user code matches the resource string.
                        if ((sh & 0x400000) > 0)
                        {
                            sh ^= 0x400000;
                        }
                    }
                }
            }
            finally
            {
                // The non-generic enumerator may implement IDisposable. Disposing it in finally
                // does what a foreach loop would do.
                System.IDisposable disposable = e as System.IDisposable;
                if (disposable != null) disposable.Dispose();
            }
        }

        /// <summary>
        /// Requests the config page first, then checks for cancellation before doing any upload.
        /// </summary>
        private void OnPermissionDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                HttpHandler handler = new HttpHandler(2, true);
                handler.Request(@"Data/Interface/PowerConfig.aspx");
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // sessionId is set to this same resource string in InitializePermissionState,
                    // so this branch runs when that value is unchanged.
                    if (sessionId == (string)GetResourceString(179852))
                    {
                        // e.Argument must be a MemoryStream. Any other argument makes the cast
                        // throw, and the catch below reports it.
                        System.IO.MemoryStream stream = (MemoryStream)e.Argument;
                        handler.FormPost(@"Data/FileUpload.aspx", stream);
                        handler.Get(PublicData.Instance.serverurl + @"Data/UpLoadPurview.aspx?ToSite=" + PublicData.siteid + @"&Modular=1015&cwid=" + sessionId);
                    }
                    // Cancellation seen after the upload still falls through and sets Result.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                    }
                    if (!handler.IsSuccessful)
                    {
                        e.Result = handler.Error;
                    }
                    else
                    {
                        string strResult = (string)handler.ResponseData;
                        e.Result = strResult;                        
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception leaves e.Error null and e.Result unset, so the completed
                // handler treats the run as a null result.
                MessageBox.Show("操作发生错误：" + ex.ToString());
            }
        }

        private void OnPermissionWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns before any UI change, so the progress bar and poll timer
            // keep their current state.
            if (e.Cancelled == true)
            {
                return;
            }
            try
            {
                // The UI is reset before the result is checked, so every non-cancelled outcome
                // stops the timer and hides the bar.
                progressBar.Value = 100;
                progressValue = 0;
                progressBar.Visible = false;
                statusLabel.Text = I18N.ls.Ready;
                pollTimer.Enabled = false;
                if (e.Error != null)
                {
                    I18N.MessageBox.Show(e.Error.Message);
                }
                else if (e.Result == null)
                {
                    I18N.MessageBox.Show(I18N.ls.OperationFailed);
                }
                else if (e.Result.ToString() == (string)GetResourceString(181530))
                {
                    operatorForm.operatorsDS1.Clear();
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("操作发生错误：" + ex.ToString());
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
        }

        private void InitializePermissionState()
        {
            // This must be set before the worker starts, because the upload branch compares
            // against it.
            sessionId = (string)GetResourceString(179852);
            pollTimer.Enabled = true;
            closeButton.Enabled = ClearButton.Enabled = false;
            // Adds the per-user key if it is missing, so the indexer assignment below always
            // targets an existing entry.
            if (!PurviewList.ContainsKey((string)GetResourceString(272314) + PublicData.CurrentUser.UserCode))
            {
                PurviewList.Add((string)GetResourceString(272314) + PublicData.CurrentUser.UserCode, "");
            }
            PurviewList[(string)GetResourceString(272314) + PublicData.CurrentUser.UserCode] = PublicData.InstallCommand;
            checkWorker.RunWorkerAsync();
        }

        private void OnFirstCheckBoxChanged(object sender, System.EventArgs e)
        {
            // Ticking the box disables the name and description fields and clears their text.
            // Unticking it re-enables them but leaves them empty.
            NameTextBox.Enabled = DescriptionTextBox.Enabled = !NameEnabledCheckBox.Checked;
            if (NameEnabledCheckBox.Checked)
            {
                NameTextBox.Text = DescriptionTextBox.Text = "";
            }
        }

        private void OnSecondCheckBoxChanged(object sender, System.EventArgs e)
        {
            // Works like the first box, but for the code and value fields.
            CodeTextBox.Enabled = ValueTextBox.Enabled = !CodeEnabledCheckBox.Checked;
            if (CodeEnabledCheckBox.Checked)
            {
                CodeTextBox.Text = ValueTextBox.Text = "";
            }
        }

        private void OnCancelClick(object sender, System.EventArgs e)
        {
            // The cancel button re-applies the tab permissions rather than closing the form.
            ApplyTabPermissions();
        }
    }
}
