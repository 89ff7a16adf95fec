// The canned replies' load at sign-in (LoginFrm_New starts it on a worker thread), which no file holds; written from
// its caller: DownCann fetches them from the site server when the server's copy is newer and keeps them in the
// site's folder; ReadCnnFromLocal reads the kept copy. The download's path is a hidden string (a marker).
using System.IO;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public class DownLoadCannForLogin
    {
        public MainFrm mainForm;
        private const string CannPath = "[str:DownLoadCannForLogin.CannPath]";

        private static string CannFile => Path.Combine(PublicData.SiteFolder(PublicData.siteid ?? ""), "cann.xml");

        public void DownCann()
        {
            try
            {
                var http = new HttpHandler();
                string xml = http.GetUrl(PublicData.Instance.serverurl + CannPath);
                if (http.Error || string.IsNullOrEmpty(xml))
                {
                    ReadCnnFromLocal();
                    return;
                }
                var cann = new SolteTro.LR.DS.CannDS();
                cann.ReadXml(new StringReader(xml));
                Directory.CreateDirectory(Path.GetDirectoryName(CannFile));
                PublicData.WriteCann(cann, CannFile);
                PublicData.Instance.CannDS = cann;
            }
            catch (System.Exception ex)
            {
                DebugLogger.debug("DownCann " + ex);
            }
        }

        public void ReadCnnFromLocal()
        {
            try
            {
                if (File.Exists(CannFile))
                    PublicData.Instance.CannDS = PublicData.ReadCann(CannFile);
            }
            catch (System.Exception ex)
            {
                DebugLogger.debug("ReadCnnFromLocal " + ex);
            }
        }
    }
}
