/*
 * Runs a remote revision-URL request on a background worker and reports the outcome on completion.
 * The worker handler reads a comma-separated argument and sends either a query request carrying a
 * given URL or an upload request with an empty one. It encodes the outcome as a comma-separated
 * result string. The completion handler splits that string, shows error text or a success message,
 * and stores an upload's returned URL in RevURL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zoos_Http;
using Access;
namespace CRM.Manage.UC
{
    public partial class UCClientInFoMainPage : UCEditBase
    {
        private void FetchRevisionUrl(object sender, DoWorkEventArgs e)
        {
            string UrlKey = "revurl";
            // The argument is "query,<url>" or "upload", so "query,abc" splits into ["query",
            // "abc"].
            string[] Args = e.Argument.ToString().Split(new string[] { "," }, StringSplitOptions.None);
            HttpHandler Http = new HttpHandler();
            Dictionary<string, string> Params = new Dictionary<string, string>();

            if (Args[0] == "query")
            {
                Params.Add("time", DateTime.Now.ToString());
                Params.Add(UrlKey, Convert.ToString(Args[1]));
                Http = BrowserStartupHelper.BuildSiteRequest("/api/ReceiveAndSaveUserData/sendDataClientPersonalMaster", Params);

                if (Http.isSuccessed())
                {
                    RevURL = Convert.ToString(Args[1]);
                    e.Result = "query,ok";
                }
                else
                {
                    e.Result = ("query,no," + Http.HiResponseText());
                }
            }
            else if (Args[0] == "upload")
            {
                Params.Add("time", DateTime.Now.ToString());
                Params.Add(UrlKey, string.Empty);
                Http = BrowserStartupHelper.BuildSiteUploadRequest("/api/ReceiveAndSaveUserData/sendDataClientPersonalMaster", Params);

                if (Http.isSuccessed())
                {
                    // The returned URL is read from a response header named after UrlKey; if no
                    // such header exists, e.Result stays null.
                    string[] Keys = Http.Headers.AllKeys;
                    for (int m = 0; m < Keys.Length; m++)
                    {
                        if (Keys[m] == UrlKey)
                        {
                            e.Result = ("upload,ok," + Http.Headers[UrlKey]);
                            RevURL = Convert.ToString(Http.Headers[UrlKey]);
                            break;
                        }
                    }
                }
                else
                {
                    e.Result = ("upload,no," + Http.HiResponseText());
                }
            }
        }

        private void OnFetchRevisionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both a worker exception and an upload response missing the header end here silently.
            if (e.Error != null || e.Result == null)
            {
                return;
            }
            string[] Results = e.Result.ToString().Split(new string[] { "," }, StringSplitOptions.None);
            // This check comes first, so a failed query or upload shows the server text whichever
            // operation ran.
            if (Results[1] == "no")
            {
                MessageBox.Show(Results[2]);
                return;
            }
            if (Results[0] == "query" && Results[1] == "ok")
            {
                MessageBox.Show("恭喜");
                return;
            }
            if (Results[0] == "upload" && Results[1] == "ok")
            {
                // For "upload,ok,X" this stores X, the same header value the worker already
                // assigned.
                RevURL = Convert.ToString(Results[2]);
            }
        }
    }
}
