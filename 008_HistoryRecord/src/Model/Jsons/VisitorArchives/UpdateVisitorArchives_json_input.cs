/*
 * Public data holder of twenty-six string properties with no validation or conversion, so values
 * such as age and vtime stay as raw text.
 */
using System.Data.SQLite;
using Dapper;

namespace HistoryRecord.Model.Jsons.VisitorArchives
{
    public class UpdateVisitorArchives_json_input
    {
        /// <summary>
        /// id is a string here, so an empty or non-numeric value is not rejected by this class.
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// visitorid and visitor_id are separate properties; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string visitorid { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string wxcode { get; set; }
        public string guishuoperator { get; set; }
        public string remark { get; set; }
        public string xst_source { get; set; }
        public string vtime { get; set; }
        public string visitortype { get; set; }
        public string thirdmark { get; set; }
        public string qq { get; set; }
        public string email { get; set; }
        public string age { get; set; }
        public string address { get; set; }
        public string sex { get; set; }
        public string tag { get; set; }
        public string visitor_id { get; set; }
        public string xst_host { get; set; }
        public string websiteid { get; set; }
        public string guishuxs { get; set; }
        public string companyname { get; set; }
        public string website { get; set; }
        public string wangwang { get; set; }
        public string country { get; set; }
        public string user_ip { get; set; }
    }
}
