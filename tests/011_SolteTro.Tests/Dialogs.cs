using System;
using System.Linq;
using System.Windows.Forms;

// Answers a dialog the code under test opens modally.
static class Dialogs
{
    // Runs the action once the dialog of that type has opened (modal, from the caller's click).
    public static void OnOpen<T>(Action<T> act) where T : Form
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog == null) return;
            Application.Idle -= idle;
            act(dialog);
        };
        Application.Idle += idle;
    }
}
