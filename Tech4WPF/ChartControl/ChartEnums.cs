namespace Tech4WPF.ChartControl
{
    /// <summary>
    /// How a series' points are joined: not at all, by straight segments, or by a smooth curve.
    /// </summary>
    public enum DrawType
    {
        None,
        Line,
        Curve
    }

    public enum SymbolType
    {
        None,
        Ellipse,
        Triangle
    }

    public enum StrokePattern
    {
        Solid,
        Dash,
        Dot
    }

    /// <summary>
    /// The corner of the plot area that the legend stands in.
    /// </summary>
    public enum LegendPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
