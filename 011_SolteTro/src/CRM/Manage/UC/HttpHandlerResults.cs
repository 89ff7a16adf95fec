// The outcome of a site request as the client card reads it (Http.isSuccessed(), Http.HiResponseText()),
// written from those calls over the handler's own Error, ErrorMsg and reply.
using Zoos_Http;

namespace CRM.Manage.UC
{
    internal static class HttpHandlerResults
    {
        public static bool isSuccessed(this HttpHandler http) => !http.Error;

        /// <summary>The reply, or the error when the request failed.</summary>
        public static string HiResponseText(this HttpHandler http) => http.Error ? http.ErrorMsg : http.ResponseXml;
    }
}
