/*
 * Selects which resource-held pattern DateTimeFormatUtil applies.
 */
namespace EllaTec.Codes.Model.Enum
{
	public enum EnumDateTimeFormat
	{
		Date,
		DateXie,
		DateTime,
		DateTimeXie,
		Time,
		MonthAndDayAndTimeNoSecond,
		ShortTime,
		MonthAndDayAndTime,
		ShortDate
	}
}
