/*
 * Enum with three members, implicitly numbered 0 to 2 in order.
 */
namespace SolteTro.LR.HistoryData
{
	public enum CorrectType
	{
		AddColumn,
		TypeEdit,
		EditView
	}
}
