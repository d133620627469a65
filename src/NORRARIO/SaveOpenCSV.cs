/*
 * Lets the user pick a field separator and a text encoding, then either writes the grid held by
 * BaseDataViewr to FilePath as delimited text or reads FilePath into that grid. The caller must
 * set Text to "Open CSV" or "Save CSV", plus Seperator, Encodefile, FilePath and BaseDataViewr,
 * before Load runs, because the Load handler reads them to choose the button and preselect the
 * radios. The separator and encodingCSV properties turn the checked radios back into a character
 * and an Encoding at the moment a save or open runs. SaveAsTBL repeats the save steps without
 * showing the form by calling the Load handler itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NotificationWindow;

namespace norrario
{
    public partial class SaveOpenCSV : Form
    {
        /// <summary>
        /// Separator passed in by the caller as a character or a name such as "comma"; Load matches
        /// it after lower-casing and trimming, and the radio handlers below write the new choice
        /// back here.
        /// </summary>
        public string Seperator;
        /// <summary>
        /// Encoding name passed in by the caller, such as "utf-8" or "us-ascii"; it must be
        /// non-null before Load, which calls ToLower on it.
        /// </summary>
        public string Encodefile;
        public string FilePath;
        /// <summary>
        /// Viewer whose Sheet grid is written out by the save methods and cleared and filled by the
        /// open button.
        /// </summary>
        public DataViewer BaseDataViewr;

        /// <summary>
        /// Created on the first successful save and reused for later ones.
        /// </summary>
        private PopupNotifier popupNotifier2;
        public SaveOpenCSV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load and is also called directly by SaveAsTBL, so it must work whether or not
        /// the form is visible.
        /// </summary>
        private void frmExport_Load(object sender, EventArgs e)
        {
            // The title selects the mode; any other title leaves both buttons where the designer
            // placed them.
            if (this.Text == "Open CSV")
            {
                btOpenCSV.Visible = true;
                btnSaveAsCSV.Visible = false;
                lbHeader.Text = "Open Settings:";

            }
            else
                if (this.Text == "Save CSV")
                {
                    btnSaveAsCSV.Visible = true;
                    // Open and Save sit at different spots in the designer, so Save takes Open's
                    // place to fill the gap Open leaves.
                    btnSaveAsCSV.Location = btOpenCSV.Location;
                    btOpenCSV.Visible = false;
                    lbHeader.Text = "Save Settings:";
                }
            // setup settings
            switch (Encodefile.ToLower().Trim())
            {
                // Names are compared lower-cased, so "UTF-8" and "Unicode (UTF-8)" both select
                // UTF8; any unlisted name falls to UTF8 as well.
                case "unicode":
                    radioUnicode.Checked = true;
                    break;
                case "us-ascii":
                    radioASCII.Checked = true;
                    break;
                case "ascii":
                    radioASCII.Checked = true;
                    break;
                case "utf7":
                    radioUTF7.Checked = true;
                    break;
                case "utf8":
                    radioUTF8.Checked = true;
                    break;
                case "unicode (utf-8)":
                    radioUTF8.Checked = true;
                    break;
                case "unicode (utf-7)":
                    radioUTF7.Checked = true;
                    break;
                case "utf-7":
                    radioUTF7.Checked = true;
                    break;
                case "utf-8":
                    radioUTF8.Checked = true;
                    break;
                
                default:
                    radioUTF8.Checked = true;
                    break;
            }
            // Trim also strips a tab, so a Seperator of "\t" becomes empty here and, like an empty
            // value, falls to default without touching the radios, leaving the designer's TAB
            // choice checked.
            string separator = Seperator.ToLower().Trim();
            switch (separator)
            {
                case ";":
                    radioSemicolon.Checked = true;
                    break;
                case "semicolon":
                    radioSemicolon.Checked = true;
                    break;
                case ",":
                    radioComma.Checked = true;
                    break;
                case "comma":
                    radioComma.Checked = true;
                    break;
                case "\t":
                    radioTab.Checked = true;
                    break;
                case "tab":
                    radioTab.Checked = true;
                    break;
                default:
                    // Any other non-empty value, e.g. "|", selects Other and puts the untrimmed
                    // value in the box, whose TextChanged handler also checks Other.
                    if (separator != "")
                    {
                        radioOther.Checked = true;
                        txtSeparatorOtherChar.Text = Seperator;
                    }
                    break;

            }
            

        }

        /// <summary>
        /// Turns the checked radio into a one-character string, checking Semicolon, TAB, Comma,
        /// then Other in that order; reading it can show a warning and change the radios, so it is
        /// read once per save or open.
        /// </summary>
        private string separator
        {
            get
            {
                if (radioSemicolon.Checked)
                {
                    return ";";
                }
                if (radioTab.Checked)
                {
                    return "\t";
                }
                if (radioComma.Checked)
                {
                    return ",";
                }
                if (radioOther.Checked)
                {
                    // MaxLength only limits typing, so text set by Load can be longer, and the box
                    // can also be empty; either case warns, switches to Semicolon and yields ";"
                    // so callers still get a single character.
                    if (txtSeparatorOtherChar.Text.Length == 1)
                    {
                        return txtSeparatorOtherChar.Text;
                    }
                    else
                    {
                        MessageBox.Show("Invalid separator character.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        radioSemicolon.Checked = true;
                        return ";";
                    }
                }
                // Reached only when no separator radio is checked.
                return ";";
            }
        }



        /// <summary>
        /// Typing a character selects Other, so the user does not need to click the radio first.
        /// </summary>
        private void txtSeparatorOtherChar_TextChanged(object sender, EventArgs e)
        {
            radioOther.Checked = true;
        }



        /// <summary>
        /// Checks Unicode, ASCII, UTF7, UTF8 in that order; Encoding.Unicode is UTF-16
        /// little-endian and is also the result when none is checked.
        /// </summary>
        private Encoding encodingCSV
        {
            get
            {
                if (radioUnicode.Checked)
                {
                    return Encoding.Unicode;
                }
                if (radioASCII.Checked)
                {
                    return Encoding.ASCII;
                }
                if (radioUTF7.Checked)
                {
                    return Encoding.UTF7;
                }
                if (radioUTF8.Checked)
                {
                    return Encoding.UTF8;
                }
                return Encoding.Unicode;
            }
        }

        private void btnExportToCSV_Click(object sender, EventArgs e)
        {
            SaveAsCSV();
        }
        /// <summary>
        /// Writes one header line of column header texts, then one line per row, each field being
        /// the cell's ToString text joined by the chosen separator with no quoting added.
        /// </summary>
        private void SaveAsCSV()
        {
            char seperator = ';';
            // The separator property always returns one character, so Convert.ToChar normally
            // succeeds; the catch only reports the error and closes the form.
            try
            {
                seperator = Convert.ToChar(separator);

            }
            catch (Exception ed)
            {
                MessageBox.Show(ed.ToString());
                this.Close();
            }
                try
                {
                        // Passing false truncates an existing file rather than appending to it.
                        StreamWriter writer = new StreamWriter(FilePath, false, encodingCSV);
                        string line = "";
                        // With zero columns this is -1, so the header line stays empty and the
                        // loops below add nothing.
                        int ColumnEndIndex = (int)(BaseDataViewr.ColumnCount - 1);

                        // first row

                        if (ColumnEndIndex >= 0)
                        {
                            line = BaseDataViewr.Sheet.Columns[0].HeaderText;
                        }

                        // Headers A, B and C with ';' give the header line "A;B;C".
                        for (int i = 1; i <= ColumnEndIndex; i++)
                        {
                            line = line + seperator + BaseDataViewr.Sheet.Columns[i].HeaderText;
                        }
                        writer.WriteLine(line);

                        foreach (DataGridViewRow row in BaseDataViewr.Sheet.Rows)
                        {
                            // The grid's trailing placeholder row for new input is skipped.
                            if (!row.IsNewRow)
                            {
                                string lineArr = "";

                                if (row.Cells[0].Value != null)
                                {
                                    lineArr = row.Cells[0].Value.ToString();
                                }
                                if (BaseDataViewr.Sheet.ColumnCount > 1)
                                {
                                    // A null cell still adds the separator, so a row (1, null, 3)
                                    // with ';' becomes "1;;3" and each line keeps one field per
                                    // column.
                                    for (int index = 1; index <= ColumnEndIndex; index++)
                                    {
                                        if (row.Cells[index].Value != null)
                                        {
                                          
                                                lineArr = lineArr + seperator + row.Cells[index].Value.ToString();
                                        }
                                        else
                                        {
                                            lineArr = lineArr + seperator;
                                        }
                                    }
                                }

                                writer.WriteLine(lineArr);
                            }
                        }
                        writer.Flush();
                        writer.Close();
                        // The form closes before the popup appears, and the popup is reached only
                        // if writing did not throw.
                        this.Close();
                        if (popupNotifier2 == null) popupNotifier2 = new PopupNotifier();
                        popupNotifier2.TitleFont = new Font("Segoe UI", 9F, FontStyle.Bold);
                        popupNotifier2.TitleText = "Print Window and Notes Boards";
                        popupNotifier2.ContentText = "Data of '"+FilePath+"' has been successfully saved!";
                        popupNotifier2.ShowCloseButton = true;
                        popupNotifier2.Popup();
                    
                }
                catch (Exception er)
                {
                    // Any failure opening or writing the file is reported with the full exception
                    // text and the form stays open.
                    MessageBox.Show(er.ToString());
                }
            
        }

        /// <summary>
        /// The tab here is only the initial value. The separator property overwrites it with
        /// whatever the radio buttons select, set from Seperator and Encodefile as Load does, since
        /// the form is not shown. The header line is written before the rows.
        /// </summary>
        public void SaveAsTBL()
        {
            frmExport_Load(this, EventArgs.Empty);
            char seperator = '\t';
            try
            {
                 seperator= Convert.ToChar(separator);

            }
            catch (Exception ed)
            {
                MessageBox.Show(ed.ToString());
                this.Close();

            }
            try
                {
                        // Writes the same layout as SaveAsCSV: header texts first, then one line
                        // per non-new row with null cells left empty between separators.
                        StreamWriter writer = new StreamWriter(FilePath, false, encodingCSV);
                        string line = "";
                        int ColumnEndIndex = (int)(BaseDataViewr.ColumnCount - 1);

                        // first row

                        if (ColumnEndIndex >= 0)
                        {
                            line = BaseDataViewr.Sheet.Columns[0].HeaderText;
                        }

                        for (int i = 1; i <= ColumnEndIndex; i++)
                        {
                            line = line + seperator + BaseDataViewr.Sheet.Columns[i].HeaderText;
                        }
                        writer.WriteLine(line);

                        foreach (DataGridViewRow row in BaseDataViewr.Sheet.Rows)
                        {
                            if (!row.IsNewRow)
                            {
                                string lineArr = "";

                                if (row.Cells[0].Value != null)
                                {
                                    lineArr = row.Cells[0].Value.ToString();
                                }
                                if (BaseDataViewr.Sheet.ColumnCount > 1)
                                {
                                    for (int index = 1; index <= ColumnEndIndex; index++)
                                    {
                                        if (row.Cells[index].Value != null)
                                        {
                                            lineArr = lineArr + seperator + row.Cells[index].Value.ToString();
                                        }
                                        else
                                        {
                                            lineArr = lineArr + seperator;
                                        }
                                    }
                                }

                                writer.WriteLine(lineArr);
                            }
                        }
                        // Unlike SaveAsCSV, the form is closed before the writer is flushed, and
                        // no popup is shown.
                        this.Close();
                        writer.Flush();
                        writer.Close();
                    
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                }
        }

        /// <summary>
        /// Loads FilePath into the sheet: the first line supplies the columns and each later line
        /// becomes a row, all split on the chosen separator.
        /// </summary>
        private void btOpenCSV_Click(object sender, EventArgs e)
        {

            char seperator = ';';
            // DataLoaded keeps a new file from being read over a sheet that already holds data;
            // the else branch asks before clearing.
            if (!BaseDataViewr.DataLoaded)
            { 
                try
                {
                    seperator = Convert.ToChar(separator);
                   
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                    this.Close();

                }
                try
                {
                    // Resets the grid to one row and no columns so the columns added below are the
                    // only ones.
                    BaseDataViewr.RowCount = 1;
                    BaseDataViewr.ColumnCount = 0;

                    if (File.Exists(FilePath))
                    {
                        StreamReader stream1 = new StreamReader(FilePath,encodingCSV);
                        string line;
                        string[] inputLine = null;
                        int columnCount = 0;

                        // creates the columns 
                        if (stream1.Peek()!=-1)
                        {
                            // The first line gives the column names; e.g. "Id;Name" with ';' makes
                            // two columns, Id and Name, each 120 pixels wide.
                            line = stream1.ReadLine();
                            inputLine = line.Split(seperator);
                            columnCount = inputLine.Count();
                            columnCount = columnCount - 1;
                            for (int index = 0; index <= columnCount; index++)
                            {
                                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

                                column.Name = inputLine[index];
                                column.HeaderText = inputLine[index];
                                column.HeaderText = inputLine[index];
                                column.Width = 120;

                                BaseDataViewr.Sheet.Columns.Add(column);
                            }
                            // The form closes once the columns exist, and the rest of this handler
                            // still runs and fills the rows.
                            this.Close();
                        }
                        else
                        {
                            // An empty file leaves the grid without columns, and the row loop
                            // below reads nothing.
                            MessageBox.Show("File is Empty!!");
                        }

                        // fills the table
                        while (stream1.Peek() != -1)
                        {
                            line = stream1.ReadLine();
                            inputLine = line.Split(seperator);
                            // Each later line becomes one row, its split fields filling the cells
                            // from the left.
                            BaseDataViewr.Sheet.Rows.Add(inputLine);
                        }

                        stream1.Close();
                    }

                    else
                    {
                        MessageBox.Show("No File is Selected!!");
                    }
                    // Also reached after the missing-file message, so DataLoaded becomes true
                    // whenever no exception was thrown.
                    BaseDataViewr.DataLoaded = true;
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                }
            }
            else
            {
                // On OK the sheet is reset and DataLoaded cleared, so the recursive call takes the
                // loading branch once; Cancel leaves the sheet unchanged.
                if(MessageBox.Show("Close Current Sheet?", "Close ", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {

                BaseDataViewr.RowCount = 1;
                BaseDataViewr.ColumnCount = 0;
                BaseDataViewr.DataLoaded = false;
                btOpenCSV_Click(sender, e);
                }
            }
         
        }
        private void OpenCSVfile(string Inputfile)
        {
        }
        private void SaveCSVfile(string Outputfile)
        {
        }

        private void chkFirstRowColumnNames_CheckedChanged(object sender, EventArgs e)
        {

            BaseDataViewr.FirstRawIsNames = true;
            
        }

        /// <summary>
        /// Copies whatever the box holds at the moment the radio changes, which may still be empty.
        /// </summary>
        private void radioOther_CheckedChanged(object sender, EventArgs e)
        {
            Seperator= txtSeparatorOtherChar.Text;
        }

        /// <summary>
        /// These handlers keep the public Seperator in step with the radios so the caller can read
        /// the choice after the form closes.
        /// </summary>
        private void radioComma_CheckedChanged(object sender, EventArgs e)
        {
            Seperator = ",";
        }

        private void radioTab_CheckedChanged(object sender, EventArgs e)
        {
            Seperator = '\t'.ToString();
        }

        private void radioSemicolon_CheckedChanged(object sender, EventArgs e)
        {
            Seperator = ";";
        }

    }
}
