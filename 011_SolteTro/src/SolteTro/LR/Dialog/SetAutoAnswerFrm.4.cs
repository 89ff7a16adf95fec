/*
 * Handles saving in the auto-answer dialog by building three keys from the same parts, switching
 * the message editor between two modes and moving editor HTML between slots. The keys differ only
 * in one middle resource string. The editor content, or MatchText in its place, goes into Answers
 * under answerKey. Then, depending on the apply and auto-answer check boxes, the editor content is
 * parked in AnswerTable under primaryKey or secondaryKey. Content parked under the other key is
 * restored into the editor and removed.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetAutoAnswerFrm: Form
	{
        private void OnSaveClicked(object sender, EventArgs e)
        {
            try
            {
                // Each key joins five parts: a resource prefix, DefaultAnswer, a part unique to
                // the key, an extra resource part only when AcceptRadio is unchecked, and the
                // selected combo value passed through CheckString.
                string[] res = new string[ 5 ];
                res[0] = (string)GetResourceString(181012);
                res[1] = this.DefaultAnswer;
                res[2] = (string)GetResourceString(394160);
                res[3] = this.AcceptRadio.Checked? "": (string)GetResourceString(394152);
                res[4] = (string)CheckString(this.AnswerComboBox.SelectedValue);
                string primaryKey = string.Concat(res);

                // Same parts as primaryKey except the third, so the two keys name separate
                // AnswerTable slots for one answer selection.
                res = new string[ 5 ];
                res[0] = (string)GetResourceString(181012);
                res[1] = this.DefaultAnswer;
                res[2] = (string)GetResourceString(394314);
                res[3] = this.AcceptRadio.Checked? "": (string)GetResourceString(394152);
                res[4] = (string)CheckString(this.AnswerComboBox.SelectedValue);
                string secondaryKey = string.Concat(res);

                // answerKey indexes Answers, while the other two keys index AnswerTable.
                res = new string[ 5 ];
                res[0] = (string)GetResourceString(181012);
                res[1] = this.DefaultAnswer;
                res[2] = (string)GetResourceString(394066);
                res[3] = this.AcceptRadio.Checked? "": (string)GetResourceString(394152);
                res[4] = (string)CheckString(this.AnswerComboBox.SelectedValue);
                string answerKey = string.Concat(res);

                // Read once, so both branches below follow the state at click time even though the
                // editor changes in between.
                bool applied = this.ApplyCheck.Checked;
                if( applied )
                {
                    // Applied mode uses audio style, allows recording and sending, and disables
                    // the toolbar. Otherwise the editor gets word style with the toolbar enabled.
                    SetHtmlAudioStyle(this.MessageEditor);
                    SetHtmlCanRecordSound(this.MessageEditor, true);
                    SetHtmlCanSend(this.MessageEditor, true);
                    SetHtmlToolEnable(this.MessageEditor, false);
                }
                else
                {
                    SetHtmlWordStyle(this.MessageEditor);
                    SetHtmlToolEnable(this.MessageEditor, true);
                }

                // The time button is usable only when the apply box is both checked and enabled.
                this.TimeSetButton.Enabled = 
				this.ApplyCheck.Checked &&
				this.ApplyCheck.Enabled;

                // When auto-answer is off or the editor is empty, MatchText is stored in Answers
                // instead.
                string val;
                if( this.AutoAnswerCheckBox.Checked )
                val = (string)GetHtml(this.MessageEditor);
                else
                val = "";
                if( string.IsNullOrEmpty(val) )
                {
                    val = this.MatchText;
                }
                this.Answers[answerKey] = val;

                string html;
                string stored;
                if( applied )
                {
                    html = (string)GetHtml(this.MessageEditor);
                    if( ! this.AutoAnswerCheckBox.Checked )
                    {
                        // With auto-answer off, only content equal to KeywordText and not
                        // MatchText is parked under primaryKey. ContainsKey picks between adding
                        // and overwriting, so an existing entry is replaced rather than added
                        // twice.
                        if( ! string.IsNullOrEmpty(html) && html != this.MatchText && html == this.KeywordText
                            && this.AnswerTable != null )
                        {
                            if( ! this.AnswerTable.ContainsKey(primaryKey) )
                                this.AnswerTable.Add(primaryKey, html);
                            else
                                this.AnswerTable[primaryKey] = html;
                        }
                    }
                    else
                    {
                        // With auto-answer on, the opposite case is parked: any other non-empty
                        // content goes under secondaryKey.
                        if( ! string.IsNullOrEmpty(html) && html != this.MatchText && html != this.KeywordText
                            && this.AnswerTable != null )
                        {
                            if( ! this.AnswerTable.ContainsKey(secondaryKey) )
                                this.AnswerTable.Add(secondaryKey, html);
                            else
                                this.AnswerTable[secondaryKey] = html;
                        }

                        // Keyword content parked earlier under primaryKey is restored into Answers
                        // and the editor. The slot is removed whether or not it was restored.
                        if( this.AnswerTable != null && this.AnswerTable.ContainsKey(primaryKey) )
                        {
                            stored = (string)CheckString(this.AnswerTable[primaryKey]);
                            if( ! string.IsNullOrEmpty(stored) && string.Compare(this.MatchText, stored) != 0
                                && stored == this.KeywordText )
                            {
                                this.Answers[answerKey] = stored;
                                SetHtml(this.MessageEditor, stored);
                            }
                            this.AnswerTable.Remove(primaryKey);
                        }
                    }

                    // Re-read because the restore may have changed the editor. Content is kept
                    // only when auto-answer is on and it equals KeywordText, and is cleared
                    // otherwise.
                    html = (string)GetHtml(this.MessageEditor);
                    if( string.IsNullOrEmpty(html) || ! this.AutoAnswerCheckBox.Checked || html != this.KeywordText )
                    {
                        SetHtml(this.MessageEditor, string.Empty);
                    }
                }
                else
                {
                    html = (string)GetHtml(this.MessageEditor);
                    if( ! this.AutoAnswerCheckBox.Checked )
                    {
                        // Mirror of the applied branch: with auto-answer off, non-keyword content
                        // goes under secondaryKey and the editor is emptied.
                        if( ! string.IsNullOrEmpty(html) && html != this.MatchText && html != this.KeywordText
                            && this.AnswerTable != null )
                        {
                            if( ! this.AnswerTable.ContainsKey(secondaryKey) )
                                this.AnswerTable.Add(secondaryKey, html);
                            else
                                this.AnswerTable[secondaryKey] = html;
                        }

                        if( ! string.IsNullOrEmpty((string)GetHtml(this.MessageEditor)) )
                        {
                            SetHtml(this.MessageEditor, string.Empty);
                        }
                    }
                    else
                    {
                        // With auto-answer on, keyword content is parked under primaryKey.
                        // Non-keyword content from secondaryKey is then restored and its slot
                        // removed.
                        if( ! string.IsNullOrEmpty(html) && html != this.MatchText && html == this.KeywordText
                            && this.AnswerTable != null )
                        {
                            if( ! this.AnswerTable.ContainsKey(primaryKey) )
                                this.AnswerTable.Add(primaryKey, html);
                            else
                                this.AnswerTable[primaryKey] = html;
                        }

                        if( this.AnswerTable != null && this.AnswerTable.ContainsKey(secondaryKey) )
                        {
                            stored = (string)CheckString(this.AnswerTable[secondaryKey]);
                            if( ! string.IsNullOrEmpty(stored) && string.Compare(this.MatchText, stored) != 0
                                && stored != this.KeywordText )
                            {
                                this.Answers[answerKey] = stored;
                                SetHtml(this.MessageEditor, stored);
                            }
                            this.AnswerTable.Remove(secondaryKey);
                        }

                        // Example: auto-answer on, editor holding KeywordText, no secondaryKey
                        // entry. The text is parked under primaryKey, cleared here, and the editor
                        // is refilled from GetAnswerHtml for the selected combo value.
                        if( (string)GetHtml(this.MessageEditor) == this.KeywordText )
                        {
                            SetHtml(this.MessageEditor, string.Empty);
                        }

                        if( string.IsNullOrEmpty((string)GetHtml(this.MessageEditor)) )
                        {
                            SetHtml(this.MessageEditor, GetAnswerHtml((string)CheckString(this.AnswerComboBox.SelectedValue)));
                        }
                    }
                }
            }
            catch
            {
            }
        }
	}  
}
