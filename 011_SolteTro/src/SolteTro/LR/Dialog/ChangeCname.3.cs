/*
 * Handles the dialog's background-worker results and its buttons and link for editing a contact's
 * name and note. When the worker completes, the current value of ISfSs9BECIH chooses how e.Result
 * is read: a string array for "getMyContact", otherwise an HttpResult. For "getMyContact", names
 * returned by the server are merged into the link-text placeholders of textBox1 and textBox2, and
 * the result is stored on the owning RecordsSqliteFrm held in Tag. The OK handler validates the
 * fields before closing the dialog, and the link label's current text decides whether it adds or
 * edits contacts.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text;
using System.Web.Services;
using System.Linq.Expressions;

namespace SolteTro.LR.Dialog
{
    public partial class ChangeCname : Form
    {
        /// <summary>
        /// Cancellation, a worker exception or a null result stop here before any cast, so the
        /// casts below only see a completed result; the finally block clears the wait cursor on
        /// every path, including these early returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void worker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                if (e.Result == null)
                {
                    MessageBox.Show(GlobalsString.Get());
                    return;
                }

                if (ISfSs9BECIH == "getMyContact")
                {
                    // The array is read as r[0] = kind, r[1] = returned name string and r[2] = key
                    // for htTel1; nothing checks that r[1] or r[2] exist.
                    string[] r = (string[])e.Result;
                    if (r[0] == "info:")
                    {
                        MessageBox.Show(GlobalsString.Get());
                    }
                    else if (r[0] == "myname")
                    {
                        string name = r[1];
                        if (name == "error")
                        {
                            // Returning here and at the "info:" branch skips the re-enabling of
                            // the controls further down, so the controls keep whatever state they
                            // had before the worker ran.
                            Debugger.LogWS(PublicFunction.timeout + name);
                            MessageBox.Show(PublicFunction.timeout);
                            return;
                        }
                        else if(name.StartsWith("info:"))
                        {
                            if (name == "info:0")
                            {
                                MessageBox.Show(GlobalsString.Get());
                            }
                            Debugger.LogWS(PublicFunction.timeout + name);
                            return;
                        }
                        else
                        {
                            // X2 holds the returned names, one per placeholder; empty pieces are
                            // dropped, so a name of "" or "|" gives zero entries and falls to the
                            // permission check below.
                            string[] X2 = name.Split(new[] { "|" },StringSplitOptions.RemoveEmptyEntries);
                            if (X2 != null && X2.Length > 0)
                            {
                                string link = Globals.getGuid().ToString();
                                string t22 = this.textBox1.Text.Trim() + ":|" + this.textBox2.Text.Trim();
                                // Each placeholder is swapped for a fresh GUID so the split below
                                // cannot break on text that merely looks like a separator; name
                                // and note are joined with ":|" so they can be split apart again
                                // afterwards.
                                t22 = t22.Replace(Globals.LINKLABELTEXT, link);

                                string[] ts = t22.Split(new[] { link },StringSplitOptions.None);
                                if (ts.Length > 0)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    int j=0;
                                    foreach (string s in ts)
                                    {
                                        // Names are only spliced in when there are at least as
                                        // many names as placeholders; otherwise nothing is
                                        // appended, re ends up as one empty string and the fields
                                        // are left alone. Example: textBox1 "Hi " plus the
                                        // placeholder, textBox2 "x" gives ts = ["Hi ", ":|x"];
                                        // with X2 = ["Bob"] the builder holds "Hi Bob:|x".
                                        if (X2 != null && X2.Length >= ts.Length - 1)
                                        {
                                            if (j < X2.Length)
                                            {
                                                sb.Append(s + X2[j]);
                                            }
                                            else
                                            {
                                                sb.Append(s);
                                            }
                                        }
                                        j++;
                                    }
                                    // Splitting on "|" separates the rebuilt name part (re[0])
                                    // from the note part (re[1]); at least two pieces are required
                                    // before anything is written.
                                    string[] re = sb.ToString().Split(new[] { "|" },StringSplitOptions.None);
                                    if (re != null && re.Length > 1)
                                    {
                                        textBox1.Text = re[0];
                                        textBox2.Text = re[1];

                                        this.OVisitorName = re[0];
                                        this.OVisitorNote = re[1];

                                        RecordsSqliteFrm rs = (RecordsSqliteFrm)this.Tag;
                                        // Adds the key, or overwrites its value, so a repeated
                                        // lookup for the same r[2] replaces the cached name string
                                        // instead of throwing on a duplicate key.
                                        if (rs.htTel1.ContainsKey(r[2]))
                                            rs.htTel1[r[2]] = r[1];
                                        else
                                            rs.htTel1.Add(r[2], r[1]);
                                    }
                                }
                            }
                            else
                            {
                                SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)LORVEVEX.data.quanxianint;
                                // With permission bit 32768 set, the user must appear in the
                                // ":|"-delimited Operators list, compared without case; both ends
                                // are padded with ":|" so a user name that is only part of another
                                // entry does not count as a match.
                                if (((long)quanxian & 32768) > 0 && (":|" + Operators + ":|").IndexOf(":|" + Globals.getUserName() + ":|", StringComparison.OrdinalIgnoreCase) == -1)
                                {
                                    MessageBox.Show(PublicFunction.nameerr);
                                    return;
                                }
                                MessageBox.Show(PublicFunction.SELFNAMEERR);
                            }
                        }
                    }

                    // Re-enables the inputs that the lookup path leaves in use, for every
                    // "getMyContact" outcome that reaches here.
                    this.linkLabel_ManageContacts.Enabled=this.textBox2.Enabled=this.textBox1.Enabled=this.btnOK.Enabled=true;
                    this.UseWaitCursor = false;
                    return;
                }

                // Every other operation's result is treated as an HttpResult, whose r field
                // carries the server's reply code.
                HttpResult result = (HttpResult)e.Result;
                if (ISfSs9BECIH == "getContactInfo")
                {
                    if (result.r == "ipnotincall")
                    {
                        // Switching the link text also changes what the link does next, because
                        // the link handler dispatches on this exact text.
                        linkLabel_ManageContacts.Text = Globals.EditContactsString;
                        ShowMessage(PublicFunction.SELFIPERR1);
                    }
                    else if (e.Result.ToString() == "opnotincall")
                    {
                        ShowMessage(PublicFunction.contact_ispeerr);
                    }
                    else
                    {
                        ShowMessage(PublicFunction.COMMON_NO24FAILCONTACTERR);
                    }
                }
                else if (ISfSs9BECIH == "setContactInfo")
                {
                    if (result.r == "ok")
                    {
                        ShowMessage(PublicFunction.SELFNAMESUCCESS);
                    }
                    else
                    {
                        ShowMessage(PublicFunction.SELFNAMEFAIL);
                    }
                }
                else if (ISfSs9BECIH != "setMyContact")
                {
                    MessageBox.Show(GlobalsString.Get());
                }
                this.UseWaitCursor = false;
            }
            catch (ObjectDisposedException)
            {
                //no handle
            }
            catch (Exception lf)
            {
                Debugger.LogWS(PublicFunction.GETNAMEDATAERROR + lf.ToString());
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// The "|" checks below apply only when gi8SLzZm2Aa matches the current user's number;
        /// other contacts only need a non-empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ok_btn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBox1.Text.Trim()))
            {
                MessageBox.Show(PublicFunction.pleaseinputyourname);
                return;
            }
            if (!string.IsNullOrEmpty(gi8SLzZm2Aa) && string.Compare(Globals.getUserNumber().ToString(), gi8SLzZm2Aa) == 0)
            {
                if (string.IsNullOrEmpty(this.textBox_WebName.Text.Trim()))
                {
                    MessageBox.Show(PublicFunction.pleaseinputmyname);
                    this.textBox_WebName.Focus();
                    return;
                }
                int pos = this.textBox_WebName.Text.IndexOf('|');
                if (pos > -1)
                {
                    // The message shows the text from the first "|" to the end, e.g. "ab|c" shows
                    // "|c".
                    ShowMessage(PublicFunction.MYNAMECHARERR.Replace("%code%", this.textBox_WebName.Text.Substring(pos)));
                    this.textBox_WebName.Focus();
                    return;
                }
                if (!string.IsNullOrEmpty(this.textBox_HistoryFrom.Text))
                {
                    int p = this.textBox_HistoryFrom.Text.IndexOf('|');
                    if (p > -1)
                    {
                        ShowMessage(PublicFunction.CONTACTCHARERR.Replace("%code%", this.textBox_HistoryFrom.Text.Substring(p)));
                        this.textBox_HistoryFrom.Focus();
                        return;
                    }
                }
                if (!string.IsNullOrEmpty(this.textBox2.Text))
                {
                    int n = this.textBox2.Text.IndexOf('|');
                    if (n > -1)
                    {
                        ShowMessage(PublicFunction.NOTECHARERR.Replace("%code%", this.textBox2.Text.Substring(n)));
                        this.textBox2.Focus();
                        return;
                    }
                }
            }
            // Setting DialogResult closes a modal dialog and returns OK to the caller that opened
            // it.
            DialogResult = DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void caller_KeyDown(object sender, KeyEventArgs e)
        {
            // The test only requires Control to be among the held modifiers, so Ctrl+Shift+A also
            // triggers it, and it always selects textBox2 whichever control raised the event.
            if ((e.Modifiers & Keys.Control) > 0 && e.KeyCode == Keys.A)
            {
                this.textBox2.SelectAll();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabel_ManageContacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The action depends on the exact link text, so text matching neither global string
            // makes the click do nothing.
            if (this.linkLabel_ManageContacts.Text == Globals.AddContactsString)
            {
                AddContacts();
            }
            else if (this.linkLabel_ManageContacts.Text == Globals.EditContactsString)
                EditContacts();
        }
    }
}
