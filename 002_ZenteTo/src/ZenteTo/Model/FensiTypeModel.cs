/*
 * Declares a plain model with a type ID and a type name as strings.
 */
namespace ZenteTo.Model
{
    class FensiTypeModel
    {
        public string TypeID { get; set; }
        public string TypeName { get; set; }
    }
}
