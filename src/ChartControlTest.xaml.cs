/*
 * Builds two sample series (sine and cosine), adds them to the chart control and binds the
 * window's text boxes and combo boxes to chart and series properties, so editing a control
 * restyles the chart. The constructor fills every combo box with enum values before any binding is
 * set, so each bound SelectedItem can find a matching item. The color buttons share one Windows
 * Forms color dialog and turn its pick into a WPF brush. The stroke and fill handlers reach the
 * series by index: sine at 0 and cosine at 1, the order AddData adds them in.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using Tech4WPF.ChartControl;

namespace Tech4WPF_TestApp
{
    /// <summary>
    /// Interaction logic for ChartControlTest.xaml
    /// </summary>
    public partial class ChartControlTest : Window
    {
        /// <summary>
        /// Stays null until the first color button is clicked; the same dialog instance is then
        /// reused by every color button.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorPicker = null; // note, dialog colors are in drawing, not media, namespaces. 
        private System.Windows.Forms.ColorDialog ColorPicker
        {
            get
            {
                if (colorPicker == null) colorPicker = new System.Windows.Forms.ColorDialog();
                return colorPicker;
            }
        }

        /// <summary>
        /// Item lists are filled first, then AddData binds the per-series controls, then the
        /// chart-level bindings are set.
        /// </summary>
        public ChartControlTest()
        {
            InitializeComponent();
            cbxLegendPositionSetItems();
            cbxsStrokePatternSetItems();
            cbxsDrawTypeSetItems();
            cbxsSymbolTypeSetItems();
            AddData();
            setChartBindings();
        }

        /// <summary>
        /// Boxed enum values are added as items, so a bound SelectedItem holding the same DrawType
        /// value compares equal and is selected.
        /// </summary>
        private void cbxsDrawTypeSetItems()
        {
            foreach (DrawType dt in Enum.GetValues(typeof(DrawType)))
            {
                cbxSineDrawType.Items.Add(dt);
                cbxCosineDrawType.Items.Add(dt);
            }
        }
        private void cbxsSymbolTypeSetItems()
        {
            foreach (SymbolType st in Enum.GetValues(typeof(SymbolType)))
            {
                
                cbxSineSymbolType.Items.Add(st);
                cbxCosineSymbolType.Items.Add(st);
            }
        }
        private void cbxsStrokePatternSetItems()
        {
            foreach (StrokePattern sp in Enum.GetValues(typeof(StrokePattern)))
            {
                cbxSineStrokePattern.Items.Add(sp);
                cbxCosineStrokePattern.Items.Add(sp);
                cbxGridlinePattern.Items.Add(sp);
            }
        }
        private void cbxLegendPositionSetItems()
        {
            foreach (LegendPosition lp in Enum.GetValues(typeof(LegendPosition))) cbxLegendPosition.Items.Add(lp);
        }

        private void AddData()
        {
            DataSeries d = new DataSeries();
            d.Name = "Sine";
            d.ChartStyle.SymbolType = SymbolType.Ellipse;
            d.ChartStyle.DrawType = DrawType.Curve;
            // The predefined brushes are frozen, so a clone gives the series its own brush.
            d.ChartStyle.SymbolFill = Brushes.LightBlue.Clone();
            // Only even i is kept, giving 35 points: i = 0, 2, …, 68 maps to x = 0, 0.4, …, 13.6.
            for (int i = 0; i < 70; i++)
            {
                if (i % 2 != 1)
                {
                    double x = i / 5d;
                    double y = Math.Sin(x);
                    d.PointSeries.Add(new System.Windows.Point(x, y));
                }
            }
            // The sine series goes in first and sits at index 0, which the sine button handlers
            // rely on.
            chartControl.DataCollection.Add(d);
            setSineBindings(d);

            d = new DataSeries();
            d.ChartStyle.Stroke = Brushes.Red;
            d.Name = "Cosine";
            d.ChartStyle.SymbolType = SymbolType.Triangle;
            d.ChartStyle.DrawType = DrawType.Line;
            // Every i is used here, giving 70 cosine points from x = 0 to 13.8 in steps of 0.2.
            for (int i = 0; i < 70; i++)
            {
                double x = i / 5d;
                double y = Math.Cos(x);
                d.PointSeries.Add(new System.Windows.Point(x, y));
            }
            chartControl.DataCollection.Add(d);
            setCosineBindings(d);
            // The legend is switched on only after both series are in the collection.
            chartControl.IsLegend = true;
        }

        /// <summary>
        /// ComboBox.SelectedItem binds two-way by default, so picking an item writes
        /// GridlinePattern or LegendPosition straight back to the chart.
        /// </summary>
        private void setChartBindings()
        {
            Binding bindT = new Binding();
            bindT.Source = chartControl;
            bindT.Path = new PropertyPath("GridlinePattern");
            cbxGridlinePattern.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = chartControl;
            bindT.Path = new PropertyPath("LegendPosition");
            cbxLegendPosition.SetBinding(ComboBox.SelectedItemProperty, bindT);
        }

        /// <summary>
        /// All six bindings use ds as their source. Dotted paths such as ChartStyle.DrawType go
        /// through the series' ChartStyle object to reach its property.
        /// </summary>
        private void setSineBindings(DataSeries ds)
        {
            Binding bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("Name");
            tbxSineName.SetBinding(TextBox.TextProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.DrawType");
            cbxSineDrawType.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.SymbolType");
            cbxSineSymbolType.SetBinding(ComboBox.SelectedItemProperty, bindT);
 
            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.StrokePattern");
            cbxSineStrokePattern.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.StrokeThickness");
            // The text box binds two-way and writes back when it loses focus. Text that cannot be
            // converted to the property's type is not written to the series.
            tbxSineThickness.SetBinding(TextBox.TextProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.SymbolSize");
            tbxSineSymbolSize.SetBinding(TextBox.TextProperty, bindT);
        }
        /// <summary>
        /// Mirrors setSineBindings, but binds the cosine controls to the series passed in.
        /// </summary>
        private void setCosineBindings(DataSeries ds)
        {
            Binding bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("Name");
            tbxCosineName.SetBinding(TextBox.TextProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.DrawType");
            cbxCosineDrawType.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.SymbolType");
            cbxCosineSymbolType.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.StrokePattern");
            cbxCosineStrokePattern.SetBinding(ComboBox.SelectedItemProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.StrokeThickness");
            tbxCosineThickness.SetBinding(TextBox.TextProperty, bindT);

            bindT = new Binding();
            bindT.Source = ds;
            bindT.Path = new PropertyPath("ChartStyle.SymbolSize");
            tbxCosineSymbolSize.SetBinding(TextBox.TextProperty, bindT);
        }
        
        // ********************* Event Handlers ******************************
        private void btnGridLineColorOnClick(object sender, RoutedEventArgs e)
        {
            // A null brush means the dialog was cancelled, so the current gridline color is kept.
            Brush br = chooseColorBrush();
            if (br != null) chartControl.GridlineColor = br;
        }

        private void btnSineStrokeOnClick(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            // Index 0 is the sine series added first in AddData.
            if (br != null) chartControl.DataCollection[0].ChartStyle.Stroke = br;
        }

        private void btnCosineStrokeOnClick(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            // Index 1 is the cosine series added second in AddData.
            if (br != null) chartControl.DataCollection[1].ChartStyle.Stroke = br;
        }

        private void btnSineFillOnClick(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) chartControl.DataCollection[0].ChartStyle.Fill = br;
        }

        private void btnCosineFillOnClick(object sender, RoutedEventArgs e)
        {
            Brush br = chooseColorBrush();
            if (br != null) chartControl.DataCollection[1].ChartStyle.Fill = br;
        }

        /// <summary>
        /// Returns null for any dialog result other than OK. Callers treat null as "leave
        /// unchanged."
        /// </summary>
        private Brush chooseColorBrush()
        {
            if (ColorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Color pick = ColorPicker.Color;
                // Copies alpha, red, green and blue bytes one to one. This is needed because the
                // dialog returns a System.Drawing color, not a WPF media color.
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(pick.A, pick.R, pick.G, pick.B));
            }
            else return null;
        }

        private void btnRefreshChartOnClick(object sender, RoutedEventArgs e)
        {
            // Assigns a new list holding the same series objects in the same order. The property
            // gets a different instance, and indices 0 and 1 still reach sine and cosine.
            chartControl.DataCollection = new System.Collections.Generic.List<DataSeries>(chartControl.DataCollection);
        }
    }
}
