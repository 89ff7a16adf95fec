namespace btFy13pd5uf4WC4h18
{
    /// <summary>Stand-in for the hidden-string lookup (the strings stay hidden): returns a marker made from the id.</summary>
    internal static class kgbOBx7BanbFa22Hp9
    {
        internal static string ol99ukmDA(int id) => "[str:" + id + "]";
    }
}
