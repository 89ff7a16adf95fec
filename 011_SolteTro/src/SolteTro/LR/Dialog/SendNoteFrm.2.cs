/*
 * Builds and sends a note report from the dialog's currently selected row. BuildNoteReport reads
 * the binding source's current row and assembles text in a StringBuilder from its fields and from
 * strings fetched by integer token through LookupString. It enables sendButton only while a row is
 * current. StartReport and OnConfirmSend each set requestType, disable controls and reset
 * progressBar before handing a string array and reportWorker to IeDjdlVQYtKOVYFdXNvC, so
 * requestType always reflects the last of the two to run. OnPollTick and OnFormClosing test
 * reportWorker and wait on it, discarding any exception. The static helpers cast an object
 * argument to a Windows Forms or component type and forward a single call or property set.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	
	public partial class SendNoteFrm : Form
	{
		private void BuildNoteReport(object obj, EventArgs e)
		{
			// d7p3uZDw6Qi receives an empty string before anything else, so when no row is current
			// it is left with that empty text and never gets the report.
			d7p3uZDw6Qi("");
			object dataItem = this.bindingSource.Current;
			// With no current item, the else branch only disables sendButton.
			if ((dataItem != null))
			{
				NSy7gMVj5rVDCLZheToW(this.sendButton, true);
				DataRowView drv = ((DataRowView)(dataItem));
				object row = GetDataRowViewRow(drv);
				StringBuilder str = new StringBuilder();
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(797794));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
				// The report is built in blocks. Each block starts with the token 458026 string,
				// carries one line built from pieces, and ends with the token 458206 string, in a
				// fixed order.
				DDZiFuVQj7oCBsS6gIXT(str, QFrZUuVjvqcM1MskuUpj(LookupString(458224), lToKYhVQQhDvShQ1bC4r(), LookupString(798082)));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
				DDZiFuVQj7oCBsS6gIXT(str, FyIoT5VQmGDVnGZiZKlT(new object[] { LookupString(458224), O4PtEVVQeIRX8Hej0RrN(), LookupString(458298), GetDataRowValue(row, LookupString(209084)), LookupString(56334) }));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
				// This field's raw value is not written; NormalizeField replaces it with one of
				// two fixed strings.
				DDZiFuVQj7oCBsS6gIXT(str, ConcatStringArray(new string[] { (string)LookupString(458224), (string)wO4D5LVQfxFnuLJBlaOG(), (string)LookupString(458298), NormalizeField(GetDataRowValue(row, LookupString(101948)).ToString()), (string)LookupString(56334) }));
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));

				string firstValue = GetDataRowValue(row, LookupString(16222)).ToString();
				// Each of the three optional fields below gets its block only when
				// nPE9jCVQkUVWoHt3tBOk returns false for the value against string.Empty. Any mix
				// of the three may appear, but always in this order.
				if (!nPE9jCVQkUVWoHt3tBOk(firstValue, string.Empty))
				{
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
					DDZiFuVQj7oCBsS6gIXT(str, ConcatStringArray(new string[] { (string)LookupString(458042), (string)yxHwgWVQVqIoufcI10A4(), (string)LookupString(458590), firstValue, (string)LookupString(56334) }));
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));
				}

				string secondValue = GetDataRowValue(row, LookupString(239860)).ToString();
				if (!nPE9jCVQkUVWoHt3tBOk(secondValue, string.Empty))
				{
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
					DDZiFuVQj7oCBsS6gIXT(str, ConcatStringArray(new string[] { (string)LookupString(458042), (string)EdbPOiVQw99ny6JNn6Fa(), (string)LookupString(458590), secondValue, (string)LookupString(56334) }));
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));
				}

				string thirdValue = GetDataRowValue(row, LookupString(272038)).ToString();
				if (!nPE9jCVQkUVWoHt3tBOk(thirdValue, string.Empty))
				{
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458026));
					DDZiFuVQj7oCBsS6gIXT(str, ConcatStringArray(new string[] { (string)LookupString(458042), (string)agyr2oVQIyshqDqwhOqB(), (string)LookupString(458590), thirdValue, (string)LookupString(56334) }));
					DDZiFuVQj7oCBsS6gIXT(str, LookupString(458206));
				}

				// The closing string goes in after every block, and the finished text is passed to
				// d7p3uZDw6Qi.
				DDZiFuVQj7oCBsS6gIXT(str, LookupString(101556));
				d7p3uZDw6Qi(str.ToString());
			}
			else
			{
				NSy7gMVj5rVDCLZheToW(this.sendButton, false);
			}
		}
		
		/// <summary>
		/// The input's own text never reaches the result. The result is z4IE8SVQTJdTjBuWvZP0's
		/// string when R2ur2ZVjpCHS7Wpi1D2r returns true for tmp and the token 6962 string, and
		/// DJPZGjVQlfKQ7UbsD1yo's string otherwise.
		/// </summary>
		private string NormalizeField(string tmp)
		{
			string filenm = "";
			if (R2ur2ZVjpCHS7Wpi1D2r(tmp, LookupString(6962)))
			{
				filenm = (string)(z4IE8SVQTJdTjBuWvZP0());
			}
			else
			{
				filenm = (string)(DJPZGjVQlfKQ7UbsD1yo());
			}
			return filenm;
		}
		
		private void StartReport(object obj, EventArgs e)
		{
			// The buttons and the grid stay disabled until other code re-enables them, so the
			// selection cannot change while the request runs.
			OCBH7QVjucM3OR2yRjZn(statusLabel, KlgGgZVQP1HM6aIPqCWq());
			NSy7gMVj5rVDCLZheToW(this.sendButton, false);
			NSy7gMVj5rVDCLZheToW(this.cancelButton, false);
			NSy7gMVj5rVDCLZheToW(this.notesGrid, false);
			H7tFQRVjVscIDPTMjdHK(progressBar, 0);
			iZMvPHVj2wnYtWM4dymy(progressBar, true);
			// requestType has to be set before the worker call, because it is the only thing here
			// that tells this request apart from the one in OnConfirmSend.
			this.requestType = (string)LookupString(36770);
			// Both dates travel as tick counts in decimal strings, start first and end second.
			IeDjdlVQYtKOVYFdXNvC(reportWorker, new string[] { gUGsagVQp76kbWqVrd5x(startPicker).Ticks.ToString(), gUGsagVQp76kbWqVrd5x(endPicker).Ticks.ToString() });
		}
		
		private void OnConfirmSend(object obj, EventArgs e)
		{
			object dataItem = this.bindingSource.Current;
			if ((dataItem != null))
			{
				System.Data.DataRowView drv = ((System.Data.DataRowView)(dataItem));
				string caption = (string)rfRf2fVQvcuOQBgj8epw();
				string text = (string)eHnjgCVQ1yHTsOUR0gZN();
				// MessageBoxDefaultButton.Button2 makes No the default with YesNo buttons, so
				// pressing Enter does not confirm the send.
				DialogResult cfm = i4OIWXVQDY0JlvXcSHp9(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (cfm == DialogResult.Yes)
				{
					H7tFQRVjVscIDPTMjdHK(progressBar, 0);
					iZMvPHVj2wnYtWM4dymy(progressBar, true);
					YSWSksVjA8g7UyFiOEGh(delayTimer, true);
					OCBH7QVjucM3OR2yRjZn(statusLabel, tFcv8DVQ4J0N295KJnPP());
					NSy7gMVj5rVDCLZheToW(this.sendButton, false);
					NSy7gMVj5rVDCLZheToW(this.cancelButton, false);
					this.requestType = (string)LookupString(460102);
					// Only one field of the current row is passed, as a one-element string array.
					IeDjdlVQYtKOVYFdXNvC(reportWorker, new string[] { GetDataRowValue(GetDataRowViewRow(drv), LookupString(14698)).ToString() });
					// iKdEOmVQBKODN2WYAYFc receives the row view only after the request has been
					// handed off.
					iKdEOmVQBKODN2WYAYFc(drv);
				}
			}
		}
		
		/// <summary>
		/// When l61ZE0VQUiAhvw3fN64k reports true, V7tkIfVQOVnlWRN8UPDY is called once, then
		/// GOasSOVQrJXDVCkyaOWv repeats until the check turns false, which blocks this handler for
		/// that long. wa1qvMVQ9IuSSJpGhsso then runs on the form.
		/// </summary>
		private void OnPollTick(object obj, EventArgs e)
		{
			try
			{
				if (l61ZE0VQUiAhvw3fN64k(reportWorker))
				{
					V7tkIfVQOVnlWRN8UPDY(reportWorker);
				}
				while (l61ZE0VQUiAhvw3fN64k(reportWorker))
				{
					GOasSOVQrJXDVCkyaOWv();
				}
				wa1qvMVQ9IuSSJpGhsso(this);
			}
			catch (Exception)
			{
			}
		}
		
		private void OnCancelClicked(object obj, EventArgs e)
		{
			hQX87IVQS8dmEmFfCokq(cancelButton);
		}
		
		private void OnCloseClicked(object obj, EventArgs e)
		{
			AnimateProgress();
		}
		
		private void OnResultCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A value above -1 moves the binding source to that position. Any other value removes
			// the grid's context menu strip instead.
			if (NjM4EAVQZ0HT5tEKiLXJ(e) > -1)
			{
				zLet9BVQtgyX1EjHEnCi(this.bindingSource, NjM4EAVQZ0HT5tEKiLXJ(e));
			}
			else
			{
				SetControlContextMenuStrip(notesGrid, null);
			}
		}
		
		/// <summary>
		/// Unlike OnPollTick, GOasSOVQrJXDVCkyaOWv runs once here, not in a loop. Exceptions are
		/// discarded, so closing is never blocked by them.
		/// </summary>
		private void OnFormClosing(object obj, FormClosingEventArgs e)
		{
			try
			{
				if (l61ZE0VQUiAhvw3fN64k(reportWorker))
				{
					V7tkIfVQOVnlWRN8UPDY(reportWorker);
					GOasSOVQrJXDVCkyaOWv();
				}
			}
			catch (Exception)
			{
			}
		}
		#region helper methods
		/// <summary>
		/// Each helper in this region throws InvalidCastException when its argument is not of the
		/// cast type.
		/// </summary>
		internal static void DisposeValue(object obj)
		{
			((System.IDisposable)(obj)).Dispose();
		}
		
		internal static void DisposeForm(object obj, bool param)
		{
			((SendNoteFrm)(obj)).Dispose(param);
		}
		
		/// <summary>
		/// Constant results that callers can use in place of a condition.
		/// </summary>
		internal static bool AlwaysTrue()
		{
			return true;
		}
		
		internal static bool AlwaysFalse()
		{
			return false;
		}
		
		/// <summary>
		/// Resolves a metadata token to a type handle through MetadataHandles, and ResolveType
		/// below turns such a handle into a Type.
		/// </summary>
		internal static System.RuntimeTypeHandle GetTypeHandleByToken(int token)
		{
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}
		
		internal static System.Type ResolveType(System.RuntimeTypeHandle p)
		{
			return System.Type.GetTypeFromHandle(p);
		}
		
		internal static object GetPanel1(object obj)
		{
			return ((System.Windows.Forms.SplitContainer)(obj)).Panel1;
		}
		
		internal static object GetPanel2(object obj)
		{
			return ((System.Windows.Forms.SplitContainer)(obj)).Panel2;
		}
		
		internal static void BeginInitialize(object obj)
		{
			((System.ComponentModel.ISupportInitialize)(obj)).BeginInit();
		}
		
		internal static void SuspendControlLayout(object obj)
		{
			((System.Windows.Forms.Control)(obj)).SuspendLayout();
		}
		
		/// <summary>
		/// Does the same as SuspendControlLayout.
		/// </summary>
		internal static void SuspendLayoutOf(object obj)
		{
			((System.Windows.Forms.Control)(obj)).SuspendLayout();
		}
		
		internal static void SetAccessibleDescription(object obj, object arg)
		{
			((System.Windows.Forms.Control)(obj)).AccessibleDescription = ((string)(arg));
		}
		
		internal static void SetAccessibleName(object obj, object value)
		{
			((System.Windows.Forms.Control)(obj)).AccessibleName = ((string)(value));
		}
		#endregion
		#region key methods
		/// <summary>
		/// Every report fragment and field name in this form comes through here by integer token,
		/// from ResourceHost.ResourceLookup.
		/// </summary>
		internal static object LookupString(int token)
		{
			return ResourceHost.ResourceLookup.rU6wnu7gqmO(token);
		}
		
		/// <summary>
		/// The name argument is cast to string before ApplyResources is called.
		/// </summary>
		internal static void ApplyResource(object obj, object cm, object name)
		{
			((System.ComponentModel.ComponentResourceManager)(obj)).ApplyResources(cm, (string)(name));
		}
		
		internal static void SetBackgroundImage(object obj, object value)
		{
			((System.Windows.Forms.Control)(obj)).BackgroundImage = ((System.Drawing.Image)(value));
		}
		
		internal static void SetFixedPanel(object obj, System.Windows.Forms.FixedPanel value)
		{
			((System.Windows.Forms.SplitContainer)(obj)).FixedPanel = value;
		}
		
		internal static void SetFont(object obj, object value)
		{
			((System.Windows.Forms.Control)(obj)).Font = ((System.Drawing.Font)(value));
		}
		
		internal static void SetName(object obj, object value)
		{
			((System.Windows.Forms.Control)(obj)).Name = ((string)(value));
		}
		
		internal static object GetControls(object obj)
		{
			return ((System.Windows.Forms.Control)(obj)).Controls;
		}
		
		/// <summary>
		/// The value must be a Control and the target a ControlCollection.
		/// </summary>
		internal static void AddControl(object obj, object value)
		{
			((System.Windows.Forms.Control.ControlCollection)(obj)).Add(((System.Windows.Forms.Control)(value)));
		}
		
		internal static void SetAllowUserToAddRows(object obj, bool value)
		{
			((System.Windows.Forms.DataGridView)(obj)).AllowUserToAddRows = value;
		}
		
		internal static void SetAllowUserToDeleteRows(object obj, bool value)
		{
			((System.Windows.Forms.DataGridView)(obj)).AllowUserToDeleteRows = value;
		}
		
		internal static void SetAllowUserToResizeRows(object obj, bool value)
		{
			((System.Windows.Forms.DataGridView)(obj)).AllowUserToResizeRows = value;
		}
		
		internal static void SetAutoGenerateColumns(object obj, bool value)
		{
			((System.Windows.Forms.DataGridView)(obj)).AutoGenerateColumns = value;
		}
		
		internal static void SetColumnHeadersHeightSizeMode(object obj, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode value)
		{
			((System.Windows.Forms.DataGridView)(obj)).ColumnHeadersHeightSizeMode = value;
		}
		
		internal static object GetColumns(object obj)
		{
			return ((System.Windows.Forms.DataGridView)(obj)).Columns;
		}
		
		/// <summary>
		/// The value must be a DataGridViewColumn array, which is added in one AddRange call.
		/// </summary>
		internal static void AddColumnRange(object obj, object value)
		{
			((System.Windows.Forms.DataGridViewColumnCollection)(obj)).AddRange(((System.Windows.Forms.DataGridViewColumn[])(value)));
		}
		
		internal static void SetDataSource(object obj, object value)
		{
			((System.Windows.Forms.DataGridView)(obj)).DataSource = value;
		}
		
		internal static void SetMultiSelect(object obj, bool value)
		{
			((System.Windows.Forms.DataGridView)(obj)).MultiSelect = value;
		}
		#endregion
	}
}
