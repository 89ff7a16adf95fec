/*
 * Holds the fields for updating one visitor archive record as settable properties with no
 * validation or defaults, so any field left unset stays null.
 */
namespace ObviNor.Model.Archive
{
    public class UpdateVisitorArchivesRequest
    {
        public string id { get; set; }
        public string visitorid { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string wxcode { get; set; }
        public string guishuoperator { get; set; }
        public string remark { get; set; }
        public string visitortype { get; set; }
        public string thirdmark { get; set; }
        public string qq { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Age is a string like every other field here, so no numeric range is enforced.
        /// </summary>
        public string age { get; set; }
        public string address { get; set; }
        public string sex { get; set; }
        public string tag { get; set; }
    }
}
