using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxmeRix.Tests
{
    public class ScreenOrderTests
    {
        private static T WaitFor<T>(int seconds) where T : Form
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null) return form;
                System.Threading.Thread.Sleep(50);
            }
            return null;
        }

        [Fact]
        public void CountdownLeadsToDownloadAndAFailedDownloadToTheFailureScreen()
        {
            App.Net4Url = "http://127.0.0.1:1/dotNetFx40_Full_x86_x64.exe";
            var setup1 = new Setup1();
            setup1.Show();
            var setup2 = WaitFor<Setup2>(10);
            Assert.NotNull(setup2);
            Assert.False(setup1.Visible);
            var setup4 = WaitFor<Setup4>(20);
            Assert.NotNull(setup4);
            Assert.Contains(setup4.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())), c => c.Text == "下载失败");
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }
}
