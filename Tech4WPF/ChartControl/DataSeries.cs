using System.Collections.Generic;
using System.Windows;

namespace Tech4WPF.ChartControl
{
    /// <summary>
    /// One named series of points and the style it is drawn in.
    /// </summary>
    public class DataSeries
    {
        public string Name { get; set; }
        public ChartStyle ChartStyle { get; } = new ChartStyle();
        public List<Point> PointSeries { get; } = new List<Point>();
    }
}
