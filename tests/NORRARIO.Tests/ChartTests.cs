/*
 * Tests drive a shown Plotter through its menu items, its chart's mouse handlers and a
 * ChartSettings form, then check the chart's series, axes, legends and the files the menus write.
 * The constructor gives each test a fresh temporary directory and a visible plotter, and Dispose
 * closes every open form and deletes that directory. Mouse and double-click events are raised by
 * calling Control's protected On… methods through reflection, and pixel positions come from the
 * chart's own axis mapping, so no test depends on a fixed window size. File dialogs are answered
 * by a timer armed before the menu click that opens them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using Cursor = System.Windows.Forms.Cursor;
using NORRARIO;
using Xunit;
using static FormsTestHelpers;

public class ChartTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test writes into its own directory and
    /// no two tests share files.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "ChartTests_" + Guid.NewGuid().ToString("N"));
    readonly Plotter plotter = new Plotter();

    public ChartTests()
    {
        Directory.CreateDirectory(dir);
        EnsureDesktop();
        // Puts the real cursor at one fixed screen point before the form appears, so every test
        // starts from the same cursor position.
        Cursor.Position = new Point(5, 5);
        plotter.Show();
    }

    public void Dispose()
    {
        // The forms are copied to an array first, because disposing a form removes it from
        // Application.OpenForms and changing that collection while it is being enumerated would
        // throw.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            form.Dispose();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// The method is found by name among Control's non-public instance methods, for example
    /// "OnMouseDown". Invoke dispatches virtually, so an override on the chart's own type runs as
    /// if the event had really arrived.
    /// </summary>
    static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    static void Mouse(Control control, string method, MouseButtons button, Point at)
    {
        // Sends one click with a wheel delta of 0 at a point in the control's own coordinates.
        Raise(control, method, new MouseEventArgs(button, 1, at.X, at.Y, 0));
    }

    // Answers the next file dialog with the given path, as a user typing it and pressing Save/Open.
    static void Answer(string path)
    {
        // The menu click opens a modal dialog and does not return until it closes, so the answer
        // has to be set up beforehand. A WinForms timer ticks on the UI thread through the message
        // loop that the dialog keeps running. Every 100 ms it looks for an open form with an
        // editable ComboBox, which is taken as the sign of the file dialog. It disposes itself
        // before answering, so it acts only once.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The exact type is compared, so controls whose types derive from ComboBox do not
                // match.
                if (Find(form, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) == null) continue;
                timer.Dispose();
                ChooseFile(form, path);
                return;
            }
        };
        timer.Start();
    }

    void Menu(string field, string answer = null)
    {
        // Answer must be armed before PerformClick, since PerformClick blocks while the dialog is
        // open.
        if (answer != null) Answer(answer);
        Field<ToolStripMenuItem>(plotter, field).PerformClick();
    }

    Chart Chart => plotter.CHART;

    // Pixel of a value, from two pixels mapped to values by the chart.
    static int PixelOf(Axis axis, double value)
    {
        // The axis is taken as linear. Two samples give its scale: if pixel 0 maps to -1 and pixel
        // 1000 to 3, then the value 1 lies at 1000 * (1 - -1) / (3 - -1) = 500.
        double v0 = axis.PixelPositionToValue(0), v1 = axis.PixelPositionToValue(1000);
        return (int)Math.Round(1000 * (value - v0) / (v1 - v0));
    }

    Point PixelOf(DataPoint point, Axis y)
    {
        // X always comes from the primary X axis. The caller passes the Y axis, because series 2
        // is read on AxisY2.
        return new Point(PixelOf(Chart.ChartAreas[0].AxisX, point.XValue), PixelOf(y, point.YValues[0]));
    }

    [Fact]
    public void PlotterShowsItsDataAndPlotsAFile()
    {
        // Before any file is loaded, the plotter shows three series of 33, 33 and 15 points.
        Assert.Equal(new[] { 33, 33, 15 }, Chart.Series.Select(s => s.Points.Count));
        string file = Path.Combine(dir, "data.txt");
        // A tab-separated file with a header row and a blank line. The checks below show that the
        // blank line is skipped, that the first column gives x and that each further column
        // becomes one series.
        File.WriteAllLines(file, new[] { "x\ta\tb", "0\t1.5\t-2", "1\t2.5\t4", "", "2\t3\t8" });

        Menu("MenuPlotfromFile", file);

        Assert.Equal(2, Chart.Series.Count);
        Assert.Equal(new[] { 0.0, 1, 2 }, Chart.Series[0].Points.Select(p => p.XValue));
        Assert.Equal(new[] { 1.5, 2.5, 3 }, Chart.Series[0].Points.Select(p => p.YValues[0]));
        Assert.Equal(new[] { -2.0, 4, 8 }, Chart.Series[1].Points.Select(p => p.YValues[0]));
        Assert.Equal(SeriesChartType.Line, Chart.Series[1].ChartType);
    }

    [Fact]
    public void SaveAsImageWritesTheChartAtSixTimesItsSize()
    {
        string file = Path.Combine(dir, "chart.png");
        Menu("menuSaveAsImage", file);

        using (Bitmap image = new Bitmap(file))
        {
            Assert.Equal(ImageFormat.Png, image.RawFormat);
            Assert.Equal(new Size(6 * Chart.Width, 6 * Chart.Height), image.Size);
        }
    }

    [Fact]
    public void ExportToExcelWritesSeries1AsPlainNumbersInAnyCulture()
    {
        string file = Path.Combine(dir, "export.XML");
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // de-DE writes a comma as the decimal mark, so this shows the export does not use the
        // current culture. The finally block restores the culture for the rest of the thread.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try { Menu("toolStripMenuExortXLS", file); }
        finally { Thread.CurrentThread.CurrentCulture = culture; }

        // The SpreadsheetML namespace. Row 0 holds the headers and every later row holds one
        // point's x and y.
        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        string[][] rows = XDocument.Load(file).Descendants(ss + "Row")
            .Select(r => r.Descendants(ss + "Data").Select(d => d.Value).ToArray()).ToArray();
        Assert.Equal(new[] { "X", "Y" }, rows[0]);
        Assert.Equal(Chart.Series["Series1"].Points.Select(p => new[] { p.XValue, p.YValues[0] }),
            rows.Skip(1).Select(r => r.Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()));
    }

    [Fact]
    public void AHitPointChangesThroughDataDialog()
    {
        // Before editing, the test confirms that a hit test at this pixel lands on the DataPoint
        // of series 0 with x = 2.
        DataPoint top = Chart.Series[0].Points.First(p => p.XValue == 2);
        Point at = PixelOf(top, Chart.ChartAreas[0].AxisY);
        HitTestResult hit = Chart.HitTest(at.X, at.Y);
        Assert.Equal(ChartElementType.DataPoint, hit.ChartElementType);
        Assert.Same(Chart.Series[0], hit.Series);

        Field<ToolStripMenuItem>(plotter, "MenueallowChangeData").Checked = true;
        // Mouse down picks the point under the cursor, and the double-click that follows opens the
        // DataDialog.
        Mouse(Chart, "OnMouseDown", MouseButtons.Left, at);
        Raise(Chart, "OnDoubleClick", EventArgs.Empty);
        DataDialog dialog = Application.OpenForms.OfType<DataDialog>().Single();
        DataGridView grid = (DataGridView)dialog.Controls[0];
        // Rows are found by series name and x. Column 2 holds y, and its 0.28 is the plotter's own
        // starting value.
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Series1" && (double)r.Cells[1].Value == 2);
        Assert.Equal(0.28, row.Cells[2].Value);

        // Writing the cell is enough to change the point on the chart; no further step is needed.
        row.Cells[2].Value = 0.25;

        Assert.Equal(0.25, top.YValues[0]);
    }

    [Fact]
    public void AfterTheMouseLeftABorderAPointIsDraggedAndReleased()
    {
        // The real cursor first sits two pixels inside the form's right edge and then moves to its
        // centre, each time with a matching chart mouse move. The drag below therefore starts
        // after the mouse has left a border.
        Cursor.Position = new Point(plotter.Right - 2, plotter.Top + plotter.Height / 2);
        Mouse(Chart, "OnMouseMove", MouseButtons.None, new Point(Chart.Width - 2, Chart.Height / 2));
        Cursor.Position = new Point(plotter.Left + plotter.Width / 2, plotter.Top + plotter.Height / 2);
        Mouse(Chart, "OnMouseMove", MouseButtons.None, new Point(Chart.Width / 2, Chart.Height / 2));

        DataPoint column = Chart.Series[2].Points.First(p => p.XValue == 1);
        Axis y2 = Chart.ChartAreas[0].AxisY2;
        Field<ToolStripMenuItem>(plotter, "MenueallowChangeData").Checked = true;
        Point at = PixelOf(column, y2);
        // The press lands halfway between the top of the column and its zero line, inside the bar
        // rather than on its top. Grabbing the point turns its value label on.
        Mouse(Chart, "OnMouseDown", MouseButtons.Left, new Point(at.X, (at.Y + PixelOf(y2, 0)) / 2));
        Assert.True(column.IsValueShownAsLabel);
        Mouse(Chart, "OnMouseMove", MouseButtons.Left, new Point(at.X, PixelOf(y2, 0.5)));
        Assert.Equal(0.5, column.YValues[0], 2);
        // After the release, a move that still reports the left button must leave the value at 0.5
        // and turn the label off.
        Mouse(Chart, "OnMouseUp", MouseButtons.Left, new Point(at.X, PixelOf(y2, 0.5)));
        Mouse(Chart, "OnMouseMove", MouseButtons.Left, new Point(at.X, PixelOf(y2, 0.8)));

        Assert.False(column.IsValueShownAsLabel);
        Assert.Equal(0.5, column.YValues[0], 2);
    }

    [Fact]
    public void ZoomSelectsARangeOfXAndResetZoomUndoesIt()
    {
        Axis x = Chart.ChartAreas[0].AxisX;
        int y = Chart.Height / 2;
        // The zoom menu item puts the chart in a mode where dragging from x = 1 to x = 2 sets a
        // view at position 1 with size 1.
        Menu("toolStripMenuZoomIn");
        Mouse(Chart, "OnMouseDown", MouseButtons.Left, new Point(PixelOf(x, 1), y));
        Mouse(Chart, "OnMouseMove", MouseButtons.Left, new Point(PixelOf(x, 2), y));
        Mouse(Chart, "OnMouseUp", MouseButtons.Left, new Point(PixelOf(x, 2), y));

        Assert.True(x.ScaleView.IsZoomed);
        Assert.Equal(1, x.ScaleView.Position, 1);
        Assert.Equal(1, x.ScaleView.Size, 1);

        // After a right click, moving the mouse with no button down does not pan the view.
        Mouse(Chart, "OnMouseDown", MouseButtons.Right, new Point(PixelOf(x, 1.5), y));
        Mouse(Chart, "OnMouseUp", MouseButtons.Right, new Point(PixelOf(x, 1.5), y));
        Mouse(Chart, "OnMouseMove", MouseButtons.None, new Point(PixelOf(x, 1.8), y));
        Assert.Equal(1, x.ScaleView.Position, 1);

        Menu("resetZoomToolStripMenuItem");
        Assert.False(x.ScaleView.IsZoomed);
    }

    [Fact]
    public void ChartSettingsChangesTheLiveLegend()
    {
        using (ChartSettings settings = new ChartSettings())
        {
            // ChartForm ties the settings form to this plotter, so every control change is applied
            // to the live legend at once.
            settings.ChartForm = plotter;
            settings.Show();
            Legend legend = Chart.Legends[0];
            Assert.Equal(Docking.Right, legend.Docking);

            Field<ComboBox>(settings, "LengedDocking").SelectedItem = "Bottom";
            Assert.Equal(Docking.Bottom, legend.Docking);
            // Choosing Bottom also switches the legend to table style.
            Assert.Equal(LegendStyle.Table, legend.LegendStyle);

            Assert.Equal(Color.Green, legend.BackSecondaryColor);
            Field<CheckBox>(settings, "LegendStrikeoutCheck").Checked = true;
            Assert.True(legend.Font.Strikeout);
            Field<CheckBox>(settings, "Lenged_cb_Reversed").Checked = true;
            Assert.Equal(LegendItemOrder.ReversedSeriesOrder, legend.LegendItemOrder);
        }
    }

    [Fact]
    public void TwoLegendsUseThisChartsAreaLegendAndSecondSeries()
    {
        using (ChartSettings settings = new ChartSettings())
        {
            settings.ChartForm = plotter;
            settings.Show();
            CheckBox two = Field<CheckBox>(settings, "check2LeginSepLegends");

            // Checking the box puts series 1 into a legend named "Second" and docks both legends
            // to ChartArea1. Clearing it returns the series to Legend1 and leaves a single legend
            // with no docking area.
            two.Checked = true;
            Assert.Equal("Second", Chart.Series[1].Legend);
            Assert.Equal(new[] { "ChartArea1", "ChartArea1" }, Chart.Legends.Select(l => l.DockedToChartArea));

            two.Checked = false;
            Assert.Equal("Legend1", Chart.Series[1].Legend);
            Assert.Equal(new[] { "" }, Chart.Legends.Select(l => l.DockedToChartArea));
        }
    }
}
