// Stand-in for the lookup classes that hold this part's hidden strings (numeric-id lookups).
// Nothing is decoded: each call returns a marker made from its argument.
namespace btFy13pd5uf4WC4h18
{
    internal static class kgbOBx7BanbFa22Hp9
    {
        internal static string ol99ukmDA(int id) => "[str:" + id + "]";
    }
}

internal static class SomeDll
{
    internal static string A(int id) => "[str:" + id + "]";
}
