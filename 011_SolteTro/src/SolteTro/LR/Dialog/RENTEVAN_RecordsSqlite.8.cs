/*
 * Formats the display value, and for some columns the style, of each cell in the records grid as
 * the grid asks for it. The handler finds the column being formatted, skips columns whose name
 * starts with columnPrefix, and picks a conversion from the column's data property name through a
 * name-to-case table that is built once and kept in the shared LookupTables. Each case replaces
 * the value through the event arguments. Several cases also read sibling cells of the same row or
 * the shared PublicData. Any exception is caught and ignored, so the cell keeps whatever value it
 * had when the failure happened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms; 
using System.Security.Cryptography;
using Newtonsoft.Json;
using C1.Win.C1FlexGrid;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Handler with the DataGridView CellFormatting signature; it changes only the event
        /// arguments (display value, fore color, font) and never the bound data, so the stored row
        /// values stay untouched whatever is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormatCellContent(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The outer catch swallows every failure, including one while building the lookup
            // table, so formatting errors never leave the handler and the grid falls back to the
            // unformatted value.
            try
            {
                // A negative row or column index means a header cell, which has no data value to
                // convert, so the handler returns before touching the grid collections.
                if (GetFormattingRowIndex(e) < 0 || GetFormattingColumnIndex(e) < 0)
                {
                    return;
                }
                // The column object is fetched by index from the grid's own column collection; a
                // null result ends the handler with default formatting.
                DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)GetGridColumnAt(GetGridColumns(this.recordsGrid), GetFormattingColumnIndex(e));
                if (dataGridViewColumn == null)
                {
                    return;
                }
                // Columns whose name begins with columnPrefix are excluded from all conversions
                // below and show their raw value.
                if (TextStartsWith(GetColumnName(dataGridViewColumn), this.columnPrefix))
                {
                    return;
                }
                // The data property name, not the column name or header text, selects the
                // conversion; an unbound column has a null name and is left as is.
                string text = (string)GetColumnDataPropertyName(dataGridViewColumn);
                if (text != null)
                {
                    // The name-to-case table is created on first use and then reused by every
                    // later call; it maps 17 names to the case numbers 0 through 16 used by the
                    // switch.
                    if (LookupTables.NameIdTable075 == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(17)
                        {
                            { (string)DecodeString(67026), 0 },
                            { (string)DecodeString(45458), 1 },
                            { (string)DecodeString(16938), 2 },
                            { (string)DecodeString(45478), 3 },
                            { (string)DecodeString(45500), 4 },
                            { (string)DecodeString(44654), 5 },
                            { (string)DecodeString(66344), 6 },
                            { (string)DecodeString(15272), 7 },
                            { (string)DecodeString(44588), 8 },
                            { (string)DecodeString(45542), 9 },
                            { (string)DecodeString(45550), 10 },
                            { (string)DecodeString(16132), 11 },
                            { (string)DecodeString(44718), 12 },
                            { (string)DecodeString(16186), 13 },
                            { (string)DecodeString(16200), 14 },
                            { (string)DecodeString(67078), 15 },
                            { (string)DecodeString(16578), 16 }
                        };
                        LookupTables.NameIdTable075 = dictionary;
                    }
                    int num;
                    // Property names absent from the table get no special formatting.
                    if (LookupTables.NameIdTable075.TryGetValue(text, out num))
                    {
                        switch (num)
                        {
                            case 0:
                                try
                                {
                                    // Turns a count of seconds into hours, minutes and seconds
                                    // joined by one separator, without zero padding. For 3725:
                                    // DivRem by 3600 gives 1 hour with 125 left, DivRem by 60
                                    // gives 2 minutes with 5 left, so the parts are 1, 2 and 5.
                                    int totalSeconds = ConvertToInt(GetConvertValue(e));
                                    int seconds;
                                    int hours = Math.DivRem(totalSeconds, 3600, out seconds);
                                    int minutes = Math.DivRem(seconds, 60, out seconds);
                                    SetConvertValue(e, ConcatObjects(new object[]
                                    {
                                        hours,
                                        DecodeString(101396),
                                        minutes,
                                        DecodeString(101396),
                                        seconds
                                    }));
                                }
                                catch
                                {
                                }
                                break;
                            case 1:
                                try
                                {
                                    // Reads two other cells of the same row by name and converts
                                    // both to int before the value is tested, so a failure here
                                    // abandons the case even for values that never use them.
                                    int firstValue = ConvertToInt(GetCellValue(GetCellByName(GetRowCells(GetGridRowAt(GetGridRows(this.recordsGrid), GetFormattingRowIndex(e))), DecodeString(67256))));
                                    int secondValue = ConvertToInt(GetCellValue(GetCellByName(GetRowCells(GetGridRowAt(GetGridRows(this.recordsGrid), GetFormattingRowIndex(e))), DecodeString(67292))));
                                    // Values up to 4 or from 8 upward go through FormatChatKind
                                    // alone; only 5, 6 and 7 take the range formatter with the two
                                    // sibling values. For example, 6 uses FormatChatKindRange and
                                    // 9 uses FormatChatKind.
                                    if (ConvertToInt(GetConvertValue(e).ToString()) <= 4 || ConvertToInt(GetConvertValue(e).ToString()) >= 8)
                                    {
                                        SetConvertValue(e, FormatChatKind(GetConvertValue(e).ToString()));
                                    }
                                    else
                                    {
                                        SetConvertValue(e, FormatChatKindRange(GetConvertValue(e).ToString(), firstValue, secondValue));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 2:
                                try
                                {
                                    // Null or empty text is left unchanged; other text is passed,
                                    // with the shared PublicData, to ValidateChatKindText.
                                    if (GetConvertValue(e) != null && !IsEmptyText(CheckString(GetConvertValue(e))))
                                    {
                                        SetConvertValue(e, ValidateChatKindText(GetPublicData(), GetConvertValue(e).ToString()));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 3:
                                try
                                {
                                    // A null value makes ToString throw, which the catch absorbs,
                                    // so null cells stay blank instead of being formatted.
                                    SetConvertValue(e, FormatStartKind(GetConvertValue(e).ToString()));
                                }
                                catch
                                {
                                }
                                break;
                            case 4:
                                try
                                {
                                    // Same pattern as the start kind case: text from the value
                                    // goes through FormatEndKind, and a null value is skipped by
                                    // way of the caught exception.
                                    SetConvertValue(e, FormatEndKind(GetConvertValue(e).ToString()));
                                }
                                catch
                                {
                                }
                                break;
                            case 5:
                                try
                                {
                                    // Cases 5 to 8 share this body: a non-empty value is parsed as
                                    // a date and time, converted to local time, and shown in place
                                    // of the stored value. A value that fails to parse keeps its
                                    // raw form.
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, (object)ToLocalDateTime(ParseDateTimeValue(GetConvertValue(e))));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 6:
                                try
                                {
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, (object)ToLocalDateTime(ParseDateTimeValue(GetConvertValue(e))));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 7:
                                try
                                {
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, (object)ToLocalDateTime(ParseDateTimeValue(GetConvertValue(e))));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 8:
                                try
                                {
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, (object)ToLocalDateTime(ParseDateTimeValue(GetConvertValue(e))));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 9:
                                try
                                {
                                    // Cases 9 and 10 pass any non-empty value through
                                    // ConvertDisplayText; empty or null values are left alone.
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, ConvertDisplayText(GetConvertValue(e).ToString()));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 10:
                                try
                                {
                                    if (GetConvertValue(e) != null && !TextEquals(GetConvertValue(e).ToString(), ""))
                                    {
                                        SetConvertValue(e, ConvertDisplayText(GetConvertValue(e).ToString()));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 11:
                                try
                                {
                                    // The value is used as a key into the language table of
                                    // PublicData. When a row matches, one named field of that row
                                    // becomes the display text. Otherwise the value's own string
                                    // form is shown, so the cell is set to a string on both paths.
                                    string text2 = GetConvertValue(e).ToString();
                                    DataRow dataRow = (DataRow)FindDataRow(GetTableRows(GetPublicLngTable(GetPublicData())), text2);
                                    if (dataRow != null)
                                    {
                                        text2 = GetRowItem(dataRow, DecodeString(29158)).ToString();
                                    }
                                    SetConvertValue(e, text2);
                                }
                                catch
                                {
                                }
                                break;
                            case 12:
                                try
                                {
                                    // The raw value, null included, is handed to FormatTimeZone,
                                    // which decides how to show it.
                                    SetConvertValue(e, FormatTimeZone(GetConvertValue(e)));
                                }
                                catch
                                {
                                }
                                break;
                            case 13:
                                try
                                {
                                    // Cases 13 and 14 style the cell on every path: black regular
                                    // text when there is no value or no resolved name, and blue
                                    // underlined text when a name is found. Each style change
                                    // builds a new Font from the cell style's current font.
                                    if (GetConvertValue(e) == null)
                                    {
                                        SetForeColor(GetFormattingCellStyle(e), GetBlackColor());
                                        SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Regular));
                                    }
                                    else
                                    {
                                        string extraText = "";
                                        // LookupName resolves the value to a display name. The
                                        // extra text it returns by reference is not used here, and
                                        // an empty name leaves the original value in the cell.
                                        string name = LookupName(GetConvertValue(e).ToString(), ref extraText);
                                        if (IsEmptyText(name))
                                        {
                                            SetForeColor(GetFormattingCellStyle(e), GetBlackColor());
                                            SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Regular));
                                        }
                                        else
                                        {
                                            // The resolved name replaces the stored value, and the
                                            // blue underline makes the cell look like a link.
                                            SetConvertValue(e, name);
                                            SetForeColor(GetFormattingCellStyle(e), GetBlueColor());
                                            SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Underline));
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 14:
                                try
                                {
                                    if (GetConvertValue(e) == null)
                                    {
                                        SetForeColor(GetFormattingCellStyle(e), GetBlackColor());
                                        SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Regular));
                                    }
                                    else
                                    {
                                        string extraText = "";
                                        string name = LookupName(GetConvertValue(e).ToString(), ref extraText);
                                        if (IsEmptyText(name))
                                        {
                                            SetForeColor(GetFormattingCellStyle(e), GetBlackColor());
                                            SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Regular));
                                        }
                                        else
                                        {
                                            SetConvertValue(e, name);
                                            SetForeColor(GetFormattingCellStyle(e), GetBlueColor());
                                            SetCellStyleFont(GetFormattingCellStyle(e), new Font((Font)GetCellStyleFont(GetFormattingCellStyle(e)), FontStyle.Underline));
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            case 15:
                                try
                                {
                                    // Same seconds-to-hours, minutes and seconds conversion as
                                    // case 0.
                                    int totalSeconds = ConvertToInt(GetConvertValue(e));
                                    int seconds;
                                    int hours = Math.DivRem(totalSeconds, 3600, out seconds);
                                    int minutes = Math.DivRem(seconds, 60, out seconds);
                                    SetConvertValue(e, ConcatObjects(new object[]
                                    {
                                        hours,
                                        DecodeString(101396),
                                        minutes,
                                        DecodeString(101396),
                                        seconds
                                    }));
                                }
                                catch
                                {
                                }
                                break;
                            case 16:
                                try
                                {
                                    // Case 16 first tries the value itself. If ConvertDisplayText
                                    // turns it into non-empty text, that text is shown and the
                                    // case ends. An empty result still replaces the value before
                                    // the fallback below runs.
                                    if (GetConvertValue(e) != null && !IsEmptyText(CheckString(GetConvertValue(e))))
                                    {
                                        SetConvertValue(e, ConvertDisplayText(CheckString(GetConvertValue(e))));
                                        if (GetConvertValue(e) != null && !IsEmptyText(CheckString(GetConvertValue(e))))
                                        {
                                            break;
                                        }
                                    }
                                    // The fallback reads a kind number from another cell of the
                                    // same row. It goes on only when that text is non-empty and
                                    // parses to a positive integer, so zero or negative kinds keep
                                    // the current value.
                                    string kindText = (string)CheckString(GetCellValue(GetCellByName(GetRowCells(GetGridRowAt(GetGridRows(this.recordsGrid), GetFormattingRowIndex(e))), DecodeString(66706))));
                                    if (IsEmptyText(kindText) || ConvertToInt(kindText) <= 0)
                                    {
                                        break;
                                    }
                                    PublicData publicData = (PublicData)GetPublicData();
                                    if (publicData.colorkinds0 == null || publicData.colorkinds0.Length <= 0)
                                    {
                                        break;
                                    }
                                    // colorkinds0 and colorkinds1 are used as parallel arrays: the
                                    // position of the kind text in the first picks the entry in
                                    // the second. For example, kind "3" found at index 2 shows
                                    // colorkinds1[2]. A kind that is not found, or a missing or
                                    // empty second array, ends the case.
                                    int kindIndex = Array.IndexOf<string>(publicData.colorkinds0, kindText);
                                    if (kindIndex <= -1)
                                    {
                                        break;
                                    }
                                    if (((PublicData)GetPublicData()).colorkinds1 == null || ((PublicData)GetPublicData()).colorkinds1.Length <= 0)
                                    {
                                        break;
                                    }
                                    // If colorkinds1 is shorter than colorkinds0, this index
                                    // throws, and the catch leaves the value as set so far.
                                    string colorText = ((PublicData)GetPublicData()).colorkinds1[kindIndex];
                                    if (!IsEmptyText(colorText))
                                    {
                                        // Only a non-empty color text is converted and shown; an
                                        // empty entry keeps the current value.
                                        SetConvertValue(e, ConvertDisplayText(colorText));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
