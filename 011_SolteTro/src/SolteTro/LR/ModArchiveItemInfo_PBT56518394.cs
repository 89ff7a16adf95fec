/*
 * Holds one record of contact, source, sales and sample fields as plain settable properties, with
 * no logic beyond the constructor's defaults. Every string property starts as an empty string
 * rather than null, and Tick starts at zero. A freshly built instance can therefore be read or
 * concatenated field by field without null checks, until a caller assigns null itself.
 */
namespace SolteTro.LR
{
    public class ModArchiveItemInfo_PBT56518394
    {
        public string CID { get; set; }

        public string Company { get; set; }

        public string Name { get; set; }

        public string MobilePhone { get; set; }

        public string OtherContact { get; set; }

        public string KeyWord { get; set; }

        public string SourceWebSite { get; set; }

        public string Province { get; set; }

        public string DataSource { get; set; }

        public string CustomerStatus { get; set; }

        public string SourceDepartment { get; set; }

        public string ServiceType { get; set; }

        public string SalePersion { get; set; }

        public string DetailSector { get; set; }

        public string ValidState { get; set; }

        public string FirstUrl { get; set; }

        public string SampleName { get; set; }

        public string TestItem { get; set; }

        public string Deacription { get; set; }

        public string Remark1 { get; set; }

        public string Remark2 { get; set; }

        public string Remark3 { get; set; }

        public string Remark4 { get; set; }

        public string Remark5 { get; set; }

        /// <summary>
        /// The only non-string field; an instance reports zero here until a caller sets it.
        /// </summary>
        public long Tick { get; set; }

        /// <summary>
        /// Assigns each of the twenty-four string properties to string.Empty; a property added
        /// later must be listed here too, or it will start as null.
        /// </summary>
        public ModArchiveItemInfo_PBT56518394()
        {
            CID = string.Empty;
            Name = string.Empty;
            MobilePhone = string.Empty;
            OtherContact = string.Empty;
            Company = string.Empty;
            KeyWord = string.Empty;
            SourceWebSite = string.Empty;
            Province = string.Empty;
            DataSource = string.Empty;
            CustomerStatus = string.Empty;
            SourceDepartment = string.Empty;
            ServiceType = string.Empty;
            SalePersion = string.Empty;
            DetailSector = string.Empty;
            ValidState = string.Empty;
            FirstUrl = string.Empty;
            SampleName = string.Empty;
            TestItem = string.Empty;
            Deacription = string.Empty;
            Remark1 = string.Empty;
            Remark2 = string.Empty;
            Remark3 = string.Empty;
            Remark4 = string.Empty;
            Remark5 = string.Empty;
            Tick = 0;
        }
    }
}
