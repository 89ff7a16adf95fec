/*
 * Event handler that opens the Weibo module only when PublicData.WeiboPower is set, otherwise
 * shows a looked-up message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void CheckWeiboAccess(object obj, EventArgs ee)
        {
            try
            {
                if (!PublicData.WeiboPower)
                {
                    ShowSimpleMessage(LookupById(1022354));
                }
                else
                {
                    OpenWeiboModule();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or from opening the module is logged with its
                // message rather than rethrown.
                LogDebug(ConcatStrings(LookupById(957750), GetExceptionMessage(ex)));
            }
        }
    }
}
