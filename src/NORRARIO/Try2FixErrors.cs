/*
 * Runs a chosen job over an ArcGIS ASCII grid file and writes the result next to the input. The
 * jobs are a line-by-line cleanup or check, or a slope or aspect value over a moving 3x3 window.
 * The Start button switches the thread to the invariant culture and dispatches on the combo item
 * text to ProcessByWin or ProcessByLine. Each validates input, disables controls, streams the file
 * once, handles the six header lines and passes data lines to mapcalc3by3Win or mapCalcSingleLine
 * to build each output line. The shared Cancel flag is set by the Cancel button and polled by both
 * loops, which call Application.DoEvents when progress changes so the click can be handled on the
 * UI thread.
 */
using System;
using System.IO;

namespace NORRARIO
{
    public partial class Try2FixErrors : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the Cancel button and reset at the start of each run; the read loops check it on
        /// every line and throw to leave, and the catch blocks use it to stay silent on a user
        /// cancel.
        /// </summary>
        bool Cancel;

        public Try2FixErrors()
        {
            InitializeComponent();
        }
        //#####################################################################
//#####################################################################
        bool ProcessByWin(string operation)
        {
            // The path comes from the text box, so a typed path works as well as one picked in the
            // dialog.
            string inFilename = this.AsciiFile1.Text;
            string tmp = "";
            // Defaults used until the header supplies nodata_value and cellsize; both are read in
            // the same pass, so the header must precede the data.
            double novalues = -9999; double cellsiz = 0;
            // The loop counter starts at -1, so header lines are read at counts 0 to 5, the count
            // equal to startLine reads nothing and only advances, and data rows start at
            // startLine+1.
            int startLine = 6;

            //Validate Input
            //##################################
            if (string.IsNullOrEmpty(inFilename))
            { System.Windows.Forms.MessageBox.Show("Please select a file"); return false; }
            if (!System.IO.File.Exists(inFilename))
            { System.Windows.Forms.MessageBox.Show("The specified file '" + inFilename + "' is invalid or does not exist"); return false; }
            if (Calcfor.SelectedIndex < 0)
            { System.Windows.Forms.MessageBox.Show("select kind of calculation"); return false; }

            //Disable controls
            //###########################################
            this.AsciiFile1.Enabled = false;
            // Locks the input controls and swaps Close for Cancel while the run is active; the
            // block after the catch puts them back.
            this.button1.Enabled = false;
            this.button2.Enabled = false;
            this.button3.Visible = true;
            this.button4.Visible = false;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            //#########################################
            //define output
            System.IO.FileInfo info = new System.IO.FileInfo(inFilename);
            // Output goes into the input file's folder under the name in OutputFile, with .asc
            // appended unless the name already ends with it in any letter case.
            string outFilename = info.DirectoryName + "//" + this.OutputFile.Text;
            if (!outFilename.ToLower().EndsWith(".asc"))        
            {
                outFilename += ".asc";
            }
            //#########################################

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Lets the wait cursor and the progress bar paint before the long loop occupies
                // the UI thread.
                System.Windows.Forms.Application.DoEvents();

                long currentLine = -1;
                this.Cancel = false;
                // true lets the reader detect a byte-order mark; the writer replaces any existing
                // output file and writes ASCII.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(inFilename, true))
                {
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(outFilename, false, new System.Text.ASCIIEncoding()))
                    {
                        // Sliding window of the two rows above the one just read; each new row
                        // shifts lin2 into lin1.
                        string lin1 = "";
                        string lin2 = "";
                        ////Read whole file
                        while (!reader.EndOfStream)
                        {
                            // A plain exception unwinds both using blocks, so what was already
                            // written is flushed and closed, and the catch shows no message
                            // because Cancel is set.
                            if (this.Cancel) { throw new Exception(); }
                            string str = "";
                            currentLine++;
                            // From the third data row on, each new row completes a 3x3 window for
                            // the row before it, so output lags one input row; with four data
                            // rows, rows 2 and 3 are computed here and the first and last output
                            // rows are nodata borders.
                            if (currentLine >= startLine + 3) //from the third line of data
                            {
                                string lin3 = reader.ReadLine();
                                str = mapcalc3by3Win(lin1, lin2, lin3, cellsiz, operation, novalues);
                                lin1 = lin2;
                                lin2 = lin3;
                                writer.WriteLine(str);
                            }
                            else if (currentLine == startLine + 1) //first line of data
                            {
                                lin1 = reader.ReadLine();
                            }
                            else if (currentLine == startLine + 2) //second line of data
                            {
                                // The top border has one nodata value per token of the first data
                                // row; tmp keeps this row and is written again after the loop as
                                // the bottom border.
                                string[] arr = lin1.Trim().Split(' ');
                                //fill the output first line with no values
                                foreach (string item in arr)
                                { tmp = tmp + " " + novalues; }
                                writer.WriteLine(tmp.Trim());
                                lin2 = reader.ReadLine();
                            }
                            else if (currentLine < startLine) //1-6 lines of header data
                            {
                                string line = reader.ReadLine();
                                // Collapses runs of spaces so token 0 is the keyword and token 1
                                // its value, e.g. "cellsize    25" becomes "cellsize" and "25".
                                string[] sttings = line.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                //write the header to output file
                                str = line;
                                switch (sttings[0].Trim().ToLower())
                                {
                                    case "ncols":
                                        // The converted value is discarded; the call only checks
                                        // that it is numeric, and a bad value throws and ends the
                                        // run in the catch.
                                        System.Convert.ToInt64(sttings[1].Trim());
                                        break;
                                    case "nrows":
                                        System.Convert.ToInt64(sttings[1].Trim());
                                        break;
                                    case "xllcorner":
                                        System.Convert.ToDouble(sttings[1].Trim());
                                        break;
                                    case "yllcorner":
                                        System.Convert.ToDouble(sttings[1].Trim());
                                        break;
                                    case "cellsize":
                                        // Without a cellsize line cellsiz stays 0.
                                        cellsiz = System.Convert.ToDouble(sttings[1].Trim());
                                        break;
                                    case "nodata_value":
                                        novalues = System.Convert.ToDouble(sttings[1].Trim());
                                        break;
                                }
                                // Header lines are copied unchanged into the output.
                                writer.WriteLine(str);
                            }
                            //update the progress
                            int prog = (int)(reader.BaseStream.Position * 100 / reader.BaseStream.Length);
                            if (this.progressBar1.Value != prog)
                            {
                                this.progressBar1.Value = prog;
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }//end of reading
                        //write the end of file
                        writer.WriteLine(tmp.Trim());
                    }//end of using(System.IO.StreamWriter writer...
                }
                this.progressBar1.Value = 100; 
            }
            catch (Exception ex)
            {
                // Cancelling raises an exception with Cancel true, so only real errors are
                // reported.
                if (!this.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show("Error occurred while processing: " + ex.Message+ex.StackTrace); 
                }
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.AsciiFile1.Enabled = true;
            this.button1.Enabled = true;
            this.button2.Enabled = true;
            this.button3.Visible = false;
            this.button4.Visible = true;
            this.progressBar1.Visible = false;
            // Returns false only when validation fails; once processing starts it returns true
            // whether the run finished, failed or was cancelled, so a caller's Done message
            // appears in all three cases.
            return true;
        }//end of  ProcessByWin

        /// <summary>
        /// Builds one output row for the middle line lin2 from the rows above and below. The row
        /// begins and ends with the nodata value for the edge columns, and each interior column j
        /// from 1 to count-1 gets the result of its neighbourhood a b c / d e f / g h i from top
        /// left; with 5 columns count is 4, j runs 1 to 3 and the row has 5 values. Any other
        /// operation yields only the two edge values.
        /// </summary>
        string mapcalc3by3Win(string lin1, string lin2, string lin3, double cellsiz,
                                string opration = "+", double novalues = -9999)
        {
            // Rows are expected to be single-spaced and as long as lin2; an empty token or a
            // shorter neighbour row throws, ending the run in the caller's catch.
            string[] arr1 = lin1.Trim().Split(' ');
            string[] arr2 = lin2.Trim().Split(' ');
            string[] arr3 = lin3.Trim().Split(' ');
            double a, b, c, d, e, f, g, h, i = 0;
            double dzx, dzy, dxx2, dyy2, ss;
            double F = -1; double D = -1;
            string str = novalues.ToString();
            int count = arr2.Length - 1;
            switch (opration)
            {
                case "slope":
                    for (int j = 1; j < count; j++)
                    {
                        //if neighbours are no_values return no_values for the cell, else calculate slope
                        a = System.Convert.ToDouble(arr1[j - 1].Trim());
                        b = System.Convert.ToDouble(arr1[j].Trim());
                        c = System.Convert.ToDouble(arr1[j + 1].Trim());
                        d = System.Convert.ToDouble(arr2[j - 1].Trim());
                        e = System.Convert.ToDouble(arr2[j].Trim());
                        f = System.Convert.ToDouble(arr2[j + 1].Trim());
                        g = System.Convert.ToDouble(arr3[j - 1].Trim());
                        h = System.Convert.ToDouble(arr3[j].Trim());
                        i = System.Convert.ToDouble(arr3[j + 1].Trim());

                        // A cell is computed only when none of its nine values equals the nodata
                        // value; otherwise it gets nodata.
                        if (a != novalues && b != novalues && c != novalues &&
                            d != novalues && e != novalues && f != novalues &&
                            g != novalues && h != novalues && i != novalues)
                        {
                            // Horn-style weighted differences: east column minus west column over
                            // 8 cell sizes gives the x gradient, lower row minus upper row the y
                            // gradient. With cellsize 10 and columns 0, 10 and 20 from west to
                            // east, dzx = (80/80)^2 = 1 and dzy = 0, so the slope is 100, a
                            // percent rise.
                            dzx = Math.Pow(((c + (2 * f) + i) - (a + (2 * d) + g)) / (8 * cellsiz), 2);
                            dzy = Math.Pow(((g + (2 * h) + i) - (a + (2 * b) + c)) / (8 * cellsiz), 2);
                            // Rounds the gradient to 6 decimals before scaling by 100, leaving
                            // about 4 decimals of percent.
                            ss = 100 * Math.Round(Math.Sqrt(dzx + dzy), 6);
                            str += " " + ss.ToString();
                        }
                        else
                        {
                            str += " " + novalues;
                        }
                    }
                    break;
                case "aspect":
                    for (int j = 1; j < count; j++)
                    {
                        //if neighbours are no_values return no_values for the cell, else calculate aspect
                        a = System.Convert.ToDouble(arr1[j - 1].Trim());
                        b = System.Convert.ToDouble(arr1[j].Trim());
                        c = System.Convert.ToDouble(arr1[j + 1].Trim());
                        d = System.Convert.ToDouble(arr2[j - 1].Trim());
                        e = System.Convert.ToDouble(arr2[j].Trim());
                        f = System.Convert.ToDouble(arr2[j + 1].Trim());
                        g = System.Convert.ToDouble(arr3[j - 1].Trim());
                        h = System.Convert.ToDouble(arr3[j].Trim());
                        i = System.Convert.ToDouble(arr3[j + 1].Trim());

                        if (a != novalues && b != novalues && c != novalues &&
                            d != novalues && e != novalues && f != novalues &&
                            g != novalues && h != novalues && i != novalues)
                        {
                            // The same weighted differences without cell size, since the angle
                            // depends only on their ratio; dyy2 is east minus west and dxx2 lower
                            // row minus upper row.
                            dyy2 = (c + (2 * f) + i - (a + (2 * d) + g)) / 8;
                            dxx2 = (g + (2 * h) + i - (a + (2 * b) + c)) / 8;
                            // A flat window has no direction and is written as -1.
                            if (dyy2 == 0 && dxx2 == 0) { str = str + " -1"; }
                            else
                            {
                                // 57.29578 turns radians into degrees, and the branches map F from
                                // -180..180 to a bearing in 0..360. With the east-rising window
                                // above, dyy2 = 10 and dxx2 = 0, so F = atan2(0, -10) = 180 and D
                                // = 360 - 180 + 90 = 270, a west-facing slope.
                                F = 57.29578 * Math.Atan2(dxx2, -1 * (dyy2));
                                D = novalues;
                                if (F < 0) { D = 90 - F; }
                                else if (F > 90) { D = 360 - F + 90; }
                                else { D = 90 - F; }
                                // Written rounded to 4 decimals.
                                str = str + " " + Math.Round(D, 4).ToString();
                            }
                        }
                        else
                        {
                            str += " " + novalues;
                        }
                    }
                    break;
            }//end of switch opration
            // Trailing nodata value for the last column.
            return str + " " + novalues;

        }//end of mapcalc3by3
//#####################################################################
//#####################################################################
//#####################################################################
//#####################################################################
      bool ProcessByLine(string operation)
      {
            string inFilename = this.AsciiFile1.Text;
            // N_Rows and N_Cols stay 0 unless the header has nrows and ncols; Check treats a zero
            // as missing.
            double novalues = -9999; double cellsiz = 0;
            long N_Rows = 0; long N_Cols = 0;
            // Only Check reads this: it stays true while no message has been written, and the OK
            // line depends on it.
            bool strtZero = true;
            int startLine = 6;
            
        //Validate Input
        //##################################
            if (string.IsNullOrEmpty(inFilename))
            { System.Windows.Forms.MessageBox.Show("Please select a file"); return false; }
            if (!System.IO.File.Exists(inFilename))
            { System.Windows.Forms.MessageBox.Show("The specified file '" + inFilename + "' is invalid or does not exist"); return false; }
            if (Calcfor.SelectedIndex < 0)
            { System.Windows.Forms.MessageBox.Show("select kind of calculation"); return false; }

        //Disable controls
        //###########################################
            this.AsciiFile1.Enabled = false;
            this.button1.Enabled = false;
            this.button2.Enabled = false;
            this.button3.Visible = true;
            this.button4.Visible = false;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;

            //define output
            System.IO.FileInfo info = new System.IO.FileInfo(inFilename);
            // Same output naming as in ProcessByWin.
            string outFilename = info.DirectoryName + "//" + this.OutputFile.Text;
            if (!outFilename.ToLower().EndsWith(".asc"))        
            {
                outFilename += ".asc";
            }
            
        //Process
        //###########################################

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();
                
                long currentLine = -1;
                this.Cancel = false;
                using (System.IO.StreamReader reader = new System.IO.StreamReader(inFilename, true))
                {
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(outFilename, false, new System.Text.ASCIIEncoding()))
                    {
                        //Read whole file
                        string lin1 = "";
                        // One flag per required header keyword, in the order ncols, nrows,
                        // xllcorner, yllcorner, cellsize, nodata_value; each is set when its line
                        // is parsed.
                        bool findings1 = false; bool findings2 = false; bool findings3 = false;
                        bool findings4 = false; bool findings5 = false; bool findings6 = false;
                        while (!reader.EndOfStream)
                        {
                            if (this.Cancel) { throw new Exception(); }
                            string str = "";
                            currentLine++;
                            // Each later data row is handled on its own; the row number passed in
                            // is the loop count, so the first data row is 7 and the last valid one
                            // is N_Rows + 6.
                            if (currentLine > startLine + 1) //from the second line of data
                            {
                                lin1 = reader.ReadLine();
                                str = mapCalcSingleLine(lin1,cellsiz, operation, currentLine, N_Rows + startLine, N_Cols, novalues);
                                // An empty result is not written, which is how Check leaves clean
                                // rows out of its report.
                                if (str.Length >= 1)
                                {
                                    writer.WriteLine(str);
                                    strtZero = false;
                                }
                            }
                            else if (currentLine == startLine+1) //first line of data
                            { 
                                lin1 = reader.ReadLine();
                                str = mapCalcSingleLine(lin1, cellsiz, operation, currentLine, N_Rows + startLine, N_Cols, novalues);
                                if (str.Length >= 1)
                                {
                                    writer.WriteLine(str); 
                                }
                                // Header checks run once, after the first data row, so their
                                // messages follow that row's message if it had one.
                                if (operation == "Check")
                                {
                                    if (str.Length >= 1) { strtZero = false; }
                                    if (!findings1 || N_Cols == 0) { writer.WriteLine("\nError in header: ncols not detected!"); strtZero = false; }
                                    if (!findings2 || N_Rows == 0) { writer.WriteLine("\nError in header: nrows not detected!"); strtZero = false; }
                                    if (!findings3) { writer.WriteLine("\nError in header: xllcorner not detected!"); strtZero = false; }
                                    if (!findings4) { writer.WriteLine("\nError in header: yllcorner not detected!"); strtZero = false; }
                                    if (!findings5) { writer.WriteLine("\nError in header: cellsize not detected!"); strtZero = false; }
                                    if (!findings6) { writer.WriteLine("\nError in header: nodata_value not detected!"); strtZero = false; }
                                }
                            }
                            else if (currentLine < startLine) //1-6 lines of header data
                            {
                                string line = reader.ReadLine();
                                // Same keyword split as in ProcessByWin; here ncols and nrows are
                                // kept for Check.
                                string[] sttings = line.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                //write the header to output file
                                str=line;
                                switch (sttings[0].Trim().ToLower())
                                { 
                                    case "ncols":
                                        N_Cols = System.Convert.ToInt64(sttings[1].Trim());
                                        findings1 = true;
                                        break;
                                    case "nrows":
                                        N_Rows = System.Convert.ToInt64(sttings[1].Trim());
                                        findings2 = true;
                                        break;
                                    case "xllcorner":
                                        System.Convert.ToDouble(sttings[1].Trim());
                                        findings3 = true;
                                        break;
                                    case "yllcorner":
                                        System.Convert.ToDouble(sttings[1].Trim());
                                        findings4 = true;
                                        break;
                                    case "cellsize":
                                        cellsiz = System.Convert.ToDouble(sttings[1].Trim());
                                        findings5 = true;
                                        break;
                                    case "nodata_value":
                                        novalues = System.Convert.ToDouble(sttings[1].Trim());
                                        findings6 = true;
                                        break; 
                                }
                                // In Check mode the header is not copied, so the output holds only
                                // error messages or the OK line.
                                if (operation != "Check") 
                                { 
                                    writer.WriteLine(str); 
                                }
                            } 
                            //update the progress
                            int prog = (int)(reader.BaseStream.Position * 100 / reader.BaseStream.Length);
                            if (this.progressBar1.Value != prog)
                            {
                                this.progressBar1.Value = prog;
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }//end of reading
                        // Still true only if no row produced a message and every header keyword
                        // was found with nonzero counts.
                        if (operation == "Check")
                        { if (strtZero) { writer.WriteLine("This ascii file is OK!"); } }
                    }
                }
                this.progressBar1.Value = 100; 
            }
            catch (Exception ex)
            {
                if (!this.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show("Error occurred while processing: " + ex.Message+ex.StackTrace); 
                }
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.AsciiFile1.Enabled = true;
            this.button1.Enabled = true;
            this.button2.Enabled = true;
            this.button3.Visible = false;
            this.button4.Visible = true;
            this.progressBar1.Visible = false;
            return true;
        }//end of  ProcessByLine
        /// <summary>
        /// Returns the output text for one data row, where an empty string means nothing is
        /// written. The trim modes return the raw line trimmed, TryToFix rebuilds it token by
        /// token, and Check returns an error message or empty. Lines is the last valid row count
        /// (nrows plus header lines) and Cols the header column count; any other operation returns
        /// the nodata value as text.
        /// </summary>
        string mapCalcSingleLine(string line,double cellsiz,string opration,long currentlineNO,long Lines, long Cols, double novalues = -9999)
        {
            // Single-space split: runs of spaces leave empty tokens, which TryToFix drops and
            // Check flags.
            string[] arr1 = line.Trim().Split(' ');
            string str = novalues.ToString();
            switch (opration)
            {
                case "TrimStart":
                    str = line.TrimStart();
                    break;
                case "TrimEnd":
                    str = line.TrimEnd();
                    break;
                case "Trim":
                    str = line.Trim();
                    break;
                // With nodata -9999, "1  x 3" splits into "1", "", "x", "3" and becomes "1 -9999 3
                // ": numbers kept, the empty token dropped, the non-number replaced.
                case "TryToFix":
                    string tmp = "";
                    foreach (string item in arr1)
                    {
                        double tm;
                        // TryParse uses the thread culture, which button2_Click sets to invariant,
                        // so "2.5" parses as a decimal number on any machine.
                        if (double.TryParse(item, out tm))
                        {
                            if (tmp.Length >= 1)
                            {
                                tmp = tmp + " " + item.TrimStart().TrimEnd();
                            }
                            else { tmp = tmp + item.TrimStart().TrimEnd(); }
                        }
                        else if ((!double.TryParse(item, out tm)) && (item.Trim().Length >= 1))
                        {
                            if (tmp.Length >= 1)
                            {
                                tmp = tmp + " " + novalues;
                            }
                            else { tmp = tmp + novalues; }
                        }
                    }
                    // Returns here with a trailing space, bypassing the final return.
                    return str=tmp+" ";
                case "Check":
                    // Empty means the line passed; each check below overwrites str, so only the
                    // last failed check is reported, with bad tokens taking precedence over the
                    // row and column checks.
                    str = "";
                    if (line.StartsWith(" ")) 
                    { 
                        str = "\nError:line No. " + currentlineNO + " starts with space."; 
                    }
                    // Counts tokens after trimming, so an extra inner space adds an empty token
                    // and fails this check too.
                    if (arr1.LongLength != Cols) 
                    { 
                        str = "\nError:number of columns in line " + currentlineNO + " not mached with header."; 
                    }
                    // Lines is nrows plus header lines, so with nrows 3 the rows counted 7, 8 and
                    // 9 pass and a fourth fails.
                    if (currentlineNO > Lines) 
                    { 
                        str = "\nError:number of raws is not mached with header."; 
                    }
                    long posError = 0;
                    foreach (string item in arr1)
                    {
                        posError += 1;
                        double tm;
                        // posError is the 1-based token index, counting empty tokens; when several
                        // tokens are bad, the last is reported.
                        if (!double.TryParse(item, out tm))
                        {
                            str = "\nError: at position of raw " + currentlineNO + 
                                " column no. " + posError + " there is a badinput.";
                        }
                    }
                    break;
            }//end of switch
            return str;
        }//end of single line
//#####################################################################
//#####################################################################
//#####################################################################
        void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.AsciiFile1.Text = openFileDialog1.FileName;
                // Suggests an output name from the input base name plus "_Calc.Asc"; the run later
                // places it in the input's folder.
                this.OutputFile.Text = System.IO.Path.GetFileNameWithoutExtension(AsciiFile1.Text)+"_Calc.Asc";
            }
        }
//#####################################################################
        void button3_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the click is handled during a DoEvents call inside the loop,
            // which then throws at its next line.
            this.Cancel = true;
        }

        void button4_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void Form1_Load(object sender, EventArgs e)
        {
            // Preselecting the first item keeps SelectedItem non-null for the Start button and
            // satisfies the SelectedIndex checks.
            this.Calcfor.SelectedIndex = 0;
        }

        private void openFileDialog1_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        void button2_Click(object sender, System.EventArgs e)
        { 
            // The item text chooses the method: the first four names go through the 3x3 window,
            // and the rest go line by line. Grids are read and written with a '.' decimal point
            // whatever the machine's culture; both methods catch their errors, so the culture is
            // always restored.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Done is shown after aspect, flowdirection, TrimStart, Trim, Check and TryToFix;
            // slope, hillshade and TrimEnd finish without it.
            switch(this.Calcfor.SelectedItem.ToString())
            {
                case "aspect":
                    if (this.ProcessByWin(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                case "slope":
                    this.ProcessByWin(this.Calcfor.SelectedItem.ToString());
                    break;
                case "flowdirection":
                    if (this.ProcessByWin(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                case "hillshade":
                    this.ProcessByWin(this.Calcfor.SelectedItem.ToString());
                    break;
//#####################################################
                case "TrimStart":
                    if (this.ProcessByLine(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                case "TrimEnd":
                    this.ProcessByLine(this.Calcfor.SelectedItem.ToString());
                    break;
                case "Trim":
                    if (this.ProcessByLine(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                case "Check":
                    if (this.ProcessByLine(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                case "TryToFix":
                    if (this.ProcessByLine(this.Calcfor.SelectedItem.ToString())) Done();
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("'"+this.Calcfor.SelectedItem.ToString() + "' is not supported");
                    break;
            }//end of switch calcfor
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }//end of button2_Click

        void Done()
        {
            System.Windows.Forms.MessageBox.Show("Done!");
        }
    }
}
