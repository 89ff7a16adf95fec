// The rest of the CRM dialogs' base, written from what the lookup-list editors (SourceManage) call on it: the edit
// state, the tab page a dialog may be hosted in, the database context it reads and the editor-panel helpers.
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public partial class CRMFormBase
    {
        /// <summary>What the dialog is doing now (SetEdit sets it).</summary>
        protected DataStatus dataStates = DataStatus.Browser;
        /// <summary>The context the dialog reads (Initializer opens it; closing the dialog disposes it).</summary>
        protected SQLiteCRMDbContext dataContext;

        /// <summary>The tab page the dialog is shown in, or null for a window of its own.</summary>
        public TabPage TabPage { get; set; }

        protected virtual void SetEdit(DataStatus statue) => dataStates = statue;

        /// <summary>Unbinds the panel's fields from the record they showed, so a new record does not write into it
        /// (the fields keep their text: AddSource reads them after switching to Add).</summary>
        protected void ClearEdit(Control panel)
        {
            foreach (Control c in panel.Controls) c.DataBindings.Clear();
        }

        /// <summary>Writes the control's bound values to the record they are bound to.</summary>
        protected void UpdateEntity(Control control)
        {
            foreach (Binding b in control.DataBindings) b.WriteValue();
        }

        /// <summary>Shows the bound record's values in the control.</summary>
        protected void LoadEntity(Control control)
        {
            foreach (Binding b in control.DataBindings) b.ReadValue();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            dataContext?.Dispose();
            base.OnFormClosed(e);
        }
    }
}
