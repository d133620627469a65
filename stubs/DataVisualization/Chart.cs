// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart and the helpers it hands out
// (ChartSerializer, DataManipulator, PrintingManager), with only the members NORRARIO's chart forms use.
// Mono's System.Windows.Forms.DataVisualization is an empty shell whose Chart throws
// NotImplementedException. This one draws lines (splines as lines), columns, value labels, legends and
// cursor lines, hit-tests points, zooms by cursor selection, and saves, clones, exports and prints what
// it draws.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] BrightPastel = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
        static readonly Color[] Pastel = { Color.SkyBlue, Color.LimeGreen, Color.MediumOrchid, Color.LightCoral, Color.SteelBlue, Color.YellowGreen };
        // No encoder writes EMF here, so it falls back to PNG as GDI+ does for a format without an encoder.
        static readonly ImageFormat[] Formats = { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Tiff, ImageFormat.Gif, ImageFormat.Png };
        ChartColorPalette palette = ChartColorPalette.BrightPastel;
        Color borderlineColor;
        int borderlineWidth = 1;
        ChartDashStyle borderlineDashStyle;
        bool selecting;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            ChartAreas = new ChartNamedElementCollection<ChartArea> { chart = this };
            Legends = new ChartNamedElementCollection<Legend> { chart = this };
            Series = new ChartNamedElementCollection<Series> { chart = this };
            Serializer = new ChartSerializer(this);
            DataManipulator = new DataManipulator(this);
            Printing = new PrintingManager(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartSerializer Serializer { get; }
        public DataManipulator DataManipulator { get; }
        public PrintingManager Printing { get; }
        // Kept, not drawn.
        public BorderSkin BorderSkin { get; set; } = new BorderSkin();
        public ChartColorPalette Palette { get => palette; set { palette = value; Invalidate(); } }
        public Color BorderlineColor { get => borderlineColor; set { borderlineColor = value; Invalidate(); } }
        public int BorderlineWidth { get => borderlineWidth; set { borderlineWidth = value; Invalidate(); } }
        public ChartDashStyle BorderlineDashStyle { get => borderlineDashStyle; set { borderlineDashStyle = value; Invalidate(); } }

        /// <summary>
        /// Does nothing in this stub; the real Chart uses BeginInit and EndInit to hold back
        /// updates during designer initialization.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Only data points are found here, within 5 pixels of a line point or inside a column. The
        /// real Chart.HitTest also reports legend items, axes, gridlines and the plotting area,
        /// which give an empty HitTestResult in this stub.
        /// </summary>
        public HitTestResult HitTest(int x, int y)
        {
            Arrange();
            foreach (ChartArea area in ChartAreas)
                foreach (Series series in area.Plotted.Reverse())
                    foreach (DataPoint point in series.Points)
                        if (area.PlotRect.Contains(x, y) && (series.ChartType == SeriesChartType.Column
                            ? ColumnRect(area, series, point).Contains(x, y)
                            : Math.Abs(Pixel(area, series, point).X - x) <= 5 && Math.Abs(Pixel(area, series, point).Y - y) <= 5))
                            return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = point, Series = series, ChartArea = area };
            return new HitTestResult();
        }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap image = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                    Draw(g, new Rectangle(0, 0, Width, Height));
                image.Save(imageStream, Formats[(int)format]);
            }
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (FileStream file = File.Create(imageFileName))
                SaveImage(file, format);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        IEnumerable<Cursor> AllCursors => ChartAreas.SelectMany(a => new[] { a.CursorX, a.CursorY });

        /// <summary>
        /// The value is only clamped to the visible range here, unlike the real Chart, whose cursor
        /// snaps to its Interval.
        /// </summary>
        double CursorValue(Cursor cursor, Point mouse)
        {
            Axis axis = cursor.axis;
            double value = axis.PixelPositionToValue(axis.vertical ? mouse.Y : mouse.X);
            return Math.Max(axis.ViewMin, Math.Min(axis.ViewMax, value));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Arrange();
            foreach (Cursor cursor in AllCursors)
                if ((cursor.IsUserEnabled || cursor.IsUserSelectionEnabled) && cursor.axis.area.PlotRect.Contains(e.Location))
                {
                    cursor.Position = cursor.SelectionStart = cursor.SelectionEnd = CursorValue(cursor, e.Location);
                    selecting = true;
                }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!selecting || e.Button != MouseButtons.Left)
                return;
            foreach (Cursor cursor in AllCursors)
                if (!double.IsNaN(cursor.SelectionEnd))
                {
                    double value = CursorValue(cursor, e.Location);
                    if (cursor.IsUserSelectionEnabled)
                        cursor.SelectionEnd = value;
                    if (cursor.IsUserEnabled)
                        cursor.Position = value;
                }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!selecting)
                return;
            selecting = false;
            foreach (Cursor cursor in AllCursors)
            {
                if (cursor.IsUserSelectionEnabled && cursor.axis.ScaleView.Zoomable && cursor.SelectionEnd != cursor.SelectionStart)
                    cursor.axis.ScaleView.Zoom(Math.Min(cursor.SelectionStart, cursor.SelectionEnd), Math.Max(cursor.SelectionStart, cursor.SelectionEnd));
                cursor.SelectionEnd = double.NaN;
            }
            Invalidate();
        }

        internal void Arrange()
        {
            using (Bitmap image = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(image))
                Arrange(g, ClientRectangle);
        }

        // Places the legends, then the chart areas' plot rectangles in the room left, each area leaving
        // space for its axis labels.
        void Arrange(Graphics g, Rectangle bounds)
        {
            RectangleF rest = bounds;
            rest.Inflate(-5, -5);
            foreach (Legend legend in Legends)
                if (legend.Enabled && !(legend.IsDockedInsideChartArea && ChartAreas.Any(a => a.Name == legend.DockedToChartArea)))
                    legend.Bounds = Dock(legend, Measure(g, legend), ref rest);
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                ChartArea area = ChartAreas[i];
                float height = rest.Height / ChartAreas.Count, top = rest.Top + i * height;
                float bottom = area.AxisX.Shown ? area.AxisX.LabelStyle.Font.GetHeight(g) + 10 : 5;
                area.PlotRect = RectangleF.FromLTRB(rest.Left + LabelWidth(g, area.AxisY), top + 5,
                    rest.Right - Math.Max(LabelWidth(g, area.AxisY2), 5), top + height - bottom);
                RectangleF inside = area.PlotRect;
                foreach (Legend legend in Legends)
                    if (legend.Enabled && legend.IsDockedInsideChartArea && legend.DockedToChartArea == area.Name)
                        legend.Bounds = Dock(legend, Measure(g, legend), ref inside);
            }
        }

        static float LabelWidth(Graphics g, Axis axis)
        {
            return axis.Shown ? axis.Ticks().Max(v => g.MeasureString(v.ToString("G10"), axis.LabelStyle.Font).Width) + 10 : 0;
        }

        Series[] Items(Legend legend)
        {
            IEnumerable<Series> items = Series.Where(s => s.Legend == legend.Name);
            return (legend.LegendItemOrder == LegendItemOrder.ReversedSeriesOrder ? items.Reverse() : items).ToArray();
        }

        static bool InRow(Legend legend)
        {
            return legend.LegendStyle == LegendStyle.Row || legend.LegendStyle == LegendStyle.Table && (legend.TableStyle == LegendTableStyle.Wide
                || legend.TableStyle == LegendTableStyle.Auto && (legend.Docking == Docking.Top || legend.Docking == Docking.Bottom));
        }

        SizeF Measure(Graphics g, Legend legend)
        {
            float[] widths = Items(legend).Select(s => g.MeasureString(s.Name, legend.Font).Width + 30).ToArray();
            SizeF title = legend.Title == "" ? SizeF.Empty : g.MeasureString(legend.Title, legend.Font);
            float width = InRow(legend) ? widths.Sum() : widths.DefaultIfEmpty(0).Max();
            float rows = InRow(legend) ? Math.Min(widths.Length, 1) : widths.Length;
            return new SizeF(Math.Max(width, title.Width) + 15, rows * (legend.Font.GetHeight(g) + 4) + title.Height + 15);
        }

        // Takes the legend's room from one side of the rectangle, aligned along that side.
        static RectangleF Dock(Legend legend, SizeF size, ref RectangleF rest)
        {
            bool across = legend.Docking == Docking.Top || legend.Docking == Docking.Bottom;
            float free = across ? rest.Width - size.Width : rest.Height - size.Height;
            float offset = legend.Alignment == StringAlignment.Near ? 0 : legend.Alignment == StringAlignment.Center ? free / 2 : free;
            float x = across ? rest.Left + offset : legend.Docking == Docking.Left ? rest.Left : rest.Right - size.Width;
            float y = !across ? rest.Top + offset : legend.Docking == Docking.Top ? rest.Top : rest.Bottom - size.Height;
            if (across)
                rest.Height -= size.Height;
            else
                rest.Width -= size.Width;
            if (legend.Docking == Docking.Top)
                rest.Y += size.Height;
            if (legend.Docking == Docking.Left)
                rest.X += size.Width;
            return new RectangleF(new PointF(x, y), size);
        }

        internal void Draw(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, bounds);
            Arrange(g, bounds);
            foreach (ChartArea area in ChartAreas)
                DrawArea(g, area);
            foreach (Legend legend in Legends)
                if (legend.Enabled)
                    DrawLegend(g, legend);
            if (BorderlineDashStyle != ChartDashStyle.NotSet && BorderlineWidth > 0)
                using (Pen pen = MakePen(BorderlineColor, BorderlineWidth, BorderlineDashStyle))
                    g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }

        static Pen MakePen(Color color, int width, ChartDashStyle dash)
        {
            Pen pen = new Pen(color, width);
            if (dash != ChartDashStyle.NotSet)
                pen.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dash.ToString());
            return pen;
        }

        Color SeriesColor(Series series)
        {
            // Any palette other than Pastel draws with the BrightPastel colours here, while the
            // real Chart has its own colours for each palette.
            Color[] colors = palette == ChartColorPalette.Pastel ? Pastel : BrightPastel;
            return colors[Series.IndexOf(series) % colors.Length];
        }

        static Axis YAxis(ChartArea area, Series series)
        {
            return series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
        }

        static PointF Pixel(ChartArea area, Series series, DataPoint point)
        {
            return new PointF(area.AxisX.ValueToPixel(point.XValue), YAxis(area, series).ValueToPixel(point.YValues[0]));
        }

        // A column is 0.8 of the closest X spacing wide and stands on zero, or on the axis end nearest to it.
        static RectangleF ColumnRect(ChartArea area, Series series, DataPoint point)
        {
            Axis y = YAxis(area, series);
            double spacing = series.Points.Zip(series.Points.Skip(1), (a, b) => Math.Abs(b.XValue - a.XValue)).Where(d => d > 0).DefaultIfEmpty(1).Min();
            float half = 0.4f * Math.Abs(area.AxisX.ValueToPixel(spacing) - area.AxisX.ValueToPixel(0));
            PointF top = Pixel(area, series, point);
            float bottom = y.ValueToPixel(Math.Max(y.ViewMin, Math.Min(0, y.ViewMax)));
            return RectangleF.FromLTRB(top.X - half, Math.Min(top.Y, bottom), top.X + half, Math.Max(top.Y, bottom));
        }

        void DrawArea(Graphics g, ChartArea area)
        {
            RectangleF plot = area.PlotRect;
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            foreach (Axis axis in new[] { area.AxisX, area.AxisY, area.AxisY2 })
                if (axis.Shown)
                    DrawAxis(g, axis, plot);
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
            GraphicsState state = g.Save();
            g.SetClip(plot);
            foreach (Series series in area.Plotted)
                using (Pen pen = new Pen(SeriesColor(series), 2))
                using (Brush brush = new SolidBrush(SeriesColor(series)))
                {
                    PointF[] points = series.Points.Select(p => Pixel(area, series, p)).ToArray();
                    if (series.ChartType == SeriesChartType.Column)
                        foreach (DataPoint point in series.Points)
                            g.FillRectangle(brush, ColumnRect(area, series, point));
                    else if (points.Length > 1)
                        g.DrawLines(pen, points);
                    for (int i = 0; i < points.Length; i++)
                        if (series.Points[i].IsValueShownAsLabel)
                            g.DrawString(series.Points[i].YValues[0].ToString("G6"), Font, Brushes.Black, points[i].X, points[i].Y - 16);
                }
            foreach (Cursor cursor in new[] { area.CursorX, area.CursorY })
                DrawCursor(g, cursor, plot);
            g.Restore(state);
        }

        static void DrawAxis(Graphics g, Axis axis, RectangleF plot)
        {
            using (Pen grid = new Pen(Color.Black, axis.MajorGrid.LineWidth))
                foreach (double value in axis.Ticks())
                {
                    float p = axis.ValueToPixel(value);
                    string label = value.ToString("G10");
                    SizeF size = g.MeasureString(label, axis.LabelStyle.Font);
                    if (!axis.vertical)
                    {
                        if (axis.MajorGrid.LineWidth > 0)
                            g.DrawLine(grid, p, plot.Top, p, plot.Bottom);
                        g.DrawLine(Pens.Black, p, plot.Bottom, p, plot.Bottom + 4);
                        g.DrawString(label, axis.LabelStyle.Font, Brushes.Black, p - size.Width / 2, plot.Bottom + 5);
                        continue;
                    }
                    float edge = axis.secondary ? plot.Right : plot.Left;
                    if (axis.MajorGrid.LineWidth > 0)
                        g.DrawLine(grid, plot.Left, p, plot.Right, p);
                    g.DrawLine(Pens.Black, edge - 4, p, edge + 4, p);
                    g.DrawString(label, axis.LabelStyle.Font, Brushes.Black, axis.secondary ? edge + 5 : edge - 5 - size.Width, p - size.Height / 2);
                }
        }

        static void DrawCursor(Graphics g, Cursor cursor, RectangleF plot)
        {
            Axis axis = cursor.axis;
            Func<double, double, RectangleF> band = (a, b) =>
            {
                float p = axis.ValueToPixel(a), q = axis.ValueToPixel(b);
                return axis.vertical ? RectangleF.FromLTRB(plot.Left, Math.Min(p, q), plot.Right, Math.Max(p, q))
                    : RectangleF.FromLTRB(Math.Min(p, q), plot.Top, Math.Max(p, q), plot.Bottom);
            };
            if (!double.IsNaN(cursor.SelectionEnd) && cursor.SelectionEnd != cursor.SelectionStart)
                using (Brush selection = new SolidBrush(Color.FromArgb(90, Color.Gray)))
                    g.FillRectangle(selection, band(cursor.SelectionStart, cursor.SelectionEnd));
            if (cursor.LineWidth > 0 && !double.IsNaN(cursor.Position))
                using (Pen pen = MakePen(Color.Red, cursor.LineWidth, cursor.LineDashStyle))
                {
                    RectangleF line = band(cursor.Position, cursor.Position);
                    g.DrawLine(pen, line.Left, line.Top, line.Right, line.Bottom);
                }
        }

        void DrawLegend(Graphics g, Legend legend)
        {
            RectangleF box = legend.Bounds;
            box.Inflate(-4, -4);
            if (legend.ShadowOffset > 0)
                using (Brush shadow = new SolidBrush(Color.FromArgb(128, Color.Black)))
                    g.FillRectangle(shadow, box.X + legend.ShadowOffset, box.Y + legend.ShadowOffset, box.Width, box.Height);
            using (Brush back = new SolidBrush(legend.BackColor))
                g.FillRectangle(back, box);
            if (legend.BorderWidth > 0 && legend.BorderDashStyle != ChartDashStyle.NotSet && !legend.BorderColor.IsEmpty)
                using (Pen border = MakePen(legend.BorderColor, legend.BorderWidth, legend.BorderDashStyle))
                    g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
            float x = box.Left + 4, y = box.Top + 4, line = legend.Font.GetHeight(g) + 4;
            if (legend.Title != "")
            {
                using (Brush title = new SolidBrush(legend.TitleForeColor))
                    g.DrawString(legend.Title, legend.Font, title, x, y);
                y += g.MeasureString(legend.Title, legend.Font).Height;
                if (legend.TitleSeparator != LegendSeparatorStyle.None)
                    using (Pen separator = new Pen(legend.TitleSeparatorColor))
                        g.DrawLine(separator, box.Left, y, box.Right, y);
            }
            using (Brush text = new SolidBrush(legend.ForeColor))
                foreach (Series series in Items(legend))
                {
                    using (Brush symbol = new SolidBrush(SeriesColor(series)))
                        g.FillRectangle(symbol, x, y + line / 4, 20, line / 2);
                    g.DrawString(series.Name, legend.Font, text, x + 25, y + 2);
                    if (InRow(legend))
                        x += g.MeasureString(series.Name, legend.Font).Width + 30;
                    else
                        y += line;
                }
        }
    }

    /// <summary>
    /// Saves and loads a chart's areas, legends, series and looks, so another chart can load a deep copy.
    /// </summary>
    public class ChartSerializer
    {
        readonly Chart chart;

        internal ChartSerializer(Chart chart) { this.chart = chart; }

        /// <summary>
        /// Save and Load do not read this property in this stub; the real ChartSerializer limits
        /// what it saves and loads by Content.
        /// </summary>
        public SerializationContents Content { get; set; } = SerializationContents.Default;

        public void Save(Stream stream)
        {
            // This stub uses BinaryFormatter, while the real ChartSerializer writes XML by
            // default, so a stream saved by one cannot be loaded by the other.
            new BinaryFormatter().Serialize(stream, new object[] { chart.ChartAreas.ToArray(), chart.Legends.ToArray(), chart.Series.ToArray(),
                chart.Palette, chart.BorderSkin, chart.BorderlineColor, chart.BorderlineWidth, chart.BorderlineDashStyle });
        }

        public void Load(Stream stream)
        {
            object[] state = (object[])new BinaryFormatter().Deserialize(stream);
            Refill(chart.ChartAreas, (ChartArea[])state[0]);
            Refill(chart.Legends, (Legend[])state[1]);
            Refill(chart.Series, (Series[])state[2]);
            chart.Palette = (ChartColorPalette)state[3];
            chart.BorderSkin = (BorderSkin)state[4];
            chart.BorderlineColor = (Color)state[5];
            chart.BorderlineWidth = (int)state[6];
            chart.BorderlineDashStyle = (ChartDashStyle)state[7];
        }

        static void Refill<T>(ChartNamedElementCollection<T> collection, T[] items) where T : ChartNamedElement
        {
            collection.Clear();
            foreach (T item in items)
                collection.Add(item);
        }
    }

    public class DataManipulator
    {
        readonly Chart chart;

        internal DataManipulator(Chart chart) { this.chart = chart; }

        // A table for each named series (names separated by commas), with the columns X and Y.
        public DataSet ExportSeriesValues(string seriesNames)
        {
            DataSet data = new DataSet();
            foreach (string name in seriesNames.Split(',').Select(n => n.Trim()))
            {
                DataTable table = data.Tables.Add(name);
                table.Columns.Add("X", typeof(double));
                table.Columns.Add("Y", typeof(double));
                foreach (DataPoint point in chart.Series[name].Points)
                    table.Rows.Add(point.XValue, point.YValues[0]);
            }
            return data;
        }
    }

    /// <summary>
    /// Prints what the chart draws, fitted into the page margins.
    /// </summary>
    public class PrintingManager
    {
        readonly Chart chart;
        PrintDocument document;

        internal PrintingManager(Chart chart) { this.chart = chart; }

        PrintDocument Document
        {
            get
            {
                if (document == null)
                {
                    document = new PrintDocument();
                    document.PrintPage += (sender, e) => chart.Draw(e.Graphics, e.MarginBounds);
                }
                return document;
            }
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (PrintDialog dialog = new PrintDialog { Document = Document })
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
            Document.Print();
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = Document })
                dialog.ShowDialog();
        }

        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { Document = Document })
                dialog.ShowDialog();
        }
    }
}
