// STAND-IN for the program's hidden-string table (not in the repo): it decodes nothing and returns a marker made
// from the id, so the jobs that need these strings (paths, SQL, URLs, field names) do not work (named in README).
namespace ResourceStrings
{
    public static class StringTable
    {
        public static string GetString(int id) => "[str:" + id + "]";

        public static string L8tSUGJeEM(int id) => GetString(id);
    }
}
