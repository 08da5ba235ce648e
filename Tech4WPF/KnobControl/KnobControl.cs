using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Tech4WPF.KnobControl
{
    /// <summary>
    /// A round knob with a mark pointing at Value, inside a scale from 0 to 100. Pressing the left
    /// mouse button on it and dragging turns it to the pointer's angle. Every property redraws the
    /// knob when set; a null brush leaves its part undrawn.
    /// </summary>
    public class KnobControl : FrameworkElement
    {
        private double scaleValue;
        private bool valuesHorizontally = true;
        private Brush knobFill = Brushes.LightGray;
        private Brush knobStroke = Brushes.Black;
        private Brush scaleStroke = Brushes.Black;
        private Brush valueForeground = Brushes.Black;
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
        /// Rounds every value set or dragged to from now on to the nearest minor stamp.
        /// </summary>
        public bool Snap { get; set; }

        /// <summary>
        /// On, the scale's value labels stand upright; off, each is turned to follow the scale.
        /// </summary>
        public bool ValuesHorizontally
        {
            get { return valuesHorizontally; }
            set { valuesHorizontally = value; InvalidateVisual(); }
        }

        public Brush KnobFill
        {
            get { return knobFill; }
            set { knobFill = value; InvalidateVisual(); }
        }

        public Brush KnobStroke
        {
            get { return knobStroke; }
            set { knobStroke = value; InvalidateVisual(); }
        }

        public Brush ScaleStroke
        {
            get { return scaleStroke; }
            set { scaleStroke = value; InvalidateVisual(); }
        }

        public Brush ValueForeground
        {
            get { return valueForeground; }
            set { valueForeground = value; InvalidateVisual(); }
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

        private Point Center
        {
            get { return new Point(ActualWidth / 2, ActualHeight / 2); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            double radius = Math.Min(ActualWidth, ActualHeight) / 2;
            if (radius <= 0) return;
            Point center = Center;
            // Transparent, so the whole round area takes the mouse even where nothing shows.
            dc.DrawEllipse(Brushes.Transparent, null, center, radius, radius);
            RoundScale.Draw(dc, this, center, radius, scaleStroke, majorStampStroke, minorStampStroke, valueForeground, valuesHorizontally);

            double angle = RoundScale.AngleOf(scaleValue);
            dc.DrawEllipse(knobFill, DrawingHelper.MakePen(knobStroke, 2), center, radius * 0.5, radius * 0.5);
            dc.DrawLine(DrawingHelper.MakePen(knobStroke, 3), RoundScale.PointAt(center, radius * 0.25, angle),
                RoundScale.PointAt(center, radius * 0.45, angle));
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            CaptureMouse();
            Value = RoundScale.ValueAt(e.GetPosition(this), Center);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsMouseCaptured) Value = RoundScale.ValueAt(e.GetPosition(this), Center);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            ReleaseMouseCapture();
        }
    }
}
