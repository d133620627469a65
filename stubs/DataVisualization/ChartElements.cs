// Stand-in for the chart elements of System.Windows.Forms.DataVisualization.Charting (ChartArea, Axis,
// AxisScaleView, Cursor, Legend, BorderSkin, Series, DataPoint, HitTestResult and their collections),
// with only the members NORRARIO's chart forms use. Mono's System.Windows.Forms.DataVisualization is an
// empty shell. Axes autoscale to their series, map values to pixels and back, zoom and scroll.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Base of the elements: a change to a property the chart draws redraws the chart holding the element.
    /// </summary>
    [Serializable]
    public abstract class ChartElement
    {
        [NonSerialized] internal Chart chart;

        internal virtual Chart Owner => chart;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        internal void Changed()
        {
            if (Owner != null)
                Owner.Invalidate();
        }
    }

    [Serializable]
    public abstract class ChartNamedElement : ChartElement
    {
        public string Name { get; set; } = "";
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal Chart chart;

        public T this[string name] => this.First(e => e.Name == name);

        /// <summary>
        /// Adding an element whose name is already in the collection is accepted in this stub,
        /// unlike the library, which throws an ArgumentException for a duplicate name.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Invalidate();
        }
    }

    [Serializable]
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, false, false);
            AxisY = new Axis(this, true, false);
            AxisY2 = new Axis(this, true, true);
            CursorX = new Cursor(AxisX);
            CursorY = new Cursor(AxisY);
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; }
        public Cursor CursorY { get; }
        public bool IsSameFontSizeForAllAxes { get; set; }

        // Placed by Chart.Arrange for the chart's current size.
        internal RectangleF PlotRect;

        internal IEnumerable<Series> Plotted => chart.Series.Where(s => s.ChartArea == Name);
    }

    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    public class Axis : ChartElement
    {
        internal readonly ChartArea area;
        internal readonly bool vertical, secondary;
        double minimum = double.NaN, maximum = double.NaN;
        bool isReversed;
        AxisEnabled enabled;

        internal Axis(ChartArea area, bool vertical, bool secondary)
        {
            this.area = area;
            this.vertical = vertical;
            this.secondary = secondary;
            ScaleView = new AxisScaleView(this);
        }

        internal override Chart Owner => area.chart;

        public AxisEnabled Enabled { get => enabled; set => Set(ref enabled, value); }
        public bool IsReversed { get => isReversed; set => Set(ref isReversed, value); }
        public bool IsMarginVisible { get; set; } = true;
        // NaN (the default) scales the axis to its series.
        public double Minimum { get => double.IsNaN(minimum) ? AutoRange()[0] : minimum; set => Set(ref minimum, value); }
        public double Maximum { get => double.IsNaN(maximum) ? AutoRange()[1] : maximum; set => Set(ref maximum, value); }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; }

        // X values of the area's series, or the first Y values of the series bound to this Y axis.
        IEnumerable<double> Values => area.Plotted.Where(s => !vertical || (s.YAxisType == AxisType.Secondary) == secondary)
            .SelectMany(s => s.Points).Select(p => vertical ? p.YValues[0] : p.XValue);

        internal bool Shown => enabled == AxisEnabled.True || (enabled == AxisEnabled.Auto && Values.Any());

        // The data range widened to whole intervals; a Y axis always takes in zero.
        double[] AutoRange()
        {
            double low = Values.DefaultIfEmpty(0).Min(), high = Values.DefaultIfEmpty(1).Max();
            if (vertical)
            {
                low = Math.Min(low, 0);
                high = Math.Max(high, 0);
            }
            if (high <= low)
                high = low + 1;
            double step = Interval(low, high);
            return new[] { Math.Floor(low / step + 1e-9) * step, Math.Ceiling(high / step - 1e-9) * step };
        }

        // 1, 2 or 5 times a power of ten, giving about five intervals over the range.
        static double Interval(double low, double high)
        {
            double raw = (high - low) / 5, power = Math.Pow(10, Math.Floor(Math.Log10(raw))), r = raw / power;
            return (r > 5 ? 10 : r > 2 ? 5 : r > 1 ? 2 : 1) * power;
        }

        internal double ViewMin => ScaleView.IsZoomed ? ScaleView.Position : Minimum;
        internal double ViewMax => ScaleView.IsZoomed ? ScaleView.Position + ScaleView.Size : Maximum;

        internal IEnumerable<double> Ticks()
        {
            double low = ViewMin, high = ViewMax, step = Interval(low, high);
            for (double i = Math.Ceiling(low / step - 1e-9); i * step <= high + step * 1e-9; i++)
                yield return i * step;
        }

        // Fraction of the plot rectangle from its left (X) or top (Y) edge.
        double Fraction(double value)
        {
            double f = (value - ViewMin) / (ViewMax - ViewMin);
            return vertical != isReversed ? 1 - f : f;
        }

        internal float ValueToPixel(double value)
        {
            RectangleF r = area.PlotRect;
            return (float)(vertical ? r.Top + Fraction(value) * r.Height : r.Left + Fraction(value) * r.Width);
        }

        public double PixelPositionToValue(double position)
        {
            Owner.Arrange();
            RectangleF r = area.PlotRect;
            double f = vertical ? (position - r.Top) / r.Height : (position - r.Left) / r.Width;
            if (vertical != isReversed)
                f = 1 - f;
            return ViewMin + f * (ViewMax - ViewMin);
        }
    }

    [Serializable]
    public class LabelStyle
    {
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
    }

    [Serializable]
    public class Grid
    {
        public int LineWidth { get; set; } = 1;
    }

    [Serializable]
    public class AxisScrollBar
    {
        public bool IsPositionedInside { get; set; } = true;
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color LineColor { get; set; }
    }

    [Serializable]
    public class AxisScaleView : ChartElement
    {
        readonly Axis axis;
        readonly Stack<double[]> views = new Stack<double[]>();
        double position = double.NaN, size = double.NaN;

        internal AxisScaleView(Axis axis) { this.axis = axis; }

        internal override Chart Owner => axis.Owner;

        public bool Zoomable { get; set; } = true;
        public double SmallScrollSize { get; set; } = double.NaN;
        public double SmallScrollMinSize { get; set; } = 1;
        public bool IsZoomed => !double.IsNaN(size);
        public double Position => IsZoomed ? position : axis.Minimum;
        public double Size => size;

        public void Zoom(double viewStart, double viewEnd)
        {
            views.Push(new[] { position, size });
            position = viewStart;
            size = viewEnd - viewStart;
            Changed();
        }

        // Undoes that many zoom steps; 0 undoes them all.
        public void ZoomReset(int numberOfViews)
        {
            for (int i = 0; views.Count > 0 && (numberOfViews == 0 || i < numberOfViews); i++)
            {
                double[] view = views.Pop();
                position = view[0];
                size = view[1];
            }
            Changed();
        }

        // Moves a zoomed view, kept inside the axis range.
        public void Scroll(double newPosition)
        {
            if (!IsZoomed || double.IsNaN(newPosition))
                return;
            position = Math.Max(axis.Minimum, Math.Min(newPosition, axis.Maximum - size));
            Changed();
        }
    }

    /// <summary>
    /// The cursor line of an axis. The chart moves it and selects a range with the left mouse button
    /// while it is user enabled; a selection zooms a zoomable axis when the button is released.
    /// </summary>
    [Serializable]
    public class Cursor
    {
        internal readonly Axis axis;
        internal double Position = double.NaN, SelectionEnd = double.NaN;

        internal Cursor(Axis axis) { this.axis = axis; }

        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public bool AutoScroll { get; set; } = true;
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public double SelectionStart { get; set; } = double.NaN;
    }

    [Serializable]
    public class Legend : ChartNamedElement
    {
        Color backColor, borderColor, foreColor = Color.Black, titleForeColor = Color.Black, titleSeparatorColor = Color.Black;
        ChartDashStyle borderDashStyle = ChartDashStyle.Solid;
        int borderWidth = 1, shadowOffset;
        Font font = new Font("Microsoft Sans Serif", 8F);
        string title = "", dockedToChartArea = "";
        LegendSeparatorStyle titleSeparator;
        bool enabled = true, isDockedInsideChartArea = true;
        Docking docking = Docking.Right;
        StringAlignment alignment;
        LegendStyle legendStyle = LegendStyle.Table;
        LegendTableStyle tableStyle;
        LegendItemOrder legendItemOrder;

        public Legend() { }

        public Legend(string name) { Name = name; }

        public Color BackColor { get => backColor; set => Set(ref backColor, value); }
        public Color BorderColor { get => borderColor; set => Set(ref borderColor, value); }
        public ChartDashStyle BorderDashStyle { get => borderDashStyle; set => Set(ref borderDashStyle, value); }
        public int BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }
        public int ShadowOffset { get => shadowOffset; set => Set(ref shadowOffset, value); }
        public Font Font { get => font; set => Set(ref font, value); }
        public Color ForeColor { get => foreColor; set => Set(ref foreColor, value); }
        public string Title { get => title; set => Set(ref title, value); }
        public Color TitleForeColor { get => titleForeColor; set => Set(ref titleForeColor, value); }
        public LegendSeparatorStyle TitleSeparator { get => titleSeparator; set => Set(ref titleSeparator, value); }
        public Color TitleSeparatorColor { get => titleSeparatorColor; set => Set(ref titleSeparatorColor, value); }
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public Docking Docking { get => docking; set => Set(ref docking, value); }
        public StringAlignment Alignment { get => alignment; set => Set(ref alignment, value); }
        public LegendStyle LegendStyle { get => legendStyle; set => Set(ref legendStyle, value); }
        public LegendTableStyle TableStyle { get => tableStyle; set => Set(ref tableStyle, value); }
        public LegendItemOrder LegendItemOrder { get => legendItemOrder; set => Set(ref legendItemOrder, value); }
        public bool IsDockedInsideChartArea { get => isDockedInsideChartArea; set => Set(ref isDockedInsideChartArea, value); }
        // A legend docked to no chart area takes room from the chart's edge.
        public string DockedToChartArea { get => dockedToChartArea; set => Set(ref dockedToChartArea, value); }
        // The older name for DockedToChartArea: naming an area docks the legend inside it.
        public string InsideChartArea
        {
            get => dockedToChartArea;
            set { IsDockedInsideChartArea = true; DockedToChartArea = value; }
        }
        // Kept, not drawn.
        public GradientStyle BackGradientStyle { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public Color BackSecondaryColor { get; set; }

        // Placed by Chart.Arrange for the chart's current size.
        internal RectangleF Bounds;
    }

    /// <summary>
    /// The frame around the chart. Kept, not drawn.
    /// </summary>
    [Serializable]
    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
    }

    [Serializable]
    public class Series : ChartNamedElement
    {
        string legend = "";

        public DataPointCollection Points { get; } = new DataPointCollection();
        public string ChartArea { get; set; } = "";
        public string Legend { get => legend; set => Set(ref legend, value); }
        /// <summary>
        /// Setting the chart type here does not redraw the chart, unlike the library, where
        /// changing a series property invalidates the chart that holds it.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public AxisType XAxisType { get; set; }
        public AxisType YAxisType { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        // Kept, not shown.
        public string ToolTip { get; set; } = "";
        public string CustomProperties { get; set; } = "";
    }

    [Serializable]
    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public bool IsValueShownAsLabel { get; set; }
    }

    [Serializable]
    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Adding a point through this stub's collection does not redraw the chart, unlike the
        /// library, where adding data points invalidates the chart so the new values show.
        /// </summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
            return Count - 1;
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public object Object { get; internal set; }
        public Series Series { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
    }
}
