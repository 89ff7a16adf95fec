// Stand-ins for the obfuscator's string tables, which are not in the repository. They decode nothing:
// every lookup returns a marker made from its id, "[str:<id>]", so the jobs that need these strings
// do not work (README names them).
namespace ObviNo.Codes.Common
{
    internal static class StringResources
    {
        internal static object iJpI4wKokP(int id) => "[str:" + id + "]";
    }
}

namespace fICOuviRHoopEDkw2B
{
    internal static class LL6QZBN60Rcb19K89h
    {
        internal static object iJpI4wKokP(int id) => "[str:" + id + "]";
    }
}

namespace ResourceStore
{
    internal static class ResourceLookup
    {
        internal static object TeCVmM4J9V(int id) => "[str:" + id + "]";
    }
}

namespace ResourceStrings
{
    internal static class StringTable
    {
        internal static object GetString(int id) => "[str:" + id + "]";
    }
}
