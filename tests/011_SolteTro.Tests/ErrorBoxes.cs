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

    // The message boxes counted since the last StartTimer().
    public static int Boxes;

    // A timer that counts and closes the message boxes (its ticks run inside their modal loops); after ten seconds it
    // closes every open window, so a dialog that hangs fails its test instead of stopping the run.
    public static Timer StartTimer()
    {
        Boxes = 0;
        int ticks = 0;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || ticks > 100).ToList())
            {
                Boxes += f.GetType().Name == "MessageBoxForm" ? 1 : 0;
                f.Close();
            }
            ticks++;
        };
        timer.Start();
        return timer;
    }
}
