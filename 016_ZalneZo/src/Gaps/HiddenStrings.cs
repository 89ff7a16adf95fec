// STAND-IN for the lookup classes that hold this part's hidden strings (numeric-id lookups): each call
// returns a marker made from its argument. Nothing is decoded.
namespace btFy13pd5uf4WC4h18
{
    internal static class kgbOBx7BanbFa22Hp9
    {
        internal static string ol99ukmDA(int id) => "[str:" + id + "]";
    }
}
