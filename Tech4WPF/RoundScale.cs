using System;
using System.Windows;
using System.Windows.Media;

namespace Tech4WPF
{
    /// <summary>
    /// The round scale of the gauge and the knob: 0 to 100 over 270 degrees, 0 at the lower left and
    /// 100 at the lower right, a major stamp labelled with its value every 10 and a minor stamp every
    /// 2. Angles are in degrees, clockwise from straight up.
    /// </summary>
    internal static class RoundScale
    {
        private const double Minimum = 0;
        private const double Maximum = 100;
        private const double StartAngle = -135;
        private const double Sweep = 270;
        private const double MinorStep = 2;
        private const int MinorStampsPerMajor = 5;

        /// <summary>
        /// Clamps a value to the scale and, with snap, rounds it to the nearest minor stamp.
        /// </summary>
        public static double Coerce(double value, bool snap)
        {
            value = Math.Max(Minimum, Math.Min(Maximum, value));
            return snap ? Math.Round(value / MinorStep, MidpointRounding.AwayFromZero) * MinorStep : value;
        }

        public static double AngleOf(double value)
        {
            return StartAngle + (value - Minimum) / (Maximum - Minimum) * Sweep;
        }

        /// <summary>
        /// The value at the angle of a point around the centre. In the gap below the scale it lies
        /// past the nearer end, so Coerce takes it to that end.
        /// </summary>
        public static double ValueAt(Point point, Point center)
        {
            double angle = Math.Atan2(point.X - center.X, center.Y - point.Y) * 180 / Math.PI;
            return Minimum + (angle - StartAngle) / Sweep * (Maximum - Minimum);
        }

        public static Point PointAt(Point center, double radius, double angle)
        {
            double radians = angle * Math.PI / 180;
            return new Point(center.X + radius * Math.Sin(radians), center.Y - radius * Math.Cos(radians));
        }

        /// <summary>
        /// Draws the arc, the stamps and the value labels within a circle of the given radius.
        /// Upright labels stand level; the others are turned to follow the scale.
        /// </summary>
        public static void Draw(DrawingContext dc, Visual visual, Point center, double radius, Brush scaleStroke,
            Brush majorStampStroke, Brush minorStampStroke, Brush valueForeground, bool valuesUpright)
        {
            double arcRadius = radius * 0.95;
            StreamGeometry arc = new StreamGeometry();
            using (StreamGeometryContext context = arc.Open())
            {
                context.BeginFigure(PointAt(center, arcRadius, StartAngle), false, false);
                context.ArcTo(PointAt(center, arcRadius, StartAngle + Sweep), new Size(arcRadius, arcRadius), 0,
                    Sweep > 180, SweepDirection.Clockwise, true, false);
            }
            dc.DrawGeometry(null, DrawingHelper.MakePen(scaleStroke, 2), arc);

            Pen majorPen = DrawingHelper.MakePen(majorStampStroke, 2);
            Pen minorPen = DrawingHelper.MakePen(minorStampStroke, 1);
            int stamps = (int)Math.Round((Maximum - Minimum) / MinorStep);
            for (int i = 0; i <= stamps; i++)
            {
                double value = Minimum + i * MinorStep;
                double angle = AngleOf(value);
                bool major = i % MinorStampsPerMajor == 0;
                double length = major ? radius * 0.12 : radius * 0.06;
                dc.DrawLine(major ? majorPen : minorPen, PointAt(center, arcRadius, angle),
                    PointAt(center, arcRadius - length, angle));
                if (!major) continue;

                Point labelCenter = PointAt(center, radius * 0.68, angle);
                if (!valuesUpright) dc.PushTransform(new RotateTransform(angle, labelCenter.X, labelCenter.Y));
                DrawingHelper.DrawCentered(dc, DrawingHelper.MakeText(value.ToString(), valueForeground, radius * 0.1, visual), labelCenter);
                if (!valuesUpright) dc.Pop();
            }
        }
    }
}
