// The site requests of the CRM client card (UCClientInFoMainPage: the client-report address), written from its
// calls: the fields are posted to the path on the site's server and the handler keeps the reply.
using System.Collections.Generic;
using SolteTro.LR;
using Zoos_Http;

namespace Access
{
	internal partial class BrowserStartupHelper
	{
		public static HttpHandler BuildSiteRequest(string path, Dictionary<string, string> fields) => PostToSite(path, fields, HttpHandler.PostModes.UrlEncoded);

		public static HttpHandler BuildSiteUploadRequest(string path, Dictionary<string, string> fields) => PostToSite(path, fields, HttpHandler.PostModes.MultiPart);

		private static HttpHandler PostToSite(string path, Dictionary<string, string> fields, HttpHandler.PostModes mode)
		{
			var http = new HttpHandler { PostMode = (int)mode, IsUseGlobalDefaultWebProxy = PublicData.IsUseGlobalProxyValue };
			foreach (var field in fields) http.AddPostKey(field.Key, field.Value);
			http.ResponseXml = http.GetUrl(PublicData.Instance.serverurl + path);
			return http;
		}
	}
}
