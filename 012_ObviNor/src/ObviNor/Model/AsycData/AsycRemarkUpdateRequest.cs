/*
 * Bundles site, user, year, month, sn and tick values, all as strings, year and month included.
 */
namespace ObviNor.Model.AsycData
{
   public class AsycRemarkUpdateRequest
    {
        public string siteid { get; set; }
        public string userid { get; set; }
        public string year { get; set; }
        public string month { get; set; }
        public string sn { get; set; }
        public string tick { get; set; }
    }
}
