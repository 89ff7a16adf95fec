/*
 * Renames entries in an access table and writes the table back into PurviewList, then posts the
 * permission list to the server on a background worker and shows progress while it runs.
 * SubmitPermissions sends the session key plus every URL-encoded PurviewList entry. On the
 * expected status it copies the returned values back into PurviewList and keyColumn.
 * OnWorkerCompleted stops the progress display and then either refreshes the buttons or calls
 * LoadOperators, which hands the operator DataSet's pending changes to saveWorker. LoadOperators
 * and ResetControls both show the bar and start pollTimer, and both tick handlers drive the same
 * easing in AdvanceProgress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm : Form
    {
        /// <summary>
        /// Returns false with nothing changed when newName already exists. Otherwise it moves
        /// oldName's value under newName and stores the reserialized table. oldName must be
        /// present, because a Hashtable returns null for a missing key and the ToString call would
        /// then throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SavePermission(string oldName, string newName)
        {
            EnsurePurviewCache();
            if (accessTable.ContainsKey(newName))
            {
                return false;
            }
            // The value is read before the Remove, since the old key is gone afterwards.
            string value = accessTable[oldName].ToString();
            accessTable.Remove(oldName);
            // Add cannot hit a duplicate key here because newName was rejected above if present.
            accessTable.Add(newName, value);
            // The serialized table is stored under the signed-in operator's entry, where it was read.
            PurviewList[(string)GetResourceString(272314) + PublicData.CurrentUser.UserCode] = SerializeEntry(accessTable);
            return true;
        }

        /// <summary>
        /// Matches on each item's displayed text and selects the first match as a side effect, so
        /// any SelectedIndexChanged handler runs before true is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ListContains(string name)
        {
            for (int i = 0; i < RoleList.Items.Count; i++)
            {
                if (RoleList.Items[i].ToString() == name)
                {
                    RoleList.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends key, separator, value and terminator for each entry, in Hashtable enumeration
        /// order rather than insertion order. For a→1 and b→2 the result is "a", sep, "1", term,
        /// "b", sep, "2", term, possibly with the pairs swapped. An empty table yields "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeEntry(Hashtable table)
        {
            string result = "";
            foreach (DictionaryEntry dictionaryEntry in table)
            {
                string[] array = new string[5];
                array[0] = result;
                array[1] = dictionaryEntry.Key.ToString();
                array[2] = (string)GetResourceString(40778);
                array[3] = dictionaryEntry.Value.ToString();
                array[4] = (string)GetResourceString(40784);
                result = string.Concat(array);
            }
            return result;
        }

        /// <summary>
        /// Runs as a DoWork handler off the UI thread. e.Result ends up as the server status
        /// string, a transport error message or an exception message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitPermissions(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Application.CurrentInputLanguage.Culture.Name);
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.Retry = 2;
                httpHandler.IsPost = true;
                // The session key is added before the PurviewList entries.
                httpHandler.AddParam((string)GetResourceString(36762), PublicData.Instance.SessionKey);
                string text = null;
                foreach (DictionaryEntry dictionaryEntry in PurviewList)
                {
                    text = HttpUtility.UrlEncode(dictionaryEntry.Value.ToString());
                    httpHandler.AddParam(dictionaryEntry.Key.ToString(), text);
                }
                // The URL joins the server URL, operator id, site id and the current sessionId
                // with fixed resource segments.
                httpHandler.Send(string.Concat(new string[]
                {
                    PublicData.Instance.serverurl,
                    (string)GetResourceString(58700),
                    PublicData.OperatorId,
                    (string)GetResourceString(58742),
                    PublicData.siteid,
                    (string)GetResourceString(58760),
                    this.sessionId
                }));
                // On a transport error the message takes the place of a status.
                if (httpHandler.HasError)
                {
                    e.Result = httpHandler.ErrorMessage;
                    return;
                }
                string text2 = (string)httpHandler.Response[(string)GetResourceString(14742)];
                // Values are copied back only when the status equals this resource string.
                if (text2 == (string)GetResourceString(58774))
                {
                    string[] array = httpHandler.Response.AllKeys;
                    for (int i = 0; i < array.Length; i++)
                    {
                        string text3 = array[i];
                        // Response keys with no matching PurviewList entry are ignored.
                        if (PurviewList.ContainsKey(text3))
                        {
                            string text4 = Convert.ToString(httpHandler.Response[text3]);
                            // An empty returned value is stored as PublicData.EmptyPurview, so an
                            // entry is never set to "".
                            if (text4 == "")
                            {
                                PurviewList[text3] = PublicData.EmptyPurview;
                            }
                            else
                            {
                                PurviewList[text3] = text4;
                            }
                            // keyColumn keeps the raw value, even when empty, of whichever
                            // matching key AllKeys lists last.
                            keyColumn = text4;
                        }
                    }
                }
                e.Result = text2;
            }
            catch (Exception ex)
            {
                // PurviewList may already be partly updated when an exception lands here.
                e.Result = ex.Message;
                PublicData.WriteLog((string)GetResourceString(464468) + ex.ToString());
            }
        }

        /// <summary>
        /// Hides the progress display first, so every outcome, including cancellation, ends it. A
        /// null Result would throw on ToString and is caught and logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                statusLabel.Text = PublicData.ReadyText;
                this.pollTimer.Enabled = false;
                this.progressBar.Value = 100;
                // Resetting the accumulator lets the next run's AdvanceProgress start again from
                // zero.
                this.progressValue = 0.0;
                this.progressBar.Visible = false;
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    // On error Close and Clear become usable again and Save is disabled.
                    MessageBox.Show(e.Error.Message);
                    this.closeButton.Enabled = true;
                    this.SaveButton.Enabled = false;
                    this.ClearButton.Enabled = true;
                    return;
                }
                // One status refreshes the buttons and another starts the operator save. Any other
                // text, such as an error message, does nothing further.
                if (e.Result.ToString() == (string)GetResourceString(58774))
                {
                    UpdateButtonStates();
                }
                else if (e.Result.ToString() == (string)GetResourceString(9148))
                {
                    LoadOperators();
                }
            }
            catch (Exception ex)
            {
                PublicData.WriteLog((string)GetResourceString(464468) + ex.ToString());
            }
        }

        /// <summary>
        /// With no pending DataSet changes the dialog closes with OK at once. Otherwise the
        /// DiffGram, which carries original and current row versions, goes to saveWorker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOperators()
        {
            if (!this.operatorForm.operatorsDS1.HasChanges())
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.statusLabel.Text = PublicData.WaitingText;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.sessionId = (string)GetResourceString(179852);
            this.pollTimer.Enabled = true;
            MemoryStream memoryStream = new MemoryStream();
            this.operatorForm.operatorsDS1.WriteXml(memoryStream, XmlWriteMode.DiffGram);
            MemoryStream memoryStream2 = new MemoryStream();
            // After WriteTo the second stream's position sits at the end of the copied data.
            memoryStream.WriteTo(memoryStream2);
            this.saveWorker.RunWorkerAsync(memoryStream2);
        }

        /// <summary>
        /// Clear and Close stay disabled while checkWorker runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetControls()
        {
            this.statusLabel.Text = PublicData.WaitingText;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.sessionId = (string)GetResourceString(179852);
            this.pollTimer.Enabled = true;
            this.ClearButton.Enabled = false;
            this.closeButton.Enabled = false;
            this.checkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// From 0 the value climbs 5.2 per tick, reaching 62.4 after 12 ticks and 67.6 (shown as
        /// 68) after 13. It then rises 1.6 per tick for 11 ticks to 85.2, followed by 0.2 and 0.04
        /// steps. The bands are tested against the rounded bar value, while the accumulator keeps
        /// the fractions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdvanceProgress()
        {
            if (this.progressBar.Value < 65)
            {
                this.progressValue += 5.2;
            }
            else if (this.progressBar.Value < 85)
            {
                this.progressValue += 1.6;
            }
            else if (this.progressBar.Value < 95)
            {
                this.progressValue += 0.2;
            }
            else if (this.progressBar.Value < 100)
            {
                this.progressValue += 0.04;
            }
            else
            {
                return;
            }
            // Keeps the value assigned to the bar at or below 100.
            if (this.progressValue <= 100.0)
            {
                this.progressBar.Value = Convert.ToInt32(this.progressValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProgressTick(object sender, EventArgs e)
        {
            this.AdvanceProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadTick(object sender, EventArgs e)
        {
            this.AdvanceProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClick2(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Body is empty, so Cancel stays as the caller set it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
        }
    }
}
