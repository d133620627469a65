/*
 * Five background jobs combine ASCII grid files row by row and write the result to a .tmp file in
 * Workingdir. Each job checks its inputs, among map1, map2 and map3, then reads them in step. It
 * copies map1's six header lines and stores grid size, cell size and NoData values in shared
 * fields. Each later row goes to mapmapcalc with the matching rows of the other inputs, or the
 * constant value, along with operation, CalcType and NoData. Progress goes to the frmProgress
 * passed in, which a job disposes after a full pass. Missing inputs set goterror, and read
 * failures are rethrown wrapped.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace NORRARIO
{
    public partial class Interpreter
    {
        public partial class MapMath
        {
            #region DoMapMapSame1
            // This Function is calculating the new raster values based on two other raster values. {mapMapSame}


            private void DoMapMapSame1(frmProgress sender, DoWorkEventArgs e)
            {


                // The job expects a boxed bool in e.Argument. The unboxing cast throws if it holds
                // anything else or null, and because it sits before the try, that exception is not
                // wrapped. The value is not read again in this method.
                bool _no;
                _no = (bool)(e.Argument);
                // map1 drives the loop and supplies both the first and the third argument to
                // mapmapcalc, and map2 supplies the second. Each output cell is therefore built
                // from map1, map2 and map1 again.
                string file1 = map1;
                string file2 = map2;

                // These locals only hold header values while they are parsed. Values that outlive
                // the job go to Cell_size, NoData and the NODATA fields. The -9999 in nodatavalue
                // is always overwritten before it is read.
                double cellsize = 0;
                double nrows = 0;
                double nodatavalue = -9999;

                int percentage_gui = 0;
                int start_altnames = 6;

                // Only map1 is tested for null or empty. This return skips the final progress
                // update and the Dispose at the end of the method, so the caller learns of the
                // failure only through goterror.
                if (string.IsNullOrEmpty(file1))
                {
                    goterror = true;
                    return;
                }
                if (!File.Exists(file1))
                {
                    // A missing input is reported and flagged before any output stream is opened,
                    // so no .tmp file is created or truncated.
                    MessageBox.Show("The specified '" + this.map1 + "file: " + file1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                // File.Exists returns false for a null or empty path, so an unset map2 also ends
                // here with a message.
                if (!File.Exists(file2))
                {
                    MessageBox.Show("The specified '" + this.map2 + "file: " + file2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }

                percentage_gui = 0;


                FileInfo finf1 = new FileInfo(file1);
                // Workingdir and ResultMap are joined without a separator, so Workingdir must
                // already end in one. The suffix test ignores case: a ResultMap of result becomes
                // result.tmp, while RESULT.TMP is kept as it is.
                string outputfile = Workingdir + this.ResultMap;
                if (!(outputfile.ToLower().EndsWith(".tmp")))
                {
                    outputfile = outputfile + ".tmp";
                }

                //reading
                try
                {
                    {
                        // Pumping the message queue here lets the progress form repaint before the
                        // files are opened.
                        Application.DoEvents();
                        long lines = 0;
                        // lines counts the lines read from map1. lines_start_alters starts at the
                        // header length and is moved by the nrows header. Whenever lines equals
                        // it, the loop runs once more even if map1 reports end of stream.
                        long lines_start_alters = start_altnames;

                        //Opening streams...
                        using (FileStream input_file = System.IO.File.Open(file1, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            // Each input is read through a FileStream, a BufferedStream and a
                            // StreamReader, and the nested using blocks dispose them in reverse
                            // order. FileShare.ReadWrite lets other processes keep the file open,
                            // even for writing, while it is read.
                            using (BufferedStream bsr = new BufferedStream(input_file))
                            {
                                using (StreamReader inp = new StreamReader(bsr))
                                {
                                    // map2 is opened only after map1's reader exists. If this open
                                    // fails, the catch below wraps the IOException and the outer
                                    // using blocks close map1.
                                    using (FileStream input_file_factor = System.IO.File.Open(file2, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                    {
                                        using (BufferedStream bsrf = new BufferedStream(input_file_factor))
                                        {
                                            using (StreamReader inp_factor = new StreamReader(bsrf))
                                            {
                                                //Preparing to write outputfile
                                                using (StreamWriter outp = new StreamWriter(outputfile, false, new System.Text.ASCIIEncoding()))
                                                {
                                                    while ((lines_start_alters == lines) | (!inp.EndOfStream))
                                                    {


                                                        string oneline = inp.ReadLine(); //give one line of dataset 1
                                                        // Both inputs advance one line per pass, so row n of
                                                        // map2 is paired with row n of map1. The rows only
                                                        // line up when both grids have the same header
                                                        // length and row count. Once map2 runs out, ReadLine
                                                        // returns null and that null is passed on.
                                                        string factor = inp_factor.ReadLine(); //give one line of dataset 2
                                                        // outputline is the same map1 row, and it becomes
                                                        // the third argument to mapmapcalc.
                                                        string outputline = oneline;     //save one "line" to write
                                                        string Output = "";
                                                        lines++;
                                                        if (lines > start_altnames)
                                                        {
                                                            Output = this.mapmapcalc(oneline, factor, outputline, operation, CalcType, NoData);
                                                            outp.WriteLine(Output);
                                                        }
                                                        else if (lines < start_altnames)
                                                        {
                                                            Output = oneline;
                                                            outp.WriteLine(Output);
                                                            // Runs of spaces are collapsed so that the keyword
                                                            // and the number split into two tokens. Eight spaces
                                                            // become four after the first Replace, two after the
                                                            // second and one after the third, so 'ncols
                                                            // 250' yields ncols and 250.
                                                            string[] tokens = oneline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                            // The keyword match ignores case, and unknown
                                                            // keywords fall through to default.
                                                            switch (tokens[0].Trim().ToLower())
                                                            {
                                                                case "ncols":
                                                                    // ncols, xllcorner and yllcorner are parsed but not
                                                                    // stored. A value that is not a number still throws
                                                                    // a FormatException, which ends the job through the
                                                                    // catch below.
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "nrows":
                                                                    nrows = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // nrows moves the end marker to 6 + nrows - 1. The
                                                                    // cast to long truncates, so an nrows of 99.7 counts
                                                                    // as 99.
                                                                    lines_start_alters = lines_start_alters + (long)nrows - 1;
                                                                    break;
                                                                case "xllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "yllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "cellsize":
                                                                    cellsize = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // Cell_size is a shared field, so map1's cell size
                                                                    // outlives this job.
                                                                    Cell_size = cellsize;
                                                                    break;
                                                                case "nodata_value":
                                                                    nodatavalue = System.Convert.ToDouble(tokens[1].Trim());
                                                                    NoData = nodatavalue;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        else if (lines == start_altnames)
                                                        {
                                                            Output = oneline;
                                                            //NODATA VALUE Z1
                                                            outp.WriteLine(Output);
                                                            if (oneline.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string z1 = oneline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                // NoData and NODATA1 take the same value, so every
                                                                // data row is passed to mapmapcalc with map1's
                                                                // NoData value.
                                                                this.NoData = this.NODATA1 = Convert.ToDouble(z1);                            //Reading NODATA1
                                                            }
                                                            //NODATA VALUE Z2
                                                            if ((!string.IsNullOrEmpty(factor)) && (factor.ToUpper().StartsWith("NODATA_VALUE")))
                                                            {
                                                                // map2's sixth line sets NODATA2, and NODATA3 is
                                                                // given the same value. The null check lets a map2
                                                                // shorter than six lines pass without an exception.
                                                                string z2 = factor.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                this.NODATA2 = Convert.ToDouble(z2);                            //Reading NODATA2
                                                                this.NODATA3 = this.NODATA2;
                                                            }
                                                        }


                                                        // Progress follows map1 only. inp.BaseStream is the
                                                        // BufferedStream, whose position moves as the
                                                        // StreamReader fills its own buffer, so the
                                                        // percentage rises in steps rather than per line.
                                                        // For a 2,000,000-byte map1 at position 500,000,
                                                        // 500000 * 100 / 2000000 gives 25.
                                                        int newpercentage = (int)(inp.BaseStream.Position * 100d / inp.BaseStream.Length);

                                                        // The form is updated only when the whole-number
                                                        // percentage changes, so a large grid causes at most
                                                        // one SetProgress and DoEvents per percent instead
                                                        // of one per row.
                                                        if (percentage_gui != newpercentage)
                                                        {
                                                            percentage_gui = newpercentage;
                                                            sender.SetProgress(newpercentage, "Progressing " + newpercentage.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    // Closing here flushes the writer before the using
                                                    // blocks end, and those blocks then dispose the same
                                                    // objects again.
                                                    inp.Close();
                                                    inp_factor.Close();
                                                    outp.Close();
                                                }//using outputfile
                                            }//using file2
                                        }//using bufferreadfile2
                                    }//using file2
                                }//using file1
                            }//using bufferread_file1
                        }//using file1
                    }
                }//try
                catch (Exception exc)
                {
                    // An exception ends the job, so the progress dialog closes with Abort and
                    // StartResult reports it.
                    throw new Exception("Error occurred while processing: " + exc.Message, exc);
                }
                // This runs once the loop has finished, so the form reaches 100 before it is
                // disposed.
                sender.SetProgress(100, "Progressing " + 100.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                // Thread.Sleep blocks the thread running this job for 80 ms between that final
                // update and Dispose.
                System.Threading.Thread.Sleep(80);
                // The job disposes the progress form it was given, so after a normal return the
                // caller must not use sender again.
                sender.Dispose();

            }
            #endregion
            #region DoMapMapSame2
            // This Function is calculating the new raster values based on two other raster values. {mapMapSame}


            private void DoMapMapSame2(frmProgress sender, DoWorkEventArgs e)
            {


                // As in the other jobs, e.Argument must hold a boxed bool, and the cast runs
                // outside the try. The value is not used afterwards.
                bool _no;
                _no = (bool)(e.Argument);
                // map1 drives the loop and is the first argument. map2's row is passed as both the
                // second and the third argument, so each output cell comes from map1, map2 and
                // map2.
                string file1 = this.map1;
                string file2 = this.map2;

                // These locals only carry header values while they are parsed, and in this variant
                // they are set only from rows past the sixth.
                double cellsize = 0;
                double nrows = 0;
                double nodatavalue = -9999;
                int percentage_gui = 0;
                int start_altnames = 6;

                // A null or empty map1 sets goterror and returns without a message and without
                // touching the progress form.
                if (string.IsNullOrEmpty(file1))
                {
                    goterror = true;
                    return;
                }

                if (!File.Exists(file1))
                {
                    MessageBox.Show("The specified '" + this.map1 + "file: " + file1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                // File.Exists is false for a null path, so an unset map2 is reported here in the
                // same way as a missing file.
                if (!File.Exists(file2))
                {
                    MessageBox.Show("The specified '" + this.map2 + "file: " + file2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }

                percentage_gui = 0;


                FileInfo finf1 = new FileInfo(file1);
                // The output goes to Workingdir + ResultMap, with .tmp added unless the name
                // already ends in .tmp in any case. An existing file of that name is overwritten.
                string outputfile = Workingdir + this.ResultMap;
                if (!(outputfile.ToLower().EndsWith(".tmp")))
                {
                    outputfile = outputfile + ".tmp";
                }

                //reading
                try
                {
                    {
                        // Pending window messages, such as the progress form's painting, run here
                        // before the files are opened.
                        Application.DoEvents();
                        long lines = 0;
                        long lines_start_alters = start_altnames;

                        //Opening streams...
                        using (FileStream input_file = System.IO.File.Open(file1, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            using (BufferedStream bsr = new BufferedStream(input_file))
                            {
                                using (StreamReader inp = new StreamReader(bsr))
                                {
                                    // map2 is opened second. A failure here is wrapped by the
                                    // catch, and the map1 streams are closed by their using
                                    // blocks.
                                    using (FileStream input_file_factor = System.IO.File.Open(file2, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                    {
                                        using (BufferedStream bsrf = new BufferedStream(input_file_factor))
                                        {
                                            using (StreamReader inp_2 = new StreamReader(bsrf))
                                            {

                                                //Preparing to write outputfile
                                                using (StreamWriter outp = new StreamWriter(outputfile, false, new System.Text.ASCIIEncoding()))
                                                {
                                                    while ((lines_start_alters == lines) | (!inp.EndOfStream))
                                                    {


                                                        string oneline = inp.ReadLine();
                                                        // One line from each input per pass keeps row n of
                                                        // map1 next to row n of map2. If map2 is shorter,
                                                        // ReadLine gives null for the remaining rows.
                                                        string factor = inp_2.ReadLine();    // read them together... 
                                                        // outputline holds map2's row and becomes the third
                                                        // argument to mapmapcalc.
                                                        string outputline = factor;
                                                        string Output = "";
                                                        lines++;
                                                        if (lines > start_altnames)
                                                        {
                                                            Output = this.mapmapcalc(oneline, factor, outputline, operation, CalcType, NoData);
                                                            outp.WriteLine(Output);
                                                            // The keyword switch runs here on data rows, after
                                                            // the row has been written. It changes state only if
                                                            // a row past the sixth begins with one of these
                                                            // keywords, and a row starting with a number falls
                                                            // to default. A matching row needs a second token,
                                                            // because tokens[1] is read in every case.
                                                            string[] tokens = oneline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                            switch (tokens[0].Trim().ToLower())
                                                            {
                                                                case "ncols":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "nrows":
                                                                    nrows = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // A data row starting with nrows would move the
                                                                    // forced pass to 6 + nrows - 1.
                                                                    lines_start_alters = lines_start_alters + (long)nrows - 1;
                                                                    break;
                                                                case "xllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "yllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "cellsize":
                                                                    cellsize = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // Cell_size and NoData change here only when a data
                                                                    // row carries the keyword. Otherwise this job leaves
                                                                    // Cell_size as it was before.
                                                                    Cell_size = cellsize;
                                                                    break;
                                                                case "nodata_value":
                                                                    nodatavalue = System.Convert.ToDouble(tokens[1].Trim());
                                                                    NoData = nodatavalue;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        else if (lines < start_altnames)
                                                        {
                                                            Output = oneline;
                                                            outp.WriteLine(Output);
                                                        }
                                                        else if (lines == start_altnames)
                                                        {
                                                            Output = oneline;
                                                            //NODATA VALUE Z1
                                                            outp.WriteLine(Output);
                                                            // Upper-casing makes the prefix test and the Replace
                                                            // ignore case, so 'nodata_value 0' yields 0.
                                                            if (oneline.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string z1 = oneline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                // NoData takes map1's value, and that is what
                                                                // mapmapcalc receives for every data row.
                                                                this.NoData = this.NODATA1 = Convert.ToDouble(z1);                            //Reading NODATA1
                                                            }
                                                            //NODATA VALUE Z2
                                                            if ((!string.IsNullOrEmpty(factor)) && (factor.ToUpper().StartsWith("NODATA_VALUE")))
                                                            {
                                                                // NODATA2 comes from map2's sixth line, and NODATA3
                                                                // copies it, matching the map2 row that is also
                                                                // passed as the third argument.
                                                                string z2 = factor.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                this.NODATA2 = Convert.ToDouble(z2);                            //Reading NODATA2
                                                                this.NODATA3 = this.NODATA2;
                                                            }
                                                        }


                                                        // Progress is measured on map1's buffered stream, so
                                                        // it advances in buffer-sized steps. map2's position
                                                        // is not considered.
                                                        int newpercentage = (int)(inp.BaseStream.Position * 100d / inp.BaseStream.Length);

                                                        // SetProgress and DoEvents run only when the integer
                                                        // percentage changes.
                                                        if (percentage_gui != newpercentage)
                                                        {
                                                            percentage_gui = newpercentage;
                                                            sender.SetProgress(newpercentage, "Progressing " + newpercentage.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    // Close flushes the ASCII writer. The encoder has
                                                    // already written any character outside ASCII as
                                                    // '?'.
                                                    inp.Close();
                                                    inp_2.Close();
                                                    outp.Close();
                                                }//using outputfile
                                            }//using file2
                                        }//using bufferreadfile2
                                    }//using file2
                                }//using file1
                            }//using bufferread_file1
                        }//using file1
                    }                            
                }//try
                catch (Exception exc)
                {
                    // Any failure inside the try is rethrown with its message prefixed and the
                    // original kept as InnerException: a failed open, a bad header number, or an
                    // exception thrown by mapmapcalc. The final progress update and Dispose below
                    // are then skipped.
                    throw new Exception("Error occurred while processing: " + exc.Message, exc);
                }
                // This is reached only after a complete pass, and the form is set to 100 before it
                // is disposed.
                sender.SetProgress(100, "Progressing " + 100.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                // The thread running the job waits 80 ms between the last update and Dispose.
                System.Threading.Thread.Sleep(80);
                sender.Dispose();

            }
            #endregion
            #region DoMapSameMap
            // This Function is calculating the new raster values based on two other raster values.


            private void DoMapSameMap(frmProgress sender, DoWorkEventArgs e)
            {


                // e.Argument must be a boxed bool, and the cast is outside the try.
                bool _no;
                _no = (bool)(e.Argument);
                // file2 is map3, not map2. Each output cell is built from map1's row twice and
                // map3's row, in that order.
                string file1 = this.map1;
                string file2 = this.map3;

                double cellsize = 0;
                double nrows = 0;
                double nodatavalue = -9999;
                int percentage_gui = 0;
                int start_altnames = 6;

                // Only map1 is tested for null or empty. The map3 check relies on File.Exists
                // returning false for a missing or null path.
                if (string.IsNullOrEmpty(file1))
                {
                    goterror = true;
                    return;
                }

                if (!File.Exists(file1))
                {
                    MessageBox.Show("The specified '" + this.map1 + "file: " + file1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                if (!File.Exists(file2))
                {
                    // The message names map3, the field that file2 was taken from.
                    MessageBox.Show("The specified '" + this.map3 + "file: " + file2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }

                percentage_gui = 0;


                FileInfo finf1 = new FileInfo(file1);
                // Workingdir and ResultMap are concatenated as they are, and .tmp is added unless
                // the name already ends in it, in any case.
                string outputfile = Workingdir + this.ResultMap;
                if (!(outputfile.ToLower().EndsWith(".tmp")))
                {
                    outputfile = outputfile + ".tmp";
                }

                //reading
                try
                {
                    {
                        Application.DoEvents();
                        long lines = 0;
                        // The end marker starts at 6 and is moved by map1's nrows line to 6 +
                        // nrows - 1.
                        long lines_start_alters = start_altnames;

                        //Opening streams...
                        using (FileStream input_file = System.IO.File.Open(file1, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            using (BufferedStream bsr = new BufferedStream(input_file))
                            {
                                using (StreamReader inp = new StreamReader(bsr))
                                {
                                    // map3 is opened into the reader named inp_factor. Only map1
                                    // and map3 are read in this job.
                                    using (FileStream input_file_factor = System.IO.File.Open(file2, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                    {
                                        using (BufferedStream bsrf = new BufferedStream(input_file_factor))
                                        {
                                            using (StreamReader inp_factor = new StreamReader(bsrf))
                                            {
                                                //Preparing to write outputfile
                                                using (StreamWriter outp = new StreamWriter(outputfile, false, new System.Text.ASCIIEncoding()))
                                                {
                                                    while ((lines_start_alters == lines) | (!inp.EndOfStream))
                                                    {


                                                        string oneline = inp.ReadLine();
                                                        // outputline repeats map1's row and is passed as the
                                                        // second argument, so mapmapcalc receives map1,
                                                        // map1, map3.
                                                        string outputline = oneline;
                                                        // map3 advances in step with map1, and past its end
                                                        // ReadLine returns null.
                                                        string factor = inp_factor.ReadLine();
                                                        string Output = "";
                                                        lines++;
                                                        if (lines > start_altnames)
                                                        {
                                                            Output = this.mapmapcalc(oneline, outputline, factor, operation, CalcType, NoData);
                                                            outp.WriteLine(Output);
                                                        }
                                                        else if (lines < start_altnames)
                                                        {
                                                            Output = oneline;
                                                            outp.WriteLine(Output);
                                                            // Spaces between keyword and value are collapsed to
                                                            // one, so Split(' ') gives the keyword at index 0
                                                            // and the number at index 1.
                                                            string[] tokens = oneline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                            switch (tokens[0].Trim().ToLower())
                                                            {
                                                                case "ncols":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "nrows":
                                                                    nrows = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // For nrows 50 this sets the marker to 6 + 50 - 1 =
                                                                    // 55.
                                                                    lines_start_alters = lines_start_alters + (long)nrows - 1;
                                                                    break;
                                                                case "xllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "yllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "cellsize":
                                                                    cellsize = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // map1's cell size is stored in the shared
                                                                    // Cell_size.
                                                                    Cell_size = cellsize;
                                                                    break;
                                                                case "nodata_value":
                                                                    nodatavalue = System.Convert.ToDouble(tokens[1].Trim());
                                                                    NoData = nodatavalue;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        else if (lines == start_altnames)
                                                        {
                                                            Output = oneline;
                                                            //NODATA VALUE Z1
                                                            outp.WriteLine(Output);
                                                            if (oneline.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string z1 = oneline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                // NoData and NODATA1 get map1's value. NODATA2 is
                                                                // then given the same value, matching map1's row in
                                                                // the second argument.
                                                                this.NoData = this.NODATA1 = Convert.ToDouble(z1);                            //Reading NODATA1
                                                                this.NODATA2 = this.NODATA1;
                                                            }
                                                            //NODATA VALUE Z2
                                                            if ((!string.IsNullOrEmpty(outputline)) && (outputline.ToUpper().StartsWith("NODATA_VALUE")))
                                                            {
                                                                // outputline holds the same map1 line, so this parse
                                                                // repeats the one above and NODATA2 ends equal to
                                                                // NODATA1. map3's sixth line is not parsed, so
                                                                // NODATA3 keeps whatever value it had before this
                                                                // job.
                                                                string z2 = outputline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                this.NODATA2 = Convert.ToDouble(z2);                            //Reading NODATA2
                                                            }
                                                        }


                                                        // Progress is map1's buffered stream position as a
                                                        // percentage of its length.
                                                        int newpercentage = (int)(inp.BaseStream.Position * 100d / inp.BaseStream.Length);

                                                        if (percentage_gui != newpercentage)
                                                        {
                                                            percentage_gui = newpercentage;
                                                            sender.SetProgress(newpercentage, "Progressing " + newpercentage.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    // Close flushes the output before the using blocks
                                                    // end.
                                                    inp.Close();
                                                    inp_factor.Close();
                                                    outp.Close();
                                                }//using outputfile
                                            }//using file2
                                        }//using bufferreadfile2
                                    }//using file2
                                }//using file1
                            }//using bufferread_file1
                        }//using file1
                    }            
                }//try
                catch (Exception exc)
                {
                    // Failures are rethrown with a prefixed message and the original as inner
                    // exception, and the progress form is then not disposed by this job.
                    throw new Exception("Error occurred while processing: " + exc.Message, exc);
                }
                // After a full pass the form is set to 100, held for 80 ms, and then disposed by
                // this job.
                sender.SetProgress(100, "Progressing " + 100.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();

            }
            #endregion
            #region DoMapMapMap
            // This Function is calculating the new raster values based on three other raster values.


            private void DoMapMapMap(frmProgress sender, DoWorkEventArgs e)
            {


                // e.Argument must be a boxed bool, and this cast runs before the try.
                bool _no;
                _no = (bool)(e.Argument);
                // All three inputs are read: map1 drives the loop, and map2 and map3 follow it
                // line for line. Each output cell comes from map1, map2 and map3, in that order.
                string file1 = this.map1;
                string file2 = this.map2;
                string file3 = this.map3;

                double cellsize = 0;
                double nrows = 0;
                double nodatavalue = -9999;
                int percentage_gui = 0;
                int start_altnames = 6;

                // A null or empty map1 stops the job with only goterror set. The three existence
                // checks then run in order, and the first missing file is the one reported.
                if (string.IsNullOrEmpty(file1))
                {
                    goterror = true;
                    return;
                }

                if (!File.Exists(file1))
                {
                    MessageBox.Show("The specified '" + this.map1 + "file: " + file1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                if (!File.Exists(file2))
                {
                    MessageBox.Show("The specified '" + this.map2 + "file: " + file2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                // map3 is checked last, and any failed check returns before a stream is opened or
                // the output is truncated.
                if (!File.Exists(file3))
                {
                    MessageBox.Show("The specified '" + this.map3 + "file: " + file3 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                percentage_gui = 0;


                FileInfo finf1 = new FileInfo(file1);
                // The output path is Workingdir followed by ResultMap, with .tmp appended unless
                // already present in any case.
                string outputfile = Workingdir + this.ResultMap;
                if (!(outputfile.ToLower().EndsWith(".tmp")))
                {
                    outputfile = outputfile + ".tmp";
                }

                //reading
                try
                {
                    {
                        Application.DoEvents();
                        long lines = 0;
                        // The marker moves to 6 + nrows - 1 once map1's nrows line is read.
                        long lines_start_alters = start_altnames;

                        //Opening streams...
                        using (FileStream input_file = System.IO.File.Open(file1, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            using (BufferedStream bsr = new BufferedStream(input_file))
                            {
                                using (StreamReader inp = new StreamReader(bsr))
                                {
                                    using (FileStream input_file_factor = System.IO.File.Open(file2, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                    {
                                        using (BufferedStream bsrf = new BufferedStream(input_file_factor))
                                        {
                                            using (StreamReader inp_map2 = new StreamReader(bsrf))
                                            {
                                                // map3 is opened innermost. If its open fails, the
                                                // map1 and map2 streams are closed by their using
                                                // blocks and the catch wraps the error.
                                                using (FileStream input_file_factor2 = System.IO.File.Open(file3, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                                {
                                                    using (BufferedStream bsrg = new BufferedStream(input_file_factor2))
                                                    {
                                                        using (StreamReader inp_factor = new StreamReader(bsrg))
                                                        {
                                                            //Preparing to write outputfile
                                                            using (StreamWriter outp = new StreamWriter(outputfile, false, new System.Text.ASCIIEncoding()))
                                                            {
                                                                // Only map1's end of stream ends the loop. map2 and
                                                                // map3 are read alongside it, and if either is
                                                                // shorter it yields null rows. With nrows 10 the
                                                                // marker is 15, so the 16th line is read regardless
                                                                // of end of stream.
                                                                while ((lines_start_alters == lines) | (!inp.EndOfStream))
                                                                {


                                                                    string oneline = inp.ReadLine(); //give one line of dataset 1
                                                                    string secondline = inp_map2.ReadLine();  //give one line of dataset 2!
                                                                    // The reader named inp_factor holds map3.
                                                                    string factor = inp_factor.ReadLine(); //give one line of dataset 3
                                                                    string Output = "";
                                                                    lines++;
                                                                    if (lines > start_altnames)
                                                                    {
                                                                        Output = this.mapmapcalc(oneline, secondline, factor, operation, CalcType, NoData);
                                                                        outp.WriteLine(Output);
                                                                    }
                                                                    else if (lines < start_altnames)
                                                                    {
                                                                        Output = oneline;
                                                                        outp.WriteLine(Output);
                                                                        // Collapsing runs of spaces leaves keyword and
                                                                        // number as tokens 0 and 1.
                                                                        string[] tokens = oneline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                                        switch (tokens[0].Trim().ToLower())
                                                                        {
                                                                            case "ncols":
                                                                                System.Convert.ToDouble(tokens[1].Trim());
                                                                                break;
                                                                            case "nrows":
                                                                                nrows = System.Convert.ToDouble(tokens[1].Trim());
                                                                                // map1's nrows sets the marker to 6 + nrows - 1. The
                                                                                // row counts of map2 and map3 are not compared with
                                                                                // it.
                                                                                lines_start_alters = lines_start_alters + (long)nrows - 1;
                                                                                break;
                                                                            case "xllcorner":
                                                                                System.Convert.ToDouble(tokens[1].Trim());
                                                                                break;
                                                                            case "yllcorner":
                                                                                System.Convert.ToDouble(tokens[1].Trim());
                                                                                break;
                                                                            case "cellsize":
                                                                                cellsize = System.Convert.ToDouble(tokens[1].Trim());
                                                                                // map1's cell size is kept in the shared Cell_size.
                                                                                Cell_size = cellsize;
                                                                                break;
                                                                            case "nodata_value":
                                                                                nodatavalue = System.Convert.ToDouble(tokens[1].Trim());
                                                                                NoData = nodatavalue;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    else if (lines == start_altnames)
                                                                    {
                                                                        Output = oneline;
                                                                        //NODATA VALUE Z1
                                                                        outp.WriteLine(Output);
                                                                        if (oneline.ToUpper().StartsWith("NODATA_VALUE"))
                                                                        {
                                                                            string z1 = oneline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                            // map1's value sets both NoData and NODATA1.
                                                                            this.NoData = this.NODATA1 = Convert.ToDouble(z1);                            //Reading NODATA1
                                                                        }
                                                                        //NODATA VALUE Z2
                                                                        if ((!string.IsNullOrEmpty(secondline)) && (secondline.ToUpper().StartsWith("NODATA_VALUE")))
                                                                        {
                                                                            // map2's sixth line sets NODATA2 when it starts with
                                                                            // NODATA_VALUE. Otherwise NODATA2 keeps its earlier
                                                                            // value.
                                                                            string z2 = secondline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                            this.NODATA2 = Convert.ToDouble(z2);                            //Reading NODATA2
                                                                        }
                                                                        //NODATA VALUE Z3
                                                                        if ((!string.IsNullOrEmpty(factor)) && (factor.ToUpper().StartsWith("NODATA_VALUE")))
                                                                        {
                                                                            // map3's sixth line sets NODATA3 the same way. The
                                                                            // three values are stored separately, while
                                                                            // mapmapcalc is called with NoData, which holds
                                                                            // map1's value.
                                                                            string z3 = factor.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                            this.NODATA3 = Convert.ToDouble(z3);                            //Reading NODATA3
                                                                        }
                                                                    }



                                                                    // Progress follows map1's buffered stream only.
                                                                    int newpercentage = (int)(inp.BaseStream.Position * 100d / inp.BaseStream.Length);

                                                                    // The form is touched only when the whole-number
                                                                    // percentage changes.
                                                                    if (percentage_gui != newpercentage)
                                                                    {
                                                                        percentage_gui = newpercentage;
                                                                        sender.SetProgress(newpercentage, "Progressing " + newpercentage.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                                                                        Application.DoEvents();
                                                                    }
                                                                }
                                                                // Closing flushes the output before the using blocks
                                                                // dispose the streams.
                                                                inp.Close();
                                                                inp_map2.Close();
                                                                inp_factor.Close();
                                                                outp.Close();
                                                            }//using outputfile
                                                        }//using file3                                                        

                                                    }//using bufferedread_file3
                                                }//using file3
                                            }//using file2
                                        }//using bufferreadfile2
                                    }//using file2
                                }//using file1
                            }//using bufferread_file1
                        }//using file1

                    }
                }//try
                catch (Exception exc)
                {
                    // The original exception is kept as InnerException, and the progress update
                    // and Dispose below are skipped.
                    throw new Exception("Error occurred while processing: " + exc.Message, exc);
                }
                // After a full pass the form is set to 100, held for 80 ms and disposed.
                sender.SetProgress(100, "Progressing " + 100.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();

            }
            #endregion
            #region DoMapValueMap
            // This Function is calculating the new raster values based on two raster values and a constant value.


            private void DoMapValueMap(frmProgress sender, DoWorkEventArgs e)
            {
                // The job expects a boxed bool in e.Argument, and the cast is not covered by the
                // try.
                bool _no;
                _no = (bool)(e.Argument);
                // map1 and map3 are read, and the middle operand is the constant value. Each
                // output cell comes from map1's row, value and map3's row.
                string file1 = this.map1;
                string file2 = this.map3;

                double cellsize = 0;
                double nrows = 0;
                double nodatavalue = -9999;
                int percentage_gui = 0;
                int start_altnames = 6;

                // A null or empty map1 returns with goterror set and no message.
                if (string.IsNullOrEmpty(file1))
                {
                    goterror = true;
                    return;
                }

                if (!File.Exists(file1))
                {
                    // This message names only the path of map1.
                    MessageBox.Show("The specified file '" + file1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                if (!File.Exists(file2))
                {
                    // File.Exists is false for a null or missing map3, so either case is reported
                    // here.
                    MessageBox.Show("The specified '" + this.map3 + "file: " + file2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }
                percentage_gui = 0;


                FileInfo finf1 = new FileInfo(file1);
                // Workingdir and ResultMap are joined as they are, and .tmp is added unless the
                // name already ends in it, in any case.
                string outputfile = Workingdir + this.ResultMap;
                if (!(outputfile.ToLower().EndsWith(".tmp")))
                {
                    outputfile = outputfile + ".tmp";
                }

                //reading
                try
                {
                    {
                        Application.DoEvents();
                        long lines = 0;
                        // The marker starts at 6 and is moved by map1's nrows line.
                        long lines_start_alters = start_altnames;

                        //Opening streams...
                        using (FileStream input_file = System.IO.File.Open(file1, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            using (BufferedStream bsr = new BufferedStream(input_file))
                            {
                                using (StreamReader inp = new StreamReader(bsr))
                                {
                                    // map3 is opened into the reader named inp_factor.
                                    using (FileStream input_file_factor = System.IO.File.Open(file2, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                    {
                                        using (BufferedStream bsrf = new BufferedStream(input_file_factor))
                                        {
                                            using (StreamReader inp_factor = new StreamReader(bsrf))
                                            {
                                                //Preparing to write outputfile
                                                using (StreamWriter outp = new StreamWriter(outputfile, false, new System.Text.ASCIIEncoding()))
                                                {
                                                    // map1 alone ends the loop, apart from the one
                                                    // forced pass when lines equals the marker.
                                                    while ((lines_start_alters == lines) | (!inp.EndOfStream))
                                                    {


                                                        string oneline = inp.ReadLine();
                                                        // outputline is the field value, the same string on
                                                        // every pass. It is passed as the second argument in
                                                        // place of a map row.
                                                        string outputline = value;
                                                        // map3 advances with map1 and gives null past its
                                                        // end.
                                                        string factor = inp_factor.ReadLine();
                                                        string Output = "";
                                                        lines++;
                                                        if (lines > start_altnames)
                                                        {
                                                            Output = this.mapmapcalc(oneline, outputline, factor, operation, CalcType, NoData);
                                                            outp.WriteLine(Output);
                                                        }
                                                        else if (lines < start_altnames)
                                                        {
                                                            Output = oneline;
                                                            outp.WriteLine(Output);
                                                            string[] tokens = oneline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                            switch (tokens[0].Trim().ToLower())
                                                            {
                                                                case "ncols":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "nrows":
                                                                    nrows = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // For nrows 20 the marker becomes 6 + 20 - 1 = 25,
                                                                    // so a 26th line is read even at end of stream.
                                                                    lines_start_alters = lines_start_alters + (long)nrows - 1;
                                                                    break;
                                                                case "xllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "yllcorner":
                                                                    System.Convert.ToDouble(tokens[1].Trim());
                                                                    break;
                                                                case "cellsize":
                                                                    cellsize = System.Convert.ToDouble(tokens[1].Trim());
                                                                    // map1's cell size is kept in the shared Cell_size.
                                                                    Cell_size = cellsize;
                                                                    break;
                                                                case "nodata_value":
                                                                    nodatavalue = System.Convert.ToDouble(tokens[1].Trim());
                                                                    NoData = nodatavalue;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        else if (lines == start_altnames)
                                                        {
                                                            Output = oneline;
                                                            //NODATA VALUE Z1
                                                            outp.WriteLine(Output);
                                                            if (oneline.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string z1 = oneline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                // NoData and NODATA1 take map1's value, which
                                                                // mapmapcalc then receives for every data row.
                                                                this.NoData = this.NODATA1 = Convert.ToDouble(z1);                            //Reading NODATA1
                                                            }
                                                            //NODATA VALUE Z2
                                                            if ((!string.IsNullOrEmpty(outputline)) && (outputline.ToUpper().StartsWith("NODATA_VALUE")))
                                                            {
                                                                // outputline is value, not a map3 line, so NODATA2
                                                                // is set only when value itself starts with
                                                                // NODATA_VALUE. map3's sixth line is not parsed, so
                                                                // NODATA3 is left as it was.
                                                                string z2 = outputline.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                this.NODATA2 = Convert.ToDouble(z2);                            //Reading NODATA2
                                                            }
                                                        }


                                                        // Progress is map1's buffered position as a
                                                        // percentage of its length.
                                                        int newpercentage = (int)(inp.BaseStream.Position * 100d / inp.BaseStream.Length);

                                                        if (percentage_gui != newpercentage)
                                                        {
                                                            percentage_gui = newpercentage;
                                                            // The message shows value between the two map names
                                                            // where the other jobs show map2's name.
                                                            sender.SetProgress(newpercentage, "Progressing " + newpercentage.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.value + ", " + this.map3shortname + ")");
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    // inp and outp are closed here. The map3 reader and
                                                    // all streams are disposed when the using blocks
                                                    // end.
                                                    inp.Close();
                                                    outp.Close();
                                                }//using outputfile
                                            }//using file2
                                        }//using bufferreadfile2
                                    }//using file2
                                }//using file1
                            }//using bufferread_file1
                        }//using file1
                    }

                }//try
                catch (Exception exc)
                {
                    // Any failure is rethrown with a prefixed message and the original as inner
                    // exception, and the progress form is then not disposed here.
                    throw new Exception("Error occurred while processing: " + exc.Message, exc);
                }
                // This is reached only after a full pass, and the form shows 100 before the 80 ms
                // pause and Dispose.
                sender.SetProgress(100, "Progressing " + 100.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + "," + this.value + ", " + this.map3shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();

            }
            #endregion

        }
    }
}
