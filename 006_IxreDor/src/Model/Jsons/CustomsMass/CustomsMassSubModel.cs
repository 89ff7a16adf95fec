/*
 * Plain holder of seven public string properties with no logic, so every value is stored and read
 * as text.
 */
namespace IxreDor.Model.Jsons.CustomsMass
{
	public class CustomsMassSubModel
	{
		public string id { get; set; }

		public string massid { get; set; }

		public string cid { get; set; }

		public string isopen { get; set; }

		public string opentime { get; set; }

		public string ticks { get; set; }

		public string huifangtime { get; set; }
	}
}
