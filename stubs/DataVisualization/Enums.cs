// Stand-in for the enums of System.Windows.Forms.DataVisualization.Charting that NORRARIO's chart
// forms use (Mono's System.Windows.Forms.DataVisualization is an empty shell). Members keep the
// framework's order, since ChartSettings picks its defaults by position in Enum.GetNames.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only three chart types are defined here. The framework puts Point, FastPoint and Bubble
    /// ahead of Line, so Line is 3 there but 0 in this stub.
    /// </summary>
    public enum AxisEnabled { Auto, True, False }

    public enum AxisType { Primary, Secondary }

    public enum BorderSkinStyle
    {
        None, Emboss, Raised, Sunken, FrameThin1, FrameThin2, FrameThin3, FrameThin4, FrameThin5, FrameThin6,
        FrameTitle1, FrameTitle2, FrameTitle3, FrameTitle4, FrameTitle5, FrameTitle6, FrameTitle7, FrameTitle8
    }

    /// <summary>
    /// Only three palettes are defined here. The framework has more palettes between None and
    /// BrightPastel, so BrightPastel's position differs from the framework's.
    /// </summary>
    public enum ChartColorPalette { None, Pastel, BrightPastel }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum ChartElementType { Nothing, DataPoint }

    public enum ChartHatchStyle
    {
        None, BackwardDiagonal, Cross, DarkDownwardDiagonal, DarkHorizontal, DarkUpwardDiagonal, DarkVertical,
        DashedDownwardDiagonal, DashedHorizontal, DashedUpwardDiagonal, DashedVertical, DiagonalBrick, DiagonalCross,
        Divot, DottedDiamond, DottedGrid, ForwardDiagonal, Horizontal, HorizontalBrick, LargeCheckerBoard,
        LargeConfetti, LargeGrid, LightDownwardDiagonal, LightHorizontal, LightUpwardDiagonal, LightVertical,
        NarrowHorizontal, NarrowVertical, OutlinedDiamond, Percent05, Percent10, Percent20, Percent25, Percent30,
        Percent40, Percent50, Percent60, Percent70, Percent75, Percent80, Percent90, Plaid, Shingle,
        SmallCheckerBoard, SmallConfetti, SmallGrid, SolidDiamond, Sphere, Trellis, UpwardDiagonal, Vertical, Wave,
        Weave, WideDownwardDiagonal, WideUpwardDiagonal, ZigZag
    }

    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf }

    public enum ChartValueType { Auto, Double }

    public enum Docking { Top, Right, Bottom, Left }

    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }

    public enum LegendItemOrder { Auto, ReversedSeriesOrder, SameAsSeriesOrder }

    public enum LegendSeparatorStyle { None, Line, ThickLine, DoubleLine, DashLine, DotLine, GradientLine, ThickGradientLine }

    public enum LegendStyle { Column, Row, Table }

    public enum LegendTableStyle { Auto, Wide, Tall }

    [Flags]
    public enum SerializationContents { Default = 1 }

    public enum SeriesChartType { Line, Spline, Column }
}
