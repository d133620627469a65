/*
 * Builds a routed grid in the text grid format with six header lines. For each cell of the third
 * input grid (FlowdirAccuMapname) that holds data, it follows a D8 flow-direction grid downstream
 * and combines the value grid's cells along the path with one arithmetic operator, writing one
 * result per cell. Routing stores its arguments in fields and shows a modal progress dialog whose
 * DoWork event runs createRouting. createRouting memory-maps the direction and value grids and
 * indexes their line offsets with ReadLinesInfo, so that ProcessRoute can read any line by number.
 * ProcessRoute walks the path with NexFlowtCell and CheckFlowtLoop and folds the values with
 * Cal2CellExpr.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Image = System.Drawing.Image;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace NORRARIO
{
    class DoRouting
    {
        /// <summary>
        /// Line index of one grid file, keyed by 1-based line number as ReadLinesInfo counts lines:
        /// the byte length of each line's text without its line break, and the byte offset where
        /// that text starts.
        /// </summary>
        private struct DicBag
        {
            public Dictionary<Int32, Int32> LenghtOfByts;
            public Dictionary<Int32, Int64> StartOfLineIndex;
        }

        private Double _NoData;

        /// <summary>
        /// Specifies whether the last attempted action was cancelled
        /// by the user.
        /// </summary>
        public bool iscanceled;

        /// <summary>
        /// Specifies whether the last attempted action caused an error
        /// </summary>
        public bool goterror;

        /// <summary>
        /// Progress dialog kept between Routing calls; a new one is made only when none exists or
        /// the old one has been disposed.
        /// </summary>
        private frmProgress fr;

        #region "Parameters"
        /// <summary>
        /// Routing stores its arguments here because createRouting, run as the dialog's DoWork
        /// handler, receives only the sender and the event arguments.
        /// </summary>
        private string _FlowdirMapname;
        private string _ValuMap;
        private string _FlowdirAccuMapname;
        private string _outRout;
        private string _RoutOperator;
        #endregion

        /// <summary>
        /// Blocks in the modal progress dialog until it closes. A Cancel result sets iscanceled,
        /// and an Abort result sets goterror and shows the error held in the dialog's Result.
        /// </summary>
        public void Routing(string FlowdirMapname, string ValuMap, string FlowdirAccuMapname,
            string outRout, string RoutOperator, double NoData = -9999)
        {
            _FlowdirMapname = FlowdirMapname;
            _ValuMap = ValuMap;
            _FlowdirAccuMapname = FlowdirAccuMapname;
            _outRout = outRout;
            _RoutOperator = RoutOperator;
            if (this.fr == null || this.fr.IsDisposed)
            {
                this.fr = new frmProgress();
            }
            this.fr.DoWork += new frmProgress.DoWorkEventHandler(this.createRouting);
            this.fr.Text = "Routing(High memory consuming process)...";
            this.fr.Argument = false;
            this.fr.totalprogress = 0;
            switch (this.Showprogress(this.fr))
            {
                case ProgressSatus.CancelbyUser:
                    MessageBox.Show("Operation has been cancelled");
                    iscanceled = true;
                    break;
                case ProgressSatus.Error:
                    goterror = true;
                    MessageBox.Show("Exception:" + Environment.NewLine + this.fr.Result.Error.Message);
                    return;
                default:
                    break;
            }
        }

        private enum ProgressSatus
        {
            CancelbyUser,
            Error,
            Inprogress,
            None,
            Finished
        }

        /// <summary>
        /// Maps the modal dialog's result to a status: Cancel means cancelled by the user, Abort
        /// means an error, and any other result counts as finished.
        /// </summary>
        private ProgressSatus Showprogress(frmProgress form)
        {
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return ProgressSatus.CancelbyUser;
            }
            else if (result == DialogResult.Abort)
            {
                return ProgressSatus.Error;
            }
            return ProgressSatus.Finished;
        }

        /// <summary>
        /// Shows a new progress dialog with no DoWork handler attached and reports its outcome the
        /// same way Routing does.
        /// </summary>
        private void strartjob()
        {
            frmProgress miprogreso = new frmProgress();
            miprogreso.Text = "Routing...";
            miprogreso.Argument = false;
            miprogreso.totalprogress = 0;
            switch (this.Showprogress(miprogreso))
            {
                case ProgressSatus.CancelbyUser:
                    MessageBox.Show("Operation has been cancelled");
                    iscanceled = true;
                    break;
                case ProgressSatus.Error:
                    goterror = true;
                    MessageBox.Show("Exception:" + Environment.NewLine + miprogreso.Result.Error.Message);
                    return;
                default:
                    break;
            }
        }


        /// <summary>
        /// Returns the double equivalent of a string. If the conversion fails, then the NoData value is returned instead.
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="NoData"></param>
        /// <returns></returns>
        private static double Convert2Dbl(string sValue, double NoData)
        {
            double val;
            // Parses with the current culture's number format, so the accepted decimal separator
            // follows the machine's settings.
            if (Double.TryParse(sValue, out val))
            {
                return val;
            }
            return NoData;
        }

        #region rout
        /// <summary>
        /// Running flowing path routing map as TOC parameter model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createRouting(frmProgress sender, DoWorkEventArgs e)
        {
            string FlowdirMapname = _FlowdirMapname;
            string ValuMap = _ValuMap;
            string FlowdirAccuMapname = _FlowdirAccuMapname;
            string outRout = _outRout;
            string RoutOperator = _RoutOperator;

            // Defaults that apply until the header supplies nodata_value, ncols, nrows and
            // cellsize.
            double novalues = -9999;
            double cellsize = 0;
            int Rows = 0;
            int Cols = 0;
            bool _iscanceled = false;
            int headerline = 6;


            // A missing input shows a message and returns before the output file is created.
            if (!File.Exists(ValuMap))
            {
                MessageBox.Show("The specified Value file  '" + ValuMap + "' is invalid or does not exist");
                return;
            }
            if (!File.Exists(FlowdirMapname))
            {
                MessageBox.Show("The specified Value file  '" + FlowdirMapname + "' is invalid or does not exist");
                return;
            }
            if (!File.Exists(FlowdirAccuMapname))
            {
                MessageBox.Show("The specified FlowAccDir file  '" + FlowdirAccuMapname + "' is invalid or does not exist");
                return;
            }

            // A missing .asc extension is added, so "out" is written as "out.asc"; the check
            // ignores case.
            if (!outRout.ToLower().EndsWith(".asc"))
            {
                outRout = outRout + ".asc";
            }
            try
            {
                // ii counts loop passes from 0. Header lines are read at ii 0 to 5, and the pass
                // with ii 6 reads nothing. From then on ii equals the 1-based line number that
                // ReadLinesInfo uses, so the seventh line of the file is read when ii is 7.
                int ii = -1;
                _iscanceled = false;
                // The output is written with ASCII encoding and is created before the grids are
                // opened.
                using (StreamWriter writerOut = new StreamWriter(outRout, false, new System.Text.ASCIIEncoding()))
                {
                    // The direction and value grids are memory-mapped, so ProcessRoute can jump to
                    // any line by its byte offset instead of rereading the files.
                    using (MemoryMappedFile FlowMap = MemoryMappedFile.CreateFromFile(FlowdirMapname, System.IO.FileMode.Open))
                    {
                        using (MemoryMappedFile ValMap = MemoryMappedFile.CreateFromFile(ValuMap, System.IO.FileMode.Open))
                        {
                            using (StreamReader readerFrom = new StreamReader(FlowdirAccuMapname, true))
                            {
                                string curline = "";
                                // Each grid's line index is built once and passed by reference to
                                // every ProcessRoute call. The direction and value grids need the
                                // same layout, because one line number and one column index are
                                // used in both.
                                DicBag IndexbagFlow = ReadLinesInfo(FlowdirMapname, FlowMap.CreateViewAccessor());

                                DicBag IndexbagValu = ReadLinesInfo(ValuMap, ValMap.CreateViewAccessor());

                                while (!readerFrom.EndOfStream)
                                {
                                    if (_iscanceled)
                                    {
                                        throw new System.Exception();
                                    }

                                    string geneline = "";
                                    ii += 1;
                                    // In data rows, the third grid's cells only decide whether a
                                    // route is computed; their own values are never used.
                                    if (ii > headerline)
                                    {
                                        curline = readerFrom.ReadLine();
                                        // Each token, even an empty one between two spaces, takes
                                        // one column position. An empty or nodata token is written
                                        // as nodata, and any other token starts a walk from that
                                        // column.
                                        string[] Flo = curline.Trim().Split(new char[] { ' ' });
                                        int colfrom = 0;
                                        geneline = "";
                                        foreach (string Fs in Flo)
                                        {
                                            if ((Fs != "") && (Convert2Dbl(Fs, novalues) != novalues))
                                            {
                                                // ProcessRoute gets fresh view accessors for every
                                                // cell and disposes them itself.
                                                geneline = geneline + " " + ProcessRoute(
                                                    FlowdirMapname, ii, colfrom, FlowMap.CreateViewAccessor(), ValMap.CreateViewAccessor(),
                                                    ref IndexbagFlow, ref IndexbagValu, cellsize, Rows + headerline, Cols, RoutOperator, novalues);
                                            }
                                            else
                                            {
                                                geneline += " " + novalues;
                                            }
                                            colfrom += 1;
                                        }
                                        writerOut.WriteLine(geneline.Trim());
                                    }
                                    else if (ii == headerline + 1)
                                    {
                                        curline = readerFrom.ReadLine();
                                        string[] Flo = curline.Trim().Split(new char[] { ' ' });
                                        int colfrom = 0;
                                        foreach (string Fs in Flo)
                                        {
                                            if ((Fs != "") && (Convert2Dbl(Fs, novalues) != novalues))
                                            {
                                                geneline = geneline + " " + ProcessRoute(
                                                    FlowdirMapname, ii, colfrom, FlowMap.CreateViewAccessor(), ValMap.CreateViewAccessor(),
                                                    ref IndexbagFlow, ref IndexbagValu, cellsize, Rows + headerline, Cols, RoutOperator, novalues);
                                            }
                                            else
                                            {
                                                geneline += " " + novalues;
                                            }
                                            colfrom += 1;
                                        }
                                        writerOut.WriteLine(geneline.Trim());
                                    }
                                    else if (ii < headerline)
                                    {
                                        curline = readerFrom.ReadLine();
                                        // Runs of spaces are shortened so the key and the value
                                        // land in the first two tokens. The header line itself is
                                        // copied to the output unchanged apart from trimming.
                                        string[] strarr = curline.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                                        geneline = curline;
                                        writerOut.WriteLine(geneline.Trim());
                                        // Keys are matched case-insensitively. xllcorner and
                                        // yllcorner are parsed but their values are not kept, and
                                        // nodata_value replaces the default for all later rows.
                                        switch (strarr[0].Trim().ToLower())
                                        {
                                            case "ncols":
                                                Cols = Convert.ToInt32(strarr[1].Trim());
                                                break;
                                            case "nrows":
                                                Rows = Convert.ToInt32(strarr[1].Trim());
                                                break;
                                            case "xllcorner":
                                                Convert2Dbl(strarr[1].Trim(), novalues);
                                                break;
                                            case "yllcorner":
                                                Convert2Dbl(strarr[1].Trim(), novalues);
                                                break;
                                            case "cellsize":
                                                cellsize = Convert2Dbl(strarr[1].Trim(), novalues);
                                                break;
                                            case "nodata_value":
                                                novalues = Convert2Dbl(strarr[1].Trim(), novalues);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // Progress is the share of the third grid's bytes that the
                                    // reader has consumed.
                                    int perc = Convert.ToInt32((readerFrom.BaseStream.Position * 100) / readerFrom.BaseStream.Length);
                                    sender.SetProgress(perc, "Progress Routing (Heavy process) " + perc + " / 100  (" + outRout + ")");
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including a non-integer ncols or nrows passed to Convert.ToInt32,
                // ends the job with a message box. The partly written output file remains on disk.
                if (_iscanceled != true)
                {
                    MessageBox.Show("Error occurred while processing(routing): " + ex.Message + ex.StackTrace);
                }
                return;
            }
        }

        /// <summary>
        /// Turns a D8 code into a step. X is added to the column and Y to the line number, so 1
        /// moves one column right, 64 one line up, and 128 one column right and one line up. Nodata
        /// and any code other than the eight powers of two give no move.
        /// </summary>
        private Point NexFlowtCell(double CellVal, double novalues)
        {
            Point pnt = new Point();
            if (CellVal == novalues)
            {
                pnt.X = 0;
                pnt.Y = 0;
                return pnt;
            }
            else if (CellVal == 32)
            {
                pnt.X = -1;
                pnt.Y = -1;
                return pnt;
            }
            else if (CellVal == 64)
            {
                pnt.X = 0;
                pnt.Y = -1;
                return pnt;
            }
            else if (CellVal == 128)
            {
                pnt.X = 1;
                pnt.Y = -1;
                return pnt;
            }
            else if (CellVal == 16)
            {
                pnt.X = -1;
                pnt.Y = 0;
                return pnt;
            }
            else if (CellVal == 1)
            {
                pnt.X = +1;
                pnt.Y = 0;
                return pnt;
            }
            else if (CellVal == 8)
            {
                pnt.X = -1;
                pnt.Y = +1;
                return pnt;
            }
            else if (CellVal == 4)
            {
                pnt.X = 0;
                pnt.Y = +1;
                return pnt;
            }
            else if (CellVal == 2)
            {
                pnt.X = 1;
                pnt.Y = 1;
                return pnt;
            }
            pnt.X = 0;
            pnt.Y = 0;
            return pnt;
        }
        /// <summary>
        /// Row number, Column number, Fullname of map, Cell size, Number of Rows, Number of Columns
        /// </summary>
        /// <param name="FlowdirMapname"></param>
        /// <param name="lineNo"></param>
        /// <param name="colNo"></param>
        /// <param name="cellsiz"></param>
        /// <param name="Rows"></param>
        /// <param name="Cols"></param>
        /// <returns></returns>
        private string ProcessRoute(string FlowdirMapname, int lineNo, int colNo, MemoryMappedViewAccessor reader1, MemoryMappedViewAccessor reader2, ref DicBag LinInfo1, ref DicBag LinInfo2, double cellsiz, int Rows, int Cols, string RoutOperator, double novalues = -9999)
        {
            string curline = "";
            string curval = "0";
            int col1 = 0;
            int row1 = lineNo;

            // prevval holds the direction read on the previous step. curvalup and prevvalup hold
            // the value-grid cells of this step and the one before, which the "-" and "/"
            // operators need.
            double prevval = 0;
            double curvalup = 0;
            double prevvalup = 0;
            double Finalresult = 0;
            string res = "";
            try
            {
                // A start line missing from the direction grid's index gives an empty result cell.
                if ((!LinInfo1.StartOfLineIndex.ContainsKey(lineNo)) || (!LinInfo1.LenghtOfByts.ContainsKey(lineNo)))
                {
                    reader1.Flush();
                    reader1.Dispose();
                    return "";
                }
                if (LinInfo1.StartOfLineIndex[row1] >= 0)
                {
                    // -1 marks the first step, which makes Cal2CellExpr seed the result.
                    double curCellDir = -1;
                    Point pnt = new Point();
                    col1 = colNo;
                    // The walk ends on a 0 code, on leaving the grid, on reaching nodata or a
                    // header line, or on turning straight back. Tracing "+" from a cell of value 5
                    // with code 1 into its right neighbour of value 3 with code 0: the folds
                    // inside the loop give 0 and then 5, and the fold after the loop adds 3, so
                    // the result is 8.
                    while (curCellDir != 0) //0 represent outlet point
                    {
                        // Lines 1 to 6 are the header, so a walk off the top row ends here.
                        if ((!LinInfo1.StartOfLineIndex.ContainsKey(row1)) || (row1 <= 6) || (curCellDir == novalues))
                        {
                            row1 = lineNo;
                            break;
                        }
                        // Column -1 or Cols means the step left the grid; the value read last is
                        // still folded after the loop.
                        if ((col1 == -1) || (col1 >= Cols))
                        {
                            row1 = lineNo;
                            break;
                        }
                        // The fold runs before the current cell is read, so each step combines the
                        // value read on the previous step; the value read last is folded after the
                        // loop.
                        Finalresult = Cal2CellExpr(ref curCellDir, ref row1, ref col1, ref RoutOperator, ref curvalup, ref prevvalup, ref Finalresult);
                        prevval = curCellDir;

                        // Only this line's bytes are read from the mapped direction grid, and the
                        // col1-th token is taken. The value grid's line is read the same way at
                        // the same line and column.
                        byte[] buffer = new byte[LinInfo1.LenghtOfByts[row1]];
                        reader1.ReadArray<byte>(LinInfo1.StartOfLineIndex[row1], buffer, 0, LinInfo1.LenghtOfByts[row1]);
                        // Tokens are split on single spaces after trimming, so both grids need
                        // exactly one space between cells for col1 to pick the right token.
                        curline = System.Text.Encoding.UTF8.GetString(buffer, 0, LinInfo1.LenghtOfByts[row1]).Trim().Split(new char[] { ' ' })[col1];
                        curCellDir = Convert2Dbl(curline, novalues);

                        byte[] buffer2 = new byte[LinInfo2.LenghtOfByts[row1]];
                        reader2.ReadArray<byte>(LinInfo2.StartOfLineIndex[row1], buffer2, 0, LinInfo2.LenghtOfByts[row1]);
                        curval = System.Text.Encoding.UTF8.GetString(buffer2, 0, LinInfo2.LenghtOfByts[row1]).Trim().Split(new char[] { ' ' })[col1];
                        // The old value moves to prevvalup before the new one is read, so "-" and
                        // "/" see this step's pair on the next fold.
                        prevvalup = curvalup;
                        curvalup = Convert2Dbl(curval, novalues);

                        pnt = NexFlowtCell(curCellDir, novalues);
                        col1 = col1 + pnt.X;
                        row1 = row1 + pnt.Y;

                        // Stops when the cell just read points straight back into the cell just
                        // left, for example code 16 read right after code 1.
                        if (CheckFlowtLoop(curCellDir, prevval) == true)
                        {
                            break;
                        }
                    }
                    // Folds the value read on the final step, which no fold inside the loop
                    // reached.
                    Finalresult = Cal2CellExpr(ref curCellDir, ref row1, ref col1, ref RoutOperator, ref curvalup, ref prevvalup, ref Finalresult);
                }

                reader1.Dispose();
                reader2.Dispose();
            }
            catch (Exception ex)
            {
                reader1.Dispose();
                reader2.Dispose();
                // A read failure, such as a line missing from the value grid's index or a column
                // beyond a line's tokens, returns an error text with the current coordinates.
                // createRouting writes that text into the output row as the cell.
                return "#Error:" + ex.Message + " Cordinate(" + row1 + "," + col1 + ")" + ex.StackTrace;
            }

            res = "" + (Finalresult);
            // A NaN result is written as the nodata value, so that cell reads as nodata.
            if (res == "NaN")
            {
                res = novalues.ToString();
            }
            return res;
        }

        /// <summary>
        /// True for the eight pairs of opposite D8 codes, which are two neighbouring cells pointing
        /// at each other. ProcessRoute passes the code just read and the code read before it.
        /// </summary>
        private Boolean CheckFlowtLoop(double FromVal, double ToVal)
        {
            if ((FromVal == 32) && (ToVal == 2))
            {
                return true;
            }
            else if ((FromVal == 64) && (ToVal == 4))
            {
                return true;
            }
            else if ((FromVal == 128) && (ToVal == 8))
            {
                return true;
            }
            else if ((FromVal == 16) && (ToVal == 1))
            {
                return true;
            }
            else if ((FromVal == 1) && (ToVal == 16))
            {
                return true;
            }
            else if ((FromVal == 8) && (ToVal == 128))
            {
                return true;
            }
            else if ((FromVal == 4) && (ToVal == 64))
            {
                return true;
            }
            else if ((FromVal == 2) && (ToVal == 32))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// The first step (curCellDir of -1) seeds the result before any cell is read: "+" with the
        /// current value (still 0), "-" with 0, "*" and "/" with 1. Later steps: "+" adds the
        /// value; "-" adds previous minus current (previous 10 and current 7 adds 3); "/" multiplies
        /// by current/previous and skips the step when previous is 0; "*" multiplies. Any other
        /// operator leaves the result unchanged.
        /// </summary>
        private double Cal2CellExpr(ref double curCellDir, ref int curRow, ref int curCol, ref string RoutOperator,
            ref double curValue, ref double PervValue, ref double Finalresult)
        {
            if (curCellDir == -1) //this is the first line
            {
                if (RoutOperator == "-")
                {
                    Finalresult = 0;
                }
                else if (RoutOperator == "+")
                {
                    Finalresult = curValue;
                }
                else if (RoutOperator == "*")
                {
                    Finalresult = 1;
                }
                else if (RoutOperator == "/")
                {
                    Finalresult = 1;
                }
            }
            else
            {
                if (RoutOperator == "+")
                {
                    Finalresult = Finalresult + curValue;
                }
                else if (RoutOperator == "-")
                {
                    // Over many steps the sum telescopes: from a starting previous value of 0,
                    // values 5 then 3 give (0 - 5) + (5 - 3) = -3, the negated last value.
                    Finalresult = Finalresult + (PervValue - curValue);
                }
                else if (RoutOperator == "/")
                {
                    if (PervValue != 0)
                    {
                        Finalresult = Finalresult * (curValue / PervValue);
                    }
                }
                else if (RoutOperator == "*")
                {
                    Finalresult = Finalresult * curValue;
                }
            }

            return Finalresult;
        }



        /// <summary>
        /// To read each line start position and row lenght of byte information
        /// </summary>
        /// <param name="FlowdirMapname"> Flow direction map name</param>
        /// <param name="reader"></param>
        /// <returns></returns>
        private DicBag ReadLinesInfo(string FlowdirMapname, MemoryMappedViewAccessor reader)
        {
            DicBag LinIndexbag;

            LinIndexbag.LenghtOfByts = new Dictionary<int, int>();
            LinIndexbag.StartOfLineIndex = new Dictionary<int, Int64>();

            // The scan stops at the length reported by FileInfo rather than the capacity of the
            // view.
            Int64 flen = (new FileInfo(FlowdirMapname)).Length;
            List<Int64> abc = new List<long>();
            List<Byte> B1 = new List<Byte>();
            Int64 newlinechar = 0L;
            Int32 countoflines = 0;
            Int64 FirstCharOfByte = 0;

            for (Int64 xxx = 0; xxx <= flen - 1; xxx++)
            {
                try
                {
                    Byte byte_value = reader.ReadByte(xxx);
                    // A CR, or an LF that follows no CR, closes a line. Its start is the last
                    // non-break byte minus (length - 1). For example, "ab\r\n" or "ab\n" at offset 0
                    // ends at index 1 with length 2, giving start 0.
                    if ((byte_value == 13) || ((byte_value == 10) && ((xxx == 0) || (reader.ReadByte(xxx - 1) != 13))))
                    {
                        Byte[] curbytes = B1.ToArray();
                        countoflines = countoflines + 1;
                        LinIndexbag.LenghtOfByts.Add(countoflines, curbytes.Length);
                        LinIndexbag.StartOfLineIndex.Add(countoflines, (FirstCharOfByte - (curbytes.Length - 1)));
                    }
                    // Bytes collected for a line are cleared only on a line feed, and only when
                    // more than one byte is held.
                    if (byte_value == 10)
                    {
                        if (((Array)B1.ToArray()).LongLength > 1)
                        {
                            newlinechar += 1;
                            B1.Clear();
                        }
                    }
                    else if (byte_value != 13)
                    {
                        B1.Add(byte_value);
                        //As long as any character is there it will read
                        FirstCharOfByte = xxx;
                    }

                }
                catch
                {
                    // A byte that cannot be read is counted as '?', and its offset is recorded in
                    // abc.
                    B1.Add(63);//put invalid charcter
                    abc.Add(xxx);
                }
            }
            // Text after the last line break becomes a final line that ends at the last byte of
            // the file.
            if (B1.Count > 0)
            {
                Byte[] curbytes = B1.ToArray();
                countoflines = countoflines + 1;
                FirstCharOfByte = flen - 1;
                LinIndexbag.LenghtOfByts.Add(countoflines, curbytes.Length);
                LinIndexbag.StartOfLineIndex.Add(countoflines, (FirstCharOfByte - (curbytes.Length - 1)));
            }
            // The accessor passed in is disposed here, so callers must hand in one they no longer
            // need.
            reader.Flush();
            reader.Dispose();

            return LinIndexbag;
        }
        #endregion
    }
}
