using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetAllAutoAnswerFrm : Form
    {
        private void SaveAutoAnswers(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.AuthUseData.IsHasAuthFlag_Audio)
                {
                    allowAutoCheckBox.Enabled = autoAnswerCheckBox.Checked;
                    // Runs after the line above so it reads the Enabled state just set; the button
                    // is usable only when the checkbox is both enabled and ticked.
                    allowAutoButton.Enabled = allowAutoCheckBox.Checked && allowAutoCheckBox.Enabled;
                }

                // The reply group and the editor are both tied to the auto-reply checkbox in one
                // chained assignment.
                answerGroupBox.Enabled = htmlEditor.Enabled = autoAnswerCheckBox.Checked;
                applyButton.Enabled = autoAnswerCheckBox.Enabled && autoAnswerCheckBox.Checked;

                // When auto-reply is off, or the editor is empty, expectedText is stored instead.
                string answer = autoAnswerCheckBox.Checked ? GetHtml(htmlEditor) : "";
                if (string.IsNullOrEmpty(answer))
                {
                    answer = expectedText;
                }

                // The three keys share a prefix and suffix and differ only in the middle segment.
                // The suffix gets an extra part only when allAnswersRadio is not checked.
                // LoadAutoAnswers builds the same keys, so both places must change together.
                string keyPrefix = bSWN3CIoUocZwYvPvuIW(129574) + autoAnswerText;
                string keySuffix = (allAnswersRadio.Checked ? "" : bSWN3CIoUocZwYvPvuIW(379898)) + Convert.ToString(answerComboBox.SelectedItem);
                string allowKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(379906) + keySuffix;
                string denyKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(380060) + keySuffix;
                string currentKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(379812) + keySuffix;

                // savedAnswers is written on every call, but answersCopy only while auto-reply is
                // on.
                savedAnswers[currentKey] = answer;
                if (autoAnswerCheckBox.Checked)
                {
                    answersCopy[currentKey] = answer;
                }

                if (!autoAnswerCheckBox.Checked)
                {
                    // 关闭自动回复时暂存当前内容并清空编辑框
                    string html = GetHtml(htmlEditor);
                    // Text is stashed only if it is non-empty and differs from expectedText. In
                    // allow mode only text containing keySeparator is kept, and in deny mode only
                    // text without it. So each stash key holds only text of its own kind.
                    if (!string.IsNullOrEmpty(html) && html != expectedText && null != answerMap)
                    {
                        if (allowAutoCheckBox.Checked)
                        {
                            if (html.Contains(keySeparator))
                            {
                                answerMap[allowKey] = html;
                            }
                        }
                        else if (!html.Contains(keySeparator))
                        {
                            answerMap[denyKey] = html;
                        }
                    }

                    // The editor is cleared only after stashing, so the switched-off text is kept
                    // in answerMap.
                    if (!string.IsNullOrEmpty(html))
                    {
                        htmlEditor.Text = string.Empty;
                    }
                }
                else if (allowAutoCheckBox.Checked)
                {
                    // 恢复暂存的内容
                    if (null != answerMap && answerMap.ContainsKey(allowKey))
                    {
                        string stored = Convert.ToString(answerMap[allowKey]);
                        // The restore repeats the stash filter, so text of the wrong kind is never
                        // loaded back into the editor.
                        if (!string.IsNullOrEmpty(stored) && string.Compare(expectedText, stored) != 0 && stored.Contains(keySeparator))
                        {
                            savedAnswers[currentKey] = stored;
                            answersCopy[currentKey] = stored;
                            htmlEditor.Text = stored;
                        }
                        // The entry is removed whether or not it was restored, so a stash is used
                        // at most once.
                        answerMap.Remove(allowKey);
                    }
                }
                else
                {
                    if (null != answerMap && answerMap.ContainsKey(denyKey))
                    {
                        string stored = Convert.ToString(answerMap[denyKey]);
                        if (!string.IsNullOrEmpty(stored) && string.Compare(expectedText, stored) != 0 && !stored.Contains(keySeparator))
                        {
                            savedAnswers[currentKey] = stored;
                            answersCopy[currentKey] = stored;
                            htmlEditor.Text = stored;
                        }
                        answerMap.Remove(denyKey);
                    }

                    // Only the deny branch falls back to the default answer for the selected item
                    // when nothing was restored.
                    if (string.IsNullOrEmpty(GetHtml(htmlEditor)))
                    {
                        htmlEditor.Text = GetDefaultAnswer(Convert.ToString(answerComboBox.SelectedItem));
                    }
                }
            }
            catch { }
        }

        private void LoadAutoAnswers(object sender, EventArgs e)
        {
            try
            {
                string answer = autoAnswerCheckBox.Checked ? GetHtml(htmlEditor) : "";
                if (string.IsNullOrEmpty(answer))
                {
                    answer = expectedText;
                }

                string keyPrefix = bSWN3CIoUocZwYvPvuIW(129574) + autoAnswerText;
                string keySuffix = (allAnswersRadio.Checked ? "" : bSWN3CIoUocZwYvPvuIW(379898)) + Convert.ToString(answerComboBox.SelectedItem);
                string allowKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(379906) + keySuffix;
                string denyKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(380060) + keySuffix;
                string currentKey = keyPrefix + bSWN3CIoUocZwYvPvuIW(379812) + keySuffix;

                savedAnswers[currentKey] = answer;

                if (autoAnswerCheckBox.Checked)
                {
                    // While auto-reply is on, any stashed text for the current mode is dropped
                    // instead of being restored.
                    string key = allowAutoCheckBox.Checked ? allowKey : denyKey;
                    if (null != answerMap && answerMap.ContainsKey(key))
                    {
                        answerMap.Remove(key);
                    }
                }
                else
                {
                    string html = GetHtml(htmlEditor);
                    // Same stash rule as in SaveAutoAnswers, but the editor is left unchanged
                    // here.
                    if (!string.IsNullOrEmpty(html) && html != expectedText && null != answerMap)
                    {
                        if (allowAutoCheckBox.Checked)
                        {
                            if (html.Contains(keySeparator))
                            {
                                answerMap[allowKey] = html;
                            }
                        }
                        else if (!html.Contains(keySeparator))
                        {
                            answerMap[denyKey] = html;
                        }
                    }
                }
            }
            catch { }
        }

        private void OnDialogShown(object sender, EventArgs e)
        {
        }

        private void UpdateButtonStates(object sender, EventArgs e)
        {
            try
            {
                if (disableRadio.Checked)
                {
                    allowAutoCheckBox.Visible = false;
                    allowAutoButton.Visible = false;
                    // The enabled state is still kept in step while hidden, so it is already
                    // correct when the controls are shown again.
                    allowAutoButton.Enabled = allowAutoCheckBox.Checked && allowAutoCheckBox.Enabled;
                }
                else if (PublicData.AuthUseData.IsHasAuthFlag_Audio)
                {
                    allowAutoCheckBox.Visible = true;
                    allowAutoButton.Visible = true;
                    allowAutoButton.Enabled = allowAutoCheckBox.Checked && allowAutoCheckBox.Enabled;
                }

                RefreshApplyButton();
            }
            catch { }
        }
    }
}
