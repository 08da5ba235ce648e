using System;
using System.Windows;
using System.Windows.Media;

namespace Tech4WPF.GaugeControl
{
    /// <summary>
    /// A round gauge: a pointer turned to Value on a scale from 0 to 100, with the value as text
    /// below the centre. Every property redraws the gauge when set; a null brush leaves its part
    /// undrawn.
    /// </summary>
    public class GaugeControl : FrameworkElement
    {
        private double scaleValue;
        private Brush pointerFill = Brushes.Red;
        private Brush pointerStroke = Brushes.DarkRed;
        private Brush scaleStroke = Brushes.Black;
        private Brush scaleValueForeground = Brushes.Black;
        private Brush valueDisplayForeground = Brushes.Black;
        private Brush majorStampStroke = Brushes.Black;
        private Brush minorStampStroke = Brushes.Gray;

        /// <summary>
        /// Kept within 0..100 and, while Snap is on, rounded to the nearest minor stamp.
        /// </summary>
        public double Value
        {
            get { return scaleValue; }
            set { scaleValue = RoundScale.Coerce(value, Snap); InvalidateVisual(); }
        }

        /// <summary>
        /// Rounds every value set from now on to the nearest minor stamp.
        /// </summary>
        public bool Snap { get; set; }

        public Brush PointerFill
        {
            get { return pointerFill; }
            set { pointerFill = value; InvalidateVisual(); }
        }

        public Brush PointerStroke
        {
            get { return pointerStroke; }
            set { pointerStroke = value; InvalidateVisual(); }
        }

        public Brush ScaleStroke
        {
            get { return scaleStroke; }
            set { scaleStroke = value; InvalidateVisual(); }
        }

        public Brush ScaleValueForeground
        {
            get { return scaleValueForeground; }
            set { scaleValueForeground = value; InvalidateVisual(); }
        }

        public Brush ValueDisplayForeground
        {
            get { return valueDisplayForeground; }
            set { valueDisplayForeground = value; InvalidateVisual(); }
        }

        public Brush MajorStampStroke
        {
            get { return majorStampStroke; }
            set { majorStampStroke = value; InvalidateVisual(); }
        }

        public Brush MinorStampStroke
        {
            get { return minorStampStroke; }
            set { minorStampStroke = value; InvalidateVisual(); }
        }

        public void Reset()
        {
            Value = 0;
        }

        protected override void OnRender(DrawingContext dc)
        {
            double radius = Math.Min(ActualWidth, ActualHeight) / 2;
            if (radius <= 0) return;
            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            RoundScale.Draw(dc, this, center, radius, scaleStroke, majorStampStroke, minorStampStroke, scaleValueForeground, true);

            DrawingHelper.DrawCentered(dc, DrawingHelper.MakeText(scaleValue.ToString("0.#"), valueDisplayForeground, radius * 0.15, this),
                new Point(center.X, center.Y + radius * 0.5));

            // A narrow kite from just behind the centre to the inner ends of the major stamps.
            double angle = RoundScale.AngleOf(scaleValue);
            dc.DrawGeometry(pointerFill, DrawingHelper.MakePen(pointerStroke, 1), DrawingHelper.Polygon(
                RoundScale.PointAt(center, radius * 0.8, angle),
                RoundScale.PointAt(center, radius * 0.05, angle + 90),
                RoundScale.PointAt(center, radius * 0.15, angle + 180),
                RoundScale.PointAt(center, radius * 0.05, angle - 90)));
        }
    }
}
