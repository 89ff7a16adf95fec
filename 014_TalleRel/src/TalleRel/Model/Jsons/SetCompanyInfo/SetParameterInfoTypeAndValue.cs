/*
 * One setting as a string key and string value pair.
 */
namespace TalleRel.Model.Jsons.SetCompanyInfo
{
    public class SetParameterInfoTypeAndValue
    {
        public string key { get; set; }

        public string value { get; set; }
    }
}
