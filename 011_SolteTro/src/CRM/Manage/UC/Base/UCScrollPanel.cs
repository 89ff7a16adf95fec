// A panel of the CRM screens (the task list's filter column, the task window's detail area) whose content scrolls
// when it overflows; written from its callers.
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public class UCScrollPanel : Panel
    {
        public UCScrollPanel() { AutoScroll = true; }
    }
}
