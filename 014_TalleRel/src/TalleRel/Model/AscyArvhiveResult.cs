/*
 * A public class with no members, so instances carry no data.
 */
using Newtonsoft.Json.Linq;

namespace TalleRel.Model
{
    public class AscyArvhiveResult
    {

    }
}
