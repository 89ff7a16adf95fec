using System;
using System.IO;
using QualaNia.Codes.Common;
using Xunit;

namespace QualaNia.Tests
{
    /// <summary>WPF does not run under Mono: only the capture folder's rule, which touches no WPF type, runs here.</summary>
    public class ScreenPicTests
    {
        [Fact]
        public void InitWipesEarlierCapturesAndLeavesAnEmptyFolder()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScreenPic");
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "20240101000000.jpg"), "old");
            Assert.True(ScreenPicUtil.Init());
            Assert.True(Directory.Exists(root));
            Assert.Empty(Directory.GetFileSystemEntries(root));
        }
    }
}
