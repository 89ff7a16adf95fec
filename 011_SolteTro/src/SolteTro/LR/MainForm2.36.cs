/*
 * Handles the end of each requestWorker background request: it updates the status progress bar,
 * reports any worker error, and then acts on the returned HttpResult. The result's cmd string is
 * mapped to a case number through the lazily built static commandIndex table, and a large switch
 * picks the handler. Handlers edit the matching row of PublicData.Instance.ods.Chat, save it with
 * PublicMethods.SaveChatsToDiskDr, and refresh the UI through DoChatNode, SetTitleTextST or
 * contactPanel. They report outcomes by balloon tip or status text, and some start follow-up
 * requests, either at once on requestWorker or by queuing them in TaskList. Any exception is
 * caught and logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
		/// <summary>
		/// Static map from a command string to its switch case number, shared by every MainForm2
		/// instance. It stays null until the first completed request that carries a non-null cmd,
		/// and it is assigned only after all 59 entries have been added.
		/// </summary>
		private static Dictionary<string, int> commandIndex;

		/// <summary>
		/// Runs when requestWorker finishes. It settles the progress bar, returns early if the work
		/// was cancelled, reports any error, and then dispatches on result.cmd. Several case
		/// branches end with return instead of break, which also skips the Application.DoEvents
		/// call at the end.
		/// </summary>
		private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Counts work still outstanding: every queued TaskList entry, plus one for each
				// worker still busy. For example, 2 queued requests with pollWorker busy and
				// requestWorker idle gives 3, so the bar stays as it is.
				int busyCount = this.TaskList.Count;
				if (this.pollWorker.IsBusy)
				{
					busyCount++;
				}
				if (this.requestWorker.IsBusy)
				{
					busyCount++;
				}
				// The bar is reset only when nothing is left to do and it has actually moved. It
				// is first set to 100 so it looks complete, then hidden, and progressPosition is
				// zeroed so the next run starts from the beginning.
				if (busyCount == 0 && this.statusProgressBar.Value != 0)
				{
					this.statusProgressBar.Value = 100;
					this.progressPosition = 0d;
					this.statusProgressBar.Visible = false;
				}
				// The panel cursor is restored before any early return, so a cancelled or failed
				// request does not leave a busy cursor behind.
				this.mainPanel.Cursor = Cursors.Default;
				// A cancelled run carries no usable Result, so the handler stops here and does
				// nothing further.
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					// The error is shown to the user as status text and written to the log with
					// its full exception text. Execution then goes on to read e.Result.
					Tools.ShowStatus(Tools.GetErrorMessage(e.Error));
					Tools.WriteLog(DecodeString(253872) + e.Error.ToString());
				}
				// Reading RunWorkerCompletedEventArgs.Result rethrows when e.Error is set. In that
				// case control jumps to the catch block below, which logs the exception a second
				// time.
				HttpResult result = (HttpResult)e.Result;
				// Shared by the many case branches that look up the Chat row whose key is
				// result.sid.
				DataRow row = null;
				string cmd = result.cmd;
				// A result with no cmd skips all dispatching and goes straight to
				// Application.DoEvents.
				if (cmd != null)
				{
					// The table is built once, on first use. The keys are decoded strings and the
					// values run 0 to 58 in the order added, which is the numbering used by the
					// switch below. If an Add throws on a duplicate key, commandIndex stays null,
					// and the build is tried again on the next completion.
					if (commandIndex == null)
					{
						// The capacity of 59 equals the number of entries added, so the dictionary
						// is not resized while it is filled.
						Dictionary<string, int> index = new Dictionary<string, int>(59);
						index.Add(DecodeString(238988), 0);
						index.Add(DecodeString(248758), 1);
						index.Add(DecodeString(250552), 2);
						index.Add(DecodeString(250586), 3);
						index.Add(DecodeString(250618), 4);
						index.Add(DecodeString(238908), 5);
						index.Add(DecodeString(240686), 6);
						index.Add(DecodeString(247360), 7);
						index.Add(DecodeString(247388), 8);
						index.Add(DecodeString(247398), 9);
						index.Add(DecodeString(247506), 10);
						index.Add(DecodeString(247418), 11);
						index.Add(DecodeString(247444), 12);
						index.Add(DecodeString(247476), 13);
						index.Add(DecodeString(249662), 14);
						index.Add(DecodeString(247522), 15);
						index.Add(DecodeString(240642), 16);
						index.Add(DecodeString(249004), 17);
						index.Add(DecodeString(249148), 18);
						index.Add(DecodeString(103666), 19);
						index.Add(DecodeString(240716), 20);
						index.Add(DecodeString(240730), 21);
						index.Add(DecodeString(243226), 22);
						index.Add(DecodeString(240748), 23);
						index.Add(DecodeString(240702), 24);
						index.Add(DecodeString(247554), 25);
						index.Add(DecodeString(247574), 26);
						index.Add(DecodeString(247592), 27);
						index.Add(DecodeString(247624), 28);
						index.Add(DecodeString(239078), 29);
						index.Add(DecodeString(247652), 30);
						index.Add(DecodeString(247690), 31);
						index.Add(DecodeString(247726), 32);
						index.Add(DecodeString(247752), 33);
						index.Add(DecodeString(171944), 34);
						index.Add(DecodeString(247764), 35);
						index.Add(DecodeString(65882), 36);
						index.Add(DecodeString(177762), 37);
						index.Add(DecodeString(119346), 38);
						index.Add(DecodeString(247776), 39);
						index.Add(DecodeString(249492), 40);
						index.Add(DecodeString(241756), 41);
						index.Add(DecodeString(250662), 42);
						index.Add(DecodeString(250688), 43);
						index.Add(DecodeString(250716), 44);
						index.Add(DecodeString(119362), 45);
						index.Add(DecodeString(250748), 46);
						index.Add(DecodeString(250788), 47);
						index.Add(DecodeString(250810), 48);
						index.Add(DecodeString(250834), 49);
						index.Add(DecodeString(250860), 50);
						index.Add(DecodeString(250890), 51);
						index.Add(DecodeString(250922), 52);
						index.Add(DecodeString(247794), 53);
						index.Add(DecodeString(250948), 54);
						index.Add(DecodeString(250966), 55);
						index.Add(DecodeString(248068), 56);
						index.Add(DecodeString(248084), 57);
						index.Add(DecodeString(250984), 58);
						// Published only after the local table is complete, so commandIndex is
						// never seen partly filled.
						commandIndex = index;
					}
					int commandNo;
					// A cmd that is not in the table matches no case, so nothing is done beyond
					// the final DoEvents.
					if (commandIndex.TryGetValue(cmd, out commandNo))
					{
						switch (commandNo)
						{
						// Commands 0 and 1 need no handling when they complete.
						case 0:
						case 1:
							break;
						// When otherdata matches DecodeString(12220), this starts a new request
						// with cmd DecodeString(250586), which is the key for case 3. It runs on
						// requestWorker directly rather than through TaskList.
						case 2:
							if (result.otherdata.ToString() == DecodeString(12220))
							{
								HttpRequestPM request = default(HttpRequestPM);
								request.cmd = DecodeString(250586);
								request.otherdata = new string[0];
								this.requestWorker.RunWorkerAsync(request);
							}
							break;
						// On a match, this shows a status message and chains to
						// DecodeString(238908), which is case 5's key, passing false as otherdata.
						// Together with case 5 this forms the chain 2 → 3 → 5, and case 5 can lead
						// back to 2.
						case 3:
							if (result.otherdata.ToString() == DecodeString(12220))
							{
								Tools.ShowStatus(DecodeString(253920));
								HttpRequestPM request = default(HttpRequestPM);
								request.cmd = DecodeString(238908);
								request.otherdata = false;
								this.requestWorker.RunWorkerAsync(request);
							}
							break;
						// On a match, this shows a status message and closes the main form.
						case 4:
							if (result.otherdata.ToString() == DecodeString(12220))
							{
								Tools.ShowStatus(DecodeString(253940));
								this.Close();
							}
							break;
						// Here otherdata must be a WebHeaderCollection. The block runs only when
						// the header named DecodeString(18746) equals DecodeString(12220).
						case 5:
						{
							WebHeaderCollection headers = (WebHeaderCollection)result.otherdata;
							if (string.Equals(headers[DecodeString(18746)].ToString(), DecodeString(12220)))
							{
								// grantText starts at the DecodeString(16558) default and is
								// replaced only if the header named below is found. Later, the
								// default value is what decides the f1LogIn cursor.
								string grantText = DecodeString(16558);
								// Looks for the first header key that exactly matches
								// DecodeString(251522), using a case-sensitive string.Compare, and
								// takes its trimmed value. Any later key with the same name is
								// ignored because of the break.
								foreach (string key in headers.AllKeys)
								{
									if (string.Compare(key, DecodeString(251522)) == 0)
									{
										grantText = headers[key].Trim();
										break;
									}
								}
								// The grant dialog is shown only when Tools.IsTrue(result.r)
								// holds. Choosing OK sends DecodeString(250552), which is case 2's
								// key, and that restarts the 2 → 3 → 5 chain.
								if (Tools.IsTrue(result.r))
								{
									FrmClueGrant grantForm = new FrmClueGrant(grantText);
									if (grantForm.ShowDialog() == DialogResult.OK)
									{
										HttpRequestPM request = default(HttpRequestPM);
										request.cmd = DecodeString(250552);
										request.otherdata = new string[0];
										this.requestWorker.RunWorkerAsync(request);
									}
								}
								// An unchanged grantText leaves f1LogIn with the default cursor.
								// Any other value makes it look clickable, with a hand cursor and
								// the light background colour RGB(234, 241, 247).
								if (grantText == DecodeString(16558))
								{
									this.f1LogIn.Cursor = Cursors.Default;
								}
								else
								{
									this.f1LogIn.Cursor = Cursors.Hand;
									this.f1LogIn.BackColor = Color.FromArgb(234, 241, 247);
								}
							}
							break;
						}
						case 6:
							// Finds the Chat row by primary key using result.sid. If there is no
							// row, the whole handler returns, skipping DoEvents. The same guard
							// opens most session-bound cases below.
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							// On success, column DecodeString(39570) gets the current nickname and
							// column DecodeString(239816) gets 5. The row is saved and passed to
							// DoChatNode, and the right tab control is switched to tab 0.
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(39570)] = LoginInfo.Current.NickName;
								row[DecodeString(239816)] = 5;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
								if (this.tabControlRight.SelectedIndex != 0)
								{
									this.tabControlRight.SelectedIndex = 0;
								}
							}
							else
							{
								// Each known error code is checked in turn. Some show a balloon
								// naming the visitor, built from columns DecodeString(40674),
								// DecodeString(41256) and DecodeString(33538) joined together;
								// others return silently. An unmatched code falls through to the
								// generic balloon at the end.
								if (result.err == DecodeString(253964))
								{
									// Balloon duration is TipSeconds × 1000 milliseconds; a
									// TipSeconds of 5 shows the tip for 5000 ms.
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.InviteTitle, Lang.InviteOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254006))
								{
									// The refusal text fills two placeholders: DecodeString(26524)
									// with the visitor name and DecodeString(26536) with
									// otherdata, which holds the reason.
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.InviteTitle, Lang.InviteRefused.Replace(DecodeString(26524), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())).Replace(DecodeString(26536), result.otherdata.ToString()), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254026))
								{
									// For this error code the session row is still updated: column
									// DecodeString(239816) is set to 10, the row is saved and the
									// tree refreshed, and only then is the warning shown.
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.InviteTitle, Lang.InviteLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254040))
								{
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.InviteTitle, Lang.InviteBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								// Fallback for any other error: the raw err text, the
								// DecodeString(26488) piece and Lang.ErrorSuffix are shown as one
								// message.
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.InviteTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// Only a result.r other than DecodeString(12220) does anything. Error
						// DecodeString(254062) gives the fixed Lang.NotAllowed balloon, and any
						// other error gives the generic one.
						case 7:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								if (result.err == DecodeString(254062))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.AppTitle, Lang.NotAllowed, ToolTipIcon.Error);
								}
								else
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.AppTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
								}
							}
							break;
						// Same shape as case 6, but success sets column DecodeString(239816) to 10
						// instead of 5, does not switch tabs, and uses the Accept* texts under
						// Lang.OperationTitle.
						case 8:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(39570)] = LoginInfo.Current.NickName;
								row[DecodeString(239816)] = 10;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, Lang.AcceptOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, Lang.AcceptLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254084))
								{
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, Lang.AcceptBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// On success, otherdata is a string array with at least two items: the
						// target user name and the value to store in column DecodeString(39570).
						case 9:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								string[] transfer = (string[])result.otherdata;
								// The comparison is case-insensitive through ToLower on both
								// sides. If the named user is the current user, the row gets
								// transfer[1] and status 7; otherwise it gets the current nickname
								// and status 10.
								if (transfer[0].ToLower() == LoginInfo.Current.UserName.ToLower())
								{
									row[DecodeString(39570)] = transfer[1];
									row[DecodeString(239816)] = 7;
								}
								else
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
								}
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
							}
							else
							{
								// Any failure, whatever its err, shows the single
								// Lang.TransferFailed balloon.
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.TransferTitle, Lang.TransferFailed.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
							}
							break;
						// Same flow and error list as case 8, using the End* texts under
						// Lang.EndChatTitle. Success sets status 10 with the current nickname.
						case 10:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(39570)] = LoginInfo.Current.NickName;
								row[DecodeString(239816)] = 10;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.EndChatTitle, Lang.EndOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.EndChatTitle, Lang.EndLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254084))
								{
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.EndChatTitle, Lang.EndBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.EndChatTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						case 11:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								// On success, otherdata holds at least three strings. Item 0 goes
								// to column DecodeString(40674) and the name box, item 1 to column
								// DecodeString(40688) and the remarks box, and column
								// DecodeString(242448) is set to 1.
								string[] contact = (string[])result.otherdata;
								row[DecodeString(242448)] = 1;
								row[DecodeString(40674)] = contact[0];
								row[DecodeString(40688)] = contact[1];
								PublicMethods.SaveChatsToDiskDr(row);
								this.contactPanel.txtName.Text = contact[0];
								this.contactPanel.txtRemarks.Text = contact[1];
								this.DoChatNode(row);
								// Other parts are told of the change only when a third value is
								// present; an empty contact[2] skips the
								// PublicMethods.NotifyContactChanged call.
								if (!string.IsNullOrEmpty(contact[2]))
								{
									PublicMethods.NotifyContactChanged(contact[2], contact[0], contact[1]);
								}
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ContactTitle, Lang.ContactOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ContactTitle, Lang.ContactBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ContactTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// On success, otherdata must have at least nine strings. Items 2 and 5
						// become the name and remarks columns and text boxes.
						case 12:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								string[] contact = (string[])result.otherdata;
								row[DecodeString(40674)] = contact[2];
								row[DecodeString(40688)] = contact[5];
								// Builds one text value from items 8, 2, 3, 4, 5, 6 and 7, in that
								// order. Each is passed through Tools.SafeField, and the
								// DecodeString(26760) separator is placed between each pair.
								string contactText = string.Concat(new string[]
								{
									Tools.SafeField(contact[8]),
									DecodeString(26760),
									Tools.SafeField(contact[2]),
									DecodeString(26760),
									Tools.SafeField(contact[3]),
									DecodeString(26760),
									Tools.SafeField(contact[4]),
									DecodeString(26760),
									Tools.SafeField(contact[5]),
									DecodeString(26760),
									Tools.SafeField(contact[6]),
									DecodeString(26760),
									Tools.SafeField(contact[7])
								});
								row[DecodeString(246962)] = contactText;
								// The new name and remarks are added to the history held in column
								// DecodeString(240348) by Tools.AppendNameHistory. They are not
								// written over it.
								row[DecodeString(240348)] = Tools.AppendNameHistory(row[DecodeString(240348)].ToString(), contact[2], contact[5]);
								PublicMethods.SaveChatsToDiskDr(row);
								this.contactPanel.txtName.Text = contact[2];
								this.contactPanel.txtRemarks.Text = contact[5];
								this.DoChatNode(row);
							}
							else
							{
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ContactTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// On success, only the first item of otherdata is stored, in column
						// DecodeString(194908), and the title is refreshed with SetTitleTextST
						// rather than DoChatNode. Both known error codes give the same
						// Lang.TagFailed balloon.
						case 13:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								string[] tagInfo = (string[])result.otherdata;
								row[DecodeString(194908)] = tagInfo[0];
								PublicMethods.SaveChatsToDiskDr(row);
								this.SetTitleTextST(row, null);
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.TagTitle, Lang.TagFailed.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.TagTitle, Lang.TagFailed.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.TagTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						case 14:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								string[] levelInfo = (string[])result.otherdata;
								// An empty level string is stored as -1. The contact cases below
								// read this column and skip the level icon when it is -1. A
								// non-numeric string makes Convert.ToInt32 throw, which the outer
								// catch logs.
								row[DecodeString(40730)] = string.IsNullOrEmpty(levelInfo[0]) ? -1 : Convert.ToInt32(levelInfo[0]);
								row[DecodeString(40746)] = levelInfo[1];
								PublicMethods.SaveChatsToDiskDr(row);
								this.SetTitleTextST(row, null);
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.LevelTitle, Lang.LevelFailed.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.LevelTitle, Lang.LevelFailed.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.LevelTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// On success, column DecodeString(239816) becomes 8 and the view jumps to
						// tab 0. The error list matches case 6, using the Hold* texts.
						case 15:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(239816)] = 8;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
								if (this.tabControlRight.SelectedIndex != 0)
								{
									this.tabControlRight.SelectedIndex = 0;
								}
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.HoldTitle, Lang.HoldOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.HoldTitle, Lang.HoldLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254040))
								{
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.HoldTitle, Lang.HoldBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.HoldTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						case 16:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							// The history node for result.sid is refreshed before the outcome is
							// checked, so it is updated on success and on every failure.
							this.UpdateHistoryNode(result.sid);
							// Every path through this case, success and each failure, passes the
							// row to DoChatNode. Success also stores the current nickname and
							// status 1 and saves the row.
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(39570)] = LoginInfo.Current.NickName;
								row[DecodeString(239816)] = 1;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
							}
							else
							{
								if (result.err == DecodeString(253964))
								{
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, Lang.ReceiveOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									this.DoChatNode(row);
									return;
								}
								if (result.err == DecodeString(100176))
								{
									this.DoChatNode(row);
									// The refusal message fills two placeholders, the visitor name
									// and otherdata, which holds the reason, the same way as case
									// 6.
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, Lang.ReceiveRefused.Replace(DecodeString(26524), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())).Replace(DecodeString(26536), result.otherdata.ToString()), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									// This warning uses string.Format with a {0}-style slot
									// instead of Replace. It is skipped entirely when
									// Lang.ReceiveLeftFormat is null or empty, but the row is
									// still updated.
									if (!string.IsNullOrEmpty(Lang.ReceiveLeftFormat))
									{
										this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, string.Format(Lang.ReceiveLeftFormat, string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									}
									return;
								}
								if (result.err == DecodeString(254040))
								{
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, Lang.ReceiveTimeout.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(126092))
								{
									this.DoChatNode(row);
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, Lang.ReceiveBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.DoChatNode(row);
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ReceiveTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						case 17:
							// Cases 17 and 18 test result.r against DecodeString(18752) instead of
							// DecodeString(12220). A null otherdata becomes an empty string here,
							// or 0 in case 18.
							if (result.r == DecodeString(18752))
							{
								this.SetInviteCount((result.otherdata == null) ? string.Empty : result.otherdata.ToString());
							}
							else
							{
								// On failure the cached invite counts are replaced with a new,
								// empty Hashtable, and the raw reply is logged.
								this.inviteCounts = new Hashtable();
								Tools.WriteLog(DecodeString(254114) + result.r);
							}
							break;
						case 18:
							if (result.r == DecodeString(18752))
							{
								this.SetInviteInterval((result.otherdata == null) ? 0 : Convert.ToInt32(result.otherdata));
							}
							else
							{
								// On failure the invite interval is reset to 0 and the reply is
								// logged.
								this.SetInviteInterval(0);
								Tools.WriteLog(DecodeString(254114) + result.r);
							}
							break;
						// Only a failure does anything. The error list and texts follow the Send*
						// set used under Lang.SendTitle.
						case 19:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254040))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendTimeout.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// Three commands share one handler. An empty reply or DecodeString(19540)
						// shows Lang.SendOffline with only column DecodeString(40674) as the name;
						// any other non-matching reply is shown as the balloon text itself.
						case 20:
						case 21:
						case 22:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								if (string.IsNullOrEmpty(result.r) || result.r == DecodeString(19540))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendOffline.Replace(DecodeString(25746), row[DecodeString(40674)].ToString()), ToolTipIcon.Error);
								}
								else
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, result.r, ToolTipIcon.Error);
								}
							}
							break;
						case 23:
							break;
						// Any failure, whatever its err, gives the Lang.SendBusy balloon.
						case 24:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.SendTitle, Lang.SendBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
							}
							break;
						// File-sending errors are handled like the send cases.
						// DecodeString(254152) reuses the busy text.
						case 25:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254040))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileTimeout.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(254152))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								// An err that contains DecodeString(254176) is treated as a
								// size-limit message. That piece is stripped out, and what is left
								// is put into Lang.FileLimit.
								if (result.err.Contains(DecodeString(254176)))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, Lang.FileLimit.Replace(DecodeString(25746), result.err.Replace(DecodeString(254176), "")), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.FileTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// Image-sending errors follow the same list as case 25, except for the two
						// file-only checks, and use the Image* texts.
						case 26:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								if (result.err == DecodeString(253964))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ImageTitle, Lang.ImageOffline.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									row[DecodeString(39570)] = LoginInfo.Current.NickName;
									row[DecodeString(239816)] = 10;
									PublicMethods.SaveChatsToDiskDr(row);
									this.DoChatNode(row);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ImageTitle, Lang.ImageLeft.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(254040))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ImageTitle, Lang.ImageTimeout.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Warning);
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ImageTitle, Lang.ImageBusy.Replace(DecodeString(25746), string.Concat(row[DecodeString(40674)].ToString(), row[DecodeString(41256)].ToString(), row[DecodeString(33538)].ToString())), ToolTipIcon.Error);
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ImageTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// Cases 27 and 28 share this handler. The matching button is enabled again
						// only while result.sid is the current session, and this happens before
						// the outcome is checked, so it is enabled on failure too.
						case 27:
						case 28:
							if (PublicData.Instance.currentsessionid == result.sid)
							{
								if (commandNo == 27)
								{
									this.yourChatMsgButton.Enabled = true;
								}
								else
								{
									this.myChatMsgButton.Enabled = true;
								}
							}
							// The six listed error codes end the handler silently. Only an
							// unlisted error shows a balloon, titled with the application title,
							// DecodeString(0) and the version.
							if (result.r != DecodeString(12220))
							{
								if (result.err == DecodeString(253964))
								{
									return;
								}
								if (result.err == DecodeString(253988))
								{
									return;
								}
								if (result.err == DecodeString(254026))
								{
									return;
								}
								if (result.err == DecodeString(254040))
								{
									return;
								}
								if (result.err == DecodeString(126092))
								{
									return;
								}
								if (result.err == DecodeString(126068))
								{
									return;
								}
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, string.Concat(Lang.AppTitle, DecodeString(0), Lang.AppVersion), string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						case 29:
							// A failed logout is reported as status text, but the rest of the case
							// still runs.
							if (result.r != DecodeString(12220))
							{
								Tools.ShowStatus(Lang.LogoutFailed);
							}
							// When otherdata matches DecodeString(99952), the layout is saved and
							// resources released before systemShutdown is set and the form closed.
							// Otherwise TurnMainSystemOff is called and the form stays open.
							if (result.otherdata != null && result.otherdata.ToString() == DecodeString(99952))
							{
								this.SaveLayout();
								this.ReleaseResources();
								systemShutdown = true;
								this.Close();
							}
							else
							{
								this.TurnMainSystemOff();
							}
							// Export files are cleared on both branches.
							PublicMethods.ClearExportFiles();
							break;
						// Cases 30 and 31 share this handler. otherdata must be a two-string
						// array: item 0 is a tick count or the DecodeString(1670) marker, and item
						// 1 forms part of the file name.
						case 30:
						case 31:
						{
							string userFile = null;
							string[] fileInfo = (string[])result.otherdata;
							// Any other length leaves the case at once. comboBox1 and comboBox2
							// are then not enabled again by this completion.
							if (fileInfo.Length != 2)
							{
								break;
							}
							string oldFile;
							// Selection 0 in comboBox2 builds a file name without a combo value.
							// Any other selection adds comboBox2.SelectedValue and one more
							// DecodeString(62680) separator to the name.
							if (this.comboBox2.SelectedIndex == 0)
							{
								// The base folder is the user's Personal folder, followed by the
								// pieces DecodeString(74808), LoginInfo.SiteId and
								// DecodeString(74814). The per-user folder inside it is created
								// too if it is missing.
								oldFile = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecodeString(74808), LoginInfo.SiteId, DecodeString(74814));
								if (!Directory.Exists(oldFile))
								{
									Directory.CreateDirectory(oldFile);
								}
								userFile = string.Concat(oldFile, LoginInfo.Current.UserName, DecodeString(74808));
								if (!Directory.Exists(userFile))
								{
									Directory.CreateDirectory(userFile);
								}
								userFile = string.Concat(new string[]
								{
									userFile,
									DecodeString(97404),
									LoginInfo.Current.UserName,
									DecodeString(62680),
									fileInfo[1],
									DecodeString(97418)
								});
								oldFile = string.Concat(new string[]
								{
									oldFile,
									DecodeString(97404),
									LoginInfo.Current.UserName,
									DecodeString(62680),
									fileInfo[1],
									DecodeString(97418)
								});
								// A file found at the same name in the base folder is moved into
								// the per-user folder: copied over any existing file, then
								// deleted.
								if (File.Exists(oldFile))
								{
									File.Copy(oldFile, userFile, true);
									File.Delete(oldFile);
								}
							}
							else
							{
								oldFile = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DecodeString(74808), LoginInfo.SiteId, DecodeString(74814));
								if (!Directory.Exists(oldFile))
								{
									Directory.CreateDirectory(oldFile);
								}
								userFile = string.Concat(oldFile, LoginInfo.Current.UserName, DecodeString(74808));
								if (!Directory.Exists(userFile))
								{
									Directory.CreateDirectory(userFile);
								}
								userFile = string.Concat(new string[]
								{
									userFile,
									DecodeString(97404),
									LoginInfo.Current.UserName,
									DecodeString(62680),
									this.comboBox2.SelectedValue.ToString(),
									DecodeString(62680),
									fileInfo[1],
									DecodeString(97418)
								});
								oldFile = string.Concat(new string[]
								{
									oldFile,
									DecodeString(97404),
									LoginInfo.Current.UserName,
									DecodeString(62680),
									this.comboBox2.SelectedValue.ToString(),
									DecodeString(62680),
									fileInfo[1],
									DecodeString(97418)
								});
								if (File.Exists(oldFile))
								{
									File.Copy(oldFile, userFile, true);
									File.Delete(oldFile);
								}
							}
							// On success, the current CannDS is written to the per-user file as
							// XML, and the tree is rebuilt with InitCannNode.
							if (string.Equals(result.r, DecodeString(12220)))
							{
								PublicData.Instance.CannDS.WriteXml(userFile);
								// Unless item 0 is the DecodeString(1670) marker, it is read as a
								// tick count and set as the file's last-write time.
								if (fileInfo[0] != DecodeString(1670))
								{
									File.SetLastWriteTime(userFile, new DateTime(Convert.ToInt64(fileInfo[0])));
								}
								this.InitCannNode();
							}
							else if (result.r == DecodeString(254206) || result.r == DecodeString(254230))
							{
								// For either of these two reply codes, CannDS is reloaded from the
								// per-user file instead of written, and the tree is rebuilt from
								// it.
								PublicData.Instance.CannDS = (LR_CannDS)PublicMethods.LoadCannDS(userFile);
								this.InitCannNode();
							}
							else
							{
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.DownloadTitle, Lang.DownloadFailed, ToolTipIcon.Error);
							}
							// Both combo boxes are enabled again after every outcome, except the
							// early break above.
							this.comboBox2.Enabled = true;
							this.comboBox1.Enabled = true;
							break;
						}
						// The row lookup only acts as a guard. A failure shows the fixed
						// Lang.ScreenFailed balloon.
						case 32:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							if (result.r != DecodeString(12220))
							{
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.ScreenTitle, Lang.ScreenFailed, ToolTipIcon.Error);
							}
							break;
						case 33:
							// Cases 33–35 share one pattern: on success, rebuild one part of the
							// tree and call StateReset; on failure, put the part's name into
							// Lang.LoadFailedFormat as a status message.
							if (result.r == DecodeString(12220))
							{
								this.InitNeedNode();
								this.StateReset();
							}
							else
							{
								Tools.ShowStatus(Lang.LoadFailedFormat.Replace(DecodeString(25746), Lang.NeedNodeName));
							}
							break;
						case 34:
							if (result.r == DecodeString(12220))
							{
								this.InitNeedNodeExt();
								this.StateReset();
							}
							else
							{
								Tools.ShowStatus(Lang.LoadFailedFormat.Replace(DecodeString(25746), Lang.NeedNodeExtName));
							}
							break;
						case 35:
							if (result.r == DecodeString(12220))
							{
								this.InitWSNotice();
								this.StateReset();
							}
							else
							{
								Tools.ShowStatus(Lang.LoadFailedFormat.Replace(DecodeString(25746), Lang.NoticeName));
							}
							break;
						// Only a failure is reported, as Lang.ClueFailed status text.
						case 36:
							if (result.r != DecodeString(12220))
							{
								Tools.ShowStatus(Lang.ClueFailed);
							}
							break;
						case 37:
						{
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							// The page is built only when tab 3 is showing and the result belongs
							// to the current session. A late reply for another session or tab is
							// dropped.
							if (this.tabControlRight.SelectedIndex != 3 || result.sid != PublicData.Instance.currentsessionid)
							{
								break;
							}
							// Either DecodeString(254248) or DecodeString(12220) counts as a reply
							// with page data. A null reply or DecodeString(26410) shows the
							// failure text, and any other reply is ignored.
							if (result.r == DecodeString(254248) || result.r == DecodeString(12220))
							{
								string[] pageInfo = (string[])result.otherdata;
								// The start-up path gets every directory separator replaced by
								// DecodeString(30166) before it becomes format argument 9.
								string fontPath = Application.StartupPath.Replace(Path.DirectorySeparatorChar.ToString(), DecodeString(30166));
								object[] pageArgs = new object[10];
								// pageInfo must have at least seven items. Items 5 and 6 fill
								// LoginInfo.PlayUrl to make argument 0, and items 0–3 become
								// arguments 1–4 of LoginInfo.PlayPageTemplate.
								pageArgs[0] = string.Format(LoginInfo.PlayUrl, pageInfo[5], pageInfo[6]);
								pageArgs[1] = pageInfo[0];
								pageArgs[2] = pageInfo[1];
								pageArgs[3] = pageInfo[2];
								pageArgs[4] = pageInfo[3];
								pageArgs[5] = LoginInfo.SessionId;
								pageArgs[6] = LoginInfo.RoomId;
								pageArgs[7] = LoginInfo.JoinCode;
								pageArgs[8] = LoginInfo.LanguageId;
								pageArgs[9] = fontPath;
								string pageUrl = string.Format(LoginInfo.PlayPageTemplate, pageArgs);
								this.ShowRightPage(pageUrl);
							}
							else if (result.r == null || result.r == DecodeString(26410))
							{
								this.ShowRightPage(Lang.PageLoadFailed);
							}
							break;
						}
						case 38:
						{
							string[] inviteInfo = (string[])result.otherdata;
							// inviteInfo[0] picks the outcome. DecodeString(19540) gives a failure
							// status, DecodeString(12220) leads to the detailed handling, and any
							// other value does nothing.
							if (string.Compare(inviteInfo[0], DecodeString(19540)) == 0)
							{
								Tools.ShowStatus(Lang.InviteSendFailed);
							}
							else if (string.Compare(inviteInfo[0], DecodeString(12220)) == 0)
							{
								string inviteState = inviteInfo[1];
								string peerKey = inviteInfo[4];
								// The detailed path needs at least six items. Item 1 is the state,
								// item 4 the peer key, and item 5 a kind number, where
								// Convert.ToInt32 throws if it is not numeric.
								int inviteKind = Convert.ToInt32(inviteInfo[5]);
								if (!string.IsNullOrEmpty(inviteState))
								{
									// A state containing DecodeString(19540) is not recorded. Only
									// an exact DecodeString(119508) shows Lang.PeerBusy, and
									// busyCount from the top of the handler is logged.
									if (inviteState.Contains(DecodeString(19540)))
									{
										if (string.Compare(inviteState, DecodeString(119508)) == 0)
										{
											Tools.ShowStatus(Lang.PeerBusy);
										}
										Tools.WriteLog(string.Format(DecodeString(119520), busyCount));
									}
									else
									{
										// Any other state is stored under the peer key, added the
										// first time and overwritten after that, so inviteResults
										// keeps the latest state per peer.
										if (!this.inviteResults.ContainsKey(peerKey))
										{
											this.inviteResults.Add(peerKey, inviteState);
										}
										else
										{
											this.inviteResults[peerKey] = inviteState;
										}
										// Follow-up work happens only for the current session:
										// kind 1 while tab 3 shows, or kind 2 while tabPageSubmit
										// is selected. Other kinds and tabs only record the state.
										if (!string.IsNullOrEmpty(PublicData.Instance.currentsessionid) && string.Compare(PublicData.Instance.currentsessionid, result.sid) == 0)
										{
											if (inviteKind == 1 && this.tabControlRight.SelectedIndex == 3)
											{
												this.submitForm.Visible = true;
												this.submitForm.rbcid.Checked = true;
												this.submitForm.lkbrnewdata.Enabled = true;
												DateTime beginDate = this.submitForm.dateTimePicker2.Value;
												DateTime endDate = this.submitForm.dateTimePicker3.Value;
												// Queues cmd DecodeString(177762), which is case
												// 37's key, with the two picker dates formatted by
												// DecodeString(53064) and a third field of
												// DecodeString(9930). When it completes, case 37
												// builds the page.
												HttpRequestPM request = default(HttpRequestPM);
												request.cmd = DecodeString(177762);
												request.sid = PublicData.Instance.currentsessionid;
												request.otherdata = new string[3]
												{
													beginDate.ToString(DecodeString(53064)),
													endDate.ToString(DecodeString(53064)),
													DecodeString(9930)
												};
												// The request is queued in TaskList, not started
												// directly, and is skipped if TaskList already holds
												// an equal request. Queued items also keep the
												// progress bar from being reset at the top of this
												// handler.
												if (!this.TaskList.Contains(request))
												{
													this.TaskList.Add(request);
												}
												this.ShowRightPage(Lang.PeerAdded);
											}
											else if (inviteKind == 2 && this.tabControlRight.SelectedTab == this.tabPageSubmit)
											{
												// Kind 2 resets the submit panel's text and browser
												// and queues DecodeString(250810), which is case
												// 48's key, with the panel's own date range and
												// type.
												this.submitPanel.SetText(Lang.PeerAdded);
												this.submitPanel.ShowBrowser(false);
												HttpRequestPM request = default(HttpRequestPM);
												request.cmd = DecodeString(250810);
												request.sid = PublicData.Instance.currentsessionid;
												request.otherdata = new string[3]
												{
													this.submitPanel.feybegin.ToString(DecodeString(53064)),
													this.submitPanel.feyend.ToString(DecodeString(53064)),
													this.submitPanel.feytype.ToString()
												};
												if (!this.TaskList.Contains(request))
												{
													this.TaskList.Add(request);
												}
											}
										}
									}
								}
							}
							break;
						}
						case 39:
							// Save results are tested against DecodeString(254280). Anything else,
							// null included, counts as a failure.
							if (result.r == DecodeString(254280))
							{
								this.SetMsgInfo(this, Lang.SaveSucceeded);
							}
							else
							{
								this.SetMsgInfo(this, Lang.SaveFailed);
							}
							break;
						case 40:
							// Three outcomes: DecodeString(12220) means updated,
							// DecodeString(254230) means the item already exists, and anything
							// else means failure.
							if (result.r == DecodeString(12220))
							{
								this.SetMsgInfo(this, Lang.UpdateSucceeded);
							}
							else if (result.r == DecodeString(254230))
							{
								this.SetMsgInfo(this, Lang.UpdateExists);
							}
							else
							{
								this.SetMsgInfo(this, Lang.UpdateFailed);
							}
							break;
						case 41:
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							// On success, column DecodeString(39570) is cleared to null and column
							// DecodeString(239816) set to 3, then the row is saved and refreshed.
							if (result.r == DecodeString(12220))
							{
								row[DecodeString(39570)] = null;
								row[DecodeString(239816)] = 3;
								PublicMethods.SaveChatsToDiskDr(row);
								this.DoChatNode(row);
							}
							else
							{
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, string.Concat(Lang.AppTitle, DecodeString(0), Lang.AppVersion), Lang.RequeueFailed, ToolTipIcon.Warning);
							}
							// Whatever the outcome, this session id followed by the
							// DecodeString(123994) separator is removed from pendingSessionIds.
							// Replace removes every occurrence, not just the first.
							if (!string.IsNullOrEmpty(this.pendingSessionIds))
							{
								this.pendingSessionIds = this.pendingSessionIds.Replace(result.sid + DecodeString(123994), "");
							}
							break;
						case 42:
						{
							// The contact controls are enabled again before the reply is checked,
							// so the panel becomes usable whatever the outcome.
							this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
							this.contactPanel.linkLabel_EditContacts.Enabled = true;
							this.contactPanel.linkLabel_AddContacts.Enabled = true;
							this.contactPanel.tabControl1.Enabled = true;
							// On DecodeString(253134), the panel is filled from otherdata. That
							// array must have at least 26 items, because the highest index read is
							// 25.
							if (result.r == DecodeString(253134))
							{
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactExists;
								// In this reply layout, result.sid carries the contact id. The
								// name and remarks come from the current session's Chat row, not
								// from values.
								string contactId = result.sid;
								string[] values = (string[])result.otherdata;
								this.contactPanel.ClearFields();
								// The row looked up belongs to the current session, not to
								// result.sid. If it is missing, the handler returns after the
								// fields have already been cleared.
								DataRow contactRow = PublicData.Instance.ods.Chat.Rows.Find(PublicData.Instance.currentsessionid);
								if (contactRow == null)
								{
									return;
								}
								this.contactPanel.tabControl1.Enabled = true;
								this.contactPanel.linkLabel_ManageContacts.Enabled = true;
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
								this.contactPanel.linkLabel_EditContacts.Enabled = true;
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactExists;
								this.contactPanel.txtContactid.Text = contactId;
								this.contactPanel.txtCid.Text = values[0];
								this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
								this.contactPanel.txtNickname.Text = values[1];
								string[] sexNames = new string[3]
								{
									"",
									Lang.Male,
									Lang.Female
								};
								// The sex code maps to index 0 for -1, 1 for male and 2 for
								// female; for example, "2" gives Lang.Female. Any other number is
								// outside the three-item array, and the exception is logged by the
								// outer catch.
								this.contactPanel.txtSex.Text = sexNames[(Convert.ToInt32(values[2]) == -1) ? 0 : Convert.ToInt32(values[2])];
								this.contactPanel.txtUrl.Text = values[3];
								this.contactPanel.txtEmail.Text = values[16];
								this.contactPanel.txtQQ.Text = values[4];
								this.contactPanel.txtMSN.Text = values[5];
								this.contactPanel.txtskype.Text = "";
								this.contactPanel.txtTel.Text = values[6];
								this.contactPanel.txtMobile.Text = values[7];
								this.contactPanel.txtCompany.Text = values[8];
								this.contactPanel.txtAddress.Text = values[9];
								this.contactPanel.txtCreator.Text = values[10];
								// Both creation and edit times show the current local time,
								// formatted with DecodeString(254304), because this reply layout
								// carries no timestamps.
								this.contactPanel.txtCreateTime.Text = DateTime.Now.ToString(DecodeString(254304));
								this.contactPanel.txtLastEditor.Text = values[11];
								this.contactPanel.txtLastEditTime.Text = DateTime.Now.ToString(DecodeString(254304));
								this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
								this.contactPanel.txtMembername.Text = values[13];
								this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(values[14]);
								this.contactPanel.txtOname.Text = values[15];
								// A level equal to DecodeString(1670) blanks the field. Otherwise
								// LevelTable is filtered on the value wrapped in
								// DecodeString(190610) and DecodeString(4040), and the first
								// match's second column is shown. With no match, the field keeps
								// whatever text it had after ClearFields.
								if (values[17] == DecodeString(1670))
								{
									this.contactPanel.txtLevel.Text = "";
								}
								else
								{
									DataRow[] levelRows = PublicData.LevelTable.Select(string.Concat(DecodeString(190610), values[17], DecodeString(4040)));
									if (levelRows.Length > 0)
									{
										this.contactPanel.txtLevel.Text = levelRows[0].ItemArray[1].ToString();
									}
								}
								if (values[20] == DecodeString(1670))
								{
									this.contactPanel.txtServiceType.Text = "";
								}
								else
								{
									DataRow[] serviceRows = PublicData.ServiceTypeTable.Select(string.Concat(DecodeString(190610), values[20], DecodeString(4040)));
									if (serviceRows.Length > 0)
									{
										this.contactPanel.txtServiceType.Text = serviceRows[0].ItemArray[1].ToString();
									}
								}
								// values[18] is read as a tick count. The value 0 gives
								// DateTime.MinValue, which leaves the last-contact field blank.
								DateTime lastContact = new DateTime(Convert.ToInt64(values[18]));
								if (lastContact == DateTime.MinValue)
								{
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								else
								{
									this.contactPanel.dtpLastContactTime.Text = lastContact.ToString(DecodeString(254304));
								}
								// A future next-contact time is shown as it is; a time now or in
								// the past is replaced by the current time. An empty value shows
								// the current time and blanks the last-contact field that was set
								// above.
								if (!string.IsNullOrEmpty(values[19]))
								{
									DateTime nextContact = new DateTime(Convert.ToInt64(values[19]));
									if (nextContact > DateTime.Now)
									{
										this.contactPanel.dtpNextContactTime.Text = nextContact.ToString();
									}
									else
									{
										this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
									}
								}
								else
								{
									this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								this.contactPanel.txtIP.Text = values[21];
								this.contactPanel.txtIPDetail.Text = values[22];
								this.contactPanel.txtMemo.Text = values[12];
								// The level icon is shown only when the row's DecodeString(40730)
								// column is non-empty and not -1, the value case 14 stores for an
								// empty level. The resource name is DecodeString(97662) followed
								// by the number; for example, level 3 appends "3".
								if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
								{
									// The cast needs the column to hold a boxed int; case 14
									// writes it that way.
									int level = (int)contactRow[DecodeString(40730)];
									if (level != -1)
									{
										this.contactPanel.imageList2.Images.Clear();
										this.contactPanel.imageCombo1.Items.Clear();
										this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
										this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
										this.contactPanel.imageCombo1.SelectedIndex = 0;
									}
								}
								this.contactPanel.txtInfo1.Text = values[24].ToString();
								this.contactPanel.txtInfo2.Text = values[25].ToString();
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
								this.contactPanel.linkLabel_EditContacts.Enabled = true;
								this.SetMsgInfo(this, Lang.ContactAdded);
							}
							else if (result.r == DecodeString(254336))
							{
								// Reply DecodeString(254336) disables add, edit and delete
								// together and reports that adding was denied.
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
								this.contactPanel.linkLabel_EditContacts.Enabled = false;
								this.SetMsgInfo(this, Lang.ContactAddDenied);
							}
							else
							{
								// Any other reply leaves only adding available and reports the
								// failure.
								this.contactPanel.linkLabel_AddContacts.Enabled = true;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
								this.contactPanel.linkLabel_EditContacts.Enabled = false;
								this.SetMsgInfo(this, Lang.ContactAddFailed);
							}
							break;
						}
						case 43:
						{
							this.contactPanel.tabControl1.Enabled = true;
							this.contactPanel.linkLabel_ManageContacts.Enabled = true;
							this.contactPanel.linkLabel_AddContacts.Enabled = false;
							this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
							this.contactPanel.linkLabel_EditContacts.Enabled = true;
							// Reply DecodeString(253194) means the update succeeded. The field
							// layout matches case 42, except that the contact id is item 24 and
							// the two info fields are items 25 and 26, so at least 27 items are
							// needed.
							if (result.r == DecodeString(253194))
							{
								string[] values = (string[])result.otherdata;
								this.contactPanel.ClearFields();
								DataRow contactRow = PublicData.Instance.ods.Chat.Rows.Find(PublicData.Instance.currentsessionid);
								if (contactRow == null)
								{
									return;
								}
								this.contactPanel.tabControl1.Enabled = true;
								this.contactPanel.linkLabel_ManageContacts.Enabled = true;
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
								this.contactPanel.linkLabel_EditContacts.Enabled = true;
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactExists;
								this.contactPanel.txtContactid.Text = values[24];
								this.contactPanel.txtCid.Text = values[0];
								this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
								this.contactPanel.txtNickname.Text = values[1];
								string[] sexNames = new string[3]
								{
									"",
									Lang.Male,
									Lang.Female
								};
								this.contactPanel.txtSex.Text = sexNames[(Convert.ToInt32(values[2]) == -1) ? 0 : Convert.ToInt32(values[2])];
								this.contactPanel.txtUrl.Text = values[3];
								this.contactPanel.txtEmail.Text = values[16];
								this.contactPanel.txtQQ.Text = values[4];
								this.contactPanel.txtMSN.Text = values[5];
								this.contactPanel.txtskype.Text = "";
								this.contactPanel.txtTel.Text = values[6];
								this.contactPanel.txtMobile.Text = values[7];
								this.contactPanel.txtCompany.Text = values[8];
								this.contactPanel.txtAddress.Text = values[9];
								this.contactPanel.txtCreator.Text = values[10];
								this.contactPanel.txtCreateTime.Text = DateTime.Now.ToString(DecodeString(254304));
								this.contactPanel.txtLastEditor.Text = values[11];
								this.contactPanel.txtLastEditTime.Text = DateTime.Now.ToString(DecodeString(254304));
								this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
								this.contactPanel.txtMembername.Text = values[13];
								this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(values[14]);
								this.contactPanel.txtOname.Text = values[15];
								if (values[17] == DecodeString(1670))
								{
									this.contactPanel.txtLevel.Text = "";
								}
								else
								{
									DataRow[] levelRows = PublicData.LevelTable.Select(string.Concat(DecodeString(190610), values[17], DecodeString(4040)));
									if (levelRows.Length > 0)
									{
										this.contactPanel.txtLevel.Text = levelRows[0].ItemArray[1].ToString();
									}
								}
								if (values[20] == DecodeString(1670))
								{
									this.contactPanel.txtServiceType.Text = "";
								}
								else
								{
									DataRow[] serviceRows = PublicData.ServiceTypeTable.Select(string.Concat(DecodeString(190610), values[20], DecodeString(4040)));
									if (serviceRows.Length > 0)
									{
										this.contactPanel.txtServiceType.Text = serviceRows[0].ItemArray[1].ToString();
									}
								}
								DateTime lastContact = new DateTime(Convert.ToInt64(values[18]));
								if (lastContact == DateTime.MinValue)
								{
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								else
								{
									this.contactPanel.dtpLastContactTime.Text = lastContact.ToString(DecodeString(254304));
								}
								if (!string.IsNullOrEmpty(values[19]))
								{
									DateTime nextContact = new DateTime(Convert.ToInt64(values[19]));
									if (nextContact > DateTime.Now)
									{
										this.contactPanel.dtpNextContactTime.Text = nextContact.ToString();
									}
									else
									{
										this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
									}
								}
								else
								{
									this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								this.contactPanel.txtIP.Text = values[21];
								this.contactPanel.txtIPDetail.Text = values[22];
								this.contactPanel.txtMemo.Text = values[12];
								if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
								{
									int level = (int)contactRow[DecodeString(40730)];
									if (level != -1)
									{
										this.contactPanel.imageList2.Images.Clear();
										this.contactPanel.imageCombo1.Items.Clear();
										this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
										this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
										this.contactPanel.imageCombo1.SelectedIndex = 0;
									}
								}
								this.contactPanel.txtInfo1.Text = values[25].ToString();
								this.contactPanel.txtInfo2.Text = values[26].ToString();
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
								this.contactPanel.linkLabel_EditContacts.Enabled = true;
								this.SetMsgInfo(this, Lang.ContactUpdated);
							}
							else
							{
								this.SetMsgInfo(this, Lang.ContactUpdateFailed);
							}
							break;
						}
						case 44:
							this.contactPanel.tabControl1.Enabled = true;
							this.contactPanel.linkLabel_ManageContacts.Enabled = true;
							// A delete confirmed by DecodeString(189474) empties the panel and
							// offers adding. Any other reply keeps edit and delete available.
							if (result.r == DecodeString(189474))
							{
								this.contactPanel.ClearFields();
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactNew;
								this.contactPanel.linkLabel_AddContacts.Enabled = true;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
								this.contactPanel.linkLabel_EditContacts.Enabled = false;
								this.SetMsgInfo(this, Lang.ContactDeleted);
							}
							else
							{
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
								this.contactPanel.linkLabel_EditContacts.Enabled = true;
								this.SetMsgInfo(this, Lang.ContactDeleteFailed);
							}
							break;
						case 45:
						{
							// Ignored unless tab 4 is showing and the reply belongs to the current
							// session.
							if (this.tabControlRight.SelectedIndex != 4 || result.sid != PublicData.Instance.currentsessionid)
							{
								break;
							}
							// A stored tick count of 0 gives DateTime.MinValue, which is shown as
							// never updated; any other value is shown as the update time.
							DateTime updateTime = new DateTime(Convert.ToInt64(LoginInfo.ContactUpdateTicks));
							if (updateTime == DateTime.MinValue)
							{
								this.contactPanel.lbtime.Text = Lang.NeverUpdated;
							}
							else
							{
								this.contactPanel.lbtime.Text = Lang.UpdatedAt + updateTime.ToString();
							}
							this.contactPanel.ClearFields();
							this.contactPanel.linkLabel_ManageContacts.Enabled = true;
							this.contactPanel.tabControl1.Enabled = true;
							DataRow contactRow = PublicData.Instance.ods.Chat.Rows.Find(PublicData.Instance.currentsessionid);
							if (contactRow == null)
							{
								return;
							}
							// A successful lookup fills every field from otherdata, which must
							// have at least 31 items (indexes 0–30). This layout differs from
							// cases 42 and 43: the owner name is item 24, the two timestamps are
							// items 14 and 16, and the memo is item 17.
							if (result.r == DecodeString(12220))
							{
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								string[] values = (string[])result.otherdata;
								// If item 24 equals the current nickname, edit and delete are
								// enabled. Otherwise they depend on the permission flags checked
								// below.
								if (values[24] == LoginInfo.Current.NickName)
								{
									this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
									this.contactPanel.linkLabel_EditContacts.Enabled = true;
								}
								else
								{
									SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
									// PublicData.Instance.quanxianint is read as a
									// SetOperatorFrm.operatorkind flag set. Edit and delete are
									// enabled if either the k2 or the k26 bit is set, and disabled
									// only when both are clear.
									if (Convert.ToInt64(operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) == 0L && (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k26) == 0)
									{
										this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
										this.contactPanel.linkLabel_EditContacts.Enabled = false;
									}
									else
									{
										this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
										this.contactPanel.linkLabel_EditContacts.Enabled = true;
									}
								}
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactExists;
								this.contactPanel.txtContactid.Text = values[0];
								this.contactPanel.txtCid.Text = values[1];
								this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
								this.contactPanel.txtNickname.Text = values[2];
								string[] sexNames = new string[3]
								{
									"",
									Lang.Male,
									Lang.Female
								};
								this.contactPanel.txtSex.Text = sexNames[(Convert.ToInt32(values[3]) == -1) ? 0 : Convert.ToInt32(values[3])];
								this.contactPanel.txtUrl.Text = values[4];
								this.contactPanel.txtEmail.Text = values[5];
								this.contactPanel.txtQQ.Text = values[6];
								this.contactPanel.txtMSN.Text = values[7];
								this.contactPanel.txtskype.Text = values[8];
								this.contactPanel.txtTel.Text = values[9];
								this.contactPanel.txtMobile.Text = values[10];
								this.contactPanel.txtCompany.Text = values[11];
								this.contactPanel.txtAddress.Text = values[12];
								this.contactPanel.txtCreator.Text = values[13];
								// Creation and last-edit times are tick counts from items 14 and
								// 16, formatted with DecodeString(254304). Unlike cases 42 and 43,
								// these are the stored times, not the current time.
								this.contactPanel.txtCreateTime.Text = new DateTime(Convert.ToInt64(values[14])).ToString(DecodeString(254304));
								this.contactPanel.txtLastEditor.Text = values[15];
								this.contactPanel.txtLastEditTime.Text = new DateTime(Convert.ToInt64(values[16])).ToString(DecodeString(254304));
								this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
								this.contactPanel.txtMembername.Text = values[18];
								this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(values[19]);
								this.contactPanel.txtInfo1.Text = values[22];
								this.contactPanel.txtInfo2.Text = values[23];
								this.contactPanel.txtOname.Text = values[24];
								if (values[25] == DecodeString(1670))
								{
									this.contactPanel.txtLevel.Text = "";
								}
								else
								{
									DataRow[] levelRows = PublicData.LevelTable.Select(string.Concat(DecodeString(190610), values[25], DecodeString(4040)));
									if (levelRows.Length > 0)
									{
										this.contactPanel.txtLevel.Text = levelRows[0].ItemArray[1].ToString();
									}
								}
								if (values[28] == DecodeString(1670))
								{
									this.contactPanel.txtServiceType.Text = "";
								}
								else
								{
									DataRow[] serviceRows = PublicData.ServiceTypeTable.Select(string.Concat(DecodeString(190610), values[28], DecodeString(4040)));
									if (serviceRows.Length > 0)
									{
										this.contactPanel.txtServiceType.Text = serviceRows[0].ItemArray[1].ToString();
									}
								}
								DateTime lastContact = new DateTime(Convert.ToInt64(values[26]));
								if (lastContact == DateTime.MinValue)
								{
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								else
								{
									this.contactPanel.dtpLastContactTime.Text = lastContact.ToString(DecodeString(254304));
								}
								if (!string.IsNullOrEmpty(values[27]))
								{
									DateTime nextContact = new DateTime(Convert.ToInt64(values[27]));
									if (nextContact > DateTime.Now)
									{
										this.contactPanel.dtpNextContactTime.Text = nextContact.ToString();
									}
									else
									{
										this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
									}
								}
								else
								{
									// Unlike cases 42 and 43, an empty next-contact value blanks
									// both date fields.
									this.contactPanel.dtpNextContactTime.Text = "";
									this.contactPanel.dtpLastContactTime.Text = "";
								}
								this.contactPanel.txtIP.Text = values[29];
								this.contactPanel.txtIPDetail.Text = values[30];
								this.contactPanel.txtMemo.Text = values[17];
								if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
								{
									int level = (int)contactRow[DecodeString(40730)];
									if (level != -1)
									{
										this.contactPanel.imageList2.Images.Clear();
										this.contactPanel.imageCombo1.Items.Clear();
										this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
										this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
										this.contactPanel.imageCombo1.SelectedIndex = 0;
									}
								}
							}
							else if (result.r == null || result.r == DecodeString(26410))
							{
								// A null reply or DecodeString(26410) means no saved contact
								// exists. The panel is set up for adding one, prefilled from the
								// session's Chat row columns.
								this.contactPanel.linkLabel_AddContacts.Enabled = true;
								this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
								this.contactPanel.linkLabel_EditContacts.Enabled = false;
								this.contactPanel.lbAddContactsTishi.Text = Lang.ContactNew;
								this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
								this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
								this.contactPanel.txtOname.Text = "";
								this.contactPanel.txtMembername.Text = contactRow[DecodeString(41256)].ToString();
								this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(contactRow[DecodeString(41276)].ToString());
								this.contactPanel.txtCid.Text = contactRow[DecodeString(240088)].ToString();
								this.contactPanel.txtLevel.Text = "";
								if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
								{
									int level = (int)contactRow[DecodeString(40730)];
									if (level != -1)
									{
										this.contactPanel.imageList2.Images.Clear();
										this.contactPanel.imageCombo1.Items.Clear();
										this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
										this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
										this.contactPanel.imageCombo1.SelectedIndex = 0;
									}
								}
							}
							break;
						}
						case 46:
						{
							// Only reply DecodeString(253304) fills the panel, and only when tab 4
							// shows the reply's session. Any other reply disables all three
							// contact links.
							if (result.r == DecodeString(253304))
							{
								if (this.tabControlRight.SelectedIndex != 4 || result.sid != PublicData.Instance.currentsessionid)
								{
									break;
								}
								// Unlike case 45, the update time is shown without the MinValue
								// check, so a tick count of 0 is printed as DateTime.MinValue.
								this.contactPanel.lbtime.Text = Lang.UpdatedAt + new DateTime(Convert.ToInt64(LoginInfo.ContactUpdateTicks)).ToString();
								this.contactPanel.ClearFields();
								this.contactPanel.linkLabel_ManageContacts.Enabled = true;
								string[] values = null;
								DataRow contactRow = PublicData.Instance.ods.Chat.Rows.Find(PublicData.Instance.currentsessionid);
								if (contactRow == null)
								{
									return;
								}
								// Here the contact data is parsed from the Chat row itself. If
								// column DecodeString(41276) is blank after trimming,
								// Tools.GetMemberArrayByString parses column DecodeString(240088);
								// otherwise Tools.GetMemberArrayByStringST parses the trimmed
								// DecodeString(41276) value.
								if (string.IsNullOrEmpty(contactRow[DecodeString(41276)].ToString().Trim()))
								{
									values = Tools.GetMemberArrayByString(contactRow[DecodeString(240088)].ToString());
								}
								else
								{
									values = Tools.GetMemberArrayByStringST(contactRow[DecodeString(41276)].ToString().Trim());
								}
								// The full layout reads up to index 30, so fewer than 31 items, or
								// a null array, is treated as no saved contact, and the panel is
								// set up for adding one.
								if (values == null || values.Length < 31)
								{
									this.contactPanel.tabControl1.Enabled = true;
									this.contactPanel.linkLabel_AddContacts.Enabled = true;
									this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
									this.contactPanel.linkLabel_EditContacts.Enabled = false;
									this.contactPanel.lbAddContactsTishi.Text = Lang.ContactNew;
									this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
									this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
									this.contactPanel.txtOname.Text = "";
									this.contactPanel.txtMembername.Text = contactRow[DecodeString(41256)].ToString();
									this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(contactRow[DecodeString(41276)].ToString());
									this.contactPanel.txtCid.Text = contactRow[DecodeString(240088)].ToString();
									this.contactPanel.txtLevel.Text = "";
									if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
									{
										int level = (int)contactRow[DecodeString(40730)];
										if (level != -1)
										{
											this.contactPanel.imageList2.Images.Clear();
											this.contactPanel.imageCombo1.Items.Clear();
											this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
											this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
											this.contactPanel.imageCombo1.SelectedIndex = 0;
										}
									}
								}
								else
								{
									this.contactPanel.tabControl1.Enabled = true;
									this.contactPanel.linkLabel_AddContacts.Enabled = false;
									// From here the same layout, owner check and permission flags
									// as case 45 are used.
									if (values[24] == LoginInfo.Current.NickName)
									{
										this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
										this.contactPanel.linkLabel_EditContacts.Enabled = true;
									}
									else
									{
										SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
										if (Convert.ToInt64(operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) == 0L && (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k26) == 0)
										{
											this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
											this.contactPanel.linkLabel_EditContacts.Enabled = false;
										}
										else
										{
											this.contactPanel.linkLabel_DeleteContacts.Enabled = true;
											this.contactPanel.linkLabel_EditContacts.Enabled = true;
										}
									}
									this.contactPanel.lbAddContactsTishi.Text = Lang.ContactExists;
									this.contactPanel.txtContactid.Text = values[0];
									this.contactPanel.txtCid.Text = values[1];
									this.contactPanel.txtName.Text = contactRow[DecodeString(40674)].ToString();
									this.contactPanel.txtNickname.Text = values[2];
									string[] sexNames = new string[3]
									{
										"",
										Lang.Male,
										Lang.Female
									};
									this.contactPanel.txtSex.Text = sexNames[(Convert.ToInt32(values[3]) == -1) ? 0 : Convert.ToInt32(values[3])];
									this.contactPanel.txtUrl.Text = values[4];
									this.contactPanel.txtEmail.Text = values[5];
									this.contactPanel.txtQQ.Text = values[6];
									this.contactPanel.txtMSN.Text = values[7];
									this.contactPanel.txtskype.Text = values[8];
									this.contactPanel.txtTel.Text = values[9];
									this.contactPanel.txtMobile.Text = values[10];
									this.contactPanel.txtCompany.Text = values[11];
									this.contactPanel.txtAddress.Text = values[12];
									this.contactPanel.txtCreator.Text = values[13];
									this.contactPanel.txtCreateTime.Text = new DateTime(Convert.ToInt64(values[14])).ToString(DecodeString(254304));
									this.contactPanel.txtLastEditor.Text = values[15];
									this.contactPanel.txtLastEditTime.Text = new DateTime(Convert.ToInt64(values[16])).ToString(DecodeString(254304));
									this.contactPanel.txtRemarks.Text = contactRow[DecodeString(40688)].ToString();
									this.contactPanel.txtMembername.Text = values[18];
									this.contactPanel.txtMembernameInfo.Text = Tools.GetMemberNameInfo(values[19]);
									this.contactPanel.txtOname.Text = values[24];
									this.contactPanel.txtInfo1.Text = values[22];
									this.contactPanel.txtInfo2.Text = values[23];
									if (values[25] == DecodeString(1670))
									{
										this.contactPanel.txtLevel.Text = "";
									}
									else
									{
										DataRow[] levelRows = PublicData.LevelTable.Select(string.Concat(DecodeString(190610), values[25], DecodeString(4040)));
										if (levelRows.Length > 0)
										{
											this.contactPanel.txtLevel.Text = levelRows[0].ItemArray[1].ToString();
										}
									}
									if (values[28] == DecodeString(1670))
									{
										this.contactPanel.txtServiceType.Text = "";
									}
									else
									{
										DataRow[] serviceRows = PublicData.ServiceTypeTable.Select(string.Concat(DecodeString(190610), values[28], DecodeString(4040)));
										if (serviceRows.Length > 0)
										{
											this.contactPanel.txtServiceType.Text = serviceRows[0].ItemArray[1].ToString();
										}
									}
									DateTime lastContact = new DateTime(Convert.ToInt64(values[26]));
									if (lastContact == DateTime.MinValue)
									{
										this.contactPanel.dtpLastContactTime.Text = "";
									}
									else
									{
										this.contactPanel.dtpLastContactTime.Text = lastContact.ToString(DecodeString(254304));
									}
									if (!string.IsNullOrEmpty(values[27]))
									{
										DateTime nextContact = new DateTime(Convert.ToInt64(values[27]));
										if (nextContact > DateTime.Now)
										{
											this.contactPanel.dtpNextContactTime.Text = nextContact.ToString();
										}
										else
										{
											this.contactPanel.dtpNextContactTime.Text = DateTime.Now.ToString();
										}
									}
									else
									{
										this.contactPanel.dtpNextContactTime.Text = "";
										this.contactPanel.dtpLastContactTime.Text = "";
									}
									this.contactPanel.txtIP.Text = values[29];
									this.contactPanel.txtIPDetail.Text = values[30];
									this.contactPanel.txtMemo.Text = values[17];
									if (!string.IsNullOrEmpty(contactRow[DecodeString(40730)].ToString()))
									{
										int level = (int)contactRow[DecodeString(40730)];
										if (level != -1)
										{
											this.contactPanel.imageList2.Images.Clear();
											this.contactPanel.imageCombo1.Items.Clear();
											this.contactPanel.imageList2.Images.Add((Bitmap)Resources.ResourceManager.GetObject(DecodeString(97662) + level.ToString()));
											this.contactPanel.imageCombo1.Items.Add(new ImageComboItem(contactRow[DecodeString(40746)].ToString(), 0, false));
											this.contactPanel.imageCombo1.SelectedIndex = 0;
										}
									}
								}
								// This status text is shown after both branches, whether the panel
								// was filled or set up for a new contact.
								Tools.ShowStatus(Lang.ContactLoaded);
							}
							else
							{
								this.contactPanel.linkLabel_DeleteContacts.Enabled = false;
								this.contactPanel.linkLabel_EditContacts.Enabled = false;
								this.contactPanel.linkLabel_AddContacts.Enabled = false;
								Tools.ShowStatus(Lang.ContactLoadFailed);
							}
							break;
						}
						// Command 47 needs no handling on completion.
						case 47:
							break;
						case 48:
						{
							row = PublicData.Instance.ods.Chat.Rows.Find(result.sid);
							if (row == null)
							{
								return;
							}
							// Like case 37, but only when tabPageSubmit is selected and the reply
							// belongs to the current session.
							if (this.tabControlRight.SelectedTab != this.tabPageSubmit || result.sid != PublicData.Instance.currentsessionid)
							{
								break;
							}
							if (result.r == DecodeString(254248) || result.r == DecodeString(12220))
							{
								string[] pageInfo = (string[])result.otherdata;
								string fontPath = Application.StartupPath.Replace(Path.DirectorySeparatorChar.ToString(), DecodeString(30166));
								// Fifteen format arguments: the first ten are built as in case 37,
								// then the account id, pageInfo[4], the user's Epid, pageInfo[7]
								// and the DecodeString(254358) constant. pageInfo must therefore
								// have at least eight items.
								object[] pageArgs = new object[15];
								pageArgs[0] = string.Format(LoginInfo.PlayUrl, pageInfo[5], pageInfo[6]);
								pageArgs[1] = pageInfo[0];
								pageArgs[2] = pageInfo[1];
								pageArgs[3] = pageInfo[2];
								pageArgs[4] = pageInfo[3];
								pageArgs[5] = LoginInfo.SessionId;
								pageArgs[6] = LoginInfo.RoomId;
								pageArgs[7] = LoginInfo.JoinCode;
								pageArgs[8] = LoginInfo.LanguageId;
								pageArgs[9] = fontPath;
								pageArgs[10] = LoginInfo.AccountId;
								pageArgs[11] = pageInfo[4];
								pageArgs[12] = LoginInfo.UserEpid;
								pageArgs[13] = pageInfo[7];
								pageArgs[14] = DecodeString(254358);
								// The URL is shown in the submit panel's browser, and its text is
								// cleared so that only the page is visible.
								string pageUrl = string.Format(LoginInfo.CaptionPageTemplate, pageArgs);
								this.submitPanel.Navigate(pageUrl);
								this.submitPanel.SetText("");
								this.submitPanel.ShowBrowser(true);
							}
							else if (result.r == null || result.r == DecodeString(26410))
							{
								this.submitPanel.SetText(Lang.PageLoadFailed);
							}
							break;
						}
						case 49:
							if (result.r == DecodeString(12220))
							{
								this.submitPanel.Enabled = true;
								Tools.ShowStatus(Lang.BlockSucceeded);
								// The row is found by result.sid, or by the current session id
								// when sid is empty. If no row is found, the status message still
								// shows but nothing is stored.
								DataRow blockRow = PublicData.Instance.ods.Chat.Rows.Find(string.IsNullOrEmpty(result.sid) ? PublicData.Instance.currentsessionid : result.sid);
								if (blockRow != null)
								{
									// Column DecodeString(114624) is set to DecodeString(16558)
									// converted to an int, and the title is refreshed.
									blockRow[DecodeString(114624)] = Convert.ToInt32(DecodeString(16558));
									this.SetTitleTextST(blockRow, null);
								}
							}
							else
							{
								Tools.ShowStatus(Lang.BlockFailed);
							}
							break;
						case 50:
							// Either of two replies queues a follow-up with cmd
							// DecodeString(250890), which is case 51's key, for the current
							// session, passing this reply's otherdata along unchanged.
							if (result.r == DecodeString(12220) || result.r == DecodeString(253366))
							{
								HttpRequestPM request = default(HttpRequestPM);
								request.cmd = DecodeString(250890);
								request.sid = PublicData.Instance.currentsessionid;
								request.otherdata = result.otherdata;
								if (!this.TaskList.Contains(request))
								{
									this.TaskList.Add(request);
								}
							}
							else
							{
								Tools.ShowStatus(Lang.UnblockFailed);
							}
							break;
						case 51:
							if (result.r == DecodeString(12220))
							{
								Tools.ShowStatus(Lang.UnblockSucceeded);
								// This row is always looked up by the current session id, never by
								// result.sid. It gets the same column value as case 49, and
								// WFAGCannList is called instead of SetTitleTextST.
								DataRow unblockRow = PublicData.Instance.ods.Chat.Rows.Find(PublicData.Instance.currentsessionid);
								if (unblockRow != null)
								{
									unblockRow[DecodeString(114624)] = Convert.ToInt32(DecodeString(16558));
									this.WFAGCannList();
								}
								this.submitPanel.Enabled = true;
							}
							else
							{
								Tools.ShowStatus(Lang.UnblockFailed);
							}
							break;
						case 52:
							if (result.r == DecodeString(12220) || result.r == DecodeString(253366))
							{
								// Either accepted reply disables the submit panel before the row
								// is updated.
								this.submitPanel.Enabled = false;
								Tools.ShowStatus(Lang.ReportSucceeded);
								DataRow reportRow = PublicData.Instance.ods.Chat.Rows.Find(string.IsNullOrEmpty(result.sid) ? PublicData.Instance.currentsessionid : result.sid);
								if (reportRow != null)
								{
									bool isStried = false;
									// CheckAttackState reports through its ref argument. The
									// column is set to DecodeString(9930) as an int, and the title
									// refreshed, only when it leaves the flag false.
									this.submitPanel.CheckAttackState(ref isStried);
									if (!isStried)
									{
										reportRow[DecodeString(114624)] = Convert.ToInt32(DecodeString(9930));
										this.SetTitleTextST(reportRow, null);
									}
								}
							}
							else
							{
								Tools.ShowStatus(Lang.ReportFailed);
							}
							break;
						case 53:
							if (result.r != DecodeString(12220))
							{
								// A failure shows DecodeString(254372), the reply, DecodeString(0)
								// and the error text as a status message.
								Tools.ShowStatus(string.Concat(DecodeString(254372), result.r, DecodeString(0), result.err));
							}
							break;
						case 54:
							if (result.r != DecodeString(12220))
							{
								// Error DecodeString(254404) calls WriteUserLog with
								// FrmKeyBoard.SerialNum and FrmKeyBoard.IdCode instead of showing
								// a balloon; any other error shows the generic one.
								if (result.err == DecodeString(254404))
								{
									WriteUserLog(FrmKeyBoard.SerialNum, FrmKeyBoard.IdCode);
								}
								else
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
								}
							}
							break;
						case 55:
							if (result.r != DecodeString(12220))
							{
								// Any failure gives the generic error balloon under
								// Lang.OperationTitle.
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 1000, Lang.OperationTitle, string.Concat(result.err, DecodeString(26488), Lang.ErrorSuffix), ToolTipIcon.Error);
							}
							break;
						// Command 56 needs no handling on completion.
						case 56:
							break;
						case 57:
						{
							if (result.otherdata != null)
							{
								// otherdata must be a List<string>. Any other type, or null, makes
								// this case do nothing.
								List<string> sessionIds = result.otherdata as List<string>;
								if (sessionIds != null)
								{
									string clearedIds = "";
									foreach (string sessionId in sessionIds)
									{
										// Each listed session's history is cleared, and its id
										// added to a running list followed by DecodeString(3296).
										PublicMethods.ClearChatHistory(sessionId);
										clearedIds = string.Concat(clearedIds, sessionId, DecodeString(3296));
									}
									// An empty list leaves clearedIds empty, so the window text is
									// not reset and no balloon appears.
									if (!string.IsNullOrEmpty(clearedIds))
									{
										this.ReSetWinText();
										// Trailing ',' characters are trimmed before the ids are
										// put into Lang.ClearedFormat.
										clearedIds = clearedIds.TrimEnd(new char[1]
										{
											','
										});
										// Cases 57 and 58 show balloons for TipSeconds × 2000
										// milliseconds, twice the usual time; TipSeconds of 5
										// gives 10000 ms.
										this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 2000, Lang.ClearTitle, string.Format(Lang.ClearedFormat, clearedIds), ToolTipIcon.Warning);
									}
								}
							}
							break;
						}
						case 58:
						{
							if (string.Compare(result.r, DecodeString(19540)) == 0)
							{
								// A reply equal to DecodeString(19540) shows Lang.SendResultFormat
								// filled with otherdata.
								this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 2000, Lang.SendResultTitle, string.Format(Lang.SendResultFormat, result.otherdata.ToString()), ToolTipIcon.Info);
							}
							else
							{
								string reply = result.r;
								if (reply.Contains(DecodeString(12220)))
								{
									// A reply containing DecodeString(12220) has
									// DecodeString(97978) stripped out. What is left is shown
									// alongside otherdata through Lang.SendPartFormat.
									string sentPart = reply.Replace(DecodeString(97978), "");
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 2000, Lang.SendResultTitle, string.Format(Lang.SendPartFormat, sentPart, result.otherdata.ToString()), ToolTipIcon.Info);
								}
								else if (reply.Contains(DecodeString(69778)))
								{
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 2000, Lang.SendResultTitle, Lang.SendLimited, ToolTipIcon.Info);
								}
								else
								{
									// An unrecognised reply is logged with the
									// DecodeString(254428) prefix and then shown with the same
									// message as the first branch.
									Tools.WriteLog(DecodeString(254428) + reply);
									this.notifyIcon1.ShowBalloonTip(LoginInfo.Current.TipSeconds * 2000, Lang.SendResultTitle, string.Format(Lang.SendResultFormat, result.otherdata.ToString()), ToolTipIcon.Info);
								}
							}
							break;
						}
						}
					}
				}
				// Pumps pending window messages after a command has been handled. Branches that
				// end with return, and any exception, skip this call.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				// Every exception from the handler, including one rethrown by reading e.Result, is
				// logged with its full text, and nothing is rethrown.
				Tools.WriteLog(DecodeString(179040) + ex.ToString());
			}
		}
	}
}
