/*
 * Formats a DateTime with a pattern chosen by an EnumDateTimeFormat value. The pattern text comes
 * from the string resources by numeric id, and it is applied with invariant culture, so the output
 * does not depend on the machine's regional settings.
 */
using System;
using System.Globalization;
using Resources;
using EllaTec.Codes.Model.Enum;
namespace EllaTec.Codes.Common
{
	public class DateTimeFormatUtil
	{
		public static string GetDateTimeFormatString(DateTime time, EnumDateTimeFormat kind)
		{
			string text;

			switch (kind)
			{
				case EnumDateTimeFormat.Date:
					text = LookupText(51314);
					break;
				case EnumDateTimeFormat.DateXie:
					text = LookupText(176670);
					break;
				case EnumDateTimeFormat.DateTime:
					text = LookupText(44374);
					break;
				case EnumDateTimeFormat.DateTimeXie:
					text = LookupText(176694);
					break;
				case EnumDateTimeFormat.Time:
					text = LookupText(171418);
					break;
				case EnumDateTimeFormat.MonthAndDayAndTimeNoSecond:
					text = LookupText(176736);
					break;
				case EnumDateTimeFormat.ShortTime:
					text = LookupText(176762);
					break;
				case EnumDateTimeFormat.MonthAndDayAndTime:
					text = LookupText(171452);
					break;
				case EnumDateTimeFormat.ShortDate:
					text = LookupText(176776);
					break;
				// Any value not listed, such as a cast integer, gets the same pattern as DateTime.
				default:
					text = LookupText(44374);
					break;
			}

			string result = time.ToString(text, DateTimeFormatInfo.InvariantInfo);
			return result;
		}

		/// <summary>
		/// All resource lookups in this class go through this one id-based call.
		/// </summary>
		internal static string LookupText(int id)
		{
			return StringResources.BU80j71M0D(id);
		}
	}
}
