/*
 * Plain data holder with an integer Id and three string fields: Remark, Name and HeaderImgUrl.
 */
namespace TalleRel.Model.Jsons
{
    public class DoctorInstructionModel
    {
        public int Id { get; set; }

        public string Remark { get; set; }

        public string Name { get; set; }

        public string HeaderImgUrl { get; set; }
    }
}
