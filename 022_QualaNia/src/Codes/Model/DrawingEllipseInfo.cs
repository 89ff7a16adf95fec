/*
 * Builds a WPF Path showing an ellipse drawn by dragging between two corner points. The
 * constructor fixes the stroke, the optional fill and the start corner. SetEndPoint is called with
 * each new opposite corner and fits the geometry to the box between the two corners. GetPath
 * attaches that geometry and returns the single Path it keeps, so later SetEndPoint calls reshape
 * the same shape.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace QualaNia.Codes.Model
{
    /// <summary>
    /// ̜ʾԲȾ
    /// </summary>
    public class DrawingEllipseInfo
    {
        /// <summary>
        /// Single Path reused and returned by every GetPath call.
        /// </summary>
        System.Windows.Shapes.Path path;
        EllipseGeometry EllipsGeometry;
        /// <summary>
        /// Corner where the drag began; it stays fixed while the end corner moves.
        /// </summary>
        Point sPoint;

        /// <param name="color">Ļɫ</param>
        /// <param name="isFill">Ƿ</param>
        /// <param name="startPoint">System.Windows.Point</param>
        public DrawingEllipseInfo(Color color, double width, bool isFill, Point startPoint)
        {
            path = new System.Windows.Shapes.Path();
            path.Stroke = new SolidColorBrush(color);
            path.StrokeThickness = width;

            if (isFill == true)
            {
                // Fill uses the stroke color, so a filled ellipse is one solid color.
                path.Fill = new SolidColorBrush(color);
            }

            EllipsGeometry = new EllipseGeometry();
            sPoint = startPoint;
        }

        /// <summary>
        /// յ
        /// </summary>
        public void SetEndPoint(Point toPoint)
        {
            // Each branch sets the radii to half the absolute distance between the corners and the
            // center to their midpoint; e.g. start (10,20) and end (30,60) give RadiusX 10,
            // RadiusY 20 and center (20,40).
            Point point = new Point();   
            if (toPoint.X > sPoint.X)
           {       
                if (toPoint.Y > sPoint.Y)
                {
                    EllipsGeometry.RadiusX = (toPoint.X - sPoint.X) / 2;
                    EllipsGeometry.RadiusY = (toPoint.Y - sPoint.Y) / 2;
                    point.X = (toPoint.X - sPoint.X) / 2 + sPoint.X;
                    point.Y = (toPoint.Y - sPoint.Y) / 2 + sPoint.Y;
                }
                else
                {
                    EllipsGeometry.RadiusX = (toPoint.X - sPoint.X) / 2;
                    EllipsGeometry.RadiusY = (sPoint.Y - toPoint.Y) / 2;
                    point.X = (toPoint.X - sPoint.X) / 2 + sPoint.X;
                    point.Y = (sPoint.Y - toPoint.Y) / 2 + toPoint.Y;
                }
                
            }
            else
            {
                // Equal X coordinates also land in this outer branch and give RadiusX 0.
                if (toPoint.Y > sPoint.Y)
                {
                    EllipsGeometry.RadiusX = (sPoint.X - toPoint.X) / 2;
                    EllipsGeometry.RadiusY = (toPoint.Y - sPoint.Y) / 2;
                    point.X = (sPoint.X - toPoint.X) / 2 + toPoint.X;
                    point.Y= (toPoint.Y- sPoint.Y) / 2 + sPoint.Y;
                }
                else
                {
                    EllipsGeometry.RadiusX = (sPoint.X - toPoint.X) / 2;
                    EllipsGeometry.RadiusY = (sPoint.Y - toPoint.Y) / 2;
                    point.X = (sPoint.X - toPoint.X) / 2 + toPoint.X;
                    point.Y = (sPoint.Y - toPoint.Y) / 2 + toPoint.Y;
                }
                
            }
            EllipsGeometry.Center = point;
        }

        public Path GetPath()
        {
            path.Data = EllipsGeometry;
            return path;
        }
    }
}
