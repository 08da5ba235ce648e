/*
 * Test window for a knob control: a text box and button set its value, another button calls Reset,
 * and colour buttons restyle its brushes. Each colour handler calls chooseColorBrush and assigns
 * the result only when it is non-null, so cancelling the dialog leaves the brush unchanged. One
 * colour dialog is created on first use and shared by all handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;


namespace Tech4WPF_TestApp
{
    /// <summary>
    /// Interaction logic for KnobControlTest.xaml
    /// </summary>
    public partial class KnobControlTest : Window
    {
        /// <summary>
        /// Null until the first colour button is clicked; ColorPicker creates it then.
        /// </summary>
        private ColorDialog colorPicker = null;

        private ColorDialog ColorPicker
        {
            get 
            {
                // Reusing one dialog keeps the last chosen colour as its starting selection.
                if (colorPicker == null)
                {
                    colorPicker = new ColorDialog();  
                } 
                return colorPicker;
            }
        }

        public KnobControlTest()
        {
            InitializeComponent();
        }

        private void btnSetValue_Click(object sender, RoutedEventArgs e)
        {
            double value;
            // The parse result is ignored: text that does not parse, such as an empty box, leaves
            // value at 0, which is then assigned. Parsing follows the current culture, so "2.5"
            // reads as 2.5 only where the decimal separator is a dot.
            double.TryParse(tbxValue.Text, out value);
            knobControl.Value = value;
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            knobControl.Reset();
        }

        private void btnKnobFill_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.KnobFill = br;
        }

        private void btnKnobStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.KnobStroke = br;
        }
        
        private void btnScaleStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.ScaleStroke = br;
        }

        private void btnValueForeground_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.ValueForeground = br;
        }

        private void btnMinorStampStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.MinorStampStroke = br;
        }

        private void btnMajorStampStroke_Click(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) knobControl.MajorStampStroke = br;
        }

        /// <summary>
        /// Builds a WPF brush from the chosen colour, alpha included; yields null when the dialog
        /// is not confirmed with OK, and callers then keep the current brush.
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
