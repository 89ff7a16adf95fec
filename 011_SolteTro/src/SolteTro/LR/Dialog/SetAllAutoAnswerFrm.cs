/*
 * When Apply is clicked, this handler builds three column-node key strings, records an answer in
 * savedAnswers, and then updates answerMap. If the auto-answer box is checked, it removes one
 * entry. Otherwise it stores the editor HTML under one key. Any exception is silently discarded,
 * so savedAnswers may already be changed.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetAllAutoAnswerFrm : System.Windows.Forms.Form
	{
		private void OnApplyClicked(object sender, System.EventArgs e)
		{
			try
			{
				// An unchecked box yields an empty answer, so the fallback below stores
				// expectedText instead.
				string answer = autoAnswerCheckBox.Checked ? GetHtml(htmlEditor) as string : "";
				if (string.IsNullOrEmpty(answer))
				{
					answer = expectedText;
				}

				// The three keys differ only in attribute name; with autoAnswerText "A", the
				// second radio option and index 2, this gives <column nodekey="A" answertype="12.
				string[] parts = new string[5];
				parts[0] = "<column nodekey=\"";
				parts[1] = autoAnswerText;
				parts[2] = "\" answertype=\"";
				parts[3] = allAnswersRadio.Checked ? "" : "1";
				parts[4] = answerComboBox.SelectedIndex.ToString();
				string answerKey = string.Concat(parts);

				parts = new string[5];
				parts[0] = "<column nodekey=\"";
				parts[1] = autoAnswerText;
				parts[2] = "\" allanswer=\"";
				parts[3] = allAnswersRadio.Checked ? "" : "1";
				parts[4] = answerComboBox.SelectedIndex.ToString();
				string allKey = string.Concat(parts);

				parts = new string[5];
				parts[0] = "<column nodekey=\"";
				parts[1] = autoAnswerText;
				parts[2] = "\" via=\"";
				parts[3] = allAnswersRadio.Checked ? "" : "1";
				parts[4] = answerComboBox.SelectedIndex.ToString();
				string savedKey = string.Concat(parts);

				savedAnswers[savedKey] = answer;

				// The checkbox state picks which key to remove.
				if (autoAnswerCheckBox.Checked)
				{
					if (!allowAutoCheckBox.Checked)
					{
						if (answerMap != null && answerMap.ContainsKey(allKey))
						{
							answerMap.Remove(allKey);
						}
					}
					else
					{
						if (answerMap != null && answerMap.ContainsKey(answerKey))
						{
							answerMap.Remove(answerKey);
						}
					}
					return;
				}

				string html = GetHtml(htmlEditor) as string;
				// Empty or unchanged editor text leaves answerMap untouched.
				if (string.IsNullOrEmpty(html) || html == expectedText)
				{
					return;
				}
				if (answerMap == null)
				{
					return;
				}

				// Under allowAuto, the HTML must contain keySeparator and is keyed by answerKey;
				// otherwise it must lack it and uses allKey.
				if (allowAutoCheckBox.Checked)
				{
					if (!html.Contains(keySeparator))
					{
						return;
					}
					if (!answerMap.ContainsKey(answerKey))
					{
						answerMap.Add(answerKey, html);
					}
					else
					{
						answerMap[answerKey] = html;
					}
				}
				else
				{
					if (html.Contains(keySeparator))
					{
						return;
					}
					if (!answerMap.ContainsKey(allKey))
					{
						answerMap.Add(allKey, html);
					}
					else
					{
						answerMap[allKey] = html;
					}
				}
			}
			catch {}
		}
	}
}
