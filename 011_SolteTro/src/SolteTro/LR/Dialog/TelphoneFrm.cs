/*
 * Takes the values entered in this dialog and sends them over HTTP on a background worker. The
 * submit handler checks the inputs, joins the item and number values into one string, updates the
 * status label, disables the submit button and starts the worker with a nine-element argument
 * array. RunRequest reads that array by position, so the order built in the submit handler must
 * match the indices read there. LookupKey, set just before the worker starts, decides which of the
 * two requests RunRequest sends.
 */
namespace SolteTro.LR.Dialog
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Zoos_Http;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;

	public partial class TelphoneFrm : Form
	{
		private void HandleSubmitClick(object sender, EventArgs e)
		{
			// Ignores clicks while the worker is still running, so only one request is in progress
			// at a time.
			if (IsWorkerBusy(DataWorker))
			{
				return;
			}
			if (IsNullOrEmptyString(TrimString(GetControlText(TelephoneTextBox))))
			{
				FocusControl(TelephoneTextBox);
				return;
			}
			// RunRequest compares LookupKey with this same resolved value to choose the branch
			// that sends all the fields.
			LookupKey = (string)ResolveById(179852);
			string text = "";
			// Keeps only the text before the first comma of each item's value. For example, item
			// values "a,x" and "b,y" with Numbers {"c"} give "a", "b" and "c" joined by the
			// resolved separator, with no leading separator.
			for (int i = 0; i < GetCollectionCount(GetItems(ItemList)); i++)
			{
				string value = GetItemValue((ListItem)GetItemAt(GetItems(ItemList), i)).ToString();
				char[] separator = new char[1];
				separator[0] = ',';
				if (IsNullOrEmptyString(text))
				{
					text = ((string[])SplitString(value, separator))[0];
				}
				else
				{
					text = (string)ConcatThree(text, ResolveById(40784), ((string[])SplitString(value, separator))[0]);
				}
			}
			for (int i = 0; i < GetListCount(Numbers); i++)
			{
				if (IsNullOrEmptyString(text))
				{
					text = Numbers[i];
				}
				else
				{
					text = (string)ConcatThree(text, ResolveById(40784), Numbers[i]);
				}
			}
			if (StringEquals(TrimString(GetControlText(TelephoneTextBox)), ""))
			{
				ShowMessage(ResolveById(851122));
				FocusControl(TelephoneTextBox);
				return;
			}
			if (StringEquals(TrimString(GetControlText(ClientNameTextBox)), ""))
			{
				ShowMessage(ResolveById(851144));
				FocusControl(ClientNameTextBox);
				return;
			}
			// When the dialog is expanded, index 0 of the combo counts as no choice made.
			if (IsExpanded && GetSelectedIndex(ChoiceCombo) == 0)
			{
				ShowMessage(ResolveById(851166));
				FocusControl(ChoiceCombo);
				return;
			}
			SetToolStripItemText(StatusLabel, ResolveById(851184));
			SetControlEnabled(SubmitButton, false);
			// Positions: 0 CurrentTelPhone, 1 ClientName, 2 CID, 3 SID, 4 PageURL, 5 PageReferrer,
			// 6 Html, 7 the joined values, 8 the selected choice value.
			StartWorkerAsync(DataWorker, new string[]
			{
				CurrentTelPhone,
				ClientName,
				CID,
				SID,
				PageURL,
				PageReferrer,
				Html,
				text,
				GetItemValue((ListItem)GetSelectedItem(ChoiceCombo)).ToString()
			});
		}

		private void RunRequest(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			string text;
			string[] array;
			HttpHandler httpHandler;
			if (StringEquals(LookupKey, ResolveById(179852)))
			{
				try
				{
					// With no token the method returns without setting a result, so the completion
					// handler sees a null Result.
					if (IsNullOrEmptyString(RequestToken))
					{
						return;
					}
					string[] args = (string[])GetArgument(e);
					httpHandler = new HttpHandler();
					SetRequestMode(httpHandler, 2);
					SetHandlerFlag(httpHandler, true);
					// Parameters are added in a different order from the argument array: indices 2
					// to 6, then 1, 0, 7 and 8.
					AddParameter(httpHandler, ResolveById(851218), EncodeValue(args[2]));
					AddParameter(httpHandler, ResolveById(851232), EncodeValue(args[3]));
					AddParameter(httpHandler, ResolveById(541074), EncodeValue(args[4]));
					AddParameter(httpHandler, ResolveById(705084), EncodeValue(args[5]));
					AddParameter(httpHandler, ResolveById(278978), EncodeValue(args[6]));
					AddParameter(httpHandler, ResolveById(29158), EncodeValue(args[1]));
					AddParameter(httpHandler, ResolveById(851246), EncodeValue(args[0]));
					AddParameter(httpHandler, ResolveById(851262), EncodeValue(args[7]));
					AddParameter(httpHandler, ResolveById(851272), EncodeValue(args[8]));
					// The twelve pieces alternate resolved literal segments with the base address,
					// token, account id, user id, encoded user name and site id.
					array = new string[12];
					array[0] = (string)GetBaseAddress(GetInstance());
					array[1] = (string)ResolveById(851282);
					array[2] = RequestToken;
					array[3] = (string)ResolveById(452864);
					array[4] = (string)GetAccountId(GetInstance());
					array[5] = (string)ResolveById(58656);
					array[6] = (string)GetUserId(GetCurrentUser());
					array[7] = (string)ResolveById(569410);
					array[8] = (string)EncodeValue(GetUserName(GetCurrentUser()));
					array[9] = (string)ResolveById(414582);
					array[10] = (string)GetSiteId(GetInstance());
					array[11] = (string)ResolveById(851344);
					text = (string)ConcatStrings(array);
					text = (string)SendRequest(httpHandler, text);
					// Cancellation is checked only after the send returns, so a cancel requested
					// during the send still waits for it to finish.
					if (IsCancellationPending(worker))
					{
						SetCancel(e, true);
						return;
					}
					// On a handler error, the error text becomes the result instead of the
					// response body.
					if (HasError(httpHandler))
					{
						SetResult(e, GetErrorText(httpHandler));
					}
					else
					{
						SetResult(e, text);
					}
				}
				catch (Exception ex)
				{
					SetResult(e, GetExceptionMessage(ex));
				}
				return;
			}
			// This branch sends only the argument at index 0, builds a nine-part address without
			// the token and does not check for cancellation.
			try
			{
				string[] args = (string[])GetArgument(e);
				httpHandler = new HttpHandler();
				SetRequestMode(httpHandler, 2);
				SetHandlerFlag(httpHandler, true);
				AddParameter(httpHandler, ResolveById(851246), EncodeValue(args[0]));
				array = new string[9];
				array[0] = (string)GetBaseAddress(GetInstance());
				array[1] = (string)ResolveById(851362);
				array[2] = (string)GetAccountId(GetInstance());
				array[3] = (string)ResolveById(58656);
				array[4] = (string)GetUserId(GetCurrentUser());
				array[5] = (string)ResolveById(569410);
				array[6] = (string)EncodeValue(GetUserName(GetCurrentUser()));
				array[7] = (string)ResolveById(414582);
				array[8] = (string)GetSiteId(GetInstance());
				text = (string)ConcatStrings(array);
				text = (string)SendRequest(httpHandler, text);
				SetResult(e, text);
			}
			catch (Exception ex)
			{
				// Logs the full exception text and returns that same text as the result, not just
				// the message.
				LogDebug(ConcatTwo(ResolveById(851440), ex.ToString()));
				SetResult(e, ex.ToString());
			}
		}
	}
}
