using System.Windows.Media;

namespace Tech4WPF.ChartControl
{
    /// <summary>
    /// How one series is drawn. Stroke draws the series' line and its symbols' outlines, SymbolFill
    /// fills the symbols, and Fill fills the shape that the line encloses (null: no fill).
    /// </summary>
    public class ChartStyle
    {
        public DrawType DrawType { get; set; } = DrawType.Line;
        public SymbolType SymbolType { get; set; } = SymbolType.None;
        public double SymbolSize { get; set; } = 8;
        public Brush SymbolFill { get; set; } = Brushes.White;
        public Brush Stroke { get; set; } = Brushes.Black;
        public Brush Fill { get; set; }
        public StrokePattern StrokePattern { get; set; } = StrokePattern.Solid;
        public double StrokeThickness { get; set; } = 1;
    }
}
