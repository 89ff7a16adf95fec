// The customer-classification window of MainFrm.30's menu (new + Show(owner)), which no file holds: the extended
// form of CustomerClassificationFrm, whose class list (the no-class entry, then the site's classes) it shows; its
// callers use nothing more.
namespace SolteTro.LR.Dialog
{
    public class CustomerClassificationFrm_Ext : CustomerClassificationFrm
    {
    }
}
