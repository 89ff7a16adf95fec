// Stand-in for the obfuscator's string table, which is not in the repository. It decodes nothing:
// every lookup returns a marker made from its id, "[str:<id>]", so the jobs that need these strings
// do not work (README names them).
namespace Resources
{
    internal static class StringResources
    {
        internal static string BU80j71M0D(int id) => "[str:" + id + "]";
    }
}
