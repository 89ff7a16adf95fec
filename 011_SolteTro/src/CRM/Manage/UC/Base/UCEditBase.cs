// Bases of the CRM's editing and viewing panels, written from what the panels and their hosts call.
using System.Windows.Forms;
using CRM.Models;

namespace CRM.Manage.UC
{
    /// <summary>A CRM editing panel: the client it works on, whether it creates or updates, and its save.</summary>
    public class UCEditBase : UserControl
    {
        public ClientInFo CurrentClientInFo { get; set; }
        public ClientInFoParam CurrentClientInFoParam { get; set; }
        public DataOperationType CurrentOperationType { get; set; }
        public bool Modified { get; set; }
        public bool IsBrowse { get; set; }
        public bool IsMain { get; set; }
        public bool IsReloadForced { get; set; }
        public bool IsUseCurrentAccountForced { get; set; }

        /// <summary>Stores the panel's values; true when they were written.</summary>
        public virtual bool Save() => false;

        /// <summary>The record made from the panel's controls.</summary>
        public virtual object GetFormValue() => CurrentClientInFo;

        public virtual void LoadData() { }

        public virtual void RefreshDataView() => LoadData();

        /// <summary>Reloads a child panel.</summary>
        protected void RefreshBaseView(Control view)
        {
            if (view is UCEditBase edit) edit.RefreshDataView();
            else if (view is UCViewBase show) show.RefreshDataView();
        }

        protected void WriteLog(string text) => SolteTro.LR.DebugLogger.debug(text);
    }

    /// <summary>A CRM panel that lists records of the current client.</summary>
    public class UCViewBase : UserControl
    {
        public ClientInFo CurrentClientInFo { get; set; }
        public bool IsReadOnly { get; set; }

        public virtual void RefreshDataView() { }
    }

    /// <summary>A flow panel of buttons (the client's labels) that scrolls when they overflow.</summary>
    public partial class UCScrollFlowLayoutPanel : FlowLayoutPanel
    {
        public UCScrollFlowLayoutPanel() { AutoScroll = true; }
    }
}
