/*
 * Shows a borderless chart window that plots three sample series on load and lets the user
 * inspect, edit, zoom, pan, copy, save, print and export them through a context menu. Mouse events
 * of both the chart and the form arrive in the CHART_* handlers. These first call the matching
 * Plotter_* handler for border resizing and point hit testing, then drag the chosen point's Y
 * value, set the hover cursor or scroll a zoomed view. A press sets selectedDataPoint,
 * IsSecondReversed and ActivPaning, moves read them, and a release normally clears them, so the
 * handlers rely on running in down, move, up order. The top strip panel2 moves the window, and its
 * two buttons close or minimize it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;

#pragma warning disable CS8600, CS8602, CS8618, CS8625, CS8632

namespace NORRARIO
{
    public partial class Plotter : Form
    {
        /// <summary>
        /// Tool name passed in by ShowChartDialog.
        /// </summary>
        String Toolname;
        /// <summary>
        /// Negated press offset inside the title strip panel2, set in panel2_MouseDown; adding it
        /// to the screen pointer position gives the new window location.
        /// </summary>
        public Point mouseLocation;
        /// <summary>
        /// LetResizBorders is true while the pointer sits in a 5 pixel border zone and is set by
        /// each move. ResizingBorders is true from a left press in that zone until release or until
        /// the pointer leaves the zone. StartMovingWin is set by the first press on panel2.
        /// </summary>
        private bool ResizingBorders, LetResizBorders, StartMovingWin;

        // Used for double click to change value of Data point
        DataPoint selectedDataPoint;
        /// <summary>
        /// True when the selected point belongs to a series on the secondary Y axis and that axis
        /// is reversed; CHART_MouseMove then converts pixels through AxisY2 instead of AxisY.
        /// </summary>
        bool IsSecondReversed;

        // Used for data manipulation and paning
        bool ActivPaning;

        public Plotter()
        {
            // Builds the controls and the three empty series declared in the partial class; their
            // points are added later by PlotData from the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Load chart event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event parameters</param>
        private void ToolBox_Load(object sender, EventArgs e)
        {
            // Fix area margins
            this.CHART.ChartAreas[0].AxisX.IsMarginVisible = false;
            // Draws the X and Y scroll bars outside the plotting area so they don't cover data
            // when a view is zoomed.
            this.CHART.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
            this.CHART.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = false;

            // Change scroll bar style
            this.CHART.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = Double.NaN;
            // A NaN small scroll size lets the chart pick the scroll step, with 2 axis units as
            // the smallest step allowed.
            this.CHART.ChartAreas[0].AxisX.ScaleView.SmallScrollMinSize = 2;
            this.CHART.ChartAreas[0].AxisX.ScrollBar.BackColor = System.Drawing.Color.White;
            this.CHART.ChartAreas[0].AxisX.ScrollBar.ButtonColor = System.Drawing.Color.DarkSlateBlue;
            this.CHART.ChartAreas[0].AxisX.ScrollBar.LineColor = System.Drawing.Color.White;

            this.CHART.Legends[0].Title = "Legend";

            // Enable cursor
            this.CHART.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dash;
            this.CHART.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dash;
            // With IsUserEnabled the user can place the dashed cursor lines by clicking in the
            // chart area; the Cursor lines menu item starts checked to match.
            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.CHART.ChartAreas[0].CursorY.IsUserEnabled = true;


            // Plot chart data
            PlotData();
        }

        #region Private methods
        //Dit noe for plotting    
        private void PlotData()
        {
            CHART.ChartAreas[0].AxisY2.Enabled = AxisEnabled.True; // we need second axis and we have to set this afore labels in next line
            // A reversed secondary axis puts its minimum at the top, so Series3 values grow
            // downward from the top edge while the other two series grow upward on the primary
            // axis.
            CHART.ChartAreas[0].AxisY2.IsReversed = true;


            // Series1 is set up as a spline; X values are stored as doubles so non-integer X such
            // as 0.1 places points by value.
            Series series1 = this.CHART.Series[0];
            series1.XAxisType = AxisType.Primary;
            series1.YAxisType = AxisType.Primary;
            series1.XValueType = ChartValueType.Double;
            // The chart replaces the #VALX and #VALY keywords with the hovered point's X and Y, so
            // a tooltip reads like (0.5, 0.47).
            series1.ToolTip = "(#VALX, #VALY)";

            // The points rise from 0 to a peak of 1 at X = 1 and fall back to 0 at X = 5, with X
            // spaced 0.1 up to 2, then 0.2 up to 4, then 0.5.
            series1.Points.AddXY(0, 0);
            series1.Points.AddXY(0.1, 0.03);
            series1.Points.AddXY(0.2, 0.1);
            series1.Points.AddXY(0.3, 0.19);
            series1.Points.AddXY(0.4, 0.31);
            series1.Points.AddXY(0.5, 0.47);
            series1.Points.AddXY(0.6, 0.66);
            series1.Points.AddXY(0.7, 0.82);
            series1.Points.AddXY(0.8, 0.93);
            series1.Points.AddXY(0.9, 0.99);
            series1.Points.AddXY(1, 1);
            series1.Points.AddXY(1.1, 0.99);
            series1.Points.AddXY(1.2, 0.93);
            series1.Points.AddXY(1.3, 0.86);
            series1.Points.AddXY(1.4, 0.78);
            series1.Points.AddXY(1.5, 0.68);
            series1.Points.AddXY(1.6, 0.56);
            series1.Points.AddXY(1.7, 0.46);
            series1.Points.AddXY(1.8, 0.39);
            series1.Points.AddXY(1.9, 0.33);
            series1.Points.AddXY(2, 0.28);
            series1.Points.AddXY(2.2, 0.207);
            series1.Points.AddXY(2.4, 0.147);
            series1.Points.AddXY(2.6, 0.107);
            series1.Points.AddXY(2.8, 0.077);
            series1.Points.AddXY(3, 0.055);
            series1.Points.AddXY(3.2, 0.04);
            series1.Points.AddXY(3.4, 0.029);
            series1.Points.AddXY(3.6, 0.021);
            series1.Points.AddXY(3.8, 0.015);
            series1.Points.AddXY(4, 0.011);
            series1.Points.AddXY(4.5, 0.005);
            series1.Points.AddXY(5, 0);

            // Series2 is drawn as straight line segments over the same X values as Series1; it
            // peaks at about 0.888 at X = 0.9 and falls to about 6.6E-16 at X = 5.
            Series series2 = this.CHART.Series[1];
            series2.XAxisType = AxisType.Primary;
            series2.YAxisType = AxisType.Primary;
            series2.XValueType = ChartValueType.Double;
            series2.ToolTip = "(#VALX, #VALY)";

            series2.Points.AddXY(0, 0);
            series2.Points.AddXY(0.1, 0.0757693142429112);
            series2.Points.AddXY(0.2, 0.197265515527464);
            series2.Points.AddXY(0.3, 0.338554281209263);
            series2.Points.AddXY(0.4, 0.484659002275904);
            series2.Points.AddXY(0.5, 0.62225404206051);
            series2.Points.AddXY(0.6, 0.739415027711692);
            series2.Points.AddXY(0.7, 0.826461408540103);
            series2.Points.AddXY(0.8, 0.876918178354754);
            series2.Points.AddXY(0.9, 0.888190908002302);
            series2.Points.AddXY(1, 0.86173497037662);
            series2.Points.AddXY(1.1, 0.802646053464965);
            series2.Points.AddXY(1.2, 0.718738494819781);
            series2.Points.AddXY(1.3, 0.619292135585992);
            series2.Points.AddXY(1.4, 0.513712608825554);
            series2.Points.AddXY(1.5, 0.41035067267286);
            series2.Points.AddXY(1.6, 0.315667824238052);
            series2.Points.AddXY(1.7, 0.233839121402647);
            series2.Points.AddXY(1.8, 0.166779983025832);
            series2.Points.AddXY(1.9, 0.11450028198989);
            series2.Points.AddXY(2, 0.0756444078802432);
            series2.Points.AddXY(2.2, 0.029379238347426);
            series2.Points.AddXY(2.4, 0.00974130782103965);
            series2.Points.AddXY(2.6, 0.00274827397071526);
            series2.Points.AddXY(2.8, 0.00065743388215236);
            series2.Points.AddXY(3, 0.000132875056075012);
            series2.Points.AddXY(3.2, 2.26086023425558E-05);
            series2.Points.AddXY(3.4, 3.22690633366394E-06);
            series2.Points.AddXY(3.6, 3.8497986788227E-07);
            series2.Points.AddXY(3.8, 3.82564086006498E-08);
            series2.Points.AddXY(4, 3.15560636461497E-09);
            series2.Points.AddXY(4.5, 2.67001033033608E-12);
            series2.Points.AddXY(5, 6.55918783908412E-16);

            // Series3 sits on the secondary Y axis with no chart type set, so it uses the default
            // column type with the LightToDark drawing style; it repeats only the first 15 values
            // of Series1, for X from 0 to 1.4.
            Series series3 = this.CHART.Series[2];
            series3.XAxisType = AxisType.Primary;
            series3.YAxisType = AxisType.Secondary;

            series3.Points.AddXY(0, 0);
            series3.Points.AddXY(0.1, 0.03);
            series3.Points.AddXY(0.2, 0.1);
            series3.Points.AddXY(0.3, 0.19);
            series3.Points.AddXY(0.4, 0.31);
            series3.Points.AddXY(0.5, 0.47);
            series3.Points.AddXY(0.6, 0.66);
            series3.Points.AddXY(0.7, 0.82);
            series3.Points.AddXY(0.8, 0.93);
            series3.Points.AddXY(0.9, 0.99);
            series3.Points.AddXY(1, 1);
            series3.Points.AddXY(1.1, 0.99);
            series3.Points.AddXY(1.2, 0.93);
            series3.Points.AddXY(1.3, 0.86);
            series3.Points.AddXY(1.4, 0.78);

            // Fix fonts
            this.CHART.ChartAreas[0].AxisY.LabelStyle.Font = new Font("Arial", 10);
            // Keeps all axis labels at one font size, matching the 10 point Arial set on the Y
            // axis labels.
            this.CHART.ChartAreas[0].IsSameFontSizeForAllAxes = true;

            // Remove grids
            this.CHART.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            // A major grid line width of 0 hides the grid lines on both primary axes.
            this.CHART.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;

        }
        #endregion

        private void butCancel_Click(object sender, EventArgs e)
        {
            ReactToUser("Cancel");
        }

        private void ReactToUser(string p)
        {

        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            ReactToUser("Help");
        }

        private void butDefaults_Click(object sender, EventArgs e)
        {
            ReactToUser("Defaults");
        }

        public void loadSp(string ToolBoxname)
        {

        }

        private void butOK_Click(object sender, EventArgs e)
        {
            ReactToUser("Defaults");
        }

        private void AddButons(UserControl userControl)
        {

        }


        /// <summary>
        /// Stores the tool name, then shows the chart modally; tr is not reassigned after
        /// ShowDialog, so the call returns ToolBoxResult.Cancel however the window is closed.
        /// </summary>
        internal ToolBoxResult ShowChartDialog(string toolName, string title)
        {
            this.Toolname = toolName;
            ToolBoxResult tr = ToolBoxResult.Cancel;


            this.ShowDialog();
            return tr;
        }

        /// <summary>
        /// Runs on every press through CHART_MouseDown. It starts a border resize if the pointer is
        /// already in a resize zone and arms panning. It also hit tests the press to pick a data
        /// point for dragging when data change is enabled.
        /// </summary>
        private void Plotter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // LetResizBorders was set by the last move, so a left press only starts resizing
                // when the pointer was already in a border zone before the press.
                if (LetResizBorders == true)
                    ResizingBorders = true;
            }

            // Every press arms panning, and any release in CHART_MouseUp disarms it.
            ActivPaning = true;

            // Check if user clicked on the series point
            HitTestResult result = CHART.HitTest(e.X, e.Y);
            // Cleared on every press, so a press that misses all points ends any earlier
            // selection.
            selectedDataPoint = null;

            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                // The menu item has CheckOnClick set, so this reads its current toggle state; with
                // it unchecked a press on a point picks nothing.
                if (this.MenueallowChangeData.Checked)
                {
                    // The hit object is the DataPoint itself; its series axis and reversal are
                    // recorded next so CHART_MouseMove converts pixels through the matching axis.
                    selectedDataPoint = (DataPoint)result.Object;
                    // Check if axis is reversed
                    if (result.Series.YAxisType == AxisType.Secondary && result.ChartArea.AxisY2.IsReversed == true)
                    {
                        IsSecondReversed = true;
                    }
                    else { IsSecondReversed = false; }

                    // Shows the point's value as a label while it is dragged; CHART_MouseUp hides
                    // it again.
                    selectedDataPoint.IsValueShownAsLabel = true;

                    CHART.Cursor = Cursors.SizeNS;
                }
            }
        }

        /// <summary>
        /// Handles window resizing by hand because the form has no border. Each move compares the
        /// screen pointer position with the form's screen bounds, sets the matching resize cursor
        /// and LetResizBorders, and moves the edge under the pointer when ResizingBorders is set.
        /// The edge tests come first and leave out 5 pixels next to each corner; the corner tests
        /// match only single exact pixel positions.
        /// </summary>
        private void Plotter_MouseMove(object sender, MouseEventArgs e)
        {
            // Right edge zone: for a form at X = 100 with width 800, pointer X from 896 up
            // qualifies, as long as Y is more than 5 pixels from the top and bottom.
            if (Control.MousePosition.X > this.Location.X + this.Width - 5 & Control.MousePosition.Y > this.Location.Y + 5 & Control.MousePosition.Y < this.Location.Y + this.Height - 5)
            {
                this.Cursor = Cursors.SizeWE;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    // The right edge follows the pointer: with Location.X 100 and the pointer at
                    // 950, the width becomes 850.
                    this.Width = Control.MousePosition.X - this.Location.X;
                }
            }
            else if (Control.MousePosition.X < this.Location.X + 5 & Control.MousePosition.Y > this.Location.Y + 5 & Control.MousePosition.Y < this.Location.Y + this.Height - 5)
            {
                this.Cursor = Cursors.SizeWE;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    // The left edge moves while the right edge stays put: with Location.X 100,
                    // width 800 and the pointer at 90, the width becomes 810 and Location.X
                    // becomes 90, so the right edge stays at 900. Width is set before Location
                    // because the new width reads the old Location.X.
                    this.Width = this.Width + this.Location.X - Control.MousePosition.X;
                    this.Location = new Point(Control.MousePosition.X, this.Location.Y);
                }
            }
            else if (Control.MousePosition.Y < this.Location.Y + 5 & Control.MousePosition.X > this.Location.X + 5 & Control.MousePosition.X < this.Location.X + this.Width - 5)
            {
                this.Cursor = Cursors.SizeNS;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    // The top edge works like the left edge on the Y axis: the height grows by the
                    // distance the pointer moved up, and it is computed from the old Location.Y
                    // before the top follows the pointer.
                    this.Height = this.Height + this.Location.Y - Control.MousePosition.Y;
                    this.Location = new Point(this.Location.X, Control.MousePosition.Y);
                }
            }
            else if (Control.MousePosition.Y > this.Location.Y + this.Height - 5 & Control.MousePosition.X > this.Location.X + 5 & Control.MousePosition.X < this.Location.X + this.Width - 5)
            {
                this.Cursor = Cursors.SizeNS;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    // The bottom edge follows the pointer: the height becomes pointer Y minus the
                    // window top.
                    this.Height = Control.MousePosition.Y - this.Location.Y;
                }
            }
            else if (Control.MousePosition.X == this.Location.X + this.Width - 3 & Control.MousePosition.Y == this.Location.Y)
            {
                // Top-right corner: matches only when the pointer is exactly 3 pixels left of the
                // right edge on the window's top row; it resizes the width from the right and the
                // height from the top.
                this.Cursor = Cursors.SizeNESW;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    this.Width = Control.MousePosition.X - this.Location.X;
                    this.Height = this.Location.Y - Control.MousePosition.Y + this.Height;
                    this.Location = new Point(this.Location.X, Control.MousePosition.Y);
                }
            }
            else if (Control.MousePosition.X == this.Location.X & Control.MousePosition.Y == this.Location.Y)
            {
                // Top-left corner at the window's exact origin pixel; each dimension is resized
                // before its Location coordinate moves, as in the single edge branches.
                this.Cursor = Cursors.SizeNWSE;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    this.Width = this.Width + this.Location.X - Control.MousePosition.X;
                    this.Location = new Point(Control.MousePosition.X, this.Location.Y);
                    this.Height = this.Height + this.Location.Y - Control.MousePosition.Y;
                    this.Location = new Point(this.Location.X, Control.MousePosition.Y);
                }
            }
            else if (Control.MousePosition.X == this.Location.X + this.Width - 3 & Control.MousePosition.Y == this.Location.Y + this.Height - 3)
            {
                // Bottom-right corner at the exact pixel 3 in from both the right and bottom
                // edges; width and height are set together from the pointer.
                this.Cursor = Cursors.SizeNWSE;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    this.Size = new Size(Control.MousePosition.X - this.Location.X, Control.MousePosition.Y - this.Location.Y);
                }
            }
            else if (Control.MousePosition.X == this.Location.X & Control.MousePosition.Y == this.Location.Y + this.Height - 5)
            {
                // Bottom-left corner on the left column, 5 pixels above the bottom edge; width and
                // height are computed before Location moves the left side to the pointer.
                this.Cursor = Cursors.SizeNESW;
                LetResizBorders = true;
                if (ResizingBorders == true)
                {
                    this.Width = this.Width + this.Location.X - Control.MousePosition.X;
                    this.Height = Control.MousePosition.Y - this.Location.Y;
                    this.Location = new Point(Control.MousePosition.X, this.Location.Y);
                }
            }
            else
            {
                // Leaving every border zone cancels any resize in progress, so a fast drag that
                // overshoots the border stops resizing, and the chart's own mouse handling resumes.
                this.ResizingBorders = false;
                this.LetResizBorders = false;
                this.Cursor = Cursors.Default;
            }
        }

        private void Plotter_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends an active resize; LetResizBorders stays as the last move left it.
            ResizingBorders = false;
        }

        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging the title strip with the left button held moves the whole window.
            if (e.Button == MouseButtons.Left)
            {
                if (this.StartMovingWin == true)
                {
                    this.Cursor = Cursors.SizeAll;

                    Point newlocation = Control.MousePosition;
                    // Adding the negated press offset keeps the grab point under the pointer:
                    // pressing at (30, 10) inside the strip and moving the pointer to screen (500,
                    // 300) places the window at (470, 290).
                    newlocation.Offset(mouseLocation.X, mouseLocation.Y);
                    this.Location = newlocation;
                }
            }
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // The offset is stored negated so panel2_MouseMove can apply it with Point.Offset.
            this.mouseLocation = new Point(-e.X, -e.Y);
            this.StartMovingWin = true;
        }

        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            // Only restores the form's cursor; StartMovingWin stays set, and moving is instead
            // gated on the left button being held.
            this.Cursor = Cursors.Arrow;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Entry point for presses on the chart and on the form itself; Plotter_MouseDown does the
        /// border and hit test work first.
        /// </summary>
        private void CHART_MouseDown(object sender, MouseEventArgs e)
        {
            this.Plotter_MouseDown(sender, e);
            // Only a left press may drag a point, so any other button drops the point picked just
            // above.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                this.selectedDataPoint = null;
        }

        /// <summary>
        /// Entry point for moves on the chart and the form. Border handling runs first; then the
        /// move either drags the selected point or updates the hover cursor, and finally scrolls a
        /// zoomed view while panning is armed.
        /// </summary>
        private void CHART_MouseMove(object sender, MouseEventArgs e)
        {
            this.Plotter_MouseMove(sender, e);
            // In a border zone with no point selected the move belongs to resizing, so point
            // dragging, hover feedback and panning are skipped.
            if (this.LetResizBorders == true & this.selectedDataPoint == null)
            {
                return;
            }

            if (this.selectedDataPoint != null)
            {
                double yValue;
                int pixelY = e.Y;
                // Make sure point is in the plotting area
                if (pixelY < 0) { pixelY = 0; }
                // Clamps the pixel to the chart's height: with a height of 624, a pointer at -10
                // becomes 0 and one at 700 becomes 623.
                if (pixelY > CHART.Size.Height - 1) { pixelY = CHART.Size.Height - 1; }

                if (IsSecondReversed)
                {

                    // PixelPositionToValue takes the pixel relative to the chart and accounts for
                    // the reversed AxisY2, so moving down on screen gives larger values here.
                    yValue = this.CHART.ChartAreas[0].AxisY2.PixelPositionToValue((double)pixelY);

                    // Clamps the value to the axis range so a drag past the plot edge pins the
                    // point at Minimum or Maximum instead of moving it off the axis.
                    yValue = Math.Min(yValue, this.CHART.ChartAreas[0].AxisY2.Maximum);
                    yValue = Math.Max(yValue, this.CHART.ChartAreas[0].AxisY2.Minimum);

                    // Writing YValues[0] changes the point in place; Invalidate makes the chart
                    // redraw it at its new height.
                    selectedDataPoint.YValues[0] = yValue;

                    this.CHART.Invalidate();

                }
                else
                {
                    // Every other case, including a secondary series whose axis is not reversed,
                    // converts through the primary Y axis.
                    yValue = this.CHART.ChartAreas[0].AxisY.PixelPositionToValue((double)pixelY);
                    yValue = Math.Min(yValue, this.CHART.ChartAreas[0].AxisY.Maximum);
                    yValue = Math.Max(yValue, this.CHART.ChartAreas[0].AxisY.Minimum);
                    selectedDataPoint.YValues[0] = yValue;

                    this.CHART.Invalidate();
                }
            }
            else
            {
                // Without a selected point the move only gives hover feedback: a hand cursor over
                // any data point.
                HitTestResult hitTestResult = CHART.HitTest(e.X, e.Y);

                if (hitTestResult.ChartElementType == ChartElementType.DataPoint)
                {
                    CHART.Cursor = Cursors.Hand;
                }
                else
                {
                    CHART.Cursor = Cursors.Default;
                }
            }
            // Armed by every press and cleared on release, so panning runs only while a button is
            // held; it only moves the view once an axis is zoomed.
            if (this.ActivPaning == true)
            {


                // Kontrollerer zoom event args value
                double X, Y;
                try
                {
                    X = CHART.ChartAreas[0].AxisX.PixelPositionToValue((double)e.Location.X);
                    Y = CHART.ChartAreas[0].AxisY.PixelPositionToValue((double)e.Location.Y);
                }
                catch (Exception)
                {
                    // If the pointer cannot be converted to axis values, both fall back to 0 so
                    // the scroll step below is still defined.
                    X = 0;
                    Y = 0;
                }

                // Check which zoom
                if (CHART.ChartAreas[0].AxisX.ScaleView.IsZoomed || CHART.ChartAreas[0].AxisY.ScaleView.IsZoomed)
                {
                    // The step is the cursor selection start minus the value under the pointer:
                    // with SelectionStart 2.0 and the pointer at 2.5, dirX is -0.5 and the X view
                    // scrolls 0.5 units left, so the data follows the drag.
                    double dirX = -X + CHART.ChartAreas[0].CursorX.SelectionStart;
                    double dirY = -Y + CHART.ChartAreas[0].CursorY.SelectionStart;

                    // We need to keep scroll bar positions still in sync!
                    double newPositionX = CHART.ChartAreas[0].AxisX.ScaleView.Position + dirX;
                    double newPositionY = CHART.ChartAreas[0].AxisY.ScaleView.Position + dirY;

                    // AxisY2 gets the same Y step as AxisY so the secondary series stays aligned
                    // with the primary ones while panning.
                    double newPositionY2 = CHART.ChartAreas[0].AxisY2.ScaleView.Position + dirY;

                    CHART.ChartAreas[0].AxisX.ScaleView.Scroll(newPositionX);
                    CHART.ChartAreas[0].AxisY.ScaleView.Scroll(newPositionY);

                    CHART.ChartAreas[0].AxisY2.ScaleView.Scroll(newPositionY2);

                }
            }
        }

        /// <summary>
        /// Release handler for the chart and the form: it either ends a border resize, or finishes
        /// a point drag and disarms panning.
        /// </summary>
        private void CHART_MouseUp(object sender, MouseEventArgs e)
        {
            // A release inside a border zone only stops resizing, and returns before the point and
            // panning state below is touched.
            if (this.LetResizBorders == true)
            {
                this.Plotter_MouseUp(sender, e);
                return;
            }
            // Finishing a drag hides the value label, forgets the point and restores the default
            // cursor.
            if (this.selectedDataPoint != null)
            {
                this.selectedDataPoint.IsValueShownAsLabel = false;
                this.selectedDataPoint = null;
                CHART.Invalidate();
                CHART.Cursor = Cursors.Default;
            }
            this.ActivPaning = false;
        }

        /// <summary>
        /// Copies the chart to the clipboard as a bitmap, after turning the cursor lines off so
        /// they don't appear in the image; they stay off afterwards.
        /// </summary>
        private void toolStripMenuCopy_Click(object sender, EventArgs e)
        {
            // Turn off cursor when coping
            this.cursorToolStripMenuItem.Checked = false;
            // Unchecking the menu item keeps the Cursor lines toggle in step with the cursors
            // disabled just below.
            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = false;
            this.CHART.ChartAreas[0].CursorY.IsUserEnabled = false;
            // Set cursor line with to 0
            this.CHART.ChartAreas[0].CursorX.LineWidth = 0;
            this.CHART.ChartAreas[0].CursorY.LineWidth = 0;

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                // The chart is rendered as BMP into memory and read back as a Bitmap, since
                // Clipboard.SetImage takes an Image rather than a stream.
                CHART.SaveImage(memoryStream, ChartImageFormat.Bmp);
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(memoryStream);
                Clipboard.SetImage(bmp);
            }

        }

        /// <summary>
        /// Saves the chart as an image file at six times its on-screen size by rendering a
        /// serialized copy instead of the visible chart; cursor lines are turned off first and stay
        /// off.
        /// </summary>
        private void menuSaveAsImage_Click(object sender, EventArgs e)
        {
            // Turn off cursor when coping
            this.cursorToolStripMenuItem.Checked = false;
            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = false;
            this.CHART.ChartAreas[0].CursorY.IsUserEnabled = false;
            // Set cursor line with to 0
            this.CHART.ChartAreas[0].CursorX.LineWidth = 0;
            this.CHART.ChartAreas[0].CursorY.LineWidth = 0;
            this.CHART.Invalidate();


            // 1. Make a cloned copy (deep) of your current chart using serializer
            Chart chart1 = new Chart();
            chart1.Serializer.Content = SerializationContents.Default;
            System.IO.MemoryStream TempStream = new System.IO.MemoryStream();
            // Save writes the live chart's settings and data to memory and Load rebuilds them in
            // the new chart, so resizing the copy leaves the visible chart untouched.
            CHART.Serializer.Save(TempStream);
            // Save leaves the stream at its end, so it is rewound before Load reads it.
            TempStream.Seek(0, System.IO.SeekOrigin.Begin);
            chart1.Serializer.Load(TempStream);
            TempStream.Close();

            // 2. Size of your custom chart (for example 6X) (remove this line if you want same size of the current chart - not recommended)
            chart1.Height = 6 * CHART.Height;
            // Example: a 798 by 624 chart is saved as 4788 by 3744 pixels.
            chart1.Width = 6 * CHART.Width;

            // 3. Save file using SaveFileDialog (or _chartTemp.SaveImage as you like)

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // This local dialog hides the saveFileDialog1 field, so the XML filter used by the
            // export is not affected.
            saveFileDialog1.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|EMF (*.emf)|*.emf|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            // FilterIndex is 1-based, so 2 preselects the JPEG entry.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ChartImageFormat ChartFormat = ChartImageFormat.Bmp;
                // EndsWith here compares case-sensitively and without the dot, so a name ending in
                // upper-case PNG falls through to the JPEG default.
                if (saveFileDialog1.FileName.EndsWith("bmp"))
                {
                    ChartFormat = ChartImageFormat.Bmp;
                }
                else if (saveFileDialog1.FileName.EndsWith("jpg"))
                {
                    ChartFormat = ChartImageFormat.Jpeg;
                }
                else if (saveFileDialog1.FileName.EndsWith("emf"))
                {
                    ChartFormat = ChartImageFormat.Emf;
                }
                else if (saveFileDialog1.FileName.EndsWith("gif"))
                {
                    ChartFormat = ChartImageFormat.Gif;
                }
                else if (saveFileDialog1.FileName.EndsWith("png"))
                {
                    ChartFormat = ChartImageFormat.Png;
                }
                else if (saveFileDialog1.FileName.EndsWith("tif"))
                {
                    ChartFormat = ChartImageFormat.Tiff;
                }
                else
                {
                    ChartFormat = ChartImageFormat.Jpeg;
                }
                // Save image on a custom scale (high quality for example)
                chart1.SaveImage(saveFileDialog1.FileName, ChartFormat);
            }

            // 4. Remove temporary cloned chart
            chart1.Dispose();
        }

        /// <summary>
        /// Enables range selection with the X cursor, zooming on the X axis only. AutoScroll lets
        /// the view scroll when the selection is dragged past the visible range. Clears
        /// ActivPaning, though the next press arms it again.
        /// </summary>
        private void toolStripMenuZoomIn_Click(object sender, EventArgs e)
        {
            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.CHART.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.CHART.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            this.CHART.ChartAreas[0].CursorX.AutoScroll = true;
            this.ActivPaning = false;
        }

        private void toolStripMenuExortXLS_Click(object sender, EventArgs e)
        {
            // Exports only the series named Series1; after Plot from file the first data column's
            // series gets that name again.
            System.Data.DataSet DataToexport = CHART.DataManipulator.ExportSeriesValues("Series1");
            System.Data.DataTable table = DataToexport.Tables[0];
            // Overwritten by the dialog's file name; a cancelled dialog returns before any file is
            // written.
            string FileName = "ok.XML";
            saveFileDialog1.Filter = "Excel XML (*.XML)|*.XML";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            FileName = saveFileDialog1.FileName;

            // The false argument overwrites an existing file rather than appending; the output is
            // a SpreadsheetML workbook written line by line.
            using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8))
            {
                sw.WriteLine("<?xml version=\"1.0\"?>");
                sw.WriteLine("<?mso-application progid=\"Excel.Sheet\"?>");
                sw.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
                sw.WriteLine(" xmlns:o=\"urn:schemas-microsoft-com:office:office\"");
                sw.WriteLine(" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
                sw.WriteLine(" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"");
                sw.WriteLine(" xmlns:html=\"http://www.w3.org/TR/REC-html40\">");
                sw.WriteLine(" <DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
                sw.WriteLine("  <Author>NORRARIO</Author>");
                sw.WriteLine("  <LastAuthor>NORRARIO</LastAuthor>");
                sw.WriteLine("  <Created>" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "T" + DateTime.Now.TimeOfDay + "Z</Created>");
                sw.WriteLine("  <Company>Hydrology</Company>");
                sw.WriteLine("  <Version>11.9999</Version>");
                sw.WriteLine(" </DocumentProperties>");
                sw.WriteLine(" <ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">");
                sw.WriteLine("  <WindowHeight>9015</WindowHeight>");
                sw.WriteLine("  <WindowWidth>17235</WindowWidth>");
                sw.WriteLine("  <WindowTopX>120</WindowTopX>");
                sw.WriteLine("  <WindowTopY>90</WindowTopY>");
                sw.WriteLine("  <ProtectStructure>False</ProtectStructure>");
                sw.WriteLine("  <ProtectWindows>False</ProtectWindows>");
                sw.WriteLine(" </ExcelWorkbook>");
                sw.WriteLine(" <Styles>");
                sw.WriteLine("  <Style ss:ID=\"Default\" ss:Name=\"Normal\">");
                sw.WriteLine("   <Alignment ss:Vertical=\"Bottom\"/>");
                sw.WriteLine("   <Borders/>");
                sw.WriteLine("   <Font/>");
                sw.WriteLine("   <Interior/>");
                sw.WriteLine("   <NumberFormat/>");
                sw.WriteLine("   <Protection/>");
                sw.WriteLine("</Style>");
                sw.WriteLine("  </Styles>");
                sw.WriteLine(" <Worksheet ss:Name=\"Chart_Data\">");
                // The row count is one more than the table's rows to cover the header row of
                // column names written next.
                sw.WriteLine(" <Table ss:ExpandedColumnCount=\"" + table.Columns.Count + "\" ss:ExpandedRowCount=\"" + (table.Rows.Count + 1) + "\" x:FullColumns=\"1\"   x:FullRows=\"1\">");
                sw.WriteLine("   <Row>");
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    string buf = "    <Cell><Data ss:Type=\"String\">";
                    buf += table.Columns[j].ColumnName;
                    sw.WriteLine(buf + "</Data></Cell>");
                }
                sw.WriteLine("   </Row>");

                string buf2 = "";
                foreach (DataRow row in table.Rows)
                {
                    sw.WriteLine("   <Row>");
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // Values are written in invariant culture, so the decimal separator is a
                        // point whatever the user's regional settings.
                        buf2 = "    <Cell><Data ss:Type=\"Number\">";
                        if (!row.IsNull(j))
                        {
                            buf2 += Convert.ToString(row[j], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // A null cell gets two spaces instead of a number.
                            buf2 += new string(' ', 2);
                        }
                        sw.WriteLine(buf2 + "</Data></Cell>");
                    }
                    sw.WriteLine("   </Row>");
                }
                sw.WriteLine("  </Table>");
                sw.WriteLine("<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">");
                sw.WriteLine("   <Selected/>");
                sw.WriteLine("   <Panes>");
                sw.WriteLine("    <Pane>");
                sw.WriteLine("     <Number>1</Number>");
                sw.WriteLine("     <RangeSelection>R1C1:R2C2</RangeSelection>");
                sw.WriteLine("    </Pane>");
                sw.WriteLine("   </Panes>");
                sw.WriteLine("   <ProtectObjects>False</ProtectObjects>");
                sw.WriteLine("   <ProtectScenarios>False</ProtectScenarios>");
                sw.WriteLine("  </WorksheetOptions>");
                sw.WriteLine(" </Worksheet>");
                sw.WriteLine("");
                sw.WriteLine("</Workbook>");
                sw.Close();
            }
        }

        /// <summary>
        /// Turns off both cursors, cursor selection and zooming, then restores the full X range;
        /// the Y axis view is not reset here.
        /// </summary>
        private void resetZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = false;
            this.CHART.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            this.CHART.ChartAreas[0].AxisX.ScaleView.Zoomable = false;
            this.CHART.ChartAreas[0].CursorX.AutoScroll = false;

            this.CHART.ChartAreas[0].CursorY.IsUserEnabled = false;
            this.CHART.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
            this.CHART.ChartAreas[0].AxisY.ScaleView.Zoomable = false;
            // ZoomReset(0) undoes all stored zoom steps of the X axis view at once.
            this.CHART.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            this.CHART.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows a hand cursor and disables the cursors so a drag no longer places cursor lines;
        /// the scrolling itself happens in CHART_MouseMove and needs a zoomed axis.
        /// </summary>
        private void toolStripMenuPan_Click(object sender, EventArgs e)
        {
            this.CHART.Cursor = System.Windows.Forms.Cursors.Hand;

            this.CHART.ChartAreas[0].CursorX.IsUserEnabled = false;
            this.CHART.ChartAreas[0].CursorY.IsUserEnabled = false;
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CHART.Printing.PrintPreview();
        }

        private void printChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The false argument prints without showing the print dialog.
            CHART.Printing.Print(false);
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CHART.Printing.PageSetup();
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before this handler runs, so Checked holds the
        /// new state: unchecked disables the cursors and sets their line width to 0, checked
        /// enables them with width 1.
        /// </summary>
        private void cursorToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (this.cursorToolStripMenuItem.Checked == false)
            {
                this.cursorToolStripMenuItem.Checked = false;
                this.CHART.ChartAreas[0].CursorX.IsUserEnabled = false;
                this.CHART.ChartAreas[0].CursorY.IsUserEnabled = false;
                // Set cursor line with to 0
                this.CHART.ChartAreas[0].CursorX.LineWidth = 0;
                this.CHART.ChartAreas[0].CursorY.LineWidth = 0;
                CHART.Invalidate();
            }
            else
            {
                this.cursorToolStripMenuItem.Checked = true;
                this.CHART.ChartAreas[0].CursorX.IsUserEnabled = true;
                this.CHART.ChartAreas[0].CursorY.IsUserEnabled = true;
                // Set cursor wider
                this.CHART.ChartAreas[0].CursorX.LineWidth = 1;
                this.CHART.ChartAreas[0].CursorY.LineWidth = 1;
                // Cursors turned back on use DashDot, while ToolBox_Load started them as Dash.
                this.CHART.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.DashDot;
                this.CHART.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.DashDot;
                CHART.Invalidate();
            }
        }

        /// <summary>
        /// Enable/disable value change by clicking on the data point
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allowChangeDataPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenueallowChangeData.Checked == false)
            {
                this.MenueallowChangeData.Checked = false;
            }
            else
            {
                this.MenueallowChangeData.Checked = true;
            }
        }

        private void enableDataChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the settings dialog with a reference to this form; on OK the chart is redrawn to
        /// show the changes.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChartSettings Cdialog = new ChartSettings();
            Cdialog.ChartForm = this;
            // Modal with this form as owner, so the chart cannot be used until the dialog closes.
            DialogResult Cresult = Cdialog.ShowDialog(this);

            if (Cresult == DialogResult.Cancel)
            {
                Cdialog.Close();
            }
            else if (Cresult == DialogResult.OK)
            {
                CHART.Invalidate();
                Cdialog.Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The window has no system border, so this button is the way to minimize it.
            this.WindowState = FormWindowState.Minimized;
        }


        private void MenuPlotfromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Text files (*.txt;*.csv;*.dat)|*.txt;*.csv;*.dat|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            // The file's columns replace the chart's data: the first is X, every other one a line
            // series. Lines that are not all numbers (a header, say) are skipped.
            CHART.Series.Clear();
            // Series are cleared before the file is read, so a read failure leaves an empty chart;
            // the secondary-axis Series3 is removed too.
            foreach (string line in File.ReadAllLines(openFileDialog1.FileName))
            {
                // Comma and space are both separators, so a decimal comma splits a value in two;
                // values must use a point.
                string[] cells = line.Split(new char[] { '\t', ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                double[] values = new double[cells.Length];
                // A line needs at least two numbers, an X and one Y, to count.
                bool numeric = cells.Length > 1;
                for (int j = 0; j < cells.Length && numeric; j++)
                    numeric = double.TryParse(cells[j], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out values[j]);
                if (!numeric) continue;

                for (int j = 1; j < values.Length; j++)
                {
                    // Columns are visited in order and series are only ever appended, so Series[j
                    // - 1] always belongs to column j; a longer row adds the missing series.
                    if (CHART.Series.Count < j)
                    {
                        Series series = new Series();
                        series.Name = "Series" + j;
                        series.ChartType = SeriesChartType.Line;
                        series.ChartArea = CHART.ChartAreas[0].Name;
                        series.Legend = CHART.Legends[0].Name;
                        CHART.Series.Add(series);
                    }
                    CHART.Series[j - 1].Points.AddXY(values[0], values[j]);
                }
            }
        }

        /// <summary>
        /// Check if we have data point to change value on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CHART_DoubleClick(object sender, EventArgs e)
        {
            // In Windows Forms, DoubleClick fires after the second MouseDown and before its
            // MouseUp, so selectedDataPoint is set here only when that press hit a point with
            // Enable data change checked.
            if (this.selectedDataPoint != null)
            {
                // Open data point value dialog for user to try his luck and change cruve
                DataDialog DataChanging = new DataDialog();
                DataChanging.ChartRef = this.CHART;
                // Shown non-modally with the chart reference, so the chart stays usable while the
                // dialog is open.
                DataChanging.Show();
            }
        }
    }
}
