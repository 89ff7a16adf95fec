/*
 * Bundles three strings into one struct, copied whole on assignment.
 */
namespace SolteTro.LR.Dialog
{
	public struct TransParam
	{
		public string Provider;
		public string TransText;
		public string Lans;
	}
}
