// The parts of the About window (AboutFrm, which MainFrm opens; AboutForm2.cs holds it) that no file holds, written
// from its code: the app helpers it calls and its texts. The edition names and the status text are not in the repo
// (markers); the site flag the server sends marks an edition site.
using System;
using System.Diagnostics;
using System.Drawing;

namespace SolteTro.LR
{
    public partial class AboutFrm
    {
        private static class AttController
        {
            [Flags]
            public enum SiteFlags : long { None = 0, Edition = 1 }

            public static Font GetGoalFont() => FontHelper.GetDefaultFont();
            public static string RunToken => PublicData.Instance.sn;
            public static void OpenUrl(string url) => Process.Start(url);
        }

        private static class T
        {
            public const string StatusText = "[str:AboutFrm.StatusText]", Edition1 = "[str:AboutFrm.Edition1]", Edition2 = "[str:AboutFrm.Edition2]",
                Edition3 = "[str:AboutFrm.Edition3]", EditionBasic = "[str:AboutFrm.EditionBasic]";
        }
    }
}
