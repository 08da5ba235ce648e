/*
 * Draws an x-y chart of every series in DataCollection. OnRender first sets the plot area and the
 * axis ranges (xMin..yMax, plotArea). Those ranges come from the bounding box of all points,
 * widened to round steps. The helpers toScreen, lineGeometry and drawLegend read these fields, so
 * they hold only for the drawing in progress. Drawing then goes in layers: gridlines with tick
 * labels, the plot frame, each series' line and symbols, and last the legend on top.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Tech4WPF.ChartControl
{
    /// <summary>
    /// An x-y chart: a plot area whose axes span the data's range, with tick values and gridlines,
    /// each series drawn by its ChartStyle, and an optional legend. Setting a property redraws the
    /// chart; a change inside a series shows once DataCollection is set again.
    /// </summary>
    public class ChartControl : FrameworkElement
    {
        /// <summary>
        /// The left and bottom margins hold the y and x tick labels; OuterMargin pads the top and
        /// right.
        /// </summary>
        private const double LeftMargin = 50;
        private const double BottomMargin = 30;
        private const double OuterMargin = 15;
        private const double TickFontSize = 11;

        private List<DataSeries> dataCollection = new List<DataSeries>();
        private Brush gridlineColor = Brushes.LightGray;
        private StrokePattern gridlinePattern = StrokePattern.Dash;
        private bool isLegend;
        private LegendPosition legendPosition = LegendPosition.TopRight;

        // The axes' ranges and the plot area of the current drawing.
        private double xMin, xMax, yMin, yMax;
        private Rect plotArea;

        public List<DataSeries> DataCollection
        {
            get { return dataCollection; }
            set { dataCollection = value; InvalidateVisual(); }
        }

        /// <summary>
        /// The gridlines' colour; null draws none.
        /// </summary>
        public Brush GridlineColor
        {
            get { return gridlineColor; }
            set { gridlineColor = value; InvalidateVisual(); }
        }

        public StrokePattern GridlinePattern
        {
            get { return gridlinePattern; }
            set { gridlinePattern = value; InvalidateVisual(); }
        }

        public bool IsLegend
        {
            get { return isLegend; }
            set { isLegend = value; InvalidateVisual(); }
        }

        public LegendPosition LegendPosition
        {
            get { return legendPosition; }
            set { legendPosition = value; InvalidateVisual(); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            // Math.Max keeps the size from going negative when the control is smaller than its
            // margins, since Rect rejects a negative width or height.
            plotArea = new Rect(LeftMargin, OuterMargin, Math.Max(0, ActualWidth - LeftMargin - OuterMargin),
                Math.Max(0, ActualHeight - OuterMargin - BottomMargin));
            // Union of Rect.Empty with a point gives a zero-size rect at that point, so bounds
            // ends up exactly spanning the data; its Top is the smallest y.
            Rect bounds = Rect.Empty;
            foreach (DataSeries ds in dataCollection)
            {
                foreach (Point p in ds.PointSeries) bounds.Union(p);
            }
            // With no points at all, both axes fall back to 0..1, which widenToSteps turns into
            // steps of 0.2.
            if (bounds.IsEmpty) bounds = new Rect(0, 0, 1, 1);
            xMin = bounds.Left;
            xMax = bounds.Right;
            yMin = bounds.Top;
            yMax = bounds.Bottom;
            // The ranges are widened here before any drawing, since toScreen maps against them.
            double xStep = widenToSteps(ref xMin, ref xMax);
            double yStep = widenToSteps(ref yMin, ref yMax);

            Pen gridPen = patternPen(gridlineColor, 1, gridlinePattern);
            // The half-step allowance keeps the last tick at xMax, even when summed steps land a
            // hair past it.
            for (double x = xMin; x <= xMax + xStep / 2; x += xStep)
            {
                double sx = toScreen(new Point(x, yMin)).X;
                dc.DrawLine(gridPen, new Point(sx, plotArea.Top), new Point(sx, plotArea.Bottom));
                DrawingHelper.DrawCentered(dc, tickText(x, xStep), new Point(sx, plotArea.Bottom + BottomMargin / 2));
            }
            for (double y = yMin; y <= yMax + yStep / 2; y += yStep)
            {
                double sy = toScreen(new Point(xMin, y)).Y;
                dc.DrawLine(gridPen, new Point(plotArea.Left, sy), new Point(plotArea.Right, sy));
                FormattedText text = tickText(y, yStep);
                // Y labels are right-aligned 4 px left of the plot area and vertically centred on
                // their gridline.
                dc.DrawText(text, new Point(plotArea.Left - text.Width - 4, sy - text.Height / 2));
            }
            dc.DrawRectangle(null, new Pen(Brushes.Black, 1), plotArea);

            foreach (DataSeries ds in dataCollection)
            {
                ChartStyle style = ds.ChartStyle;
                // A line needs at least two points, and lineGeometry reads points[0]. Series with
                // fewer points get symbols only.
                if (style.DrawType != DrawType.None && ds.PointSeries.Count > 1)
                {
                    dc.DrawGeometry(style.Fill, patternPen(style.Stroke, style.StrokeThickness, style.StrokePattern),
                        lineGeometry(ds.PointSeries, style.DrawType == DrawType.Curve));
                }
                // Symbols go after the line so they sit on top of it.
                foreach (Point p in ds.PointSeries) drawSymbol(dc, style, toScreen(p));
            }
            // The legend is drawn last so it covers any series beneath it.
            if (isLegend && dataCollection.Count > 0) drawLegend(dc);
        }

        /// <summary>
        /// Widens [min, max] to whole steps of a round size (1, 2 or 5 times a power of ten), about
        /// five to thirteen steps in all, and returns that step.
        /// </summary>
        private static double widenToSteps(ref double min, ref double max)
        {
            // Equal ends, as with a single point, are pushed apart by 1 each. This keeps the span
            // non-zero for Log10 and for the division in toScreen.
            if (max <= min)
            {
                min -= 1;
                max += 1;
            }
            double rough = (max - min) / 5;
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            // Take data from 3 to 47: rough = 8.8, power = 1 and 8.8 >= 5, so step = 5, and the
            // range widens to 0..50.
            double step = rough / power >= 5 ? 5 * power : rough / power >= 2 ? 2 * power : power;
            // The 1e-9 nudge stops float error from moving an end already on a step. For example,
            // 0.6 / 0.2 gives 2.9999999999999996, which would otherwise floor to 2.
            min = Math.Floor(min / step + 1e-9) * step;
            max = Math.Ceiling(max / step - 1e-9) * step;
            return step;
        }

        /// <summary>
        /// The tick value rounded to its step, so sums of steps print without float noise.
        /// </summary>
        private FormattedText tickText(double value, double step)
        {
            // For example, 0.2 summed three times gives 0.6000000000000001; here it rounds back to
            // 0.6. G6 caps the label at six significant digits.
            value = Math.Round(value / step) * step;
            return DrawingHelper.MakeText(value.ToString("G6"), Brushes.Black, TickFontSize, this);
        }

        private Point toScreen(Point p)
        {
            // The mapping is linear on each axis, and y is flipped because screen y grows
            // downward. With plotArea.Left = 50, Width = 200 and x over 0..50, x = 25 maps to 150.
            return new Point(plotArea.Left + (p.X - xMin) / (xMax - xMin) * plotArea.Width,
                plotArea.Bottom - (p.Y - yMin) / (yMax - yMin) * plotArea.Height);
        }

        private Geometry lineGeometry(List<Point> points, bool curve)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // The figure is filled but not closed, so a series Fill covers the shape as if it
                // were closed back to the first point.
                context.BeginFigure(toScreen(points[0]), true, false);
                for (int i = 1; i < points.Count; i++)
                {
                    Point p2 = toScreen(points[i]);
                    if (!curve)
                    {
                        context.LineTo(p2, true, true);
                        continue;
                    }
                    // Catmull-Rom: the curve's direction at each point is that of the line joining
                    // its two neighbours.
                    Point p0 = toScreen(points[Math.Max(i - 2, 0)]);
                    Point p1 = toScreen(points[i - 1]);
                    // At the ends the missing neighbour is clamped to the point itself, so the
                    // direction comes from the one side available.
                    Point p3 = toScreen(points[Math.Min(i + 1, points.Count - 1)]);
                    // Placing control points a sixth of the neighbours' difference away turns the
                    // Catmull-Rom segment into this cubic Bezier.
                    context.BezierTo(p1 + (p2 - p0) / 6, p2 - (p3 - p1) / 6, p2, true, true);
                }
            }
            return geometry;
        }

        private static Pen patternPen(Brush brush, double thickness, StrokePattern pattern)
        {
            Pen pen = DrawingHelper.MakePen(brush, thickness);
            // A null brush gives a null pen, and WPF then strokes nothing.
            if (pen == null) return null;
            // Dash lengths are in multiples of the pen's thickness, so { 4, 2 } means a dash four
            // thicknesses long and a gap of two.
            if (pattern == StrokePattern.Dash) pen.DashStyle = new DashStyle(new double[] { 4, 2 }, 0);
            if (pattern == StrokePattern.Dot) pen.DashStyle = new DashStyle(new double[] { 1, 2 }, 0);
            return pen;
        }

        private static void drawSymbol(DrawingContext dc, ChartStyle style, Point center)
        {
            // SymbolSize is the full width. The triangle's apex sits half a size above the centre
            // and its base half a size below.
            double half = style.SymbolSize / 2;
            // Symbol outlines are always 1 px thick, whatever the series' StrokeThickness.
            Pen pen = DrawingHelper.MakePen(style.Stroke, 1);
            if (style.SymbolType == SymbolType.Ellipse) dc.DrawEllipse(style.SymbolFill, pen, center, half, half);
            if (style.SymbolType == SymbolType.Triangle)
            {
                dc.DrawGeometry(style.SymbolFill, pen, DrawingHelper.Polygon(new Point(center.X, center.Y - half),
                    new Point(center.X + half, center.Y + half), new Point(center.X - half, center.Y + half)));
            }
        }

        /// <summary>
        /// A box in the legend's corner of the plot area with a row for each series: a sample of its
        /// line and symbol, then its name.
        /// </summary>
        private void drawLegend(DrawingContext dc)
        {
            // The width holds three gaps (before the sample, before the name and after it) plus
            // the sample and the widest name.
            const double gap = 6, sampleLength = 30, rowHeight = 20;
            List<FormattedText> names = new List<FormattedText>();
            double nameWidth = 0;
            foreach (DataSeries ds in dataCollection)
            {
                FormattedText name = DrawingHelper.MakeText(ds.Name ?? string.Empty, Brushes.Black, 12, this);
                names.Add(name);
                nameWidth = Math.Max(nameWidth, name.Width);
            }
            Size size = new Size(3 * gap + sampleLength + nameWidth, 2 * gap + rowHeight * names.Count);
            // Each LegendPosition sets one horizontal and one vertical side, and the box is inset
            // by a gap from that corner.
            bool left = legendPosition == LegendPosition.TopLeft || legendPosition == LegendPosition.BottomLeft;
            bool top = legendPosition == LegendPosition.TopLeft || legendPosition == LegendPosition.TopRight;
            Point corner = new Point(left ? plotArea.Left + gap : plotArea.Right - gap - size.Width,
                top ? plotArea.Top + gap : plotArea.Bottom - gap - size.Height);
            dc.DrawRectangle(Brushes.White, new Pen(Brushes.Black, 1), new Rect(corner, size));

            for (int i = 0; i < names.Count; i++)
            {
                // names was built in the same order as dataCollection, so index i picks the
                // matching series.
                ChartStyle style = dataCollection[i].ChartStyle;
                // This puts y at the vertical middle of row i.
                double y = corner.Y + gap + rowHeight * (i + 0.5);
                Point start = new Point(corner.X + gap, y);
                Point end = new Point(start.X + sampleLength, y);
                if (style.DrawType != DrawType.None)
                {
                    dc.DrawLine(patternPen(style.Stroke, style.StrokeThickness, style.StrokePattern), start, end);
                }
                // The symbol is drawn at the sample line's midpoint.
                drawSymbol(dc, style, new Point(start.X + sampleLength / 2, y));
                dc.DrawText(names[i], new Point(end.X + gap, y - names[i].Height / 2));
            }
        }
    }
}
