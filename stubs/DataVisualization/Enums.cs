// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. The enumerations (and values) the program's charts name.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, StepLine, Polar, BoxPlot }

    public enum ChartValueType { Auto, DateTime }

    public enum ChartDashStyle { NotSet, Dash, Dot, Solid }

    public enum MarkerStyle { None, Circle }

    public enum GradientStyle { None, TopBottom, VerticalCenter }

    [Flags]
    public enum AntiAliasingStyles { None = 0, All = 3 }

    [Flags]
    public enum LabelAutoFitStyles { None = 0 }

    public enum TickMarkStyle { OutsideArea, InsideArea }

    [Flags]
    public enum ScrollBarButtonStyles { None = 0, All = 7 }

    public enum DateTimeIntervalType { Auto, Seconds }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum Docking { Bottom }

    public enum ChartColorPalette { None, BrightPastel }

    [Flags]
    public enum AreaAlignmentOrientations { None = 0, Horizontal = 2 }

    [Flags]
    public enum AreaAlignmentStyles { None = 0, Position = 1, PlotPosition = 2 }

    public enum LabelMarkStyle { None }

    public enum ChartImageFormat { Png }
}
