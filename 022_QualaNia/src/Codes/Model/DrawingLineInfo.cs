/*
 * Builds a WPF Path holding a straight line from a fixed start point to an end point that
 * SetEndPoint can move; GetPath attaches the geometry to the one Path it keeps and returns it.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace QualaNia.Codes.Model
{
    /// <summary>
    /// ֱʾߵȼϢ
    /// </summary>
    public class DrawingLineInfo
    {
        Path path;
        LineGeometry lineGeometry;

        /// <param name="color">ɫ</param>
        /// <param name="width">߿</param>
        public DrawingLineInfo(Color color, double width, Point startPoint)
        {
            path = new Path();
            path.Stroke = new SolidColorBrush(color);
            path.StrokeThickness = width;

            lineGeometry = new LineGeometry();
            lineGeometry.StartPoint = new System.Windows.Point(startPoint.X,startPoint.Y);
        }

        /// <summary>
        /// յ
        /// </summary>
        public void SetEndPoint(Point toPoint)
        {
            // Until this is called, the end point keeps its default of (0,0).
            lineGeometry.EndPoint = new System.Windows.Point(toPoint.X,toPoint.Y);
        }

        public Path GetPath()
        {
            path.Data = lineGeometry;
            return path;
        }
     }
}
