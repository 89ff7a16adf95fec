// The HTTP client's calls KeyWordFrm makes under another dialect of names (AddField/HttpPost/GetResponse, a stream as
// the posted file): Zoos_Http.HttpHandler's own members under those names.
using System.IO;
using Zoos_Http;

namespace SolteTro.LR.Robot
{
    internal static class HttpHandlerRobot
    {
        internal static void AddField(this HttpHandler hh, string key, string value) => hh.AddPostKey(key, value);
        internal static StreamReader HttpPost(this HttpHandler hh, string url) => hh.GetUrlStream(url);
        internal static MemoryStream GetResponse(this HttpHandler hh, StreamReader reader, bool noZip) => hh.jieya_Stream(reader, noZip);
        internal static void AddPostFile(this HttpHandler hh, string key, Stream stream) => hh.AddFile(key, stream);
    }
}
