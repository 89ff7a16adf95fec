// STAND-IN for the program's hidden-string table (not in the repo): it decodes nothing and returns a marker made
// from the id, so the jobs that need these strings (paths, SQL, URLs, field names) do not work (named in README).
namespace App.Hashing
{
    public static class CryptoHelper
    {
        public static string DecryptString(int id) => "[str:" + id + "]";
    }
}
