using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using Xunit;

// The main window's task queue: once signed in (MainFrm.28 starts the refresh timer), each tick of the main loop
// (MainFrm.21) hands the queued server requests to their senders (MainFrm.20).
public class taskloopTests
{
    [Fact]
    public void QueuedRequestLeavesTheQueueWhenTheTimerTicks()
    {
        using (ErrorBoxes.Closing())
        using (var m = new MainFrm())
        {
            m.Show();
            Type pm = typeof(MainFrm).Assembly.GetType("SolteTro.LR.HttpRequestPM");
            object request = Activator.CreateInstance(pm);
            pm.GetField("cmd").SetValue(request, "taskloop");
            m.TaskList.Add(request);
            // The sign-in stand-in refuses, so the timer is started as the signed-in path does.
            ((System.Windows.Forms.Timer)typeof(MainFrm).GetField("refreshTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m)).Enabled = true;
            var clock = Stopwatch.StartNew();
            while (m.TaskList.Contains(request) && clock.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.DoesNotContain(request, m.TaskList.ToArray());
        }
    }
}
