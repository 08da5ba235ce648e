using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Tech4WPF
{
    /// <summary>
    /// Small drawing pieces that the controls share. A null brush leaves its part undrawn: it gives
    /// no pen, and text in it is drawn transparent.
    /// </summary>
    internal static class DrawingHelper
    {
        public static Pen MakePen(Brush brush, double thickness)
        {
            return brush == null ? null : new Pen(brush, thickness);
        }

        public static FormattedText MakeText(string text, Brush brush, double emSize, Visual visual)
        {
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"),
                emSize, brush ?? Brushes.Transparent, VisualTreeHelper.GetDpi(visual).PixelsPerDip);
        }

        public static void DrawCentered(DrawingContext dc, FormattedText text, Point center)
        {
            dc.DrawText(text, new Point(center.X - text.Width / 2, center.Y - text.Height / 2));
        }

        /// <summary>
        /// A closed, filled figure through the points.
        /// </summary>
        public static StreamGeometry Polygon(params Point[] points)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(points[0], true, true);
                for (int i = 1; i < points.Length; i++)
                {
                    context.LineTo(points[i], true, true);
                }
            }
            return geometry;
        }
    }
}
