/*
 * Builds a WPF Path showing a rectangle dragged from a fixed start corner to a movable end corner,
 * with optional fill in the stroke color; SetEndPoint works out the bounds and GetPath applies
 * them to the one Path it keeps.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace QualaNia.Codes.Model
{
    public class DrawingRectangleInfo
    {
        Path path;
        RectangleGeometry rectGeometry;
        /// <summary>
        /// Starts zero-sized at (0,0), which GetPath shows if SetEndPoint was never called.
        /// </summary>
        Rect rect;
        Point sPoint;

        /// <param name="color">߸ɫ</param>
        /// <param name="width">߿</param>
        /// <param name="isFill">Ƿ</param>
        public DrawingRectangleInfo(Color color, double width, bool isFill, Point startPoint)
        {
            path = new Path();
            path.Stroke = new SolidColorBrush(color);
            path.StrokeThickness = width;

            if (isFill == true)
            {
                path.Fill = new SolidColorBrush(color);
            }

            rectGeometry = new RectangleGeometry();
            sPoint = startPoint;
        }

        /// <summary>
        /// յ
        /// </summary>
        /// <param name="toPoint">յ</param>
        public void SetEndPoint(Point toPoint)
        {
            // Taking the smaller coordinate as the origin keeps Width and Height non-negative,
            // which Rect requires; e.g. start (50,40) and end (20,70) give X 20, Width 30, Y 40
            // and Height 30.
            if (toPoint.X > sPoint.X)
            {
                rect.X = sPoint.X;
                rect.Width = toPoint.X - sPoint.X;
            }
            else
            {
                rect.X = toPoint.X;
                rect.Width = sPoint.X - toPoint.X;
            }
            if (toPoint.Y > sPoint.Y)
            {
                rect.Y = sPoint.Y;
                rect.Height = toPoint.Y - sPoint.Y;
            }
            else
            {
                rect.Y = toPoint.Y;
                rect.Height = sPoint.Y - toPoint.Y;
            }
        }

        public Path GetPath()
        {
            rectGeometry.Rect = rect;
            path.Data = rectGeometry;

            return path;
        }

    }
}
