/*
 * Event handlers for the operator settings dialog: they check comma-separated entries, merge a
 * built filter value into the value box, switch the name and value editors and the date pickers on
 * or off, and run the server exchange on a background worker. The name and value handlers work the
 * same way: they look up the selected tree node's text as a key in the Operators table, and clear
 * the stored column when their editor is turned off. RunSyncWork builds request URLs from
 * PublicData and reports back only through e.Result, which ends up holding error text, a
 * MemoryStream, an empty string or a response header value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperatorFrm : Form
	{
		/// <summary>
		/// Validating handler for a text box. An empty box passes; otherwise each comma-separated
		/// part must satisfy IsMacAddressValid, and the first part that fails shows a message and
		/// sets e.Cancel so focus stays on the box. Any exception is swallowed, and the input then
		/// passes.
		/// </summary>
		private void ValidateInput(object sender, CancelEventArgs e)
		{
			try
			{
				TextBox textBox = sender as TextBox;
				string text = textBox.Text.Trim();

				if (text == "")
				{
					return;
				}

				// RemoveEmptyEntries means "a,,b" checks only "a" and "b".
				string[] strs = text.Split(new string[]
				{
					","
				}, StringSplitOptions.RemoveEmptyEntries);

				string[] strArrays = strs;
				for (int i = 0; i < strArrays.Length; i++)
				{
					string str = strArrays[i];
					if (!IsMacAddressValid(str))
					{
						ShowMessage(GetHardwareSource());
						e.Cancel = true;
						return;
					}
				}
			}
			catch
			{
			}
		}

		private void ParseFilterText(object sender, EventArgs e)
		{
			try
			{
				string text = BuildClientDiskId();
				// Leading and trailing full-width commas are trimmed and the rest turned into
				// ASCII commas, so "，x，y，" becomes "x,y".
				if (text.StartsWith("，"))
				{
					text = text.Substring(1, text.Length - 1);
				}
				if (text.EndsWith("，"))
				{
					text = text.Substring(0, text.Length - 1);
				}
				text = text.Replace("，", ",");
				if (text == "")
				{
					return;
				}

				string[] strArrays = ValueBox.Lines;
				// An empty box takes the value as it is; otherwise the value is appended after a
				// comma only when no existing line equals it exactly, so the same value is not
				// added twice.
				if (strArrays == null || strArrays.Length <= 0)
				{
					ValueBox.Text = text;
				}
				else if (Array.IndexOf<string>(strArrays, text) == -1)
				{
					ValueBox.Text = string.Concat(ValueBox.Text, ",", text);
				}

				ValueBox.Focus();
				ValueBox.MaxLength = 0;
				ValueBox.MaxLength = 2147483647;
			}
			catch
			{
			}
		}

		private void RefreshDetails(object sender, EventArgs e)
		{
			DataRow dataRow;
			try
			{
				// The name editor follows the radio button before the selection check, so it
				// switches even when no node is selected.
				NameBox.Enabled = NameRadio.Checked;

				if (tvOList.SelectedNode == null)
				{
					return;
				}

				// Rows.Find matches on the table's primary key using the node's display text; null
				// means no row has that key.
				dataRow = operatorsDS1.Tables["Operators"].Rows.Find(tvOList.SelectedNode.Text);

				if (!NameBox.Enabled)
				{
					NameBox.Text = "";
					if (dataRow == null)
					{
						return;
					}
					// Turning the name editor off also blanks NROperWGno in the row itself, not
					// just in the box.
					if (dataRow["NROperWGno"] != null && dataRow["NROperWGno"].ToString() != "")
					{
						dataRow["NROperWGno"] = "";
					}
				}

				if (dataRow == null)
				{
					return;
				}

				NameBox.Text = (NameRadio.Checked ? dataRow["NROperWGno"].ToString() : "");
				// On the search tab, an enabled but empty name field shows a warning.
				if (NameRadio.Checked && mainTabControl.SelectedTab == SearchTab && NameBox.Text.Trim() == "")
				{
					ShowMessageWithOptions(GetSettingsSource(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{
			}
		}

		private void OnModeChanged(object sender, EventArgs e)
		{
			DataRow dataRow;
			try
			{
				bool enabled;
				// Same flow as RefreshDetails, but for ValueBox and the NROperNamecn column;
				// ToggleValueMode gets the new state first.
				ValueBox.Enabled = enabled = ValueRadio.Checked;
				ToggleValueMode(enabled);

				if (tvOList.SelectedNode == null)
				{
					return;
				}

				dataRow = operatorsDS1.Tables["Operators"].Rows.Find(tvOList.SelectedNode.Text);

				if (!ValueBox.Enabled)
				{
					ValueBox.Text = "";
					if (dataRow == null)
					{
						return;
					}
					if (dataRow["NROperNamecn"] != null && dataRow["NROperNamecn"].ToString() != "")
					{
						dataRow["NROperNamecn"] = "";
					}
				}

				if (dataRow == null)
				{
					return;
				}

				ValueBox.Text = (ValueRadio.Checked ? dataRow["NROperNamecn"].ToString() : "");
				if (ValueRadio.Checked && mainTabControl.SelectedTab == SearchTab && ValueBox.Text.Trim() == "")
				{
					ShowMessageWithOptions(GetSettingsSource(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{
			}
		}

		private void OnDateRangeToggled(object sender, EventArgs e)
		{
			try
			{
				// The date pickers are enabled only while the check box is checked.
				bool flag = !UseDatesCheck.Checked;
				if (flag)
				{
					FromDatePicker.Enabled = false;
					ToDatePicker.Enabled = false;
				}
				else
				{
					FromDatePicker.Enabled = true;
					ToDatePicker.Enabled = true;
				}
			}
			catch
			{
			}
		}

		private void RunSyncWork(object sender, DoWorkEventArgs e)
		{
			// The reader returned by the GET is closed in the outer finally, however the method
			// exits.
			StreamReader dr = null;
			try
			{
				try
				{
					HttpHandler http;
					http = new HttpHandler();
					http.Encoding = Encoding.UTF8;
					http.Headers.Clear();

					BackgroundWorker worker = sender as BackgroundWorker;

					// Cancellation is checked before the request and again after it, and e.Result
					// is left unset when cancelled.
					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}

					http.Parameters.Add("dbflag", PublicData.DateString);
					if (statusMessage.StartsWith(""))
					{
						dr = http.Get(string.Concat(new string[]
						{
							PublicData.Current.serverurl,
							"/Base/Params_LRoute.aspx/GetOperatorsBySearch?userkey=",
							PublicData.userkey,
							"&siteid=",
							PublicData.siteid,
							"&s=",
							statusMessage
						}));
					}
					else
					{
						if (statusMessage.StartsWith("NRoper"))
						{
							// A failed UpdateBindNames stops the upload and reports an empty
							// result.
							if (BindNames.Count > 0 && !new SettingsManage().UpdateBindNames(BindNames))
							{
								e.Result = "";
								return;
							}

							// e.Argument must be a MemoryStream here; any other value makes the
							// cast throw, and the exception is only logged.
							MemoryStream stream = (MemoryStream)e.Argument;

							http.Parameters.Add("dbflag", GetLoginName(GetCurrentUser()));
							http.FormData.Add("Operators", stream);
							http.Upload(string.Concat(new string[]
							{
								PublicData.Current.serverurl,
								"/Base/Params_LRoute.aspx/NROperSet?userkey=",
								PublicData.userkey,
								"&siteid=",
								PublicData.siteid,
								"&s=",
								statusMessage
							}));
						}
						else
						{
							if (statusMessage.StartsWith(""))
							{
								IDictionaryEnumerator a = PendingValues.GetEnumerator();
								try
								{
									while (a.MoveNext())
									{
										// Each pending value is URL-encoded before it is added as
										// a parameter named by its key.
										string value = HttpUtility.UrlEncode(a.Entry.Value.ToString());
										http.Parameters.Add(a.Entry.Key.ToString(), value);
									}
								}
								finally
								{
									if (a as IDisposable != null) (a as IDisposable).Dispose();
								}
								http.Upload(string.Concat(new string[]
								{
									PublicData.Current.serverurl,
									"/Base/Params_LRoute.aspx/SetOperators?userkey=",
									PublicData.userkey,
									"&siteid=",
									PublicData.siteid,
									"&s=1"
								}));
							}
						}
					}

					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}

					// A non-empty ErrorText becomes the result before any of the response is read.
					if (http.ErrorText != "")
					{
						e.Result = http.ErrorText;
						return;
					}

					string xML = http.Response.Headers.getValue("XML");
					string str = xML;
					// A header "XML" of "0.5" means the body is read into a MemoryStream, and an
					// empty stream gives "". Any other header value, including null, becomes the
					// result itself.
					if (str != null && str == "0.5")
					{
						MemoryStream ms = http.GetMemoryStream(dr, false);
						if (ms.Length > 0L)
						{
							e.Result = ms;
							return;
						}
						e.Result = "";
					}
					else
					{
						e.Result = xML;
					}
				}
				catch (Exception exception)
				{
					// Exceptions are only logged, so e.Result stays unset.
					LogDebugText(string.Concat("", exception.ToString()));
				}
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}
		}
	}
}
