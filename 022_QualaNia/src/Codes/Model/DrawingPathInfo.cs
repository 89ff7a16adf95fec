/*
 * Builds a WPF Path for a freehand stroke. The constructor fixes the stroke and the first point,
 * and each AddPoint call appends a straight segment to the next point. GetPath assembles the
 * segments into a single figure on the kept Path and returns it.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace QualaNia.Codes.Model
{
    /// <summary>
    /// ʾȾ
    /// </summary>
    public class DrawingPathInfo
    {
        System.Windows.Shapes.Path path;
        PathGeometry pGeometry;
        PathFigure pFigure;
        PathSegmentCollection pCollection;

        /// <param name="color">Ļɫ</param>
        /// <param name="width">߿</param>
        /// <param name="startPoint">м</param>
        public DrawingPathInfo(Color color, double width, Point startPoint)
        {
            path = new System.Windows.Shapes.Path();
            path.Stroke = new SolidColorBrush(color);
            path.StrokeThickness = width;
            pGeometry = new PathGeometry();
            pFigure = new PathFigure();
            pCollection = new PathSegmentCollection();
            pFigure.StartPoint = startPoint;
        }

        /// <summary>
        /// յ
        /// </summary>
        /// <param name="toPoint">ʼ</param>
        public void AddPoint(Point toPoint)
        {
            LineSegment lineSegment = new LineSegment();
            lineSegment.Point = new System.Windows.Point(toPoint.X,toPoint.Y);
            // Points join in call order, so the stroke runs through them as they arrive.
            pCollection.Add(lineSegment);
        }

        public Path GetPath()
        {
            pFigure.Segments = pCollection;
            // Clearing first keeps the geometry at one figure when GetPath is called more than
            // once.
            pGeometry.Figures.Clear();
            pGeometry.Figures.Add(pFigure);
            path.Data = pGeometry;
            return path;
        }

    }
}
