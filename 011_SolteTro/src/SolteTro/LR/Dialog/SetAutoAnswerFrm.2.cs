/*
 * Runs a background job for the form and updates the form's controls around it. OnAnswersReady
 * encodes the entries in Answers and checks their size. It then disables the input controls, shows
 * the progress bar, sets LastMessage, starts RefreshTimer and starts Worker. When the job ends,
 * OnWorkerCompleted stops the timer, hides the bar and compares the result text with resource
 * strings to pick an outcome. OnTimerTick refreshes progress on each tick, and OnPollWorker
 * cancels the job and waits for it to finish before closing the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 设置词条自动应答窗体
    /// </summary>
	public partial class SetAutoAnswerFrm : Form
	{
		// 后台任务结束后根据返回结果刷新界面
        private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
        {
			try
			{
				// A cancelled job returns here, before the status text, timer and progress bar are
				// reset.
				if (GetCancelled(b))
				{
					return;
				}
				SetToolStripItemText(StatusLabel, GetSessionStore());
				SetTimerEnabled(RefreshTimer, false);
				SetProgressBarValue(ProgressBar, 100);
				Progress = 0;
				SetToolStripItemVisible(ProgressBar, false);

				if (GetCancelled(b) || GetError(b) != null || GetResult(b) == null)
				{
					return;
				}

				if (StringEquals(GetResult(b).ToString(), GetResourceString(14732)))
				{
					return;
				}

				// The job counts as a success when the result equals or matches this resource
				// string. Every input control is enabled, and ApplyButton only when the
				// auto-answer box is both enabled and checked.
				if (StringEquals(GetResult(b).ToString(), GetResourceString(58774)) ||
					MatchesText(GetResult(b).ToString(), GetResourceString(58774)))
				{
				    AnswerComboBox.Enabled = true;
				    ConfirmButton.Enabled = true;
				    AnswerGroup.Enabled = true;
				    MessageEditor.Enabled = true;
					PromptLabel.Enabled = true;
					AutoAnswerCheckBox.Enabled = true;
					DefaultRadio.Enabled = true;
					AcceptRadio.Enabled = true;
					OptionsGroup.Enabled = true;

					ApplyButton.Enabled = GetControlEnabled(AutoAnswerCheckBox) && GetCheckBoxChecked(AutoAnswerCheckBox);
					if (AnswerTable != null)
					{
						ProcessAnswerTable(AnswerTable);
					}
					RefreshProgress();
					return;
				}

				if (StringEquals(GetResult(b).ToString(), GetResourceString(9148)))
				{
					ShowMessage(GetNoticeMessage());
					if (AnswerTable != null)
					{
						ProcessAnswerTable(AnswerTable);
					}

					AnswerComboBox.Enabled = true;
					ConfirmButton.Enabled = true;
					AnswerGroup.Enabled = true;
					MessageEditor.Enabled = true;
					PromptLabel.Enabled = true;
					AutoAnswerCheckBox.Enabled = true;
					DefaultRadio.Enabled = true;
					AcceptRadio.Enabled = true;
					OptionsGroup.Enabled = true;

					// Unlike the success branch, the editor and answer group follow the check
					// box's state here, overriding the blanket enable above.
					MessageEditor.Enabled = GetCheckBoxChecked(AutoAnswerCheckBox);
					AnswerGroup.Enabled = GetCheckBoxChecked(AutoAnswerCheckBox);

					ApplyButton.Enabled = GetControlEnabled(AutoAnswerCheckBox) && GetCheckBoxChecked(AutoAnswerCheckBox);
					return;
				}

				// A string array result ends handling and leaves the controls as they are.
				if (GetResult(b).GetType() == typeof(string[]))
				{
					return;
				}

				// Any other result is treated as a failure. Because OnAnswersReady sets
				// LastMessage from this same resource key, the input controls are re-enabled
				// before the failure is logged and shown.
				if (StringEquals(LastMessage, GetResourceString(179852)))
				{
					AnswerComboBox.Enabled = true;
					ConfirmButton.Enabled = true;
					AnswerGroup.Enabled = true;
					MessageEditor.Enabled = true;
					PromptLabel.Enabled = true;
					AutoAnswerCheckBox.Enabled = true;

					ApplyButton.Enabled = GetControlEnabled(AutoAnswerCheckBox) && GetCheckBoxChecked(AutoAnswerCheckBox);
				}

				WriteLog(ConcatThreeStrings(GetResourceString(395078), LastMessage, CheckString(GetResult(b))));
				ShowMessage(GetFailureMessage());
			}
			catch (Exception ex)
			{
			    // Exceptions are logged instead of propagating out of the completion event.
			    WriteLog(ConcatTwoStrings(GetResourceString(395192),  ex.ToString()));
			}
        }

        // 获取词条数据
        private void OnAnswersReady(object a, EventArgs b) 
        {
			try
			{
				System.Text.StringBuilder strParam = new System.Text.StringBuilder();
				foreach( DictionaryEntry de in Answers )
				{
					if (de.Value != null)
					{
						strParam.Append(UrlEncodeText(CheckString(de.Value)));
					}
				}
				// The encoded byte count is divided by 1024 as an integer. For example, 70,000
				// bytes gives 68, which exceeds 60 and stops the upload unless JudgeSiteId returns
				// true.
				int UploadNum = GetByteCount(GetDefaultEncoding(), strParam.ToString());
				double MBCall = UploadNum / 1024;
				// 数据量超过上限时提示
				if(MBCall > 60 && !JudgeSiteId())
				{
				    ShowMessage(GetSizeLimitMessage());
					return ;
				}
			
				AnswerGroup.Enabled = false;
				ConfirmButton.Enabled = false;
				   
				AnswerComboBox.Enabled = false;
				  SetToolStripItemText(StatusLabel, GetStoreFromSource());
				  SetToolStripItemVisible(ProgressBar, true);
				  SetProgressBarValue(ProgressBar, 0);

				  // OnWorkerCompleted compares LastMessage with this value to decide whether to
				  // re-enable the controls after a failure.
				  LastMessage = (string)GetResourceString(179852);
				  SetTimerEnabled(RefreshTimer, true);
				  StartBackgroundWork(Worker);
			}
			catch
			{
			}
        }
		
        // 取消后台任务并关闭窗体
        private void OnPollWorker(object a,EventArgs b) 
        {
        	try
        	{
				// Cancellation is only requested; the loop below keeps calling
				// ProcessPendingEvents until Worker is no longer busy, and only then is the form
				// closed.
				if (GetIsBusy(Worker))
				{
					CancelWorker(Worker);
				}
				while (GetIsBusy(Worker))
				{
					ProcessPendingEvents();
				}
				
				CloseForm(this);
			}
			catch
			{
			}
        }

		// 定时器触发
        private void OnTimerTick(object a,EventArgs b)
        {
			try
			{
			    // Any exception from the refresh is ignored.
			    RefreshProgress();
			}
			catch
			{
			}
        }
	}
}
