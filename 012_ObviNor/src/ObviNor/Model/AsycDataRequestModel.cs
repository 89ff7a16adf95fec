/*
 * Pairs the six string fields of the remark-update request with integer paging values.
 */
namespace ObviNor.Model
{
    public  class AsycDataRequestModel
    {
        public string siteid { get; set; }
        public string userid { get; set; }
        public string year { get; set; }
        public string month { get; set; }
        public string sn { get; set; }
        public string tick { get; set; }
        /// <summary>
        /// These default to 0 when unset, while the string fields stay null.
        /// </summary>
        public int pagesize { get; set; }
        public int pageindex { get; set; }
    }
}
