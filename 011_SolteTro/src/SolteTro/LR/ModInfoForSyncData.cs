/*
 * Carries five settable values, which the constructor starts as empty strings, false or -1 rather
 * than null or zero.
 */
namespace SolteTro.LR
{
	public class ModInfoForSyncData
	{
		public string SID { get; set; }

		public string CID { get; set; }

		public bool IsVisitorMsg { get; set; }

		public int VisitorMsgMaxID { get; set; }

		public string SetNodeTopInvokeLocation { get; set; }

		public ModInfoForSyncData()
		{
			SID = string.Empty;
			CID = string.Empty;
			IsVisitorMsg = false;
			// Starting at -1 keeps this apart from zero and every positive ID.
			VisitorMsgMaxID = -1;
			SetNodeTopInvokeLocation = string.Empty;
		}
	}
}
