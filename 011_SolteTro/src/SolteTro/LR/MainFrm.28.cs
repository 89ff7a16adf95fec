/*
 * MainFrm's menu handlers either open a dialog form or confirm an action and then queue a command
 * for later processing. The dialog openers build a new form, label it with the clicked menu item's
 * text, and show it owned by the main window, but only when IsHelperReady returns false. The
 * command handlers build an HttpRequestPM whose cmd comes from LookupById and add it to the shared
 * TaskList unless ArrayListContains already finds an equal entry. HandleLogin also reads and
 * changes state in PublicData and the refresh timer. Every handler catches its own exceptions and
 * logs them with a prefix looked up by its own id.
 */
using System;
using System.Management;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Newtonsoft.Json.Linq;
using SHDocVw;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// The sender is cast with as, so a sender that is not a ToolStripMenuItem yields null, and
		/// that null is passed straight to GetToolStripItemText.
		/// </summary>
		private void OpenSetFloatDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				SetFloatFrm setFloatFrm = new SetFloatFrm();
				// A new form is always constructed, but it is shown only when IsHelperReady
				// returns false; a true result leaves the form unshown.
				bool flag = IsHelperReady(setFloatFrm);
				if (!flag)
				{
					SetControlText(setFloatFrm, GetToolStripItemText(toolStripMenuItem));
					ShowWithOwner(setFloatFrm, this);
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so a failed click just shows nothing
				// to the user.
				LogDebug(ConcatStrings(LookupById(1086066), ex.ToString()));
			}
		}

		private void OpenSetPageTitleDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				SetPageTitleFrm setPageTitleFrm = new SetPageTitleFrm();
				bool flag = IsHelperReady(setPageTitleFrm);
				if (!flag)
				{
					SetControlText(setPageTitleFrm, GetToolStripItemText(toolStripMenuItem));
					ShowWithOwner(setPageTitleFrm, this);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086138), ex.ToString()));
			}
		}

		private void OpenSetCannDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				SetCannFrm setCannFrm = new SetCannFrm();
				bool flag = IsHelperReady(setCannFrm);
				if (!flag)
				{
					SetControlText(setCannFrm, GetToolStripItemText(toolStripMenuItem));
					ShowWithOwner(setCannFrm, this);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086202), ex.ToString()));
			}
		}

		private void OpenEditPasswordDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				EditPasswordFrm editPasswordFrm = new EditPasswordFrm();
				bool flag = IsHelperReady(editPasswordFrm);
				if (!flag)
				{
					SetControlText(editPasswordFrm, GetToolStripItemText(toolStripMenuItem));
					// False here separates a user-chosen password change from the one HandleLogin
					// opens, which sets IsForcePropFrm to true when
					// PublicData.isNeedForcePropModifyPWD is set.
					editPasswordFrm.IsForcePropFrm = false;
					ShowWithOwner(editPasswordFrm, this);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086268), ex.ToString()));
			}
		}

		private void OpenUserSettingDialog(object a, EventArgs b)
		{
			try
			{
				// Unlike the other openers, this one ignores the sender and sets no caption on the
				// form.
				UserSettingFrm userSettingFrm = new UserSettingFrm();
				bool flag = IsHelperReady(userSettingFrm);
				if (!flag)
				{
					ShowWithOwner(userSettingFrm, this);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086328), ex.ToString()));
			}
		}

		private void OpenBlockGuestDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				BlockGuestFrm blockGuestFrm = new BlockGuestFrm();
				bool flag = IsHelperReady(blockGuestFrm);
				if (!flag)
				{
					SetControlText(blockGuestFrm, GetToolStripItemText(toolStripMenuItem));
					ShowWithOwner(blockGuestFrm, this);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086392), ex.ToString()));
			}
		}

		private void HandleChatRequest(object a, EventArgs b)
		{
			try
			{
				string caption = GetChatRequestCaption();
				string content = GetChatRequestPrompt();
				// Button2 is the default, so pressing Enter answers No; the steps below run only
				// on an explicit Yes.
				DialogResult dialogResult = ShowOwnedMessage(this, content, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				bool flag = dialogResult != DialogResult.Yes;
				if (!flag)
				{
					// The chat sync worker, the robot state and the answer timeout task are all
					// switched off before the command is queued.
					StopChatSyncWorker(this.chatConnection);
					SetTuoGuanRobotState(PublicData.tuoGuanRobotManage, false);
					SetAnswerTimeOutTaskState(PublicData.csAnswerTimeOutTask, false);
					HttpRequestPM httpRequestPM = default(HttpRequestPM);
					httpRequestPM.cmd = (string)LookupById(724980);
					// The request joins TaskList only when no equal entry is already there, so
					// several clicks before the queue is processed add a single task.
					bool flag2 = ArrayListContains(this.TaskList, httpRequestPM);
					if (!flag2)
					{
						AddToArrayList(this.TaskList, httpRequestPM);
					}
					// The default settings take their chart style from PublicData's tempChatStyle
					// once the rest of the teardown has run.
					SetSettingsChartStyle(GetSettingsDefault(), ((PublicData)GetPublicData()).tempChatStyle);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086452), ex.ToString()));
			}
		}

		private void HandleLogin(object a, EventArgs b)
		{
			try
			{
				// A count above 1 from GetRowColCount on the grid rows queues a command instead of
				// logging in. For example, 2 takes the queue branch, while 1 or 0 opens the login
				// dialog.
				bool flag = GetRowColCount(GetGridRows(this.flexGrid)) <= 1;
				if (!flag)
				{
					HttpRequestPM httpRequestPM = default(HttpRequestPM);
					httpRequestPM.cmd = (string)LookupById(58894);
					bool flag2 = ArrayListContains(this.TaskList, httpRequestPM);
					if (!flag2)
					{
						AddToArrayList(this.TaskList, httpRequestPM);
					}
				}
				else
				{
					LoginFrm_New loginFrm = new LoginFrm_New();
					// The login form is modal, and nothing after it runs unless it closes with OK.
					bool flag3 = ShowDialogWithOwner(loginFrm, this) == DialogResult.OK;
					if (flag3)
					{
						// Any sms returned by the login form is shown in its own modeless window
						// before UpdateMenuState runs.
						if (loginFrm.sms != null)
						{
							SmsFrm smsFrm = new SmsFrm(loginFrm.sms);
							SetControlName2(smsFrm, LookupById(810694));
							ShowWithOwner(smsFrm, this);
						}
						this.UpdateMenuState();
						// The refresh timer starts only after a successful login and after the
						// menu state has been updated.
						refreshTimer.Enabled = true;
						bool isNeedForcePropModifyPWD = PublicData.isNeedForcePropModifyPWD;
						if (isNeedForcePropModifyPWD)
						{
							// This inner try logs a failure of the password dialog under its own
							// prefix and keeps it from reaching the outer handler.
							try
							{
								EditPasswordFrm editPasswordFrm = new EditPasswordFrm();
								bool flag4 = IsHelperReady(editPasswordFrm);
								if (!flag4)
								{
									editPasswordFrm.IsForcePropFrm = true;
									// The forced password form is shown modally, so HandleLogin
									// does not return until that form is closed.
									ShowDialogWithOwner(editPasswordFrm, this);
								}
							}
							catch (Exception ex)
							{
								LogDebug(ConcatStrings(LookupById(1086508), ex.ToString()));
							}
						}
					}
				}
			}
			catch (Exception ex2)
			{
				LogDebug(ConcatStrings(LookupById(1086588), ex2.ToString()));
			}
		}

		private void SendConfirmedCommand(object a, EventArgs b)
		{
			try
			{
				string caption = GetCommandConfirmCaption();
				string content = GetCommandConfirmPrompt();
				DialogResult dialogResult = ShowOwnedMessage(this, content, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				// The same confirm-then-queue flow as HandleChatRequest uses, without the teardown
				// steps. Enter again defaults to No.
				bool flag = dialogResult == DialogResult.Yes;
				if (flag)
				{
					HttpRequestPM httpRequestPM = default(HttpRequestPM);
					httpRequestPM.cmd = (string)LookupById(916550);
					bool flag2 = ArrayListContains(this.TaskList, httpRequestPM);
					if (!flag2)
					{
						AddToArrayList(this.TaskList, httpRequestPM);
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086646), ex.ToString()));
			}
		}

		private void SendRequestWithConfirm(object a, EventArgs b)
		{
			try
			{
				string caption = GetRequestConfirmCaption();
				string content = GetRequestConfirmPrompt();
				DialogResult dialogResult = ShowOwnedMessage(this, content, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				bool flag = dialogResult == DialogResult.Yes;
				if (flag)
				{
					HttpRequestPM httpRequestPM = default(HttpRequestPM);
					// This differs from SendConfirmedCommand only in its prompt, its caption and
					// the looked-up command id.
					httpRequestPM.cmd = (string)LookupById(916562);
					bool flag2 = ArrayListContains(this.TaskList, httpRequestPM);
					if (!flag2)
					{
						AddToArrayList(this.TaskList, httpRequestPM);
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086702), ex.ToString()));
			}
		}

		private void ShowAboutDialog(object a, EventArgs b)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
				// Any install path that does not match the looked-up value shows AboutFrm. Only an
				// exact match (CompareStrings returning 0) took the other branch, which named AboutForm3: that
				// window stands nowhere, so both branches show AboutFrm.
				bool flag = CompareStrings(GetInstallPathSetting(), LookupById(723082)) != 0;
				if (flag)
				{
					AboutFrm aboutFrm = new AboutFrm();
					if (!IsHelperReady(aboutFrm))
					{
						ShowWithOwner(aboutFrm, this);
					}
				}
				else
				{
					AboutFrm aboutForm = new AboutFrm();
					if (!IsHelperReady(aboutForm))
					{
						ShowWithOwner(aboutForm, this);
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086758), ex.ToString()));
			}
		}

		private void OpenInteriorChatDialog(object a, EventArgs b)
		{
			try
			{
				InteriorChatFrm interiorChatFrm = new InteriorChatFrm();
				// This dialog is shown through ShowFormDialog without an owner, and only an OK
				// result queues a request.
				bool flag = ShowFormDialog(interiorChatFrm) == DialogResult.OK;
				if (flag)
				{
					HttpRequestPM httpRequestPM = default(HttpRequestPM);
					httpRequestPM.cmd = (string)LookupById(1081348);
					// The selection is read from listBox1 after the dialog has closed, and it
					// travels in otherdata alongside cmd.
					httpRequestPM.otherdata = GetSelectedValue(interiorChatFrm.listBox1);
					bool flag2 = ArrayListContains(this.TaskList, httpRequestPM);
					if (!flag2)
					{
						AddToArrayList(this.TaskList, httpRequestPM);
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1086818), ex.ToString()));
			}
		}
	}
}
