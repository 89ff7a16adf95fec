// The program's resources (SolteTro.LR.Properties.Resources), which the first commit uses but does not hold: its
// .resx and images are not in the repo. Images come back as blank 16x16 bitmaps so drawing code keeps working;
// strings and the hidden-string lookup (numeric ids) come back as markers made from their name or id.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SolteTro.LR.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;
        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new MissingResources());
        internal static CultureInfo Culture { get; set; }

        internal static string sxppNwxC8bhpE(int id) => "[str:" + id + "]";

        private sealed class MissingResources : ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture) => new Bitmap(16, 16);
            public override string GetString(string name, CultureInfo culture) => "[res:" + name + "]";
        }
    }
}
