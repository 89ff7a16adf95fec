// STAND-IN: the product's hidden-string table (numeric-id lookup) is not in the repo. This returns a marker made
// from the id instead of the string, and decodes nothing.
namespace ResourceLookup
{
    public class kgbOBx7BanbFa22Hp9
    {
        public static string ol99ukmDA(int id) => "[str:" + id + "]";
    }
}
