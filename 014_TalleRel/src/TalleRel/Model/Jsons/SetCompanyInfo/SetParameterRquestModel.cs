/*
 * Site settings request made of a site id plus a key-value list, which starts null.
 */
using System.Collections.Generic;

namespace TalleRel.Model.Jsons.SetCompanyInfo
{
    public class SetParameterRquestModel
    {
        public string siteid { get; set; }

        public List<SetParameterInfoTypeAndValue> settings { get; set; }
    }
}
