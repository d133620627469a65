/*
 * Runs find and replace over a DataGridView. Find and Replace build the searched cells with
 * CellsInScope and locate the sheet's current cell among them with IndexOfCurrent, and every
 * action tests cells with IsMatch. Find walks the list circularly and moves CurrentCell to the
 * next hit. Replace rewrites a matching current cell and then calls Find, and Replace All rewrites
 * every hit in scope. The constructor calls InitializeForm only after the controls exist, since
 * InitializeForm sets the status label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace norrario
{
    /// <summary>
    /// Modeless find and replace for a sheet. It searches all cells, the selection or the current
    /// column, row by row, and moves the sheet's CurrentCell to each hit. Empty (null) cells are
    /// skipped. InitializeForm binds an open form to another sheet.
    /// </summary>
    public class FindAndReplaceSheets : Form
    {
        private DataGridView mSheet;
        /// <summary>
        /// Filled by InitializeForm, so the searched selection survives searches that move
        /// CurrentCell.
        /// </summary>
        private List<DataGridViewCell> mSelection = new List<DataGridViewCell>();
        private TextBox txtFind;
        private TextBox txtReplace;
        private ComboBox cmbLookIn;
        private CheckBox chkMatchCase;
        private CheckBox chkWholeCell;
        private Button btnFindNext;
        private Button btnFindPrevious;
        private Button btnReplace;
        private Button btnReplaceAll;
        private Button btnClose;
        private Label lblStatus;

        public FindAndReplaceSheets(DataGridView sheet)
        {
            InitializeComponent();
            InitializeForm(sheet);
        }

        private void InitializeComponent()
        {
            this.txtFind = new TextBox();
            this.txtReplace = new TextBox();
            this.cmbLookIn = new ComboBox();
            this.chkMatchCase = new CheckBox();
            this.chkWholeCell = new CheckBox();
            this.btnFindNext = new Button();
            this.btnFindPrevious = new Button();
            this.btnReplace = new Button();
            this.btnReplaceAll = new Button();
            this.btnClose = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.Controls.Add(new Label() { Text = "Find what:", Location = new Point(8, 12), AutoSize = true });
            this.Controls.Add(new Label() { Text = "Replace with:", Location = new Point(8, 40), AutoSize = true });
            this.Controls.Add(new Label() { Text = "Look in:", Location = new Point(8, 68), AutoSize = true });
            this.txtFind.SetBounds(90, 9, 170, 20);
            this.txtReplace.SetBounds(90, 37, 170, 20);
            this.cmbLookIn.SetBounds(90, 65, 170, 21);
            this.cmbLookIn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLookIn.Items.AddRange(new object[] { "All cells", "Selection", "Current column" });
            this.cmbLookIn.SelectedIndex = 0;
            this.chkMatchCase.SetBounds(8, 95, 100, 20);
            this.chkMatchCase.Text = "Match case";
            this.chkWholeCell.SetBounds(120, 95, 140, 20);
            this.chkWholeCell.Text = "Match whole cell";
            this.btnFindNext.SetBounds(270, 8, 100, 23);
            this.btnFindNext.Text = "Find Next";
            this.btnFindNext.Click += delegate { Find(true); };
            this.btnFindPrevious.SetBounds(270, 36, 100, 23);
            this.btnFindPrevious.Text = "Find Previous";
            this.btnFindPrevious.Click += delegate { Find(false); };
            this.btnReplace.SetBounds(270, 64, 100, 23);
            this.btnReplace.Text = "Replace";
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnReplaceAll.SetBounds(270, 92, 100, 23);
            this.btnReplaceAll.Text = "Replace All";
            this.btnReplaceAll.Click += new EventHandler(this.btnReplaceAll_Click);
            this.btnClose.SetBounds(270, 120, 100, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += delegate { this.Close(); };
            this.lblStatus.SetBounds(8, 125, 255, 18);
            this.Controls.AddRange(new Control[] { this.txtFind, this.txtReplace, this.cmbLookIn, this.chkMatchCase, this.chkWholeCell,
                this.btnFindNext, this.btnFindPrevious, this.btnReplace, this.btnReplaceAll, this.btnClose, this.lblStatus });
            this.AcceptButton = this.btnFindNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(380, 152);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Find and Replace";
            this.ResumeLayout(false);
        }

        public void InitializeForm(DataGridView sheet)
        {
            mSheet = sheet;
            mSelection.Clear();
            foreach (DataGridViewCell c in sheet.SelectedCells)
                mSelection.Add(c);
            lblStatus.Text = "";
        }

        /// <summary>
        /// The cells searched, row by row. The selection is remembered while a search moves the
        /// current cell through it, and taken anew when the user selects more than one cell.
        /// </summary>
        private List<DataGridViewCell> CellsInScope()
        {
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            // 0 is All cells, 1 is Selection and 2 is Current column, in the order of the Look in
            // items.
            if (cmbLookIn.SelectedIndex == 1)
            {
                // A one-cell selection, such as a search leaves behind, keeps the remembered list;
                // a new multi-cell selection replaces it.
                if (mSheet.SelectedCells.Count > 1)
                    InitializeForm(mSheet);
                foreach (DataGridViewCell c in mSelection)
                    if (c.DataGridView == mSheet && c.Visible)
                        cells.Add(c);
                // Sorts in row-major order, e.g. (2,0), (2,3), (3,1), so the selection is walked
                // the same way as the whole sheet.
                cells.Sort((a, b) => a.RowIndex != b.RowIndex ? a.RowIndex.CompareTo(b.RowIndex) : a.ColumnIndex.CompareTo(b.ColumnIndex));
                return cells;
            }
            foreach (DataGridViewRow row in mSheet.Rows)
                foreach (DataGridViewCell c in row.Cells)
                    if (c.Visible && (cmbLookIn.SelectedIndex == 0 || (mSheet.CurrentCell != null && c.ColumnIndex == mSheet.CurrentCell.ColumnIndex)))
                        cells.Add(c);
            return cells;
        }

        private int IndexOfCurrent(List<DataGridViewCell> cells)
        {
            DataGridViewCell cur = mSheet.CurrentCell;
            // Cells are compared by row and column; -1 means there is no current cell or it lies
            // outside the scope.
            return cur == null ? -1 : cells.FindIndex(c => c.RowIndex == cur.RowIndex && c.ColumnIndex == cur.ColumnIndex);
        }

        private bool IsMatch(DataGridViewCell c)
        {
            // An empty search text never matches, so nothing is found or replaced.
            if (c.Value == null || txtFind.Text.Length == 0)
                return false;
            string s = c.Value.ToString();
            StringComparison cmp = chkMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return chkWholeCell.Checked ? string.Equals(s, txtFind.Text, cmp) : s.IndexOf(txtFind.Text, cmp) >= 0;
        }

        private void ReplaceIn(DataGridViewCell c)
        {
            // Whole-cell mode sets the value outright. Otherwise each occurrence is replaced, with
            // the search text escaped and each $ doubled so that neither acts as regex syntax.
            if (chkWholeCell.Checked)
                c.Value = txtReplace.Text;
            else
                c.Value = Regex.Replace(c.Value.ToString(), Regex.Escape(txtFind.Text), txtReplace.Text.Replace("$", "$$"),
                    chkMatchCase.Checked ? RegexOptions.CultureInvariant : RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Goes from the current cell to the next (or previous) hit, wrapping round the scope.
        /// </summary>
        private bool Find(bool forward)
        {
            List<DataGridViewCell> cells = CellsInScope();
            int n = cells.Count;
            int start = IndexOfCurrent(cells);
            // When the current cell is outside the scope, a forward search tries index 0 first and
            // a backward search, starting from n, tries n-1.
            if (start < 0 && !forward)
                start = n;
            for (int k = 1; k <= n; k++)
            {
                // The double modulo keeps the index non-negative: with n=5, start=0 and backward
                // k=1, (-1 % 5 + 5) % 5 = 4. Because k reaches n, the current cell is tested last.
                DataGridViewCell c = cells[(((forward ? start + k : start - k) % n) + n) % n];
                if (IsMatch(c))
                {
                    mSheet.CurrentCell = c;
                    lblStatus.Text = "";
                    return true;
                }
            }
            lblStatus.Text = "'" + txtFind.Text + "' was not found.";
            return false;
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            List<DataGridViewCell> cells = CellsInScope();
            int i = IndexOfCurrent(cells);
            mSheet.EndEdit();
            // A non-matching or out-of-scope current cell is left alone, so the click only moves
            // to the next hit.
            if (i >= 0 && IsMatch(cells[i]))
                ReplaceIn(cells[i]);
            Find(true);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            int count = 0;
            mSheet.EndEdit();
            foreach (DataGridViewCell c in CellsInScope())
            {
                if (IsMatch(c))
                {
                    ReplaceIn(c);
                    count++;
                }
            }
            lblStatus.Text = count + " cell(s) replaced.";
        }
    }
}
