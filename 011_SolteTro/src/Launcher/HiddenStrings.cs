// Stand-ins for the program's hidden-string lookups (numeric ids and encoded literals). They decode nothing:
// each returns a marker made from its argument, so the jobs that need these strings do not work (see README).
namespace Strings
{
    internal static class ResourceKeyResolver
    {
        internal static string mKYFjI7QDfk(int id) => "[str:" + id + "]";
    }
}

namespace ResourceHost
{
    internal static class ResourceLookup
    {
        internal static string rU6wnu7gqmO(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string GetValue(int id) => "[str:" + id + "]";
        internal static string Lookup(int id) => "[str:" + id + "]";
        internal static string Resolve(int id) => "[str:" + id + "]";
        internal static string ResolveObject(int id) => "[str:" + id + "]";
        internal static string GetById(int id) => "[str:" + id + "]";
        internal static string GetResource(int id) => "[str:" + id + "]";
    }
}

namespace Resources2
{
    internal static class StringTable
    {
        internal static string tT7Og0ed8MU(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string Get(int id) => "[str:" + id + "]";
    }
}

namespace Localization3
{
    internal static class StringTable
    {
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string dia1puLMgYu(int id) => "[str:" + id + "]";
    }
}

namespace SolteTro.LR
{
    internal static class StringTable
    {
        internal static string Get(int id) => "[str:" + id + "]";
    }
}

namespace SolteTro.LR.Dialog
{
    internal static class Strings
    {
        internal static string Get(int id) => "[str:" + id + "]";
    }

    internal static class Class186
    {
        internal static string smethod_1(int id) => "[str:" + id + "]";
    }

    internal static class ResourceManager01
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }

    internal static class MyMessageClass
    {
        internal static string GetMsg(int id) => "[msg:" + id + "]";
    }

    internal static class StaticConstants
    {
        internal static string Iqxp4H(int id) => "[str:" + id + "]";
    }
}

namespace CommonClass
{
    internal static class LREncrypt
    {
        /// <summary>Decrypts an encoded literal with a key that is itself hidden: returns a marker instead.</summary>
        internal static string Decrypt(string text, string key) => "[dec:" + text + "]";
        internal static string Encrypt(string text, string key) => HistoryRecord.Common.LREncrypt.Encrypt(text, key);
        internal static string SetMD5(string text) => HistoryRecord.Common.LREncrypt.SetMD5(text);
    }
}

namespace MetadataHandles
{
    // Stand-in for the obfuscator's metadata-token lookup: the token table is not in the sources, so no token is
    // resolved; every token gives object's handle (a ResourceManager made from it finds no resources).
    internal static class MetadataResolver
    {
        internal static System.RuntimeTypeHandle GetTypeHandle(int token) => typeof(object).TypeHandle;
    }
}

namespace TlHaFL9yCg577vljxk9
{
    internal static class HO6sNE9JCEjPYwromIO
    {
        internal static string aL5MLndW48D(int id) => "[str:" + id + "]";
    }
}
