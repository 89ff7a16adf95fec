/*
 * These handlers keep the auto-answer form's controls, its editor and two dictionaries in step.
 * SaveAutoAnswer and RefreshAutoAnswer each build three keys from resource strings, DefaultAnswer,
 * an optional suffix and the combo box's selected value. They first record the editor text in
 * Answers, then either move an entry between AnswerTable and the editor, or delete it. ApplyCheck
 * chooses which key is used: with it checked only text that TextMatches finds in KeywordText is
 * stored or restored, otherwise only text it does not find. UpdateControlStates sets the
 * visibility of the extra controls and then calls UpdateAnswerState.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// 自动回答
	/// </summary>
	public partial class SetAutoAnswerFrm : Form
	{
		private void SaveAutoAnswer(object sender, EventArgs args)
		{
			try
			{
				if (PublicData.AuthUseData.IsHasAuthFlag_Audio)
				{
					this.ApplyCheck.Enabled = this.AutoAnswerCheckBox.Checked;
					// This reads the Enabled value set on the previous line, so the two lines must
					// stay in this order.
					this.SettingButton.Enabled = this.ApplyCheck.Checked && this.ApplyCheck.Enabled;
				}

				bool autoAnswer = this.AutoAnswerCheckBox.Checked;
				this.MessageEditor.Enabled = autoAnswer;
				this.AnswerGroup.Enabled = autoAnswer;
				this.ApplyButton.Enabled = this.AutoAnswerCheckBox.Enabled && this.AutoAnswerCheckBox.Checked;

				// If the box is unchecked or the editor is empty, MatchText is recorded instead,
				// so the Answers entry is empty only when MatchText is.
				string text = this.AutoAnswerCheckBox.Checked ? GetHtml(this.MessageEditor) : "";

				if (string.IsNullOrEmpty(text))
				{
					text = this.MatchText;
				}

				// The suffix is recomputed before each key, with the same result each time. The
				// three keys differ only in the middle resource string. With AcceptRadio checked,
				// a key is prefix + DefaultAnswer + middle + selected value.
				string suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string defaultKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394160), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));
				suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string keywordKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394314), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));
				suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string textKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394066), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));

				this.Answers[textKey] = text;

				if (this.AutoAnswerCheckBox.Checked)
				{
					if (this.ApplyCheck.Checked)
					{
						// A stored entry is restored to the editor only if it is non-empty,
						// differs from MatchText and matches KeywordText. The entry is removed
						// whether or not it is restored, so each stored text can be restored at
						// most once.
						if (this.AnswerTable != null && this.AnswerTable.ContainsKey(defaultKey))
						{
							string saved = CheckString(this.AnswerTable[defaultKey]);

							if (!string.IsNullOrEmpty(saved) && string.Compare(this.MatchText, saved) != 0 && TextMatches(saved, this.KeywordText))
							{
								this.Answers[textKey] = saved;
								SetHtml(this.MessageEditor, saved);
							}

							this.AnswerTable.Remove(defaultKey);
						}
					}
					else
					{
						// This mirrors the branch above with keywordKey, and restores only text
						// that does not match KeywordText.
						if (this.AnswerTable != null && this.AnswerTable.ContainsKey(keywordKey))
						{
							string saved = CheckString(this.AnswerTable[keywordKey]);

							if (!string.IsNullOrEmpty(saved) && string.Compare(this.MatchText, saved) != 0 && !TextMatches(saved, this.KeywordText))
							{
								this.Answers[textKey] = saved;
								SetHtml(this.MessageEditor, saved);
							}

							this.AnswerTable.Remove(keywordKey);
						}

						// If nothing was restored, the editor is filled from GetAnswerContent for
						// the selected value.
						if (string.IsNullOrEmpty(GetHtml(this.MessageEditor)))
						{
							SetHtml(this.MessageEditor, this.GetAnswerContent(CheckString(GetListSelectedValue(this.AnswerComboBox))));
						}
					}
				}
				else
				{
					// When the box is unchecked, the editor text is stored in AnswerTable before
					// the editor is cleared. Checking the box again can then restore it through
					// the branches above.
					string html = GetHtml(this.MessageEditor);

					if (!string.IsNullOrEmpty(html) && html != this.MatchText && this.AnswerTable != null)
					{
						if (this.ApplyCheck.Checked)
						{
							if (TextMatches(html, this.KeywordText))
							{
								if (!this.AnswerTable.ContainsKey(defaultKey))
								{
									this.AnswerTable.Add(defaultKey, html);
								}
								else
								{
									this.AnswerTable[defaultKey] = html;
								}
							}
						}
						else if (!TextMatches(html, this.KeywordText))
						{
							if (!this.AnswerTable.ContainsKey(keywordKey))
							{
								this.AnswerTable.Add(keywordKey, html);
							}
							else
							{
								this.AnswerTable[keywordKey] = html;
							}
						}
					}

					// The editor is cleared only when it has content, which avoids a needless
					// SetHtml call.
					if (!string.IsNullOrEmpty(GetHtml(this.MessageEditor)))
					{
						SetHtml(this.MessageEditor, string.Empty);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void RefreshAutoAnswer(object sender, EventArgs args)
		{
			try
			{
				string text = this.AutoAnswerCheckBox.Checked ? GetHtml(this.MessageEditor) : "";

				if (string.IsNullOrEmpty(text))
				{
					text = this.MatchText;
				}

				string suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string defaultKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394160), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));
				suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string keywordKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394314), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));
				suffix = this.AcceptRadio.Checked ? "" : GetResourceString(394152);
				string textKey = string.Concat(GetResourceString(181012), this.DefaultAnswer, GetResourceString(394066), suffix, CheckString(GetListSelectedValue(this.AnswerComboBox)));

				this.Answers[textKey] = text;

				if (this.AutoAnswerCheckBox.Checked)
				{
					string html = GetHtml(this.MessageEditor);

					// Nothing is stored when the editor is empty, equals MatchText, or there is no
					// table.
					if (string.IsNullOrEmpty(html) || html == this.MatchText || this.AnswerTable == null)
					{
						return;
					}

					if (this.ApplyCheck.Checked)
					{
						// Text that does not match is returned from without saving, so defaultKey
						// only ever holds matching text.
						if (!TextMatches(html, this.KeywordText))
						{
							return;
						}

						if (!this.AnswerTable.ContainsKey(defaultKey))
						{
							this.AnswerTable.Add(defaultKey, html);
						}
						else
						{
							this.AnswerTable[defaultKey] = html;
						}
					}
					else
					{
						// This is the inverse rule: keywordKey only ever holds text that does not
						// match KeywordText.
						if (TextMatches(html, this.KeywordText))
						{
							return;
						}

						if (!this.AnswerTable.ContainsKey(keywordKey))
						{
							this.AnswerTable.Add(keywordKey, html);
						}
						else
						{
							this.AnswerTable[keywordKey] = html;
						}
					}
				}
				else if (this.ApplyCheck.Checked)
				{
					if (this.AnswerTable != null && this.AnswerTable.ContainsKey(defaultKey))
					{
						this.AnswerTable.Remove(defaultKey);
					}
				}
				else
				{
					if (this.AnswerTable != null && this.AnswerTable.ContainsKey(keywordKey))
					{
						this.AnswerTable.Remove(keywordKey);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void NoOpHandler(object sender, EventArgs args)
		{
			try
			{
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 更新控件状态
		/// </summary>
		private void UpdateControlStates(object sender, EventArgs args)
		{
			try
			{
				// When the default radio is not checked, both controls are hidden but
				// SettingButton's Enabled value is still updated. When it is checked but the audio
				// flag is not set, visibility is left as it was.
				if (!this.DefaultRadio.Checked)
				{
					this.ApplyCheck.Visible = false;
					this.SettingButton.Visible = false;
					this.SettingButton.Enabled = this.ApplyCheck.Checked && this.ApplyCheck.Enabled;
				}
				else if (PublicData.AuthUseData.IsHasAuthFlag_Audio)
				{
					this.ApplyCheck.Visible = true;
					this.SettingButton.Visible = true;
					this.SettingButton.Enabled = this.ApplyCheck.Checked && this.ApplyCheck.Enabled;
				}

				// UpdateAnswerState runs in every branch that completes without an exception.
				this.UpdateAnswerState();
			}
			catch (Exception)
			{
			}
		}
	}
}
