using System;
using System.Drawing;
using System.Windows.Forms;

namespace norrario
{
    /// <summary>
    /// Pops up a checked list of a grid's column headers; a ticked column is visible, and ticking or
    /// unticking one shows or hides that column. The point given to HidShowCols is in the grid's own
    /// (client) coordinates.
    /// </summary>
    public class DataGridViewColumnSelector
    {
        DataGridView mDataGridView;
        CheckedListBox mCheckedListBox;
        ToolStripDropDown mPopup;

        public int MaxHeight { get; set; }
        public int Width { get; set; }

        public DataGridViewColumnSelector(DataGridView dgv)
        {
            mDataGridView = dgv;
            MaxHeight = 300;
            Width = 200;
            mCheckedListBox = new CheckedListBox();
            mCheckedListBox.CheckOnClick = true;
            mCheckedListBox.ItemCheck += new ItemCheckEventHandler(mCheckedListBox_ItemCheck);
            ToolStripControlHost host = new ToolStripControlHost(mCheckedListBox);
            host.Padding = Padding.Empty;
            host.Margin = Padding.Empty;
            host.AutoSize = false;
            mPopup = new ToolStripDropDown();
            mPopup.Padding = Padding.Empty;
            mPopup.Items.Add(host);
        }

        public void HidShowCols(Point location)
        {
            mCheckedListBox.Items.Clear();
            foreach (DataGridViewColumn c in mDataGridView.Columns)
                mCheckedListBox.Items.Add(c.HeaderText, c.Visible);
            mCheckedListBox.Width = Width;
            mCheckedListBox.Height = Math.Min(mCheckedListBox.Items.Count * mCheckedListBox.ItemHeight + 7, MaxHeight);
            mPopup.Items[0].Size = mCheckedListBox.Size;
            mPopup.Show(mDataGridView, location);
        }

        void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            mDataGridView.Columns[e.Index].Visible = (e.NewValue == CheckState.Checked);
        }
    }
}
