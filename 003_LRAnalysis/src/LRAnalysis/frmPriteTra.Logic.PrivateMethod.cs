/*
 * Runs scripts in the embedded "frameReport" frame: OpenPage sends a page command, and PrintHtml
 * marshals ExecutePrintScript onto the UI thread.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Windows.Forms;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        void OpenPage(string _pagename)
        {
            if (Browser.GetBrowser().GetFrame("frameReport") == null)
            {
                return;
            }
            Browser.GetBrowser().GetFrame("frameReport").ExecuteJavaScript("Mediabutler?" + _pagename);
        }
        #region PrintHTML
        void PrintHtml()
        {
            try
            {
                // Exceptions from the marshalled call are swallowed.
                Application.DoEvents();
                Invoke(new Action(ExecutePrintScript));
            }
            catch (Exception)
            {
            }
        }
        void ExecutePrintScript()
        {
            // Each URL-encoded pair gets a leading "&" and pairs are joined with "&", so a=1, b=2
            // yields "&a=1&&b=2".
            var paraList = string.Join("&", LRAnalysis.Code.PublicClass.LandPageParameter.Select(p => "&" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + ""));
            var paraListSource = string.Join("&", LRAnalysis.Code.PublicClass.SourceParameter.Select(p => "&" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + ""));
            // Page 5 is selected first, and getData runs after a 1000 ms delay.
            var script = $"selectPages.doSelect(5);setTimeout(function(){{htmlprint.getData({paraListSource},{paraList},false,true);}},1000);";
            if (Browser.GetBrowser().GetFrame("frameReport") != null)
            {
                Browser.GetBrowser().GetFrame("frameReport").ExecuteJavaScript(script);
            }
        }
        #endregion
    }
}
