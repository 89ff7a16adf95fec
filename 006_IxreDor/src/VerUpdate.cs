/*
 * Checks a server for a different client version and starts an update script to download files.
 * VerValidate reads JSON from the configured Version_URL, parses it into a VerInfo and returns it
 * only when its VerNo differs from SYSTEM_VERSION, otherwise null. Both OpenDownExe methods start
 * update.js with a URI built from the same Version_URL, differing only in the requested fileName.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace IxreDor
{
    public class VerUpdate
    {
        /// <summary>
        /// 客户端是否需要升级判断。
        /// </summary>
        /// <returns></returns>
        public static VerInfo VerValidate()
        {
            VerInfo oVer = null;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(Common.PublicData.Instance.InitData.Version_URL + "?tmp=");
                HttpWebResponse res = (HttpWebResponse)myReq.GetResponse();
                Stream stream = res.GetResponseStream();
                StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
                string strWebVer = streamReader.ReadToEnd();

                streamReader.Close(); streamReader = null;

                oVer = new VerInfo();
                oVer.JsonImport(strWebVer);               

            }
            catch (Exception ex) { }

            // Errors are swallowed above, so oVer is null only when the failure happens before it
            // is created; a JsonImport failure still leaves a VerInfo whose VerNo is null.
            if (oVer == null)
            {
                return null;
            }

            // Any mismatch counts, so an older server version also returns a VerInfo.
            if (oVer.VerNo != Common.PublicData.Instance.InitData.SYSTEM_VERSION)
            {
                return oVer;
            }
            else
            {
                return null;
            }
        }

        public static void OpenDownExe()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "Temp/IxreDor/update.js";
            p.StartInfo.Arguments = "/httpUri=" + Common.PublicData.Instance.InitData.Version_URL + "/HttpHandlers/GetFile.ashx?fileName=MedicalClient";
            p.Start();
        }

        public static void OpenDownExe2()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "Temp/IxreDor/update.js";
            p.StartInfo.Arguments = "/httpUri=" + Common.PublicData.Instance.InitData.Version_URL + "/HttpHandlers/GetFile.ashx?fileName=IxreDor";

            p.Start();
        }


    }
}
