using System;
using System.Linq;
using System.Windows.Forms;

// Closes the message boxes that the code under test opens and no test answers, once the message loop is idle: the main
// window's malicious-visit panel shows one as the window is built (its default site list is a hidden resource).
static class ErrorBoxes
{
    sealed class Closer : IDisposable
    {
        public void Dispose() => Application.Idle -= Close;
    }

    static void Close(object sender, EventArgs e)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList()) f.Close();
    }

    public static IDisposable Closing()
    {
        Application.Idle += Close;
        return new Closer();
    }
}
