/*
 * Builds a multi-line text report of the records dialog's current state and filters by appending
 * pieces to one StringBuilder in a fixed order. It writes header lines that mix the dialog's own
 * font name with entries from a pipe-separated setting on the shared PublicData instance, then
 * lines for the resource domain, database path, user name, file name and the date range from the
 * two pickers. After that come the grid's sort column and direction, the chosen radiokind, and one
 * line for each filter in the search object that is set.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqliteFrm
	{
		/// <summary>
		/// Returns whatever has been appended so far, because every step runs inside a try whose
		/// catch is empty; an exception partway through yields a truncated report rather than an
		/// error.
		/// </summary>
		private string BuildReport()
		{
			StringBuilder stringBuilder = new StringBuilder();
			string text;
			string[] array;
			try
			{
				// The setting is split on '|' and its entries are used by position, not in order.
				// The header block below reads indexes 4, 1, 0, 3, 2 and 5, while the domain block
				// reads index 0 on its own.
				string[] fonts = (string[])SplitText(((PublicData)GetPublicDataInstance()).fonts, new char[] { '|' });

				// Each GetFontName(GetControlFont(this)) call in these arrays yields the same font
				// name. It is placed between constant pieces, so the line is built by alternating
				// fixed text with that name.
				array = new string[7];
				array[0] = (string)DecryptString(117806);
				array[1] = (string)GetFontName(GetControlFont(this));
				array[2] = (string)DecryptString(118440);
				array[3] = (string)GetFontName(GetControlFont(this));
				array[4] = (string)DecryptString(75098);
				array[5] = (string)GetFontName(GetControlFont(this));
				array[6] = (string)DecryptString(118582);
				AppendLineText(stringBuilder, ConcatStringArray(array));

				// The six-entry block is written only when the split gave more than five entries,
				// since it reads index 5. With fewer entries it is skipped, but fonts[0] is still
				// read further down.
				if (fonts.Length > 5)
				{
					array = new string[25];
					array[0] = (string)DecryptString(118666);
					array[1] = (string)GetFontName(GetControlFont(this));
					array[2] = (string)DecryptString(14188);
					array[3] = fonts[4];
					array[4] = (string)DecryptString(13922);
					array[5] = (string)GetFontName(GetControlFont(this));
					array[6] = (string)DecryptString(14188);
					array[7] = fonts[1];
					array[8] = (string)DecryptString(13992);
					array[9] = (string)GetFontName(GetControlFont(this));
					array[10] = (string)DecryptString(14188);
					array[11] = fonts[0];
					array[12] = (string)DecryptString(14054);
					array[13] = (string)GetFontName(GetControlFont(this));
					array[14] = (string)DecryptString(14188);
					array[15] = fonts[3];
					array[16] = (string)DecryptString(14242);
					array[17] = (string)GetFontName(GetControlFont(this));
					array[18] = (string)DecryptString(14188);
					array[19] = fonts[2];
					array[20] = (string)DecryptString(14360);
					array[21] = (string)GetFontName(GetControlFont(this));
					array[22] = (string)DecryptString(75328);
					array[23] = fonts[5];
					array[24] = (string)DecryptString(118714);
					AppendText(stringBuilder, ConcatStringArray(array));
				}

				// text starts as the resource domain wrapped between two constants and is then
				// reused as the first element of the next array, so the domain leads that appended
				// block.
				text = (string)ConcatThreeStrings(DecryptString(118722), XstManager.xstResourceDomain, DecryptString(97974));
				array = new string[10];
				array[0] = text;
				array[1] = (string)DecryptString(99158);
				array[2] = (string)GetFontName(GetControlFont(this));
				array[3] = (string)DecryptString(99634);
				array[4] = fonts[0];
				array[5] = (string)DecryptString(99674);
				array[6] = (string)GetFontName(GetControlFont(this));
				array[7] = (string)DecryptString(99634);
				array[8] = fonts[0];
				array[9] = (string)DecryptString(99862);
				text = (string)ConcatStringArray(array);
				AppendText(stringBuilder, text);

				AppendLineText(stringBuilder, DecryptString(141220));

				// A single line joins the database path and the user name, with a constant
				// separator between them and a constant at the end.
				array = new string[5];
				array[0] = (string)DecryptString(141272);
				array[1] = (string)GetDatabasePath();
				array[2] = (string)DecryptString(62676);
				array[3] = (string)GetUserName();
				array[4] = (string)DecryptString(141410);
				AppendLineText(stringBuilder, ConcatStringArray(array));

				AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(141422), GetFileName(), DecryptString(141410)));
				AppendLineText(stringBuilder, DecryptString(141558));

				// The period line fills two placeholders in turn in the template from
				// GetTempPath(). The first is replaced by the start picker's value and the second,
				// at the next step, by the end picker's value. Both use DateTime.ToString(), so
				// the dates follow the current culture's default format.
				DateTime dateFrom = GetPickerValue(dateTimePicker2);
				object period = ReplaceText(GetTempPath(), DecryptString(101372), dateFrom.ToString());
				DateTime dateTo = GetPickerValue(dateTimePicker3);
				AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetFileName(), ReplaceText(period, DecryptString(101384), dateTo.ToString())));

				// A sort line appears only when the grid has a sorted column. Descending order
				// appends GetVisitList(), and any other order (ascending or none) appends
				// GetTicketList().
				if (GetSortedColumn(recordsGrid) != null)
				{
					AppendLineText(stringBuilder, ConcatFourStrings(DecryptString(44948), GetCustomerList(), GetColumnHeader(GetSortedColumn(recordsGrid)), GetGridSortOrder(recordsGrid) == SortOrder.Descending ? ConcatStrings(DecryptString(62676), GetVisitList()) : ConcatStrings(DecryptString(62676), GetTicketList())));
				}

				// Only radiokind values 1 through 6 add a line, each with its own label; any other
				// value adds nothing.
				switch (radiokind)
				{
				case 1:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue29(), DecryptString(113926)));
					break;
				case 2:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue30(), DecryptString(113926)));
					break;
				case 3:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue48(), DecryptString(113926)));
					break;
				case 4:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue52(), DecryptString(113926)));
					break;
				case 5:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue31(), DecryptString(113926)));
					break;
				case 6:
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue32(), DecryptString(113926)));
					break;
				}

				// The numeric kind filters are reported only when positive, so zero or negative
				// means "not filtered". Each value is turned into text by its matching
				// *KindToString helper.
				if (search.chatkind > 0)
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue36(), ChatKindToString((object)search.chatkind)));
				}
				if (search.startkind > 0)
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue39(), StartKindToString((object)search.startkind)));
				}
				if (search.endkind > 0)
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue40(), EndKindToString((object)search.endkind)));
				}
				// Each text filter from here on gets a line only when IsEmptyText reports it as
				// non-empty. Every line uses the same leading constant, a label and the filter's
				// raw value.
				if (!IsEmptyText(search.cname))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue49(), search.cname));
				}
				if (!IsEmptyText(search.friendlink))
				{
					// When friendlink equals a particular constant, an extra label line is written
					// first. The normal line with the value still follows it, so that case yields
					// two lines.
					if (AreStringsEqual(search.friendlink, DecryptString(116100)))
					{
						AppendLineText(stringBuilder, ConcatStrings(DecryptString(44948), GetHelperValue50()));
					}
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue51(), search.friendlink));
				}
				// searchlink is compared with the same constant as friendlink and, on a match,
				// also gets an extra line before its normal one.
				if (!IsEmptyText(search.searchlink))
				{
					if (AreStringsEqual(search.searchlink, DecryptString(116100)))
					{
						AppendLineText(stringBuilder, ConcatStrings(DecryptString(44948), GetHelperValue45()));
					}
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue46(), search.searchlink));
				}
				if (!IsEmptyText(search.searchkey))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue47(), search.searchkey));
				}
				if (!IsEmptyText(search.info))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue53(), search.info));
				}
				if (!IsEmptyText(search.explain))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetKindList(), search.explain));
				}
				if (!IsEmptyText(search.pingjia))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetLevelList(), search.pingjia));
				}
				if (!IsEmptyText(search.ipfrom))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue44(), search.ipfrom));
				}
				if (!IsEmptyText(search.lng))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetSourceList(), search.lng));
				}
				if (!IsEmptyText(search.theoperator))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue41(), search.theoperator));
				}
				if (!IsEmptyText(search.operators))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetHelperValue42(), search.operators));
				}
				if (!IsEmptyText(search.pageurl))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetAlertList(), search.pageurl));
				}
				if (!IsEmptyText(search.track))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetStatusList(), search.track));
				}
				if (!IsEmptyText(search.words))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetRegionList(), search.words));
				}
				if (!IsEmptyText(search.colorname))
				{
					AppendLineText(stringBuilder, ConcatThreeStrings(DecryptString(44948), GetTypeList(), search.colorname));
				}

				// The closing constant line is written only if no exception occurred earlier.
				AppendLineText(stringBuilder, DecryptString(45310));
			}
			catch
			{
			}
			return stringBuilder.ToString();
		}
	}
}
