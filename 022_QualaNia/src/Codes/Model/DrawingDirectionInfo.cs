using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace QualaNia.Codes.Model
{
    public class DrawingDirectionInfo
    {
        #region Private Fields

        // 箭头身体直径
        private double upperDiameter;
        // 箭头身体颈部直径
        private double lowerDiameter;
        private Path arrow;
        private Point startPoint, endPoint;

        #endregion Private Fields

        #region Public Constructors

        public DrawingDirectionInfo(Color color, double width, Point startPoint)
        {
            arrow = new Path();
            arrow.Fill = new SolidColorBrush(color);
            this.startPoint = startPoint;
            arrow.Stroke = new SolidColorBrush(color);
            arrow.StrokeThickness = width;
        }

        #endregion Public Constructors

        #region Public Methods

        // 设置箭头终点
        public void SetEndPoint(Point toPoint)
        {
            endPoint = toPoint;
            double len = Math.Sqrt((Math.Abs(startPoint.X - endPoint.X) * Math.Abs(startPoint.X - endPoint.X) + Math.Abs(startPoint.Y - endPoint.Y) * Math.Abs(startPoint.Y - endPoint.Y)));
            // The head length is 15 times the stroke width, capped at the arrow length. For
            // example, width 2 and length 100 give 30; length 20 gives 20.
            upperDiameter = 15 * arrow.StrokeThickness > len ? len : 15 * arrow.StrokeThickness;
            // The head half-width is 5 times the stroke width, with the same cap. For example,
            // width 2 gives 10.
            lowerDiameter = 5 * arrow.StrokeThickness > len ? len : 5 * arrow.StrokeThickness;
        }

        // 获取箭头
        public Path GetPath()
        {
            StreamGeometry geometry = new StreamGeometry();
            geometry.FillRule = FillRule.EvenOdd;
            using (StreamGeometryContext geometryContext = geometry.Open())
                DrawGeometry(geometryContext);
            geometry.Freeze();
            arrow.Data = geometry;
            return arrow;
        }

        #endregion Public Methods

        #region Private Methods

        private void DrawGeometry(StreamGeometryContext context)
        {
            Point[] points = new Point[7];
            double x = startPoint.X;
            double y = startPoint.Y;
            double x1 = endPoint.X;
            double y1 = endPoint.Y;
            // This angle points from the tip back toward the start. With start (0,0) and end
            // (100,0) it is pi, so cos is -1 and sin is 0.
            double angle = Math.Atan2(y - y1, x - x1);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            // This is one barb corner, set back by the head length and out sideways by the
            // half-width. In the example above it is (70,10), and points[4] is (70,-10).
            points[0] = new Point(x1 + (upperDiameter * cos + lowerDiameter * sin), y1 - (lowerDiameter * cos - upperDiameter * sin));
            points[1] = new Point(x, y);
            points[2] = new Point(x1, y1);
            points[4] = new Point(x1 + (upperDiameter * cos - lowerDiameter * sin), y1 + (upperDiameter * sin + lowerDiameter * cos));
            // points[3] and points[6] lie three quarters and one quarter of the way along the barb
            // base. In the example they are (70,-5) and (70,5).
            points[3] = new Point((points[4].X - points[0].X) / 4.0 * 3.0 + points[0].X, (points[4].Y - points[0].Y) / 4.0 * 3.0 + points[0].Y);
            points[6] = new Point((points[4].X - points[0].X) / 4 + points[0].X, (points[4].Y - points[0].Y) / 4 + points[0].Y);

            // The figure traces the shaft and both barbs as one open path. EvenOdd decides which
            // enclosed areas get filled.
            context.BeginFigure(points[1], true, false);
            context.LineTo(points[2], true, true);
            context.LineTo(points[4], true, true);
            context.LineTo(points[3], true, true);
            context.LineTo(points[1], true, true);
            context.LineTo(points[6], true, true);
            context.LineTo(points[0], true, true);
            context.LineTo(points[2], true, true);
        }

        #endregion Private Methods
    }
}
