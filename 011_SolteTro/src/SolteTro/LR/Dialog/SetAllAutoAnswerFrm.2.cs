/*
 * Runs the save flow of an auto-answer settings dialog. A button handler checks the mode selection
 * and the encoded size of the saved answers, disables the answer controls, starts a poll timer and
 * runs a background worker. When the worker finishes, the completion handler stops the timer,
 * hides the progress bar and compares the worker's result with resource strings to decide what
 * happens next. Depending on that result, it reloads the answers, reports a failure and refreshes
 * the view, or shows the raw result with a retry prompt. The timer's tick cancels a busy worker,
 * waits for it to stop and closes the form.
 */
namespace SolteTro.LR.Dialog
{
	using Microsoft.VisualBasic.CompilerServices;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;

	public partial class SetAllAutoAnswerFrm : Form
	{
		private Hashtable savedAnswers;

		private Hashtable answerMap;

		/// <summary>
		/// Set by BuildAnswerList just before the worker starts, and read back in OnWorkerCompleted
		/// for results that match no known string.
		/// </summary>
		private string answerFilter;

		private double lastSizeKb;

		private Label captionLabel;

		private ComboBox answerComboBox;

		private CheckBox autoAnswerCheckBox;

		private Button applyButton2;

		private ToolStripStatusLabel statusLabel;

		private ToolStripProgressBar progressBar;

		private BackgroundWorker worker;

		private Timer pollTimer;

		private GroupBox answerGroupBox;

		private HtmlEdit2 htmlEditor;

		private RadioButton allAnswersRadio;

		private RadioButton disableRadio;

		private GroupBox answerGroup;

		private Button applyButton;

		private ComboBox modeComboBox;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
		{
			try
			{
				if (b.Cancelled)
				{
					return;
				}
				// Status and progress are finalised before the result is inspected, so they update
				// on every run that is not cancelled, including runs that failed.
				this.statusLabel.Text = GetCompletedText();
				this.pollTimer.Enabled = false;
				this.progressBar.Value = 100;
				this.lastSizeKb = 0.0;
				this.progressBar.Visible = false;
				if (b.Cancelled)
				{
					return;
				}
				if (b.Error != null)
				{
					return;
				}
				if (b.Result == null)
				{
					return;
				}
				// A result equal to this string ends handling here and leaves the answer controls
				// disabled.
				if (b.Result.ToString() == GetString(14732))
				{
					return;
				}
				// A result equal to this string or starting with it re-enables every control. The
				// answer map is emptied before LoadAnswers runs.
				if (b.Result.ToString() == GetString(47634) || b.Result.ToString().StartsWith(GetString(47634)))
				{
					this.answerComboBox.Enabled = true;
					this.applyButton2.Enabled = true;
					this.answerGroupBox.Enabled = true;
					this.htmlEditor.Enabled = true;
					this.captionLabel.Enabled = true;
					this.autoAnswerCheckBox.Enabled = true;
					this.disableRadio.Enabled = true;
					this.allAnswersRadio.Enabled = true;
					this.answerGroup.Enabled = true;
					this.applyButton.Enabled = this.autoAnswerCheckBox.Enabled && this.autoAnswerCheckBox.Checked;
					if (this.answerMap != null)
					{
						this.answerMap.Clear();
					}
					LoadAnswers();
					return;
				}
				// The failure message is shown first, and the controls are re-enabled only after
				// the user dismisses it.
				if (b.Result.ToString() == GetString(9148))
				{
					MessageBox.Show(GetFailedText());
					if (this.answerMap != null)
					{
						this.answerMap.Clear();
					}
					this.answerComboBox.Enabled = true;
					this.applyButton2.Enabled = true;
					this.answerGroupBox.Enabled = true;
					this.htmlEditor.Enabled = true;
					this.captionLabel.Enabled = true;
					this.autoAnswerCheckBox.Enabled = true;
					this.disableRadio.Enabled = true;
					this.allAnswersRadio.Enabled = true;
					this.answerGroup.Enabled = true;
					// These lines override the true values set just above, so the editor and its
					// group box stay usable only while auto-answer is checked.
					this.htmlEditor.Enabled = this.autoAnswerCheckBox.Checked;
					this.answerGroupBox.Enabled = this.autoAnswerCheckBox.Checked;
					this.applyButton.Enabled = this.autoAnswerCheckBox.Enabled && this.autoAnswerCheckBox.Checked;
					RefreshAnswerView();
					return;
				}
				// A string-array result returns without any further change to the UI.
				if (b.Result.GetType() == typeof(string[]))
				{
					return;
				}
				// Still holds the marker set in BuildAnswerList, so the core controls are restored
				// before the raw result is shown.
				if (this.answerFilter == GetString(128250))
				{
					this.answerComboBox.Enabled = true;
					this.applyButton2.Enabled = true;
					this.answerGroupBox.Enabled = true;
					this.htmlEditor.Enabled = true;
					this.captionLabel.Enabled = true;
					this.autoAnswerCheckBox.Enabled = true;
					this.applyButton.Enabled = this.autoAnswerCheckBox.Enabled && this.autoAnswerCheckBox.Checked;
				}
				MessageBox.Show(GetString(380868) + this.answerFilter + Conversions.ToString(b.Result));
				MessageBox.Show(GetRetryText());
			}
			catch (Exception ex)
			{
				MessageBox.Show(GetString(963380) + ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildAnswerList(object a, EventArgs b)
		{
			try
			{
				// With no mode selected, a message is shown and no save starts.
				if (string.IsNullOrEmpty(Conversions.ToString(this.modeComboBox.SelectedItem)))
				{
					MessageBox.Show(GetString(963462));
					return;
				}
				StringBuilder builder = new StringBuilder();
				// Null values are skipped. Each remaining answer is encoded and concatenated only
				// to measure the payload size.
				foreach (DictionaryEntry entry in this.savedAnswers)
				{
					if (entry.Value != null)
					{
						builder.Append(EncodeAnswer(Conversions.ToString(entry.Value)));
					}
				}
				int size = Encoding.UTF8.GetByteCount(builder.ToString());
				// The division is done in integers before conversion: 70,000 UTF-8 bytes gives 68,
				// which is above 60, so AllowLargeAnswers must allow it.
				double sizeKb = size / 1024;
				if (sizeKb > 60.0 && !AllowLargeAnswers())
				{
					MessageBox.Show(GetTooLargeText());
					return;
				}
				this.answerComboBox.Enabled = false;
				this.applyButton2.Enabled = false;
				this.answerGroupBox.Enabled = false;
				this.statusLabel.Text = GetSavingText();
				this.progressBar.Visible = true;
				this.progressBar.Value = 0;
				this.answerFilter = GetString(128250);
				// OnWorkerCompleted turns this timer off again.
				this.pollTimer.Enabled = true;
				this.worker.RunWorkerAsync();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPollTick(object a, EventArgs b)
		{
			try
			{
				if (this.worker.IsBusy)
				{
					this.worker.CancelAsync();
				}
				// Pumping messages lets the worker's completion, which is delivered on this UI
				// thread, be processed while the loop waits for IsBusy to clear.
				while (this.worker.IsBusy)
				{
					Application.DoEvents();
				}
				this.Close();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoad(object a, EventArgs b)
		{
			try
			{
				// Fills the answer controls when the form opens.
				LoadAnswers();
			}
			catch
			{
			}
		}
	}
}
