// Briretro_Http.HttpHandler, the name some files give the program's HTTP client: Zoos_Http.HttpHandler under the
// member names those files call (their own wrappers cast it to Zoos_Http.HttpHandler).
namespace Briretro_Http
{
    public class HttpHandler : Zoos_Http.HttpHandler
    {
        public void AddValue(string key, string value) => AddPostKey(key, value);
        public bool IsSucceed() => !Error;
    }
}
