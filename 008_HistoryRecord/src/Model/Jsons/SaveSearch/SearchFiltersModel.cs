/*
 * Holds a set of search filter values as mutable properties with no logic, validation or links
 * between them. Only the constructor sets values: sidkind starts at -1, and every other member
 * keeps its type's default until a caller assigns it.
 */
using System;

namespace HistoryRecord.Model.Jsons.SaveSearch {
    public class SearchFiltersModel {
        /// <summary>
        /// Setting chatkind to 0 matches the int default, so only sidkind ends up different from a
        /// freshly zeroed object.
        /// </summary>
        public SearchFiltersModel() {
            sidkind = -1;
            chatkind = 0;
        }
        public int defaultReportType { get; set; }
        public int subReportType { get; set; }
        public int doctorAndCusomerCategory { get; set; }
        /// <summary>
        /// An unset DateTime is DateTime.MinValue, and nothing here checks that the start date
        /// comes before the end date.
        /// </summary>
        public DateTime searchStartDate { get; set; }
        public DateTime searchEndDate { get; set; }
        public int visitorType { get; set; }
        public int chatkind { get; set; }
        /// <summary>
        /// Every string property starts as null rather than empty, so readers must handle null for
        /// any filter the caller never set.
        /// </summary>
        public string friendlink { get; set; }
        public string theoperator { get; set; }
        public string refer { get; set; }
        public string pageurl { get; set; }
        public string operators { get; set; }
        public string lng { get; set; }
        public string ioperators { get; set; }
        public string pingjia { get; set; }
        public string searchlink { get; set; }
        public int del { get; set; }
        public int search_date_type { get; set; }
        public string color { get; set; }
        public string colorname { get; set; }
        public string searchkey { get; set; }
        public string cname { get; set; }
        public string explain { get; set; }
        public string track { get; set; }
        public string firstURl { get; set; }
        public string useragent { get; set; }
        public string info { get; set; }
        /// <summary>
        /// Starts at -1 from the constructor, so a value of 0 means a caller set it.
        /// </summary>
        public int sidkind { get; set; }
        public string words { get; set; }
        public int startkind { get; set; }
        public int endkind { get; set; }
        public string ipfrom { get; set; }
        /// <summary>
        /// Bool filters default to false, so an unset flag and an explicit false look the same.
        /// </summary>
        public bool exactlyMatch { get; set; }
        public int contactType { get; set; }
        /// <summary>
        /// These four flags are independent: the class does not stop selectchat_All from being true
        /// alongside the others.
        /// </summary>
        public bool selectchat_All { get; set; }
        public bool selectchat_QQ { get; set; }
        public bool selectchat_phone { get; set; }
        public bool selectchat_Email { get; set; }
        public bool endbyCustomer { get; set; }
        public bool displayCue { get; set; }
        public string xstuserid { get; set; }
        public string xstword { get; set; }
        public string xstregion { get; set; }
        public string xstGeneralizeId { get; set; }
        public string xstQueryKey { get; set; }
        public string xstHobby { get; set; }
        public string xstConscalmenexry { get; set; }
        public string xstUid { get; set; }
        public int xstGender { get; set; }
        public string xstConsumeleve { get; set; }
        public string xstIntentionality { get; set; }
        public string xstKeywordID { get; set; }
        public bool anlimsg { get; set; }
        public bool couponmsg { get; set; }
        public bool goodsmsg { get; set; }
        public string ttKind { get; set; }
        public string ttZixunId { get; set; }
        public string ttAdId { get; set; }
        public string ttCyId { get; set; }
        public string ttProjectId { get; set; }
        public string sgTGSkey { get; set; }
        public string sgTGBkey { get; set; }
        public string sgTGZHID { get; set; }
        public string sgTGRegion { get; set; }
        public string sgTGKeyMark { get; set; }
        public string sgTGSourceName { get; set; }
        /// <summary>
        /// These four counts are stored as strings, so any text is accepted and any numeric parsing
        /// and range checks must happen where they are read.
        /// </summary>
        public string vSCount { get; set; }
        public string vECount { get; set; }
        public string oSCount { get; set; }
        public string oECount { get; set; }
    }
}
