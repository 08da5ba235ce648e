/*
 * Launcher window that opens the knob, chart and gauge test windows, a new non-modal instance per
 * click, keeps every one in a list and closes them all when the menu itself closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Tech4WPF_TestApp
{
    /// <summary>
    /// Interaction logic for StartMenu.xaml
    /// </summary>
    public partial class StartMenu : Window
    {
        /// <summary>
        /// Every opened window is added and none is ever removed, so closed windows stay listed.
        /// </summary>
        private List<Window> childWindows = new List<Window>();

        public StartMenu()
        {
            InitializeComponent();
        }

        private void OnBtnKnobControlClick(object sender, RoutedEventArgs e)
        {
            Window knobControlTest = new KnobControlTest();
            childWindows.Add(knobControlTest);
            knobControlTest.Show();
           
        }

        private void OnBtnChartControlClick(object sender, RoutedEventArgs e)
        {
            Window chartControlTest = new ChartControlTest();
            childWindows.Add(chartControlTest);
            chartControlTest.Show();
        }

        private void OnBtnGaugeControlClick(object sender, RoutedEventArgs e)
        {
            Window gaugeControlTest = new GaugeControlTest();
            childWindows.Add(gaugeControlTest);
            gaugeControlTest.Show();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Children are closed before the base OnClosing runs, so the test windows do not
            // outlive the menu.
            closeChildWindows();
            base.OnClosing(e);
        }

        private void closeChildWindows()
        {
            foreach(Window win in childWindows)
            {
                win.Close();
            }
        }
    }
}
