/*
 * Event handlers for this control that pass its actions on to subscribers, and show or hide the
 * second panel of a splitter on one particular parent dialog.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using SolteTro.LR;
using mshtml;
using System.Web;

namespace SolteTro.LR
{
    public partial class HtmlEdit2 : UserControl
    {
        #region 运行快捷访谈
        private void RaiseRunVisitor(object sender, EventArgs e)
        {
            // Subscribers get this control as the sender and null event args, not the sender or
            // args this method was given.
            if (visitorRunHandler != null)
                visitorRunHandler(this, null);
        }
        #endregion

        private void RaiseCompleted(object sender, EventArgs e)
        {
            if (completionHandler != null)
                completionHandler(this, null);
        }

        #region 百度回访
        private void ToggleSplitContainer(object sender, EventArgs e)
        {
            // Any exception, including one from a null Parent, is swallowed, so the toggle then
            // does nothing.
            try
            {
                // The parent's full type name is compared as a string, so a subclass of that
                // dialog does not match.
                if (this.Parent.GetType().ToString() == "SolteTro.LR.Dialog.BaiduTGReVisit")
                {
                    SolteTro.LR.Dialog.BaiduTGReVisit f = (SolteTro.LR.Dialog.BaiduTGReVisit)this.Parent;
                    if (f != null)
                    {
                        f.splitContainer5.Panel2Collapsed = !f.splitContainer5.Panel2Collapsed;
                        if (!f.splitContainer5.Panel2Collapsed)
                        {
                            // The distance is set only when the panel is shown, so each time it is
                            // shown again the split goes back to 250 pixels.
                            f.splitContainer5.SplitterDistance = 250;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
