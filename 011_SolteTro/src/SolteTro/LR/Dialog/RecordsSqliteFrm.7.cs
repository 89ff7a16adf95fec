/*
 * Turns raw values in the records grid into display text as each cell is formatted, choosing a
 * conversion by the column's DataPropertyName. Each case rewrites e.Value, and the link cases also
 * set the cell's colour and font, through helpers defined elsewhere in the form. A failure in any
 * case is caught and the cell keeps its raw value.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public partial class RecordsSqliteFrm : Form
	{
		/// <summary>
		/// Matches the signature of a DataGridView CellFormatting handler, so it runs once for each
		/// cell each time that cell is painted.
		/// </summary>
		private void FormatGridCell(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				// Header cells come with index -1 and have no data to format.
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
				{
					return;
				}
				DataGridViewColumn dataGridViewColumn = recordsGrid.Columns[e.ColumnIndex];
				// The column whose Name equals columnFilter is shown raw.
				if (dataGridViewColumn == null || dataGridViewColumn.Name == columnFilter)
				{
					return;
				}
				string text = dataGridViewColumn.DataPropertyName;
				int num;
				switch (text)
				{
				// A count of seconds becomes hours:minutes:seconds with no zero padding. For
				// example 3725 gives 3725/3600 = 1 hour, remainder 125, then 125 splits into 2
				// minutes and 5 seconds, shown as "1:2:5".
				case "reception_time":
					try
					{
						int num2 = 0;
						int num3 = 0;
						num = Conversions.ToInteger(e.Value);
						num2 = num / 3600;
						num = Math.DivRem(num, 3600, out num3);
						num3 = Math.DivRem(num3, 60, out num);
						e.Value = num2 + ":" + num3 + ":" + num;
					}
					catch
					{
					}
					break;
				case "wait_time":
					try
					{
						num = CheckIntValue(recordsGrid.Rows[e.RowIndex].Cells["first_count"].Value);
						int num4 = CheckIntValue(recordsGrid.Rows[e.RowIndex].Cells["second_count"].Value);
						int kind = CheckIntValue(e.Value.ToString());
						// Kinds 5 to 7 are shown with the row's first_count and second_count
						// values; any other kind is shown without counts.
						if (kind <= 4 || kind >= 8)
						{
							e.Value = ChatKindToString(e.Value.ToString());
						}
						else
						{
							e.Value = ChatKindToStringWithCount(e.Value.ToString(), num, num4);
						}
					}
					catch
					{
					}
					break;
				case "medical_behavior":
					try
					{
						// Null or empty values are left as they are.
						if (e.Value != null && !IsEmptyText(CheckStringValue(e.Value)))
						{
							e.Value = ValidateChatKindText(GetPublicDataInstance(), e.Value.ToString());
						}
					}
					catch
					{
					}
					break;
				case "reg_time":
					try
					{
						e.Value = StartKindToString(e.Value.ToString());
					}
					catch
					{
					}
					break;
				case "enter_time":
					try
					{
						e.Value = EndKindToString(e.Value.ToString());
					}
					catch
					{
					}
					break;
				// This case and the three after it share one rule: a non-empty value is parsed as
				// a date-time and shown in local time.
				case "out_time":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = ToLocalDateTime(ParseDateTimeValue(e.Value));
						}
					}
					catch
					{
					}
					break;
				case "message":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = ToLocalDateTime(ParseDateTimeValue(e.Value));
						}
					}
					catch
					{
					}
					break;
				case "user_code":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = ToLocalDateTime(ParseDateTimeValue(e.Value));
						}
					}
					catch
					{
					}
					break;
				case "risk_level":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = ToLocalDateTime(ParseDateTimeValue(e.Value));
						}
					}
					catch
					{
					}
					break;
				// This case and the next decode a non-empty value through DecodeUrlText.
				case "checktotal":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = DecodeUrlText(e.Value.ToString());
						}
					}
					catch
					{
					}
					break;
				case "checkcount":
					try
					{
						if (e.Value != null && !IsSameText(e.Value.ToString(), ""))
						{
							e.Value = DecodeUrlText(e.Value.ToString());
						}
					}
					catch
					{
					}
					break;
				case "process_txt":
					try
					{
						string text2 = e.Value.ToString();
						// Rows.Find looks up the table's primary key, so the language table needs
						// one. If no row matches, the raw text is shown.
						DataRow dataRow = ((DataTable)GetLngTb(GetPublicDataInstance())).Rows.Find(text2);
						if (dataRow != null)
						{
							text2 = dataRow["lng_text"].ToString();
						}
						e.Value = text2;
					}
					catch
					{
					}
					break;
				case "case_no":
					try
					{
						e.Value = TimeZoneToString(e.Value);
					}
					catch
					{
					}
					break;
				case "cur_state":
					try
					{
						// The break here leaves the whole switch. A null value still gets the
						// default black, regular style.
						if (e.Value == null)
						{
							e.CellStyle.ForeColor = Color.Black;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
							break;
						}
						string linkText = "";
						// If ParseLinkText returns non-empty text, that text replaces the cell
						// value and is drawn blue and underlined as a link. Otherwise the plain
						// style is set, because the handler changes styles on other cells too.
						string text3 = ParseLinkText(e.Value.ToString(), ref linkText);
						if (IsEmptyText(text3))
						{
							e.CellStyle.ForeColor = Color.Black;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
						}
						else
						{
							e.Value = text3;
							e.CellStyle.ForeColor = Color.Blue;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Underline);
						}
					}
					catch
					{
					}
					break;
				case "inter_process_txt":
					try
					{
						if (e.Value == null)
						{
							e.CellStyle.ForeColor = Color.Black;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
							break;
						}
						string linkText = "";
						string text3 = ParseLinkText(e.Value.ToString(), ref linkText);
						if (IsEmptyText(text3))
						{
							e.CellStyle.ForeColor = Color.Black;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
						}
						else
						{
							e.Value = text3;
							e.CellStyle.ForeColor = Color.Blue;
							e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Underline);
						}
					}
					catch
					{
					}
					break;
				case "warning":
					try
					{
						// Gives the same hours:minutes:seconds result as reception_time, with the
						// variables used in a different order.
						int num2 = 0;
						int num3 = 0;
						num = Conversions.ToInteger(e.Value);
						num3 = num / 3600;
						num = Math.DivRem(num, 3600, out num2);
						num2 = Math.DivRem(num2, 60, out num);
						e.Value = num3 + ":" + num2 + ":" + num;
					}
					catch
					{
					}
					break;
				case "reg_method":
					try
					{
						// A value that is still non-empty after decoding is final. Only an empty
						// result goes on to the lookup below.
						if (e.Value != null && !IsEmptyText(CheckStringValue(e.Value)))
						{
							e.Value = DecodeUrlText(CheckStringValue(e.Value));
						}
						if (e.Value != null && !IsEmptyText(CheckStringValue(e.Value)))
						{
							return;
						}
						// Reads the raw underlying cell value, not the formatted one, and proceeds
						// only if it is a positive number.
						text = (string)CheckStringValue(recordsGrid.Rows[e.RowIndex].Cells["reg_method"].Value);
						if (IsEmptyText(text) || CheckIntValue(text) <= 0)
						{
							return;
						}
						PublicData publicData = (PublicData)GetPublicDataInstance();
						if (publicData.colorkinds0 == null || publicData.colorkinds0.Length <= 0)
						{
							return;
						}
						// colorkinds0 and colorkinds1 work as parallel arrays. The position of the
						// code in the first picks the text to show from the second. A missing code
						// or an empty entry leaves the cell as it is.
						num = Array.IndexOf(publicData.colorkinds0, text);
						if (num <= -1)
						{
							return;
						}
						if (publicData.colorkinds1 == null || publicData.colorkinds1.Length <= 0)
						{
							return;
						}
						string text4 = publicData.colorkinds1[num];
						if (IsEmptyText(text4))
						{
							return;
						}
						e.Value = DecodeUrlText(text4);
					}
					catch
					{
					}
					break;
				}
			}
			catch
			{
			}
		}
	}
}
