/*
 * Wraps a DataGridView named Sheet in a user control that works as a small spreadsheet: a context
 * menu and Ctrl+C/Ctrl+V drive cut, copy and tab-separated paste, row and column add/delete,
 * find/replace and CSV open/save. Row headers carry 1-based numbers that several grid event
 * handlers rewrite when rows are added, removed or a column header is clicked. AllowAddCol gates
 * the Right-arrow and Add Column paths and the C1, C2 column naming. Files reach the grid directly
 * through loadcsv, opencsv and addrawdata, or through a SaveOpenCSV form that is handed the path,
 * separator, encoding and this control. Many public properties pass straight through to Sheet, and
 * two lookupmap overloads rewrite a space-separated grid file by replacing each value through a
 * key table read from the grid or from a delimited file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;

namespace norrario
{
    public partial class DataViewer : UserControl
    {
        /// <summary>
        /// Named display formats for the grid's default cell style; CellDataFormat maps Numeric to
        /// N3, Currency to C2, DateTime to F and Sinentific to E3, and Default to an empty format.
        /// </summary>
        public enum Cellformat
        {
            Numeric,
            Currency,
            DateTime,
            Sinentific,
            Default
        }
        #region ---Class Data Members---
        /// <summary>
        /// Client point of the last mouse-down on the grid, recorded by dataGridView1_MouseDown and
        /// passed on by the Show/Hide Column item, so that item works from where the click landed
        /// rather than from the current cell.
        /// </summary>
        Point mLocation = new Point();
        /// <summary>
        /// Holds the open find/replace window. FindReplace creates it when the field is null, and
        /// FindAndReplaceForm_FormClosed sets it back to null, so this control has at most one such
        /// window open at a time.
        /// </summary>
        FindAndReplaceSheets m_FindAndReplaceForm;
        DataGridViewColumnSelector cs;
        /// <summary>
        /// Set to true by loadcsv and opencsv after a load attempt; opencsv reads it to decide
        /// whether to ask before clearing the sheet.
        /// </summary>
        public Boolean DataLoaded;
        /// <summary>
        /// Set to true by the parameterless OpenTBL before it opens a file.
        /// </summary>
        public Boolean FirstRawIsNames;
        /// <summary>
        /// Must be true for the Right-arrow and Add Column paths to append columns, and for
        /// dataGridView1_ColumnAdded to rename headers to C1, C2 and so on. It starts false.
        /// </summary>
        public Boolean AllowAddCol;
        #endregion
        public DataViewer()
        {
            InitializeComponent();
            // The designer only builds the menu strip and never attaches it, so without this line
            // a right-click on the grid would show no menu.
            Sheet.ContextMenuStrip = chkPasteToSelCells;
            // The column selector is built on the same grid with a 150 maximum height and a 120
            // width; showhidMenuItem_Click and ViewCols call into it.
            cs = new DataGridViewColumnSelector(Sheet);
            cs.MaxHeight = 150;
            cs.Width = 120;
        }
        
        #region New Table Cell Options
        void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // On a click with any cell selected, the same context menu is assigned to the grid
            // again, so it stays attached even if Sheet.ContextMenuStrip was changed elsewhere.
            if (Sheet.SelectedCells.Count > 0)
            {
                 Sheet.ContextMenuStrip = chkPasteToSelCells;
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cut();
        }
        /// <summary>
        /// Copies the selection and then blanks it. EndEdit first commits any cell still in edit,
        /// so the typed text goes to the clipboard rather than the old value. Each selected cell is
        /// then set to an empty string, not to null.
        /// </summary>
        public void Cut()
        {
            Sheet.EndEdit();
            Copy();
            foreach (DataGridViewCell c in this.Sheet.SelectedCells)  //puts a fix on cut and paste bug
                c.Value = string.Empty;
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Copy();
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // e.Modifiers must equal Control exactly, so Ctrl+Shift+V or Ctrl+Alt+C does
                // nothing here. An exception from the clipboard or from writing cells is shown in
                // a message box and does not escape the key handler.
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C: Copy(); break;
                        case Keys.V: Paste(); break;
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show("Copy/paste operation failed. " + error.Message, "Copy/Paste", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// GetClipboardContent builds text from the selected cells without header text, because the
        /// designer sets ClipboardCopyMode to EnableWithoutHeaderText. It returns null when there
        /// is nothing to copy, and then the clipboard is left as it was.
        /// </summary>
        public void Copy()
        {
            //Copy to clipboard
            DataObject dataObj = Sheet.GetClipboardContent();

            //Get the text of the DataObject, and serialize it to the clipboard
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }
       
        /// <summary>
        /// Writes the clipboard's tab-separated text into the grid from the top-left of the
        /// selection, one clipboard line per grid row and one field per column. For example, the
        /// text 1\t2\r\n3\t4 with the corner at column 2, row 5 writes 1 and 2 into row 5 at
        /// columns 2 and 3, and 3 and 4 into row 6. Fields that fall past the last column or row
        /// are dropped; apart from the last-row case below, no rows or columns are added for them.
        /// </summary>
        public void Paste()
        {
            

            // GetStartCell returns null when nothing is selected, which is why the selection-count
            // check below returns before startCell is used.
            DataGridViewCell startCell = GetStartCell(Sheet);
            Dictionary<int, Dictionary<int, string>> clsValues;
            if (Sheet.SelectedCells.Count == 0)
            {
                MessageBox.Show("Please select a cell", "Paste", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }
            // Clipboard.GetText gives an empty string when the clipboard holds no text. That
            // parses to one row with one empty field, so the start cell is blanked.
            clsValues = ClipBoardValues(Clipboard.GetText());
            // Commits any cell still in edit mode before the loop sets cell values.
            Sheet.EndEdit();

            int iRow = startCell.RowIndex;
            int rowTot = clsValues.Count;

            // When the paste starts on the last row, which is the new-row placeholder if adding
            // rows is allowed, rows are added first so a multi-line clipboard block has room; the
            // placeholder itself takes no row of the block.
            if (startCell.RowIndex == (Sheet.Rows.Count - 1))
            {
                // Example: with rowTot 3 starting on the placeholder row, three rows are inserted
                // above it and the block fills the original index and the two rows after it.
                // Starting on a last row that is a real row (adding rows not allowed) adds two
                // rows, which again gives three rows for the block.
                if (rowTot > 1)
                    for (int i = startCell.OwningRow.IsNewRow ? 0 : 1; i < rowTot; i++)
                        Sheet.Rows.Add();
            }
           
            // iRow and iCol advance by one for each clipboard row and field, so the block keeps
            // its shape relative to the start cell.
            foreach (int rowKey in clsValues.Keys)
            {
                int iCol = startCell.ColumnIndex;
                 foreach (int colKey in clsValues[rowKey].Keys)
                 {
                     // Fields outside the grid are skipped, but iCol still advances, so a line
                     // that is too wide loses only its trailing fields.
                     if (iCol <= (Sheet.Columns.Count - 1) && iRow <= (Sheet.Rows.Count - 1))
                     {
                         DataGridViewCell c = Sheet[iCol, iRow];
                         // With "Paste only into selected cells" checked (its designer default),
                         // only cells that are themselves selected receive a value, so a 2x2 block
                         // pasted over one selected cell fills just that cell, and rows just added
                         // for the block are filled only when the option is off. With it
                         // unchecked, every in-range cell is written.
                         if ((this.pasteOnlyIntoSellsMenu.Checked && c.Selected) || (this.pasteOnlyIntoSellsMenu.Checked == false))
                             c.Value = clsValues[rowKey][colKey];
                     }
                     iCol = iCol + 1;
                 }
                 iRow = iRow + 1;
            }
        }
        /// <summary>
        /// returns the cell where the paste operation starts on
        /// </summary>
        /// <param name="dgView">A DataGridView (Excel) instance</param>
        /// <returns>cell coordinates identifing where the paste opertion starts</returns>
        private DataGridViewCell GetStartCell(DataGridView dgView)
        {
            if (dgView.SelectedCells.Count == 0)
                return null;

            // Takes the smallest row index and the smallest column index over all selected cells,
            // starting from the last row and column. Example: selected cells at (column 3, row 4)
            // and (column 1, row 6) give the cell at column 1, row 4, the corner of their bounding
            // box, even though that cell is not selected.
            int rowIndex = dgView.Rows.Count - 1;
            int colIndex = dgView.Columns.Count - 1;


            foreach (DataGridViewCell dgvCell in dgView.SelectedCells)
            {
                if (dgvCell.RowIndex < rowIndex)
                    rowIndex = dgvCell.RowIndex;
                if (dgvCell.ColumnIndex < colIndex)
                    colIndex = dgvCell.ColumnIndex;
            }

            return dgView[colIndex, rowIndex];
        }
        /// <summary>
        /// set up the clipboard values in a matrix format
        /// </summary>
        /// <param name="clipboardValue">the value of the clipboard as returned by the Clipboard.GetText() method</param>
        /// <returns>a matrix containing the clip values</returns>
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue)
        {
            Dictionary<int, Dictionary<int, string>> copyValues = new Dictionary<int, Dictionary<int, string>>();

            // Lines end in CRLF or LF; the newline after the last line adds no row.
            String[] lines = clipboardValue.TrimEnd('\r', '\n').Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

            // Example: a\tb, then an empty line, then c gives row 0 = {0: a, 1: b}, row 1 = {0:
            // empty}, row 2 = {0: c}.
            for (int index = 0; index <= lines.Length - 1; index++)
            {
                copyValues[index] = new Dictionary<int, string>();
                // Split always returns at least one element, so an empty line gives one empty
                // field and a trailing tab adds an empty last field.
                String[] lineContent = lines[index].Split('\t');

                if (lineContent.Length == 0)
                    copyValues[index][0] = String.Empty;
                else
                {
                    for (int colIndex = 0; colIndex <= lineContent.Length - 1; colIndex++)
                        copyValues[index][colIndex] = lineContent[colIndex];
                }
            }
            return copyValues;
        }

        #endregion
        private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            // Only rows in SelectedRows count. In the grid's default RowHeaderSelect mode those
            // are rows picked by their row header, so selecting cells alone removes nothing. The
            // placeholder row for new entries is skipped because the grid does not allow removing
            // it.
            if (Sheet.SelectedRows.Count>0)
            {
               
                foreach ( DataGridViewRow k in Sheet.SelectedRows)
                {
                    if ( k.IsNewRow==false)
                        this.Sheet.Rows.Remove(k);
                }
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Sheet.Columns.Add("aa", "aa");
        }
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sheet.SelectAll();
        }
        private void selToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void dataGridView1_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void dataGridView1_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // A column added while AllowAddCol is true gets the header C plus its 1-based index,
            // so the column at index 2 reads C3. This also replaces headers set before the column
            // was added, such as the field names loadcsv and opencsv read from a file's first
            // line.
            if (AllowAddCol)
            {
                int ii = e.Column.Index + 1;
                e.Column.HeaderText = "C" + ii.ToString(); 
            }
        }

        /// <summary>
        /// Labels the added row with its 1-based index unless it is the last row, and relabels the
        /// row above it. Example: when typing turns the placeholder at index 3 into a real row and
        /// a new placeholder appears at index 4, the event for index 4 skips that row and labels
        /// row 3 as 4. These labels have no trailing space, unlike the ones written by RowsRemoved
        /// and RowCount.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (e.RowIndex != Sheet.Rows.Count-1)
            {
                Sheet.Rows[e.RowIndex].HeaderCell.Value =( e.RowIndex+1).ToString ();
            }
            if (e.RowIndex-1>=0)
            {
                Sheet.Rows[e.RowIndex-1].HeaderCell.Value = e.RowIndex.ToString() ;
            }
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
          
            // Relabels each row from the first removed index up to the one before the last as its
            // 1-based position plus a space. Example: removing index 1 from four labelled rows
            // plus the placeholder relabels the rows now at indexes 1 and 2 as "2 " and "3 ".
            int ir=e.RowIndex;
            for (ir = e.RowIndex; ir < Sheet.Rows.Count-1; ir++)
            {
                if (ir != Sheet.Rows.Count - 1)
                    Sheet.Rows[ir].HeaderCell.Value = (ir + 1).ToString()+" ";
            }
        }

        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Right on the last column appends a column, so the sheet grows to the right
            // while being edited. With no current cell nothing is added.
            if (AllowAddCol && e.KeyCode==Keys.Right && Sheet.CurrentCell?.ColumnIndex==Sheet.Columns.Count-1)
            {
                // Name and header are built from the count before adding, so with four columns the
                // new one is C5.
                Sheet.Columns.Add("C" + (Sheet.Columns.Count + 1), "C" + (Sheet.Columns.Count + 1));
            }
        }

        private void pasteOnlyIntoSelCellsMenu_Click(object sender, EventArgs e)
        {
            // The item does not have CheckOnClick set, so its tick is flipped here; Paste reads it
            // on every paste.
            if (pasteOnlyIntoSellsMenu.Checked) 
                { pasteOnlyIntoSellsMenu.Checked = false; } 
            else
              {  pasteOnlyIntoSellsMenu.Checked = true; }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        private void DataViewer_Load(object sender, EventArgs e)
        {
        }
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the point for any mouse button, so the right-click that opens the context
            // menu also sets the point that the Show/Hide Column item uses.
            mLocation = e.Location;
        }

        private void showhidMenuItem_Click(object sender, EventArgs e)
        {
            cs.HidShowCols(mLocation);
        
        }
        /// <summary>
        /// Does the same as the Show/Hide Column menu item, but with a point chosen by the caller
        /// instead of the last mouse-down.
        /// </summary>
        public void ViewCols(Point  dLocation) 
        {
            cs.HidShowCols(dLocation);
        }

        private void Sheet_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Labels the row in e.Row with its 1-based index unless it is the grid's last row.
            if (e.Row.Index != Sheet.Rows.Count - 1)
            {
                Sheet.Rows[e.Row.Index].HeaderCell.Value = (e.Row.Index + 1).ToString();
            }
        }

        private void INSERTcOLMenuItem1_Click(object sender, EventArgs e)
        {
            // Appends at the end regardless of the current cell, named from the count before
            // adding, as the Right-arrow path does. Nothing happens while AllowAddCol is false.
            if(AllowAddCol) 
            {
            Sheet.Columns.Add("C"+(Sheet.Columns.Count + 1), "C"+(Sheet.Columns.Count + 1));
            }
        }

        private void FindreplMenue_Click(object sender, EventArgs e)
        {
            FindReplace();
        }


        /// <summary>
        /// On first use, shows the find/replace window without blocking. While that window is still
        /// open, a later call points it at Sheet again through InitializeForm and brings it to the
        /// front instead of opening a second one.
        /// </summary>
        public void FindReplace()
        {
            
            if (m_FindAndReplaceForm == null)
            {
                m_FindAndReplaceForm = new FindAndReplaceSheets(Sheet);
                m_FindAndReplaceForm.FormClosed += new FormClosedEventHandler(FindAndReplaceForm_FormClosed);
                m_FindAndReplaceForm.Show();
            }
            else
            {
                m_FindAndReplaceForm.InitializeForm(Sheet);
                m_FindAndReplaceForm.BringToFront();
            }
        }

        void FindAndReplaceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets the next FindReplace call build a new window rather than
            // reuse the one that was shown modelessly and has now closed.
            m_FindAndReplaceForm = null;
        }


        /// <summary>
        /// Saves without any dialog. A SaveOpenCSV form gets tab as separator, UTF-8 and this
        /// control, its SaveAsTBL is called directly, and the form is disposed without ever being
        /// shown.
        /// </summary>
        public void SaveAsTBL(string Filepath)
        {
            SaveOpenCSV frmsavecsv = new SaveOpenCSV();
            frmsavecsv.Seperator = "\t";
         
                frmsavecsv.Encodefile = "UTF-8";
                frmsavecsv.FilePath = Filepath;
                frmsavecsv.BaseDataViewr = this;
                frmsavecsv.SaveAsTBL();
              
            frmsavecsv.Dispose();
           
        }

        /// <summary>
        /// With no path, a save dialog picks the file, and Cancel ends the call with nothing saved.
        /// With a path, the dialog is skipped. In both cases the separator, encoding, path and this
        /// control go to a SaveOpenCSV form that is shown modally.
        /// </summary>
        public void SaveAsCSV(string Filepath = "", string seperator = ",", string encode = "UTF-8", bool showform1 = true)
        {

            string Filepath1 = Filepath;
                if (Filepath == "")
                {




                    SaveFileDialog sfdlg = new SaveFileDialog();

                sfdlg.InitialDirectory = Application.ExecutablePath.ToString();
                sfdlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                sfdlg.FilterIndex = 1;
                sfdlg.RestoreDirectory = true;
                sfdlg.Title = "Save CSV File";
                DialogResult result = sfdlg.ShowDialog();
                // FileName is read before the result is checked, but it is used only when the user
                // pressed OK.
                Filepath1 = sfdlg.FileName;
                if (result == DialogResult.OK)
                {
                    SaveOpenCSV frmsavecsv = new SaveOpenCSV();
                    frmsavecsv.Seperator = seperator;
                    frmsavecsv.Encodefile = encode;
                    frmsavecsv.FilePath = Filepath1;
                    frmsavecsv.BaseDataViewr = this;
                    frmsavecsv.Text = "Save CSV";


                    sfdlg.Dispose();
                    frmsavecsv.ShowDialog();
                }
            }
            else
            {
                SaveOpenCSV frmsavecsv = new SaveOpenCSV();
                frmsavecsv.Seperator = seperator;
                frmsavecsv.Encodefile = encode;
                frmsavecsv.FilePath = Filepath1;
                frmsavecsv.BaseDataViewr = this;
                frmsavecsv.Text = "Save CSV";


                

                frmsavecsv.ShowDialog();
            }
            
        }

        /// <summary>
        /// Reads up to the first five bytes and compares them, in order, with four fixed byte
        /// prefixes, falling back to UTF-8 when none matches. It returns the encoding's display
        /// name, which OpenCSV and OpenTBL pass on as the form's Encodefile text.
        /// </summary>
        public static string GetCSVEncoding(string filepath)
        { 
            Encoding encodetype = Encoding.UTF8;
            try{
            
            byte[] fBuffer = new byte[5];
            FileStream fs = new FileStream(filepath, FileMode.Open);
            fs.Read(fBuffer, 0, 5);
            fs.Close();

            if (fBuffer[0] == 0xef && fBuffer[1] == 0xBB && fBuffer[2] == 0xBF)
            encodetype = Encoding.UTF8;
            else if (fBuffer[0] == 0xfe && fBuffer[1] == 0xff)
            encodetype = Encoding.Unicode;
            else if (fBuffer[0] == 0 && fBuffer[1] == 0 && fBuffer[2] == 0xfe && fBuffer[3] == 0xff)
            encodetype = Encoding.UTF32;
            else if (fBuffer[0] == 0x2b && fBuffer[1] == 0x2f && fBuffer[2] == 0x76)
            encodetype = Encoding.UTF7;
            }
            catch
            { 
                // Any failure to open or read the file, for example while it is in use, shows this
                // message and still returns the UTF-8 name.
                MessageBox.Show("Error in reading file '" + filepath + " retry if the file is in use.");
            }
            return encodetype.EncodingName;
        }
        public void sort(int colno)
        {
        }
        #region Loading and Saving Data from File

        /// <summary>
        /// Replaces the grid's contents with a delimited text file. The first line's fields become
        /// column names and headers, each column 120 pixels wide, and every later line becomes one
        /// row of string values.
        /// </summary>
        public void loadcsv(string Filepath, string seperator = ";")
        {

            // Convert.ToChar needs a one-character string and throws on any other length; this
            // line is outside the try below, so that exception reaches the caller.
            char seperatorchar=System.Convert.ToChar( seperator);
            string inputLine;
            string[] stringelements;
            int i = 0;

            try
            {
                // Goes through this control's RowCount property, so header relabelling also runs;
                // setting ColumnCount to 0 then removes the existing columns and rows.
                RowCount = 1;
                ColumnCount = 0;
                if (File.Exists(Filepath))
                {
                    // The reader's encoding comes from GetEncoding's check of the file's first
                    // bytes, which opens the file once more for that check.
                    StreamReader strearmread = new StreamReader(Filepath, DataViewer.GetEncoding(Filepath));
                    if (strearmread.Peek() != -1)
                    {
                        // Read the first line.
                        inputLine = strearmread.ReadLine();


                        stringelements = inputLine.Split(seperatorchar);
                        i = stringelements.Count();
                        i = i - 1;
                        for (int k = 0; k <= i; k++)
                        {
                            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                            
                            {
                                col.Name = stringelements[k];
                                col.HeaderText = stringelements[k];
                                col.Width = 120;
                            };
                            
                            Sheet.Columns.Add(col);
                                   
                        
                        }

                        while (strearmread.Peek() != -1)
                        {
                            inputLine = strearmread.ReadLine();

                            stringelements = inputLine.Split(seperatorchar);
                            
                            // The split fields become cell values in column order; a line with
                            // fewer fields than there are columns leaves the remaining cells
                            // empty.
                            Sheet.Rows.Add(stringelements);

                        }
                    }
                    else
                    {
                        MessageBox.Show("File is Empty!!");
                    }

                    strearmread.Close();
                }
                else
                {
                    MessageBox.Show(Filepath + " not exist!");
                }
                // DataLoaded also becomes true after the empty-file and missing-file messages;
                // only an exception skips this line.
                DataLoaded = true;
            }
            catch (Exception c)
            {
                MessageBox.Show(c.ToString());
            }

             
        }
        /// <summary>
        /// Only when encode is left at UTF-8 and the path comes from the dialog is the file's
        /// encoding detected. A path given by the caller keeps encode as passed. The default
        /// separator here is ';', while SaveAsCSV defaults to ','.
        /// </summary>
        public void OpenCSV
            (string Filepath = "", string seperator = ";", string encode = "UTF-8", bool showform = true)
        {

            string Filepath1 = Filepath;
            if (Filepath == "")
            {




                OpenFileDialog openFileDialogofsb = new OpenFileDialog();

                openFileDialogofsb.InitialDirectory = Application.ExecutablePath.ToString();
                openFileDialogofsb.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                openFileDialogofsb.FilterIndex = 1;
                openFileDialogofsb.RestoreDirectory = true;

                // Cancel ends the call without touching the grid.
                if (openFileDialogofsb.ShowDialog() == DialogResult.OK)
                {
                    Filepath1 = openFileDialogofsb.FileName;
                    SaveOpenCSV frmsavecsv = new SaveOpenCSV();
                    {
                        if (encode == "UTF-8")
                        {
                            frmsavecsv.Encodefile = DataViewer.GetCSVEncoding(Filepath1);
                        }
                        else
                        {
                            frmsavecsv.Encodefile = encode;
                        }
                        frmsavecsv.Seperator = seperator;
                        frmsavecsv.FilePath = Filepath1;
                        frmsavecsv.BaseDataViewr = this;
                        frmsavecsv.Text = "Open CSV";
                    }

                    openFileDialogofsb.Dispose();
                    frmsavecsv.ShowDialog();
                }
            }
            else
            {
                SaveOpenCSV frmsavecsv = new SaveOpenCSV();
                frmsavecsv.Seperator = seperator;
                frmsavecsv.Encodefile = encode;
                frmsavecsv.FilePath = Filepath1;
                frmsavecsv.BaseDataViewr = this;
                frmsavecsv.Text = "Open CSV";
                frmsavecsv.ShowDialog();
            }


        }


        /// <summary>
        /// Marks the first row as names, then opens a tab-separated file chosen through the dialog.
        /// </summary>
        public string  OpenTBL() 
        {
            FirstRawIsNames = true;
           return  OpenTBL("", "\t", "UTF-8", true);
        }


        /// <summary>
        /// Returns the path used, or an empty string when the dialog is cancelled. A given path is
        /// loaded straight into the grid by loadcsv with a tab separator and no form; a path picked
        /// in the dialog goes through the SaveOpenCSV form, as in OpenCSV.
        /// </summary>
        public string  OpenTBL
            (string Filepath, string seperator = "\t", string encode = "UTF-8", bool showform = true)
        {

            string Filepath1 = Filepath;
            if (Filepath == "")
            {




                OpenFileDialog openFileDialogofsb = new OpenFileDialog();

                openFileDialogofsb.InitialDirectory = Application.ExecutablePath.ToString();
                openFileDialogofsb.Filter = "CSV files (*.tbl)|*.tbl|All files (*.*)|*.*";
                openFileDialogofsb.FilterIndex = 1;
                openFileDialogofsb.RestoreDirectory = true;

                if (openFileDialogofsb.ShowDialog() == DialogResult.OK)
                {
                    Filepath1 = openFileDialogofsb.FileName;
                    SaveOpenCSV frmsavecsv = new SaveOpenCSV();
                    {
                        if (encode == "UTF-8")
                        {
                            frmsavecsv.Encodefile = DataViewer.GetCSVEncoding(Filepath1);
                        }
                        else
                        {
                            frmsavecsv.Encodefile = encode;
                        }
                        frmsavecsv.Seperator = seperator;
                        frmsavecsv.FilePath = Filepath1;
                        frmsavecsv.BaseDataViewr = this;
                        frmsavecsv.Text = "Open CSV";
                    }

                    openFileDialogofsb.Dispose();
                    frmsavecsv.ShowDialog();
                }
            }
            else
            {
                loadcsv(Filepath1, "\t");
            }
            return Filepath1;

        }
       
        /// <summary>
        /// The properties from here to VirtualMode expose the inner grid's settings of the same
        /// name on the control itself, so designer and caller code can set them without reaching
        /// into Sheet. CellDataFormat, RowCount and the two FirstDisplayed setters add behaviour of
        /// their own.
        /// </summary>
        public bool AllowUserToAddRows
        {
            get { return Sheet.AllowUserToAddRows; }
            set { Sheet.AllowUserToAddRows = value; }
        }

        public bool AllowUserToDeleteRows
        {
            get { return Sheet.AllowUserToDeleteRows; }
            set { Sheet.AllowUserToDeleteRows = value; }
        }

        public bool AllowUserToOrderColumns
        {
            get { return Sheet.AllowUserToOrderColumns; }
            set { Sheet.AllowUserToOrderColumns = value; }
        }

        public bool AllowUserToResizeColumns
        {
            get { return Sheet.AllowUserToResizeColumns; }
            set { Sheet.AllowUserToResizeColumns = value; }
        }

        public bool AllowUserToResizeRows
        {
            get { return Sheet.AllowUserToResizeRows; }
            set { Sheet.AllowUserToResizeRows = value; }
        }

        public DataGridViewCellStyle AlternatingRowsDefaultCellStyle
        {
            get { return Sheet.AlternatingRowsDefaultCellStyle; }
            set { Sheet.AlternatingRowsDefaultCellStyle = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return Sheet.AutoGenerateColumns; }
            set { Sheet.AutoGenerateColumns = value; }
        }

        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return Sheet.AutoSizeColumnsMode; }
            set { Sheet.AutoSizeColumnsMode = value; }
        }

        public DataGridViewAutoSizeRowsMode AutoSizeRowsMode
        {
            get { return Sheet.AutoSizeRowsMode; }
            set { Sheet.AutoSizeRowsMode = value; }
        }

        public DataGridViewCellBorderStyle CellBorderStyle
        {
            get { return Sheet.CellBorderStyle; }
            set { Sheet.CellBorderStyle = value; }
        }
        public Cellformat CellDataFormat
        {
            get {

                // Format is upper-cased before matching, so "n3" also reads as Numeric. Any other
                // format, such as "0.00", is reset to an empty string as a side effect of reading
                // and reported as Default.
                switch(Sheet.DefaultCellStyle.Format.ToUpper ())
                {
                    case "N3":
                        return Cellformat.Numeric;
                    case "C2":
                        return Cellformat.Currency ;
                    case "F":
                        return Cellformat.DateTime;
                    case "E3":
                        return Cellformat.Sinentific ;
                    default: Sheet.DefaultCellStyle.Format ="";
                        return Cellformat.Default;
                
                }
               
            }
            set {
                // Default, and any value not named here, clears the format, so cells show their
                // values unformatted.
                switch(value)
                {
                    case Cellformat.Numeric : Sheet.DefaultCellStyle.Format = "N3";
                        break;
                    case Cellformat.Currency  : Sheet.DefaultCellStyle.Format = "C2";
                        break;
                    case Cellformat.DateTime  : Sheet.DefaultCellStyle.Format = "F";
                        break;
                    case Cellformat.Sinentific  : Sheet.DefaultCellStyle.Format = "E3";
                        break;
                    default: Sheet.DefaultCellStyle.Format = "";
                        break;
                }
            
            }
        }

        public int ColumnCount
        {
            get { return Sheet.ColumnCount; }
            set { Sheet.ColumnCount = value; }
        }

        public DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
        {
            get { return Sheet.ColumnHeadersBorderStyle; }
            set { Sheet.ColumnHeadersBorderStyle = value; }
        }

        public DataGridViewCellStyle ColumnHeadersDefaultCellStyle
        {
            get { return Sheet.ColumnHeadersDefaultCellStyle; }
            set { Sheet.ColumnHeadersDefaultCellStyle = value; }
        }

        public int ColumnHeadersHeight
        {
            get { return Sheet.ColumnHeadersHeight; }
            set { Sheet.ColumnHeadersHeight = value; }
        }

        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            get { return Sheet.ColumnHeadersHeightSizeMode; }
            set { Sheet.ColumnHeadersHeightSizeMode = value; }
        }

        public bool ColumnHeadersVisible
        {
            get { return Sheet.ColumnHeadersVisible; }
            set { Sheet.ColumnHeadersVisible = value; }
        }

        public DataGridViewCell CurrentCell
        {
            get { return Sheet.CurrentCell; }
            set { Sheet.CurrentCell = value; }
        }


        public object DataSource
        {
            get { return Sheet.DataSource; }
            set { Sheet.DataSource = value; }
        }

        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return Sheet.DefaultCellStyle; }
            set { Sheet.DefaultCellStyle = value; }
        }

        public DataGridViewEditMode EditMode
        {
            get { return Sheet.EditMode; }
            set { Sheet.EditMode = value; }
        }

        public bool EnableHeadersVisualStyles
        {
            get { return Sheet.EnableHeadersVisualStyles; }
            set { Sheet.EnableHeadersVisualStyles = value; }
        }

        public int FirstDisplayedScrollingColumnIndex
        {
            get { return Sheet.FirstDisplayedScrollingColumnIndex; }
            // Ignores the value while the grid has no columns, when no index could be valid.
            set { if (Sheet.ColumnCount > 0) Sheet.FirstDisplayedScrollingColumnIndex = value; }
        }

        public int FirstDisplayedScrollingRowIndex
        {
            get { return Sheet.FirstDisplayedScrollingRowIndex; }
            // Ignores the value while the grid has no rows, when no index could be valid.
            set { if (Sheet.RowCount > 0) Sheet.FirstDisplayedScrollingRowIndex = value; }
        }

        public Font Font
        {
            get { return Sheet.Font; }
            set { Sheet.Font = value; }
        }

        public Color GridColor
        {
            get { return Sheet.GridColor; }
            set { Sheet.GridColor = value; }
        }

        public RightToLeft RightToLeft
        {
            get { return Sheet.RightToLeft; }
            set { Sheet.RightToLeft = value; }
        }

        public int RowCount
        {
            get { return Sheet.RowCount; }
            set { Sheet.RowCount = value;
              // After resizing, labels every row except the last as its 1-based number plus a
              // space. Example: RowCount 4 labels rows 0 to 2 as "1 ", "2 " and "3 " and leaves
              // the last row blank, which is the new-entry row when adding rows is allowed.
              for (int i = 0; i < Sheet.Rows.Count - 1; i++)
              {
                  if (i != Sheet.Rows.Count - 1)
                      Sheet.Rows[i].HeaderCell.Value = (i + 1).ToString()+" ";
              }
            }
        }

        public DataGridViewHeaderBorderStyle RowHeadersBorderStyle
        {
            get { return Sheet.RowHeadersBorderStyle; }
            set { Sheet.RowHeadersBorderStyle = value; }
        }

        public DataGridViewCellStyle RowHeadersDefaultCellStyle
        {
            get { return Sheet.RowHeadersDefaultCellStyle; }
            set { Sheet.RowHeadersDefaultCellStyle = value; }
        }

        public bool RowHeadersVisible
        {
            get { return Sheet.RowHeadersVisible; }
            set { Sheet.RowHeadersVisible = value; }
        }

        public int RowHeadersWidth
        {
            get { return Sheet.RowHeadersWidth; }
            set { Sheet.RowHeadersWidth = value; }
        }

        public DataGridViewRowHeadersWidthSizeMode RowHeadersWidthSizeMode
        {
            get { return Sheet.RowHeadersWidthSizeMode; }
            set { Sheet.RowHeadersWidthSizeMode = value; }
        }

        public DataGridViewCellStyle RowsDefaultCellStyle
        {
            get { return Sheet.RowsDefaultCellStyle; }
            set { Sheet.RowsDefaultCellStyle = value; }
        }

        public DataGridViewRow RowTemplate
        {
            get { return Sheet.RowTemplate; }
            set { Sheet.RowTemplate = value; }
        }

        public  ScrollBars ScrollBars
        {
            get { return Sheet.ScrollBars; }
            set { Sheet.ScrollBars = value; }
        }

        public DataGridViewSelectionMode SelectionMode
        {
            get { return Sheet.SelectionMode; }
            set { Sheet.SelectionMode = value; }
        }

        public bool ShowCellErrors
        {
            get { return Sheet.ShowCellErrors; }
            set { Sheet.ShowCellErrors = value; }
        }

        public bool ShowCellToolTips
        {
            get { return Sheet.ShowCellToolTips; }
            set { Sheet.ShowCellToolTips = value; }
        }

        public bool ShowEditingIcon
        {
            get { return Sheet.ShowEditingIcon; }
            set { Sheet.ShowEditingIcon = value; }
        }

        public bool ShowRowErrors
        {
            get { return Sheet.ShowRowErrors; }
            set { Sheet.ShowRowErrors = value; }
        }

        public DataGridViewHeaderCell TopLeftHeaderCell
        {
            get { return Sheet.TopLeftHeaderCell; }
            set { Sheet.TopLeftHeaderCell = value; }
        }

        public Boolean VirtualMode
        {
            get { return Sheet.VirtualMode; }
            set { Sheet.VirtualMode = value;}
        }
        #endregion


        #region Other Style Functions
        void DataViewer_BackColorChanged(object sender, EventArgs e)
        {
            // A transparent control colour is shown as white on the grid; any other colour is
            // copied to both the cell area and the background behind the cells.
            if (this.BackColor == Color.Transparent)
            {
                Sheet.BackColor = Color.White;
                Sheet.BackgroundColor = Color.White;
            }
            else
            {
                Sheet.BackColor = this.BackColor;
                Sheet.BackgroundColor = this.BackColor;
            }
        }

        void DataViewer_BackgroundImageChanged(object sender, EventArgs e)
        {
            // This handler and the other changed-event handlers below copy the control's own
            // property to Sheet, so setting it on the control styles the grid that fills it.
            Sheet.BackgroundImage = BackgroundImage;
        }
        private void delColsMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the column of the current cell, which may differ from the column under the
            // right-click; with no current cell nothing is removed.
            if (Sheet.Columns.Count > 0 && Sheet.CurrentCell != null)
                Sheet.Columns.RemoveAt(Sheet.CurrentCell.ColumnIndex );
        }

        void DataViewer_CursorChanged(object sender, EventArgs e)
        {
            Sheet.Cursor = Cursor;
        }

        void DataViewer_FontChanged(object sender, EventArgs e)
        {
            Sheet.Font = Font;
        }

        void DataViewer_ForeColorChanged(object sender, EventArgs e)
        {
            Sheet.ForeColor = ForeColor;
        }

        void DataViewer_AutoSizeChanged(object sender, EventArgs e)
        {
        }

        void DataViewer_EnabledChanged(object sender, EventArgs e)
        {
            Sheet.Enabled = Enabled;
        }

        void DataViewer_VisibleChanged(object sender, EventArgs e)
        {
        }

        #endregion
        private void openCSVFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenCSV();
        }

        private void saveCSVFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsCSV();
        }

        private void Sheet_Sorted(object sender, EventArgs e)
        {
        }

        private void Sheet_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Rewrites row header labels by position after any column header click, in the same "1
            // ", "2 " form as RowCount, skipping the last row.
            for (int i = 0; i < Sheet.Rows.Count - 1; i++)
            {
                if (i != Sheet.Rows.Count - 1)
                    Sheet.Rows[i].HeaderCell.Value = (i + 1).ToString()+" ";
            }
        }


        #region Save and Read Data from Data Grid
        /// <summary>
        /// Reads a cell by 1-based row and column, so Cell(1, 1) is Sheet.Rows[0].Cells[0]. Zero or
        /// negative numbers return null; numbers past the end throw from the grid.
        /// </summary>
        public object Cell(int iRow, int iCol)
        {
            if ((iRow > 0) && (iCol > 0))
            {
                return Sheet.Rows[iRow - 1].Cells[iCol - 1].Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a cell using the same 1-based numbering; zero or negative numbers are ignored.
        /// </summary>
        public void Cell(int iRow, int iCol, object value)
        {
            if (iRow >0 && iCol >0)
            {
                Sheet.Rows[iRow - 1].Cells[iCol - 1].Value = value;
            
            }
            
        }
        /// <summary>
        /// Appends one row from a delimited line, so "a,b,c" gives a row of a, b and c. An empty
        /// line, or a separator longer than one character, adds nothing.
        /// </summary>
        public void addrawdata(string dataline, string seperator = ",")
        {
            if (seperator.Length == 1 && dataline.Length > 0)
            {
                string[] elements = dataline.Split(Convert.ToChar(seperator));

                Sheet.Rows.Add(elements);
            }
            else if (seperator == "\t" && dataline.Length > 0)
            {
                
                string[] elements = dataline.Split(Convert.ToChar(seperator));

                Sheet.Rows.Add(elements);
            }
            
        }

        /// <summary>
        /// Rewrites a space-separated grid file through a key table taken from this grid. Header
        /// lines pass through unchanged, every cell token is replaced by its match or by the NoData
        /// text, and the output is written as ASCII. Keys match as exact text, so a cell "3.0" does
        /// not match a table key "3".
        /// </summary>
        public  void lookupmap(string inputmap, string outputmap, int namecolno, int keycolno, double NoData = -9999)
        {

            string nodatavalue = NoData.ToString();

            string zname=nodatavalue, zno=nodatavalue, zvalue=nodatavalue;
            System.Collections.Generic.Dictionary<string, string> linesdict = new System.Collections.Generic.Dictionary<string, string>();
         
            // The lookup table comes from the grid: column namecolno (1-based) holds the value to
            // match and keycolno (1-based) the replacement. A later row with the same match value
            // overwrites an earlier one. An empty cell in either column reads as empty text.
            foreach (DataGridViewRow  k in Sheet.Rows)
            {
                if (k.IsNewRow == false)
                {
                    // A namecolno or keycolno outside 1 to the column count throws here, before
                    // the try below.
                    zname = Convert.ToString(k.Cells[namecolno - 1].Value);
                    zno = Convert.ToString(k.Cells[keycolno - 1].Value);
                    linesdict[zname] = zno;

                }
            }
          
            int progress = 0;
            try
            {


                // Sets the wait cursor, and DoEvents lets it appear before the long read loop
                // starts.
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                long count = 0;
                // Passing true lets the reader detect the input's encoding from a byte order mark.
                using (StreamReader sr = new StreamReader(inputmap, true))
                {
                    // Passing false overwrites any existing output file.
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(outputmap, false, new System.Text.ASCIIEncoding()))
                    {
                        while (!sr.EndOfStream)
                        {
                            // Blanks are trimmed before the header test, so an indented
                            // NODATA_value line still matches.
                            string line = sr.ReadLine().TrimEnd().TrimStart();
                            String newline = "";
                            count = count + 1;
                            // The first six lines of an ASCII grid are treated as the header and
                            // the rest as cell rows. Header lines 1 to 5 are copied unchanged;
                            // line 6 is copied when it begins with NODATA_VALUE and is a cell row
                            // otherwise.
                            if (count > 6 || (count == 6 && !line.ToUpper().StartsWith("NODATA_VALUE")))
                            {
                                newline = "";
                                // Each space-separated token (runs of spaces separate as one
                                // space) is looked up as a key in the table; any token missing
                                // from the table is written as the NoData text. For example,
                                // with a table 3→12 and NoData -9999, the row "3 7" becomes "12
                                // -9999".
                                foreach (var s in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    zvalue = nodatavalue;
                                    zvalue = linesdict.ContainsKey(s) ?  linesdict[s].ToString() : nodatavalue ;
                                    newline = newline + " " + zvalue;

                                }
                                // TrimStart drops the space placed before the first value; a blank
                                // input line becomes an empty output line.
                                file.WriteLine(newline.TrimStart());
                            }
                            else if (count < 6)
                            {
                                newline = line;
                                file.WriteLine(newline);
                            }
                            else if (count == 6 && line.ToUpper().StartsWith("NODATA_VALUE"))
                            {
                                newline = line;
                                // While NoData holds the default -9999, the grid's own
                                // NODATA_value is what unmatched cells receive.
                                if (line.Split(' ').Length > 1 && NoData == -9999)
                                    nodatavalue = (NoData = Convert.ToDouble(line.ToUpper().Replace("NODATA_VALUE", "").Trim())).ToString();
                                file.WriteLine(newline);

                             
                            }

                            // Progress is the position of the reader's underlying stream as a
                            // whole percentage. Because the reader fills its buffer ahead, it
                            // moves in steps. DoEvents runs only when the percentage changes,
                            // keeping the window responsive without pumping messages on every
                            // line.
                            int newprogress = (int)(sr.BaseStream.Position * 100d / sr.BaseStream.Length);
                            if (progress != newprogress)
                            {
                                progress = newprogress;
                                Application.DoEvents();
                            }
                            
                        }
                    }

                } this.Cursor = Cursors.Default;
                progress = 100;
            
            }
            catch (Exception Error)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Error occurred while lookup processing: " + Error.Message);
            }
        }
        /// <summary>
        /// Performs the same rewrite as the overload above, but reads the key table from a
        /// delimited text file: field namecolno (1-based) is matched and field keycolno gives the
        /// replacement. Example: with separator ',' and columns 2 and 3, the line x,3,12 maps 3 to
        /// 12.
        /// </summary>
        public  void lookupmap(string inputmap, string outputmap, string lookuptablefile, int namecolno, int keycolno,  string separator = ",",double NoData =-9999, Boolean ignorfirstrow = true)
        {

            string nodatavalue = NoData.ToString();

            string zname = nodatavalue, zno = nodatavalue, zvalue = nodatavalue;
            int progress = 0;
            
            string inputLine;
            string[] stringelements;
            char separatorchar=',';
            System.Collections.Generic.Dictionary<string, string> linesdict = new System.Collections.Generic.Dictionary<string, string>();
            try
            {
                // A separator that is not exactly one character throws here and is caught below,
                // which leaves the table empty, so every cell becomes NoData.
                separatorchar =System.Convert.ToChar(separator);
                
                if (File.Exists(lookuptablefile))
                {
                    StreamReader strearmread = new StreamReader(lookuptablefile );
                    if (strearmread.Peek() == -1)
                    {
                        // An empty table file only produces a message; reading goes on, finds no
                        // lines, and the map pass runs with an empty table.
                        MessageBox.Show("File '" + lookuptablefile  + "' is Empty!");
                     }
                
                    linesdict.Clear();


                        while (strearmread.Peek() != -1)
                        {
                            inputLine = strearmread.ReadLine();

                            stringelements = inputLine.Split(separatorchar);
                            

                            // A line with fewer fields than namecolno or keycolno throws and ends
                            // table reading; the entries read before it are still used by the map
                            // pass.
                            zname = stringelements[namecolno - 1];
                            zno = stringelements[keycolno - 1]; 
                            linesdict[zname] = zno;
                        }
                    
                    

                    strearmread.Close();
                }
                else
                {
                    MessageBox.Show( "Table File '" + lookuptablefile +"' not exists!");
                }
            }
            catch (Exception c)
            {
                MessageBox.Show(c.ToString());
            }
            // This second try runs even when the table could not be read, rewriting the map with
            // whatever entries were loaded.
            try
            {


                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                long count = 0;
                using (StreamReader sr = new StreamReader(inputmap, true))
                {
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(outputmap, false, new System.Text.ASCIIEncoding()))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine().TrimEnd().TrimStart();
                            String newline = "";
                            count = count + 1;
                            if (count > 6 || (count == 6 && !line.ToUpper().StartsWith("NODATA_VALUE")))
                            {
                                newline = "";
                                foreach (var s in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    zvalue = nodatavalue;
                                    zvalue = linesdict.ContainsKey(s) ? linesdict[s].ToString() : nodatavalue;
                                    newline = newline + " " + zvalue;

                                }
                                file.WriteLine(newline.TrimStart());
                            }
                            else if (count < 6)
                            {
                                newline = line;
                                file.WriteLine(newline);
                            }
                            else if (count == 6 && line.ToUpper().StartsWith("NODATA_VALUE"))
                            {
                                newline = line;

                                // As in the overload above, the grid's NODATA_value is used.
                                if (line.Split(' ').Length > 1 && NoData ==-9999 )
                                    nodatavalue = (NoData= Convert.ToDouble(line.ToUpper().Replace("NODATA_VALUE", "").Trim())).ToString();
                                file.WriteLine(newline);
                                
                            }

                            int newprogress = (int)(sr.BaseStream.Position * 100d / sr.BaseStream.Length);
                            if (progress != newprogress)
                            {
                                progress = newprogress;
                                Application.DoEvents();
                            }

                        }
                    }

                } this.Cursor = Cursors.Default;
                progress = 100;

            }
            catch (Exception Error)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Error occurred while lookup processing: " + Error.Message);
            }
        }

             #region Loading and Saving Data from File

        /// <summary>
        /// Loads a delimited file into the sheet the same way loadcsv does, but clears the grid
        /// directly through Sheet, without header relabelling, and asks first when DataLoaded is
        /// already set.
        /// </summary>
        public void opencsv(string FilePath, string separator = ",")
        {
            char seperatorchar=';';
            string inputLine;
            string[] stringelements;
            int i = 0;
           if(DataLoaded==false)
           {
               try
               {

                   // If the separator is not a single character, a message is shown and ';' stays
                   // in use.
                   seperatorchar = System.Convert.ToChar(separator);
               }
               catch (Exception c)
               {
                   MessageBox.Show(c.ToString());
               }

               try
               {

                   Sheet.RowCount = 1;
                   Sheet.ColumnCount = 0;
                   if (File.Exists(FilePath))
                   {
                       StreamReader strearmread = new StreamReader(FilePath, DataViewer.GetEncoding(FilePath));
                       if (strearmread.Peek() != -1)
                       {
                           // Read the first line.
                           inputLine = strearmread.ReadLine();


                           stringelements = inputLine.Split(seperatorchar);
                           i = stringelements.Count();
                           i = i - 1;
                           for (int k = 0; k <= i; k++)
                           {
                               DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn()
                               {
                                   Name = stringelements[k],
                                   HeaderText = stringelements[k],
                                   Width = 120
                               };
                               Sheet.Columns.Add(col);
                           }

                           while (strearmread.Peek() != -1)
                           {
                               inputLine = strearmread.ReadLine();

                               stringelements = inputLine.Split(seperatorchar);
                               Sheet.Rows.Add(stringelements);

                           }
                       }
                       else
                       {
                           MessageBox.Show("File is Empty!!");
                       }

                       strearmread.Close();
                   }
                   else
                   {
                       MessageBox.Show("No File is Selected!!");
                   }
                   // As in loadcsv, DataLoaded becomes true after a missing or empty file as well.
                   DataLoaded = true;
               }
               catch (Exception c)
               {
                   MessageBox.Show(c.ToString());
               }

           }
           else
           {
               // OK clears the sheet, resets DataLoaded and calls opencsv again, which then takes
               // the loading branch. Cancel keeps the current data and loads nothing.
               if (MessageBox.Show("Close Current Sheet?", "Close ", MessageBoxButtons.OKCancel) == DialogResult.OK)
               { 
                // clear this document and start over
                   Sheet.RowCount = 1;
                   Sheet.ColumnCount = 0;
                   DataLoaded = false;
                   opencsv(FilePath,separator);
                }
           }
            
        }
        /// <summary>
        /// Runs the same first-bytes check as GetCSVEncoding but returns the Encoding object and
        /// has no try of its own. A missing or locked file therefore throws to the caller; loadcsv
        /// and opencsv call it inside their own try blocks.
        /// </summary>
        public static Encoding GetEncoding(string filepath)
        {
            Encoding encodetype = Encoding.UTF8;
            byte[] fBuffer = new byte[5];
            FileStream fs = new FileStream(filepath, FileMode.Open);
            fs.Read(fBuffer, 0, 5);
            fs.Close();

            if (fBuffer[0] == 0xef && fBuffer[1] == 0xBB && fBuffer[2] == 0xBF)
                encodetype = Encoding.UTF8;
            else if (fBuffer[0] == 0xfe && fBuffer[1] == 0xff)
                encodetype = Encoding.Unicode;
            else if (fBuffer[0] == 0 && fBuffer[1] == 0 && fBuffer[2] == 0xfe && fBuffer[3] == 0xff)
                encodetype = Encoding.UTF32;
            else if (fBuffer[0] == 0x2b && fBuffer[1] == 0x2f && fBuffer[2] == 0x76)
                encodetype = Encoding.UTF7;
            return encodetype;
        }

        #endregion
        #endregion

        #region Python Trial

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Runs both lookupmap overloads on one fixed input grid, writing two separate outputs:
            // first with the sheet's columns 2 and 3 as match and replacement, then with fields 2
            // and 3 of a fixed comma-separated table file.
            lookupmap(@"H:\_Projects\_Models\_WetSpass\bin\Debug\test\input.asc", @"H:\_Projects\_Models\_WetSpass\bin\Debug\test\ouput1.asc",2,3);
            lookupmap(@"H:\_Projects\_Models\_WetSpass\bin\Debug\test\input.asc", @"H:\_Projects\_Models\_WetSpass\bin\Debug\test\ouput2.asc", @"H:\_Projects\_Models\_WetSpass\bin\Debug\test\lookuptb1.csv", 2, 3);
        }

        #endregion
   
        }
}
