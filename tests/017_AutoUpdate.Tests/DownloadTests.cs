using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace AutoUpdate.Tests
{
    public class DownloadTests
    {
        /// <summary>Runs AutoUpdate.exe (download mode) in a folder holding release.xml, as the main client leaves it.</summary>
        private static string RunDownload(string md5)
        {
            string dir = Path.Combine(Path.GetTempPath(), "au-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string exe = typeof(frmMain).Assembly.Location;
            File.Copy(exe, Path.Combine(dir, "AutoUpdate.exe"));
            File.Copy(exe + ".config", Path.Combine(dir, "AutoUpdate.exe.config"));
            Directory.CreateDirectory(Path.Combine(dir, "pkg"));
            string payload = Path.Combine(dir, "pkg", "source.bin");
            File.WriteAllText(payload, "update package");
            string release = Path.Combine(dir, "release.xml");
            string releaseXml = "<release><Url>" + new Uri(payload).AbsoluteUri + "</Url><MD5>"
                + (md5 ?? Convert.ToBase64String(MD5.Create().ComputeHash(File.ReadAllBytes(payload)))) + "</MD5><Version>1.0.0.1</Version></release>";
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "AutoUpdate.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            // Under Mono the form's Load runs twice (ShowInTaskbar recreates the handle), and the second run can end the
            // process, or start the worker again, before the first writes its result: such a run is repeated.
            for (int attempt = 0; attempt < 3 && !(File.Exists(release) && File.ReadAllText(release).Contains("<Ready>")); attempt++)
            {
                File.WriteAllText(release, releaseXml);
                using (var p = Process.Start(start)) Assert.True(p.WaitForExit(60000));
            }
            return dir;
        }

        [Fact]
        public void DownloadKeepsFileWhoseMd5Matches()
        {
            string dir = RunDownload(null);
            Assert.False(File.Exists(Path.Combine(dir, "source.bin.tmp")));
            Assert.Equal("update package", File.ReadAllText(Path.Combine(dir, "source.bin")));
        }

        [Fact]
        public void DownloadDropsFileWhoseMd5Differs()
        {
            string dir = RunDownload("wrong==");
            Assert.False(File.Exists(Path.Combine(dir, "source.bin.tmp")));
            Assert.False(File.Exists(Path.Combine(dir, "source.bin")));
        }
    }
}
