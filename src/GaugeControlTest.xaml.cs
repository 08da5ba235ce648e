/*
 * Drives two gauge controls from the mouse position over a rectangle and lets a WinForms colour
 * dialog restyle the Y gauge. Moving over the rectangle turns the pointer position into
 * percentages for both gauges, and leaving it calls Reset on each. Every colour button goes
 * through chooseColorBrush and assigns the brush only when one comes back, so a cancelled dialog
 * changes nothing. All handlers share one lazily created dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Tech4WPF.GaugeControl;
using System.Windows.Forms;

namespace Tech4WPF_TestApp
{
    /// <summary>
    /// Interaction logic for GaugeControlTest.xaml
    /// </summary>
    public partial class GaugeControlTest : Window
    {
        /// <summary>
        /// Backing field for ColorPicker; it stays null until a colour button is first clicked.
        /// </summary>
        ColorDialog colorPicker = null;
        private System.Windows.Forms.ColorDialog ColorPicker
        {
            get 
            {
                // Created once and then reused, so the dialog reopens with the last colour chosen.
                if (colorPicker == null)
                {
                    colorPicker = new ColorDialog();  
                } 
                return colorPicker;
            }
        }

        public GaugeControlTest()
        {
            InitializeComponent();
        }

        private void rectangle_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Point pt = e.GetPosition(rectangle);
            // Flips the axis so the bottom edge is 0 and the top edge is the full height: with a
            // height of 200, a pointer at y=50 becomes 150.
            pt.Y = Math.Abs(pt.Y - rectangle.ActualHeight);
            // Scales each coordinate to 0–100 of the rectangle's size; x=30 on a width of 120
            // gives 25, and the y of 150 above gives 75.
            gaugeControlX.Value = pt.X / rectangle.ActualWidth * 100;
            gaugeControlY.Value = pt.Y / rectangle.ActualHeight * 100;
        }

        private void rectangle_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving the rectangle ends the tracking and calls Reset on both gauges.
            gaugeControlX.Reset();
            gaugeControlY.Reset();
        }

        private void btnPointerFill_Click(object sender, RoutedEventArgs e)
        {
            // Only the Y gauge is restyled; the X gauge keeps its brushes.
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.PointerFill = br;
        }

        private void btnPointerStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.PointerStroke = br;
        }

        private void btnScaleStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.ScaleStroke = br;
        }

        private void btnScaleValueForeground_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.ScaleValueForeground = br;
        }

        private void btnValueDisplayForeground_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.ValueDisplayForeground = br;
        }

        private void btnMinorStampStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.MinorStampStroke = br;
        }

        private void btnMajorStampStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) gaugeControlY.MajorStampStroke = br;
        }

        /// <summary>
        /// Converts the WinForms colour to a WPF brush channel by channel, keeping alpha. Returns
        /// null when the dialog is not confirmed; callers then keep the current brush.
        /// </summary>
        private Brush chooseColorBrush()
        {
            if (ColorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Color col = ColorPicker.Color;
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(col.A, col.R, col.G, col.B));
            }
            else return null;
        }
    }
}
