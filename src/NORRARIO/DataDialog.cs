using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NORRARIO
{
    /// <summary>
    /// Lists the points of a chart (series, X, Y). An edited Y value is written back to the chart, which
    /// redraws.
    /// </summary>
    public class DataDialog : Form
    {
        private DataGridView gridPoints;

        public Chart ChartRef { get; set; }

        public DataDialog()
        {
            this.gridPoints = new DataGridView();
            this.gridPoints.Dock = DockStyle.Fill;
            this.gridPoints.AllowUserToAddRows = false;
            this.gridPoints.AllowUserToDeleteRows = false;
            this.gridPoints.Columns.Add("Series", "Series");
            this.gridPoints.Columns.Add("X", "X");
            this.gridPoints.Columns.Add("Y", "Y");
            this.gridPoints.Columns[0].ReadOnly = true;
            this.gridPoints.Columns[1].ReadOnly = true;
            this.gridPoints.Columns[2].ValueType = typeof(double);
            this.Controls.Add(this.gridPoints);
            this.ClientSize = new Size(360, 420);
            this.Text = "Data points";
            this.Load += new EventHandler(this.DataDialog_Load);
        }

        private void DataDialog_Load(object sender, EventArgs e)
        {
            foreach (Series series in ChartRef.Series)
                foreach (DataPoint point in series.Points)
                    gridPoints.Rows[gridPoints.Rows.Add(series.Name, point.XValue, point.YValues[0])].Tag = point;
            // Hooked after the rows are filled, so only edits reach the chart.
            gridPoints.CellValueChanged += new DataGridViewCellEventHandler(this.gridPoints_CellValueChanged);
        }

        private void gridPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            object value = gridPoints.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex != 2 || !(value is double))
                return;
            ((DataPoint)gridPoints.Rows[e.RowIndex].Tag).YValues[0] = (double)value;
            ChartRef.Invalidate();
        }
    }
}
