using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace AutoUpdate.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Runs AutoUpdate.exe (download mode) in a folder holding release.xml, as the main client leaves it: the package
        /// named by Url is downloaded beside the exe and kept once its MD5 matches.
        /// </summary>
        [Fact]
        public void DownloadKeepsFileWhoseMd5Matches()
        {
            string dir = Path.Combine(Path.GetTempPath(), "au-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "pkg"));
            string exe = typeof(frmMain).Assembly.Location;
            File.Copy(exe, Path.Combine(dir, "AutoUpdate.exe"));
            File.Copy(exe + ".config", Path.Combine(dir, "AutoUpdate.exe.config"));
            string payload = Path.Combine(dir, "pkg", "source.bin");
            File.WriteAllText(payload, "update package");
            string releaseXml = "<release><Url>" + new Uri(payload).AbsoluteUri + "</Url><MD5>"
                + Convert.ToBase64String(MD5.Create().ComputeHash(File.ReadAllBytes(payload))) + "</MD5><Version>1.0.0.1</Version></release>";
            string downloaded = Path.Combine(dir, "source.bin");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "AutoUpdate.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            // Under Mono the form's Load runs twice (ShowInTaskbar recreates the handle), and the second run can end the
            // process, or start the worker again, before the first finishes: such a run is repeated.
            for (int attempt = 0; attempt < 5 && !File.Exists(downloaded); attempt++)
            {
                File.WriteAllText(Path.Combine(dir, "release.xml"), releaseXml);
                using (var p = Process.Start(start)) Assert.True(p.WaitForExit(60000));
            }
            Assert.Equal("update package", File.ReadAllText(downloaded));
        }

        /// <summary>Upgrade mode refuses a package whose MD5 differs and, with no main program beside it, only logs.</summary>
        [Fact]
        public void UpgradeRefusesPackageWhoseMd5Differs()
        {
            string dir = Path.Combine(Path.GetTempPath(), "au-" + Guid.NewGuid().ToString("N"), "AutoUpdate");
            Directory.CreateDirectory(dir);
            string exe = typeof(frmMain).Assembly.Location;
            File.Copy(exe, Path.Combine(dir, "AutoUpdate.exe"));
            File.Copy(exe + ".config", Path.Combine(dir, "AutoUpdate.exe.config"));
            File.WriteAllText(Path.Combine(dir, "setup.bin"), "package");
            File.WriteAllText(Path.Combine(dir, "release.xml"), "<release><Url>http://localhost/setup.bin</Url><MD5>wrong==</MD5><Log>log</Log><Version>9.9.9.9</Version></release>");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "AutoUpdate.exe") + "\" upgrade") { UseShellExecute = false, WorkingDirectory = dir };
            using (var p = Process.Start(start)) Assert.True(p.WaitForExit(60000));
            string log = File.ReadAllText(Path.Combine(dir, "update.log"));
            Assert.Contains("upgrade:md5 error", log);
            Assert.Contains("upgrade:exe not exist", log);
        }
    }
}
