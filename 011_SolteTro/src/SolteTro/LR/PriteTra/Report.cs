/*
 * Four enums share the same members and values (single 0, multiple 1, defaultype 2), but they are
 * distinct types, so mixing them needs a cast.
 */
namespace SolteTro.LR.PriteTra
{
	public enum ReportType
	{
		single = 0,
		multiple = 1,
		defaultype = 2
	}

	public enum ReportType2
	{
		single = 0,
		multiple = 1,
		defaultype = 2
	}

	public enum ReportType_ShenMa
	{
		single = 0,
		multiple = 1,
		defaultype = 2
	}

	public enum ReportType_SouGou
	{
		single = 0,
		multiple = 1,
		defaultype = 2
	}
}
