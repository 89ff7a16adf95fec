/*
 * Adapts one object argument to the three-string ReadHospCode overload and lets the user pick a
 * site from a hospital list, storing its login name and website ID.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.UserControls;
using SolteTro.Public;
using SolteTro.LR.Properties;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        #region 方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadHospCode(object pars)
        {
            // Requires a string array of at least three elements, or this throws.
            string[] parss = (string[])pars;
            ReadHospCode(parss[0], parss[1], parss[2]);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectWS_ConnectHospital(JArray hospList)
        {
            frmSiteListChoose frmNew = new frmSiteListChoose(hospList);
            // Any result but OK leaves DsZ6hCDfF4E and P7d6h2H5cna unchanged.
            if (frmNew.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                DsZ6hCDfF4E = (string)frmNew.LoginName;
                P7d6h2H5cna = (string)frmNew.WebsiteID;
            }
        }
        #endregion
    }
}
