// Small pieces of the CRM's form framework that its dialogs name and no file holds, written from their callers
// (SourceManage): the form attribute, the wait cursor of a long step and the text box with a hint text.
using System;
using System.Windows.Forms;

namespace CRM.Forms
{
    /// <summary>Names a CRM dialog and says what it edits.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CRMFormAttribute : Attribute
    {
        public string Name { get; }
        public string Comment { get; }
        public CRMFormAttribute(string name, string comment) { Name = name; Comment = comment; }
    }
}

namespace CRM.Controls
{
    /// <summary>Shows the wait cursor on the control until disposed.</summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Control control;
        public WaitCursor(Control control) { this.control = control; control.UseWaitCursor = true; }
        public void Dispose() => control.UseWaitCursor = false;
    }

    /// <summary>A text box with the hint text that tells what to enter.</summary>
    public class ucTextBox : TextBox
    {
        public string ToolTipText { get; set; }
    }
}
