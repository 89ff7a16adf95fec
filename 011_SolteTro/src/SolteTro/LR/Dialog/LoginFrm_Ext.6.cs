/*
 * Handles what the login dialog does after the background login worker finishes, along with its
 * small UI reactions. The completion handler turns the worker's result string into a code through
 * a lazily built lookup table. Each code picks a follow-up: save settings and close with OK, show
 * a message, open a verification or authorization dialog and retry by clicking loginButton2, or
 * open a URL and exit the application. Hover handlers swap icon images and tooltips, and a click
 * shows the context menu. The status worker handler stops the login worker before closing the
 * form, and SwitchLoginView shows one of three panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.DS;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.Dialog
{
	public partial class LoginFrm_Ext : Form
	{
		/// <summary>
		/// Shared by every instance of the form; stays null until the first GetLoginResultCode call
		/// fills it.
		/// </summary>
		private static Dictionary<string, int> loginResultCodes;

		/// <summary>
		/// Maps the worker's result string to the case number used by the switch in
		/// OnLoginWorkerCompleted. The table holds 25 entries with codes 0 to 24, and Add would
		/// throw on a duplicate key. A null or unknown string returns -1, which reaches the default
		/// branch and shows the raw text.
		/// </summary>
		private int GetLoginResultCode(string result)
		{
			if (loginResultCodes == null)
			{
				Dictionary<string, int> codes = new Dictionary<string, int>(25);
				codes.Add((string)DecodeString(9148), 0);
				codes.Add((string)DecodeString(180764), 1);
				codes.Add((string)DecodeString(258230), 2);
				codes.Add((string)DecodeString(454092), 3);
				codes.Add((string)DecodeString(454108), 4);
				codes.Add((string)DecodeString(454126), 5);
				codes.Add((string)DecodeString(454144), 6);
				codes.Add((string)DecodeString(454174), 7);
				codes.Add((string)DecodeString(102522), 8);
				codes.Add((string)DecodeString(454214), 9);
				codes.Add((string)DecodeString(454238), 10);
				codes.Add((string)DecodeString(454258), 11);
				codes.Add((string)DecodeString(454276), 12);
				codes.Add((string)DecodeString(454296), 13);
				codes.Add((string)DecodeString(454336), 14);
				codes.Add((string)DecodeString(454352), 15);
				codes.Add((string)DecodeString(454386), 16);
				codes.Add((string)DecodeString(453878), 17);
				codes.Add((string)DecodeString(453892), 18);
				codes.Add((string)DecodeString(453908), 19);
				codes.Add((string)DecodeString(454414), 20);
				codes.Add((string)DecodeString(454430), 21);
				codes.Add((string)DecodeString(453950), 22);
				codes.Add((string)DecodeString(454446), 23);
				codes.Add((string)DecodeString(454478), 24);
				loginResultCodes = codes;
			}
			int code;
			// The null check is required because TryGetValue throws on a null key.
			if (result != null && loginResultCodes.TryGetValue(result, out code))
			{
				return code;
			}
			return -1;
		}

		private void OnFormMinimized(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}

		private void OnQqIconMouseEnter(object sender, EventArgs e)
		{
			SetPictureImage(qqIcon, GetResourceItemC());
			SetControlToolTip(hintTips, qqIcon, GetSessionValueC());
		}

		private void OnQqIconMouseLeave(object sender, EventArgs e)
		{
			SetPictureImage(qqIcon, GetResourceItemD());
			HideToolTipFor(hintTips, qqIcon);
		}

		private void OnWeiboIconMouseEnter(object sender, EventArgs e)
		{
			SetPictureImage(weiboIcon, GetResourceItemE());
			SetControlToolTip(hintTips, weiboIcon, GetSessionValueD());
		}

		private void OnWeiboIconMouseLeave(object sender, EventArgs e)
		{
			SetPictureImage(weiboIcon, GetResourceItemF());
			HideToolTipFor(hintTips, weiboIcon);
		}

		private void OnIconMouseClick(object sender, MouseEventArgs e)
		{
			// The menu opens at the click point, 5 pixels lower, relative to the clicked icon; the
			// cast throws if the sender is not a PictureBox.
			iconContextMenu.Show((PictureBox)sender, new Point(e.X, e.Y + 5));
		}

		private void OnStatusWorkerDoWork(object sender, EventArgs e)
		{
			try
			{
				// Requests cancellation, then keeps calling ProcessEvents until IsWorkerBusy is
				// false, so the form closes only after the login worker has stopped; any exception
				// is swallowed.
				if (IsWorkerBusy(loginWorker))
				{
					CancelWorker(loginWorker);
				}
				while (IsWorkerBusy(loginWorker))
				{
					ProcessEvents();
				}
				CloseForm(this);
			}
			catch
			{
			}
		}

		private void OnLoginWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled run leaves the form exactly as it is.
			if (!e.Cancelled)
			{
				try
				{
					progressBar.Value = 100;
					progressValue = 0;
					SetLabelText(statusLabel, (string)GetStatusText());
					loginTimer.Enabled = false;
					forgotPasswordLink.Enabled = true;
					loginButton2.Enabled = true;
					loginButton.Enabled = true;
					// Clearing these keeps a code from an earlier attempt from being reused; the
					// retry branches below set them again before clicking loginButton2.
					companyCode = "";
					weChatAuthCode = "";
					if (!e.Cancelled)
					{
						// Checked in order: worker error, then null result, then the error-code
						// prefix, then the code table.
						if (GetAsyncError(e) != null)
						{
							ShowMessage(GetErrorMessage(GetAsyncError(e)));
						}
						else if (GetWorkerResult(e) == null)
						{
							ShowOwnedMessage(this, GetAccountToken());
						}
						else if (StringStartsWith(GetWorkerResult(e).ToString(), "$C6_ERRORCODE$"))
						{
							string IPSN = Conversions.ToString(SubstringFrom(GetWorkerResult(e).ToString(), 6));
							IpsnConfirmForm iPSNFrm = new IpsnConfirmForm();
							iPSNFrm.IPSN = IPSN;
							// On OK the login is retried by clicking loginButton2.
							if (ShowFormDialog(iPSNFrm, this) == DialogResult.OK)
							{
								ClickButton(loginButton2);
							}
						}
						else
						{
							switch (GetLoginResultCode(GetWorkerResult(e).ToString()))
							{
								// Success path: persist data and settings, then close the dialog
								// with OK.
								case 0:
									// If the login filled CannDS, it is written to cannDataPath
									// and the file time is set from cacheTimestamp ticks, ignoring
									// any failure. Otherwise an empty CannDS is created and
									// replaced from the file when one exists.
									if (((PublicData)GetPublicData()).CannDS != null)
									{
										WriteCannFile(((PublicData)GetPublicData()).CannDS, cannDataPath);
										try
										{
											SetFileLastWriteUtc(cannDataPath, new DateTime(cacheTimestamp));
										}
										catch (Exception)
										{
										}
									}
									else
									{
										((PublicData)GetPublicData()).CannDS = new CannDS();
										if (FileExists(cannDataPath))
										{
											((PublicData)GetPublicData()).CannDS = (CannDS)ReadCannFile(cannDataPath);
										}
									}
									SetSavePassword(GetUserSettings(), rememberPasswordBox.Checked);
									// Auto-login is kept only when the captcha box is empty after
									// NormalizeText; otherwise it is saved as false.
									SetAutoLogin(GetUserSettings(), IsNullOrEmpty(NormalizeText(GetText(captchaTextBox))) ? autoLoginBox.Checked : false);
									// siteid must be set here because the next step passes it to
									// EncryptText as the key for the typed password.
									PublicData.siteid = (string)SubstringRange(password, 0, 3);
									// The encrypted password is stored only when loginAccount is
									// empty; otherwise the saved password is cleared.
									if (IsNullOrEmpty(loginAccount))
									{
										SetPassword(GetUserSettings(), EncryptText(GetText(passwordTextBox), PublicData.siteid));
									}
									else
									{
										SetPassword(GetUserSettings(), "");
									}
									SetLoginCode(GetUserSettings(), loginAccount);
									SetLoginId(GetUserSettings(), password);
									SetLoginState(GetUserSettings(), strState);
									((PublicData)GetPublicData()).syncrm = false;
									((PublicData)GetPublicData()).lastsyncrm = GetCurrentTime();
									PublicData.OnlineTime = GetCurrentTime();
									SaveSiteIdUserSets(GetSiteId(GetUserSettings()));
									if (downloadUrl != null)
									{
										DialogResult dialogResult4 = ShowMessageBox(this, GetClientInfo(), GetClientStatus(), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
										// Choosing Yes opens downloadUrl and exits, and the return
										// skips every later step, including the OK result.
										if (dialogResult4 == DialogResult.Yes)
										{
											OpenUrl(downloadUrl);
											ExitApplication();
											return;
										}
									}
									// Only for user codes "Exp" or "ExpUser": a password that
									// fails CheckPasswordStrength opens PasswordStrengthFrm, whose
									// result changes nothing.
									if (TextEquals(GetUserCode(GetUserSettings()), "Exp") || TextEquals(GetUserCode(GetUserSettings()), "ExpUser"))
									{
										if (!CheckPasswordStrength(GetText(passwordTextBox)))
										{
											PasswordStrengthFrm passwordStrengthFrm = new PasswordStrengthFrm();
											if (ShowFormDialog(passwordStrengthFrm, this) == DialogResult.OK)
											{
											}
										}
									}
									if (!IsNullOrEmpty(((PublicData)GetPublicData()).UpdateMsg))
									{
										ParseLoginData(((PublicData)GetPublicData()).UpdateMsg);
									}
									// The form is hidden while ResetPasswordFrm runs with the
									// normalized typed password as OldPwd; the dialog still ends
									// with OK afterwards.
									if (needsPasswordReset)
									{
										HideControl(this);
										ResetPasswordFrm resetPasswordFrm = new ResetPasswordFrm();
										resetPasswordFrm.OldPwd = Conversions.ToString(NormalizeText(GetText(passwordTextBox)));
										ShowFormDialog(resetPasswordFrm, this);
									}
									SetFormDialogResult(this, DialogResult.OK);
									break;
								case 1:
									ShowOwnedMessage(this, GetAccountList());
									break;
								// Code 2 always exits the application. It opens downloadUrl if
								// set, otherwise a reset page built from serverurl and the user
								// code, and returns before the progress bar is hidden.
								case 2:
									ShowOwnedMessage(this, GetServerList());
									if (IsNullOrEmpty(downloadUrl))
									{
										OpenUrl(ConcatText(((PublicData)GetPublicData()).serverurl, "./findpwd/open/reset_pwd.jspx", GetUserCode(GetUserSettings()), "071114"));
									}
									else
									{
										OpenUrl(downloadUrl);
									}
									ExitApplication();
									return;
								case 3:
									ShowOwnedMessage(this, GetRegionList());
									break;
								case 4:
									ShowOwnedMessage(this, GetProxyList());
									break;
								case 5:
									ShowOwnedMessage(this, GetLineList());
									break;
								case 6:
									ShowOwnedMessage(this, GetGroupList());
									break;
								case 7:
									ShowOwnedMessage(this, GetNoticeList());
									break;
								case 8:
									ShowOwnedMessage(this, GetMenuItems());
									break;
								case 9:
									ShowOwnedMessage(this, GetGroupList());
									FocusControl(GetInnerComboBox(accountSelector));
									break;
								case 10:
									ShowOwnedMessage(this, GetToolItems());
									FocusControl(GetInnerTextBox(passwordBox));
									break;
								case 11:
									ShowOwnedMessage(this, GetStatusItems());
									SetText(passwordTextBox, "");
									FocusControl(GetInnerTextBox(passwordTextBox));
									break;
								case 12:
									ShowOwnedMessage(this, GetTaskItems());
									SetText(passwordTextBox, "");
									FocusControl(passwordTextBox);
									break;
								case 13:
									ShowOwnedMessage(this, GetFilterItems());
									break;
								case 14:
									ShowOwnedMessage(this, GetSortItems());
									break;
								case 15:
									ShowOwnedMessage(this, GetViewItems());
									break;
								case 16:
									ShowOwnedMessage(this, GetHelpItems());
									break;
								// The verification dialog's vcode goes into companyCode, and the
								// retry follows the current loginMode: button click, GoToLogin or
								// LoginWithIdentifyCode.
								case 17:
									{
										CheckLoginFrm checkLoginFrm2 = new CheckLoginFrm();
										checkLoginFrm2.id = password;
										checkLoginFrm2.name = userName;
										if (ShowFormDialog(checkLoginFrm2, this) == DialogResult.OK)
										{
											if (loginMode == LoginType.PasswordLogin)
											{
												companyCode = checkLoginFrm2.vcode;
												ClickButton(loginButton2);
											}
											else if (loginMode == LoginType.QRCodeLogin)
											{
												companyCode = checkLoginFrm2.vcode;
												GoToLogin(loginToken, userName, password, accessToken);
											}
											else if (loginMode == LoginType.IdentifyCodeLogin)
											{
												companyCode = checkLoginFrm2.vcode;
												LoginWithIdentifyCode(userName, loginToken, password);
											}
										}
										break;
									}
								// Same dialog flagged with vcodeerr, filled from the account
								// selector and passwordBox; the retry always goes through
								// loginButton2.
								case 18:
									{
										CheckLoginFrm checkLoginFrm = new CheckLoginFrm();
										checkLoginFrm.id = Conversions.ToString(NormalizeText(GetSelectorText(accountSelector)));
										checkLoginFrm.name = Conversions.ToString(NormalizeText(GetText(passwordBox)));
										checkLoginFrm.vcodeerr = true;
										if (ShowFormDialog(checkLoginFrm, this) == DialogResult.OK)
										{
											companyCode = checkLoginFrm.vcode;
											ClickButton(loginButton2);
										}
										break;
									}
								case 19:
									ShowOwnedMessage(this, GetSupportItems());
									break;
								// The form is hidden during authorization. On OK the token and
								// nickname are kept for the retry. ShowControl runs again after
								// the if, so the form reappears on cancel too.
								case 20:
								case 21:
									{
										WeChatLoginAuthFrm weChatLoginAuthFrm2 = new WeChatLoginAuthFrm();
										SetWeChatSiteId(weChatLoginAuthFrm2, GetSiteId(GetUserSettings()));
										SetWeChatLoginName(weChatLoginAuthFrm2, NormalizeText(GetText(passwordBox)));
										HideControl(this);
										if (ShowFormDialog(weChatLoginAuthFrm2, this) == DialogResult.OK)
										{
											ShowControl(this);
											weChatAuthCode = Conversions.ToString(GetWeChatLoginToken(weChatLoginAuthFrm2));
											sessionKey = Conversions.ToString(GetWeChatNickName(weChatLoginAuthFrm2));
											ClickButton(loginButton2);
										}
										ShowControl(this);
										break;
									}
								case 22:
									{
										// Unlike codes 20 and 21, nothing is read back from this
										// dialog before retrying.
										WeChatLoginAuthFrm weChatLoginAuthFrm = new WeChatLoginAuthFrm("");
										SetWeChatSiteId(weChatLoginAuthFrm, GetSiteId(GetUserSettings()));
										SetWeChatLoginName(weChatLoginAuthFrm, NormalizeText(GetText(passwordBox)));
										HideControl(this);
										if (ShowFormDialog(weChatLoginAuthFrm, this) == DialogResult.OK)
										{
											ShowControl(this);
											ClickButton(loginButton2);
										}
										ShowControl(this);
										break;
									}
								case 23:
									ShowMessage(GetSessionUserValue());
									break;
								case 24:
									ShowMessage(GetSessionToken());
									break;
								// Reached for -1, which means the result was not found in the
								// table.
								default:
									ShowMessage(GetWorkerResult(e).ToString());
									break;
							}
							// Runs for every code except 2 and the download exit, which both
							// return early.
							SetControlVisible(progressBar, false);
							SetControlVisible(statusLabel, false);
						}
					}
				}
				catch (Exception ex)
				{
					// Exceptions are logged and not rethrown, so the progress controls may stay
					// visible.
					WriteLog(ConcatText("Error:", Conversions.ToString(ex.ToString())));
				}
			}
		}

		private void OnLoginTimerTick(object sender, EventArgs e)
		{
			// Fires only while loginTimer is enabled; the completion handler turns it off.
			AnimateProgressBar();
		}

		private void OnWechatIconMouseEnter(object sender, EventArgs e)
		{
			SetPictureImage(wechatIcon, GetResourceItemA());
			SetControlToolTip(hintTips, wechatIcon, GetSessionValueB());
		}

		private void OnWechatIconMouseLeave(object sender, EventArgs e)
		{
			SetPictureImage(wechatIcon, GetResourceItemB());
			HideToolTipFor(hintTips, wechatIcon);
		}

		/// <summary>
		/// Values other than 1, 2 or 3 change nothing. View 3 places the identify-code tip 10 px
		/// right of the form's right edge at the same top; for example, a form at X=100 with width
		/// 400 puts it at X=510.
		/// </summary>
		private void SwitchLoginView(int view)
		{
			if (view == 1)
			{
				ShowPanel(accountPanel);
				FadeOutIdentifyCodeTip(GetIdentifyCodeTipInstance());
				SetFormAcceptButton(this, loginButton2);
				FocusControl(loginButton2);
			}
			else if (view == 2)
			{
				// No accept button or focus change here, so the previous accept button stays in
				// effect.
				ShowPanel(captchaPanel);
				FadeOutIdentifyCodeTip(GetIdentifyCodeTipInstance());
			}
			else if (view == 3)
			{
				ShowPanel(contentPanel);
				FadeInIdentifyCodeTip(GetIdentifyCodeTipInstance(), new Point(GetFormLocation(this).X + GetControlWidth(this) + 10, GetFormLocation(this).Y));
				SetFormAcceptButton(this, loginButton);
				FocusControl(loginButton);
			}
		}
	}
}
