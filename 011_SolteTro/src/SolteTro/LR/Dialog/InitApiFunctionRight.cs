// The load of the site's API function rights at sign-in (LoginFrm_New starts it on a worker thread), which no file
// holds; written from its caller: the site server's answer (name|value lines) is kept in Rights. The request's path
// is a hidden string (a marker), so without that server the cache stays empty.
using System.Collections.Generic;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public class InitApiFunctionRight
    {
        public MainFrm mainForm;
        public static readonly Dictionary<string, string> Rights = new Dictionary<string, string>();
        private const string RightsPath = "[str:InitApiFunctionRight.RightsPath]";

        public void InitRightsCache()
        {
            var http = new HttpHandler();
            string answer = http.GetUrl(PublicData.Instance.serverurl + RightsPath);
            if (http.Error || answer == null)
                return;
            lock (Rights)
            {
                Rights.Clear();
                foreach (string line in answer.Split('\n'))
                {
                    string[] f = line.Trim().Split('|');
                    if (f.Length >= 2) Rights[f[0]] = f[1];
                }
            }
        }
    }
}
