/*
 * Struct grouping an id string, integer state, login name and password.
 */
namespace SolteTro.LR.MultiSite
{
	public struct SiteData
	{
		public string siteid;
		public int state;
		public string loginname;
		public string password;
	}
}
