// SystemPara is read across this part but absent from it (written from its callers). The service addresses
// hang off the launch's host (PeldaRio.SWT_SERVER_HOST).
using System.Collections.Generic;
using MyFunction;

namespace LRSystemConfig
{
    public class SystemPara
    {
        public static string ProcessName = "LRSystemConfig";
        /// <summary>Stored encrypted; Program decrypts it once at start.</summary>
        public static string EncryptKey = TorvoNo.Encrypt("PLACEHOLDER_LOCAL_KEY", "YOUR_DEFAULT_KEY");
        public static string PageLng = "cn";
        public static string Qrname = "";
        public static Dictionary<string, string> SynOnames = new Dictionary<string, string>();
        public static OperatorsDS_Ext operatorsDS_Ext = new OperatorsDS_Ext();
        public static string OAuth_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string LRAuth_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string LRQA_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string Landingpage_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string Point_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string SmsAuth_URL => PeldaRio.SWT_SERVER_HOST + "";
        public static string XstSecuritySettings_URL => PeldaRio.SWT_SERVER_HOST + "";
    }
}
