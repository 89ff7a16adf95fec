// The rounded-rectangle path the region helper asks for (GraphicsPathHelper.CreatePath, RoundStyle), in the capture
// tool's namespace its using names; no file held them. Written from the caller: only the members it uses.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SolteTro.LR.CaptureTool
{
    public enum RoundStyle { None, All }

    public static class GraphicsPathHelper
    {
        /// <summary>The rectangle's outline with corners of the given radius (square corners for RoundStyle.None);
        /// with correction the right and bottom edges are pulled in by one pixel, as for drawing a border.</summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            var path = new GraphicsPath();
            int c = correction ? 1 : 0;
            if (style == RoundStyle.None || radius <= 0)
            {
                path.AddRectangle(new Rectangle(rect.X, rect.Y, rect.Width - c, rect.Height - c));
                return path;
            }
            int d = radius * 2;
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d - c, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d - c, rect.Bottom - d - c, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d - c, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
