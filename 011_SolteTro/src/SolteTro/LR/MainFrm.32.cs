/*
 * Handles menu clicks on the main form. Most handlers build a settings dialog, pass it to
 * IsHelperReady and show it modally only when that call returns false. The session handlers read
 * PublicData.Default.currentsessionid and queue an HttpRequestPM into TaskList. Every handler
 * catches any exception and reports its full text through HttpApiUtil.ShowMessage, so no exception
 * leaves the form's event loop.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolteTro.LR
{
	/// <summary>
	/// 主界面
	/// </summary>
	public partial class MainFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds a fresh dialog on each click, and IsHelperReady decides whether it is shown; a
		/// true result returns without opening the dialog.
		/// </summary>
		private void OnAutoAnswerClick(object sender, EventArgs e)
		{
			try
			{
				SolteTro.LR.Dialog.SetAutoAnswerFrm frm = new SolteTro.LR.Dialog.SetAutoAnswerFrm();
				bool ISOk = IsHelperReady(frm);
				if (!ISOk)
				{
					frm.ShowDialog(this);
				}
			}
			catch (System.Exception ex)
			{
				// ex.ToString() includes the exception type and stack trace, not just the message.
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		private void OnSetFriendNameClick(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.ToolStripMenuItem txt = sender as System.Windows.Forms.ToolStripMenuItem;
				SolteTro.LR.Dialog.SetFriendNameFrm frm1 = new SolteTro.LR.Dialog.SetFriendNameFrm();
				bool ISOk = IsHelperReady(frm1);
				if (!ISOk)
				{
					frm1.ShowDialog(this);
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		/// <summary>
		/// 消耗关键词管理设置
		/// </summary>
		private void OnConsumeKeyWordClick(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.ToolStripMenuItem txt = sender as System.Windows.Forms.ToolStripMenuItem;
				SolteTro.LR.Dialog.ConsumeKeyWordFrm frm = new SolteTro.LR.Dialog.ConsumeKeyWordFrm();
				bool ISOk = IsHelperReady(frm);
				if (!ISOk)
				{
					frm.ShowDialog(this);
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		/// <summary>
		/// Gets the current session's chat row, asks the user to confirm, then queues one request
		/// whose kind depends on the robot authorisation flag, the visitor type and the row's
		/// fields.
		/// </summary>
		private void mainSwitchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// With no current session the handler does nothing and shows nothing.
				bool ISOk = (!(PublicData.Default.currentsessionid == null));
				if (ISOk)
				{
					// A session id with no matching row in the chat table also ends the handler
					// silently.
					DataRow dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)(PublicData.Default)).ods), PublicData.Default.currentsessionid);
					if (dr != null)
					{
						System.Windows.Forms.DialogResult dr1;
						dr1 = ShowOwnedMessage(this, GetKlyData(), GetYyuData(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						// Any answer other than OK, including closing the box, cancels the switch
						// before anything is queued.
						ISOk = (!(dr1 == System.Windows.Forms.DialogResult.OK));
						if (ISOk)
						{
							return;
						}
						// Without the robot flag, the handler queues only an authorisation request
						// for the session and returns, so none of the row values below are read.
						ISOk = (!(PublicData.AuthUseData.IsHasAuthFlag_Robot == true));
						if (ISOk)
						{
							HttpRequestPM authHrpm = new HttpRequestPM();
							authHrpm.cmd = (string)LookupById(1081106);
							authHrpm.sid = ((PublicData)(PublicData.Default)).currentsessionid;
							ISOk = TaskList.Contains(authHrpm);
							if (!ISOk)
							{
								TaskList.Add(authHrpm);
							}
							return;
						}

						// All row values are read through CheckStringValue before the branching,
						// including for rows that an Is...VisitorRow check below hands off early.
						string webid = (string)GetWebsiteId(GetSettingsDefault());
						string sid = ((PublicData)(PublicData.Default)).currentsessionid;
						string otherData = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));
						string rowValue1 = (string)CheckStringValue(GetRowValue(dr, LookupById(16464)));
						string rowValue2 = (string)CheckStringValue(GetRowValue(dr, LookupById(16132)));
						string userAgent = (string)GetUserAgentString(CheckStringValue(GetRowValue(dr, LookupById(16246))));
						bool isMobile = IsMobileAgent(userAgent);
						string compareValue = (string)CheckStringValue(GetRowValue(dr, LookupById(18038)));
						string pageType = "";
						string encodeValue1 = (string)CheckStringValue(GetRowValue(dr, LookupById(17178)));
						string encodeValue2 = (string)CheckStringValue(GetRowValue(dr, LookupById(16444)));
						string encodeValue3 = (string)CheckStringValue(GetRowValue(dr, LookupById(17178)));

						// The visitor checks run in a fixed order and the first match wins, so a
						// row that passes several checks goes only to the handler of the earliest
						// one; only rows matching none reach the generic request below.
						if (IsXstVisitorRow2(dr))
						{
							SendBasicMessage(dr);
							return;
						}
						if (IsByteDanceTgVisitorRow(dr))
						{
							ProcessIncomingRecord(dr);
							return;
						}
						if (IsSoGouTgVisitorRow(dr))
						{
							QueueBasicRequest(dr);
							return;
						}
						if (IsUctgVisitorRow(dr))
						{
							QueueUctgVisitorTask(dr);
							return;
						}
						if (IsTxAdvertVisitorRow(dr))
						{
							EnqueueRowRequest(dr);
							return;
						}
						if (Is360TgVisitorRow(dr))
						{
							Queue360TgVisitorTask(dr);
							return;
						}
						if (IsLandPageVisitor(dr))
						{
							EnqueueRobotCommand(dr);
							return;
						}

						// pageType takes one of four lookup values: mobile or desktop from the
						// user agent, crossed with whether the row's compared field equals
						// LookupById(10860). For example, a mobile agent with a non-matching field
						// gets LookupById(842678).
						if (isMobile)
						{
							if (StringEquals(compareValue, LookupById(10860)))
							{
								pageType = (string)LookupById(1088854);
							}
							else
							{
								pageType = (string)LookupById(842678);
							}
						}
						else
						{
							if (StringEquals(compareValue, LookupById(10860)))
							{
								pageType = (string)LookupById(1088868);
							}
							else
							{
								pageType = (string)LookupById(545234);
							}
						}

						HttpRequestPM hrpm = new HttpRequestPM();
						// When this row field equals the same LookupById(10860) value, the request
						// carries only the raw otherData; otherwise otherData becomes the long
						// concatenated string built below.
						if (StringEquals(CheckStringValue(GetRowValue(dr, LookupById(17776))), LookupById(10860)))
						{
							hrpm.cmd = (string)LookupById(1088884);
							hrpm.sid = sid;
							hrpm.otherdata = otherData;
						}
						else
						{
							hrpm.cmd = (string)LookupById(1081244);
							hrpm.sid = ((PublicData)(PublicData.Default)).currentsessionid;
							// The parts alternate between looked-up separators and values, and
							// pageType appears twice. UrlEncodeText runs twice on each of the
							// three encoded values, so those values are URL-encoded twice in the
							// result.
							hrpm.otherdata = string.Concat(new string[]
							{
								(string)LookupById(40784), RobotManage.robotDomainHttps,
								(string)LookupById(1088918), pageType,
								(string)LookupById(1088934), webid,
								(string)LookupById(641472), sid,
								(string)LookupById(452864), otherData,
								(string)LookupById(1088990), rowValue1,
								(string)LookupById(391508), rowValue2,
								(string)LookupById(1089012), pageType,
								(string)LookupById(392356), (string)UrlEncodeText(UrlEncodeText(encodeValue2)),
								(string)LookupById(392366), (string)UrlEncodeText(UrlEncodeText(encodeValue1)),
								(string)LookupById(1089034), (string)UrlEncodeText(UrlEncodeText(encodeValue3)),
								(string)LookupById(1089046)
							});
						}
						// The request is added only when TaskList.Contains finds no equal entry,
						// so repeated clicks do not queue duplicates.
						ISOk = TaskList.Contains(hrpm);
						if (!ISOk)
						{
							TaskList.Add(hrpm);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		private void OnMultipleSitesSettingClick(object sender, EventArgs e)
		{
			try
			{
				SolteTro.LR.Dialog.MultipleSitesSettingFrm frm = new SolteTro.LR.Dialog.MultipleSitesSettingFrm();
				bool ISOk = IsHelperReady(frm);
				if (!ISOk)
				{
					frm.ShowDialog(this);
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		private void OnContactsClick(object sender, EventArgs e)
		{
			try
			{
				SolteTro.LR.Dialog.ContactsFrm frm = new SolteTro.LR.Dialog.ContactsFrm();
				bool ISOk = IsHelperReady(frm);
				if (!ISOk)
				{
					frm.ShowDialog(this);
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}

		/// <summary>
		/// Asks for a session action on the current session, and does nothing without one.
		/// </summary>
		private void OnSessionRequestClick(object sender, EventArgs e)
		{
			try
			{
				bool isOk = (!(((PublicData)(PublicData.Default)).currentsessionid == null));
				if (isOk)
				{
					// ActionButton and the invitation menu item are disabled before queuing and
					// are not re-enabled here. They stay disabled even when an equal request is
					// already in TaskList and nothing new is added.
					ActionButton.Enabled = false;
					SetInvitationMenuItemEnabled(htmlEditor, false);
					HttpRequestPM hrpm = new HttpRequestPM();
					hrpm.cmd = (string)LookupById(1081262);
					hrpm.sid = ((PublicData)(PublicData.Default)).currentsessionid;
					isOk = TaskList.Contains(hrpm);
					if (!isOk)
					{
						TaskList.Add(hrpm);
					}
				}
			}
			catch (System.Exception ex)
			{
				SolteTro.LR.Util.HttpCommunication.HttpApiUtil.ShowMessage("发生错误,错误原因:" + ex.ToString());
			}
		}
	}
}
