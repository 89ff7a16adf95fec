/*
 * Department entry holding only a name and an instruction text.
 */
namespace TalleRel.Model.Jsons.SetCompanyInfo
{
    public class DepartmentModel
    {
        public string Name { get; set; }

        public string Instruction { get; set; }
    }
}
