using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EllaTecUpdate.Tests
{
    public class UpdateTests
    {
        private static string Script(string dir, string name, string body)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        /// <summary>
        /// The updater runs the folder's tools\rar.exe on update.rar with a Windows command line ("…\"), which Mono can't
        /// start: the failure is only logged, the archive stays and the client is not started.
        /// </summary>
        [Fact]
        public void AFailedExtractionKeepsTheArchiveAndDoesNotStartTheClient()
        {
            string dir = Path.Combine(Path.GetTempPath(), "etu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "tools"));
            File.WriteAllText(Path.Combine(dir, "update.rar"), "archive");
            Script(Path.Combine(dir, "tools"), "rar.exe", "echo \"$@\" > \"" + dir + "/extracted\"");
            string client = Script(dir, "client.sh", "touch \"" + dir + "/started\"");

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location), "EllaTecUpdate.exe") + "\" \"lr|" + dir + "|" + client + "\"") { UseShellExecute = false };
            using (var p = Process.Start(start)) Assert.True(p.WaitForExit(60000));

            Assert.True(File.Exists(Path.Combine(dir, "update.rar")));
            Assert.False(File.Exists(Path.Combine(dir, "extracted")));
            Assert.False(File.Exists(Path.Combine(dir, "started")));
        }

        [Fact]
        public void AFolderWithAQuoteIsRefusedAndNothingRuns()
        {
            string dir = Path.Combine(Path.GetTempPath(), "etu\"" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "update.rar"), "archive");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location), "EllaTecUpdate.exe") + "\" \"lr|" + dir.Replace("\"", "\\\"") + "|x\"") { UseShellExecute = false };
            using (var p = Process.Start(start)) Assert.True(p.WaitForExit(60000));
            Assert.True(File.Exists(Path.Combine(dir, "update.rar")));
        }
    }
}
