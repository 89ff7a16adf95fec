/*
 * Binding record for one app, with string fields, status included, plus nested per-vendor
 * credentials.
 */
namespace TalleRel.Model.Jsons.SetBindInfo
{
    public class SetBindInfoModel
    {

        public string packagename { get; set; }

        public string id { get; set; }

        public string appname { get; set; }

        public string remarks { get; set; }

        public string status { get; set; }

        public string qaid { get; set; }

        /// <summary>
        /// Starts null, and its own credential slots may each be null too.
        /// </summary>
        public PhoneSetModel binds { get; set; }
    }
}
