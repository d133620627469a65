/*
 * Runs cell-by-cell map algebra over text raster grids whose header lines hold ncols, nrows,
 * xllcorner, yllcorner, cellsize and nodata_value. Each input is streamed line by line, and the
 * result grid is written to Workingdir plus ResultMap with a .tmp suffix. Each method copies the
 * input header to the output and records cell size and no-data values in shared fields (Cell_size,
 * NoData, NODATA1, NODATA2). It then passes each data line, with operation and CalcType, to
 * mapcalcwin or to an overload of mapmapcalc. DoMapSingleWin keeps a three-row window so each
 * output row depends on its neighbours above and below. The other methods pair a line from one or
 * two files with a repeated line or with fixed values, report byte-based percentage progress to
 * the frmProgress they receive, wrap any failure in a new Exception, and dispose that form once
 * the loop finishes.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Scripting.Hosting;
using IronPython.Hosting;
using System.Diagnostics.Eventing.Reader;
using Microsoft.SqlServer.Server;
using System.Threading;
using System.ComponentModel;

namespace NORRARIO
{
    public partial class Interpreter
    {
        public partial class MapMath
        {
            #region Map calculations using 2 calculation windows
            // <Summary>
            // Performs the command using a row and column windows
            // </Summary>
            private void DoMapSingleWin(frmProgress sender, DoWorkEventArgs e)
            {
                // Computes a neighbourhood result row by row. R1Line holds the row above, R2Line
                // the current row, and a fresh read supplies the row below. mapcalcwin receives
                // these three lines plus operation, cell size, no-data value, altitude and
                // azimuth. The first and last data rows get a synthetic row of no-data values as
                // their missing neighbour. The worker argument must hold a boxed bool; any other
                // value makes this cast throw InvalidCastException before any file is checked.
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap= this.map1;

                // RXL is built later as one NoDataValue per token of the first data row and serves
                // as the padding row at both edges of the grid.
                string RXL = "";
                // These defaults hold until the header overrides them: -9999 for no-data and 0 for
                // cell size. If the header has no cellsize line, every mapcalcwin call gets a cell
                // size of 0.
                double NoDataValue = -9999, Cellsz = 0, NRows = 0;
                // RowNo is the expected header length. It grows by one for each blank or
                // one-character line met while still in the header, so data reading starts after
                // the real header.
                int ProgCounter = 0, RowNo = 6;

                // An empty path sets goterror and returns without a message, while a missing file
                // also shows a message box. In both cases no output file is created and the
                // progress form is not disposed here.
                if (string.IsNullOrEmpty(fullinputfilemap))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap))
                {
                    MessageBox.Show("The specified file '" + fullinputfilemap+"' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap);
                // The name is plain concatenation, so no separator is inserted between Workingdir
                // and ResultMap. The .tmp test ignores case: 'slope.TMP' is kept as it is, and
                // 'slope' becomes 'slope.tmp'.
                string tmpresultFilename = Workingdir + ResultMap;
                if(!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    // Pumps pending window messages once before the input is opened, so the
                    // progress form can paint.
                    Application.DoEvents();
                    Int32 readidx = 0;

                    // TotalRows starts at the initial header length and, once nrows is read,
                    // becomes that length + nrows - 1. For example, nrows 100 gives 6 + 100 - 1 =
                    // 105. It appears only in the loop condition.
                    Int64 TotalRows = RowNo;
                    // FileShare.ReadWrite lets other handles read or write the input while this
                    // method has it open.
                    using (FileStream ifStream = File.Open(fullinputfilemap, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        // The BufferedStream has no using of its own; disposing the StreamReader
                        // disposes it and the FileStream beneath it.
                        BufferedStream bfStream = new BufferedStream(ifStream);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn = new StreamReader(bfStream))
                        {
                            // The ASCII writer with append set to false overwrites any existing
                            // temp file, and any non-ASCII character in a written line becomes
                            // '?'.
                            using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                            {

                                // R1Line and R2Line carry the two most recent data rows from one
                                // pass to the next. RXLine is used only to seed R2Line on the
                                // second data row.
                                string R1Line = "", R2Line = "", RXLine="";
                                // The loop runs while the reader still has data, or on the pass
                                // where readidx equals TotalRows.
                                while ((TotalRows == readidx) || (!mapfilesIn.EndOfStream))
                                {
                                    // Cancellation is raised as an exception so that it leaves
                                    // through the catch below.
                                    if (Cancel==true)
                                        throw new Exception();
                                    string RLine = "";
                                    // readidx counts passes from 1. Passes 1 to RowNo are header
                                    // lines, RowNo+1 and RowNo+2 prime the window, and each later
                                    // pass writes one row. With RowNo 6, pass 7 reads the first
                                    // data row and pass 8 writes the first result row.
                                    readidx++;
                                    // In steady state RNLine is the row below R2Line, so the
                                    // written line is the result for R2Line, not for the row just
                                    // read. Output therefore lags input by one row.
                                    if (readidx > RowNo + 2)
                                    {
                                        // Data lines are trimmed at both ends before they enter
                                        // the window. The other methods in this file pass their
                                        // lines untrimmed.
                                        string RNLine = mapfilesIn.ReadLine().TrimStart().TrimEnd();
                                        RLine = mapcalcwin(R1Line, R2Line, RNLine, this.operation, "MapSingleWin",
                                                                Cellsz, NoDataValue, this.altitude, this.azimuth);
                                        // Shifting after the write makes the current row the new
                                        // upper neighbour and the row just read the new current
                                        // row, ready for the next pass.
                                        R1Line = R2Line;
                                        R2Line = RNLine;
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    else if (readidx == RowNo + 1)
                                    { R1Line = mapfilesIn.ReadLine().TrimStart().TrimEnd(); }
                                    else if (readidx == RowNo + 2)
                                    { 
                                        // The first data row has no row above it, so RXL stands in
                                        // for it. A row '5 6 7' with no-data -9999 gives ' -9999
                                        // -9999 -9999', with a leading space from the first
                                        // concatenation.
                                        RXLine = mapfilesIn.ReadLine().TrimStart().TrimEnd();
                                        // The token count comes from splitting on single spaces. A
                                        // doubled space inside the row adds an empty token and so
                                        // one extra padding value.
                                        string[] lR1 = R1Line.Trim().Split(' ');
                                        foreach(string s1 in lR1)
                                            RXL = RXL + " " + NoDataValue;
                                        // This is the result for the first data row, written
                                        // before steady state. R1Line keeps that first row as the
                                        // upper neighbour, and R2Line becomes the second row for
                                        // the next pass.
                                        mapfilesOut.WriteLine(mapcalcwin(RXL, R1Line, RXLine, this.operation, "MapSingleWin",
                                                                Cellsz, NoDataValue, this.altitude, this.azimuth));
                                        R2Line = RXLine; 
                                        
                                    }
                                    else if (readidx <= RowNo)
                                    {
                                        // Header lines are copied to the output after trimming, so
                                        // the result grid carries the input's header with the same
                                        // keywords and values.
                                        RLine = mapfilesIn.ReadLine().TrimStart().TrimEnd();
                                        // A blank or one-character line moves the header end back
                                        // by one, so it is copied like a header line and never
                                        // enters the window as data.
                                        if (RLine.Trim().Length <= 1)
                                            RowNo++;
                                        string[] row1 = RLine.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                        // Keywords match regardless of case. Unknown keywords and
                                        // blank lines match no case and are only copied.
                                        switch (row1[0].Trim().ToLower())
                                        {
                                            case "ncols":
                                                // The ncols, xllcorner and yllcorner values are
                                                // parsed with the current culture and the result is
                                                // dropped. A non-numeric value still throws
                                                // FormatException, which the catch below wraps.
                                                Convert.ToDouble(row1[1].Trim());
                                                break;
                                            case "nrows":
                                                // nrows is the only header entry that changes the
                                                // loop bound.
                                                NRows = (double)(Convert.ToDouble(row1[1].Trim()));
                                                // The cast to int truncates, so 100.7 counts as 100
                                                // rows.
                                                TotalRows = TotalRows + (int)(NRows) - 1;
                                                break;
                                            case "xllcorner":
                                                Convert.ToDouble(row1[1].Trim());
                                                break;
                                            case "yllcorner":
                                                Convert.ToDouble(row1[1].Trim());
                                                break;
                                            case "cellsize":
                                                // The cell size goes both to Cellsz, which every
                                                // mapcalcwin call receives, and to Cell_size on the
                                                // instance.
                                                Cellsz = (double)(Convert.ToDouble(row1[1].Trim()));
                                                this.Cell_size = Cellsz;
                                                break;
                                            case "nodata_value":
                                                // The header's no-data value replaces the -9999
                                                // default for mapcalcwin and for the padding row. It
                                                // must appear before pass RowNo+2, since RXL is
                                                // built from NoDataValue on that pass.
                                                NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                this.NoData = NoDataValue;
                                                break;
                                        }
                                        // Each header line is written as it is read, so the output
                                        // header comes out in the input's order, including any
                                        // blank lines.
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    // calculate and handle ProgressBar
                                    var progress = (int)((((double)mapfilesIn.BaseStream.Position) / mapfilesIn.BaseStream.Length) * 100.0);
                                    // Only a change in the whole-percent value reaches the form,
                                    // which keeps SetProgress and DoEvents calls to at most one
                                    // per percentage step.
                                    if (ProgCounter != progress)
                                    {
                                        ProgCounter = progress;
                                        sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of "+ this.operation +  
                                                                    "(" + this.map1shortname + ")");
                                        Application.DoEvents();
                                    }
                                }
                                //for the last comparison
                                mapfilesOut.WriteLine(mapcalcwin(R1Line, R2Line, RXL, this.operation, "MapSingleWin",
                                                                Cellsz, NoDataValue, this.altitude, this.azimuth));

                                // By this point the last data row, R2Line, has been written with
                                // RXL as its lower neighbour, so the output has one row per input
                                // data row when there are at least two. The explicit Close flushes
                                // the writer before the using blocks end.
                                mapfilesIn.Close();
                                mapfilesOut.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including cancellation, ends up here and ends the job, so the
                    // progress dialog closes with Abort (or Cancel) and StartResult reports it.
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.map1shortname + ")");
                // Waits 80 ms after the final 100% update, then disposes the progress form. sender
                // must not be used after this line.
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion

            #region Map calculations using DEM files
            // <Summary>
            // Performs the command using two DEM files
            // </Summary>
            private void DoMapMap(frmProgress sender, DoWorkEventArgs e)
            {
                // Combines two grids cell by cell. Lines are read from both files in lockstep,
                // map1's header is copied to the output, and each data line pair goes to
                // mapmapcalc with NODATA1, NODATA2 and NoData. Nothing here compares the two
                // headers, and the cast of the worker argument to bool throws unless it is a boxed
                // bool.
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap1 = this.map1;
                string fullinputfilemap2 = this.map2;

                // dfCellsize is reused as a scratch value by every header case. The nrows case
                // reads it right after assigning it, and the cellsize case copies it to Cell_size.
                double dfCellsize = 0, NoDataValue = -9999;
                // RowNo stays 6 in this method, so exactly six header lines are expected: five
                // parsed by keyword and the sixth checked for NODATA_VALUE.
                int ProgCounter = 0, RowNo = 6;
                // Only map1 gets the empty-path check. map2 goes straight to File.Exists, which
                // returns false for null or empty, so an empty map2 lands in the message-box
                // branch below.
                if (string.IsNullOrEmpty(fullinputfilemap1))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap1))
                {
                    MessageBox.Show("The specified file '" + fullinputfilemap1 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap2))
                {
                    MessageBox.Show("The specified file '" + fullinputfilemap2 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap1);
                string tmpresultFilename = Workingdir + ResultMap;
                if (!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    Application.DoEvents();
                    Int32 readidx = 0;


                    Int64 TotalRows = RowNo;
                    using (FileStream ifStream1 = File.Open(fullinputfilemap1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        BufferedStream bfStream1 = new BufferedStream(ifStream1);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn1 = new StreamReader(bfStream1))
                        {
                            // The second file is opened with the same sharing mode. Nesting its
                            // reader and the output writer in using blocks disposes all three
                            // streams even when the loop throws.
                            using (FileStream ifStream2 = File.Open(fullinputfilemap2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {

                                BufferedStream bfStream2 = new BufferedStream(ifStream2);
                                //Create the reader for data.
                                using (StreamReader mapfilesIn2 = new StreamReader(bfStream2))
                                {
                                    using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                                    {
                                        {
                                            // Only map1 decides when the loop ends. If map2 has
                                            // fewer lines, ReadLine returns null for RLine2 on the
                                            // remaining passes.
                                            while ((TotalRows == readidx) || (!mapfilesIn1.EndOfStream))
                                            {
                                                // Both readers advance one line per pass, so line k
                                                // of map1 always meets line k of map2.
                                                string RLine1 = mapfilesIn1.ReadLine();
                                                string RLine2 = mapfilesIn2.ReadLine();
                                                string RLine = "";
                                                readidx++;
                                                // Every pass after the sixth is a data pass. Each
                                                // line pair becomes exactly one output line, with
                                                // the no-data values as they stood after the sixth
                                                // header line.
                                                if (readidx > RowNo)
                                                {
                                                    RLine = mapmapcalc(RLine1, RLine2, this.operation, this.CalcType,
                                                        this.NODATA1, this.NODATA2, this.NoData);
                                                    mapfilesOut.WriteLine(RLine);

                                                }
                                                else
                                                {
                                                    // Passes 1 to 5 copy map1's header line unchanged,
                                                    // without trimming, and parse it by keyword. map2's
                                                    // lines on these passes are read and discarded.
                                                    if (readidx < RowNo) {
                                                        RLine = RLine1;
                                                        mapfilesOut.WriteLine(RLine);
                                                        // Uses the same space-collapsing split as
                                                        // DoMapSingleWin, so the same ten-space limit
                                                        // applies between keyword and value.
                                                        string[] row1 = RLine1.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                        switch (row1[0].Trim().ToLower())
                                                        {
                                                            case "ncols":
                                                                dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                break;
                                                            case "nrows":
                                                                dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                // For example, nrows 200 gives TotalRows 6 + 200 - 1
                                                                // = 205, truncated to int first.
                                                                TotalRows = TotalRows + (int)(dfCellsize) - 1;
                                                                break;
                                                            case "xllcorner":
                                                                dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                break;
                                                            case "yllcorner":
                                                                dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                break;
                                                            case "cellsize":
                                                                dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                this.Cell_size = dfCellsize;
                                                                break;
                                                            // A nodata_value among the first five lines sets
                                                            // NoData but leaves NODATA1 and NODATA2 as they
                                                            // were.
                                                            case "nodata_value":
                                                                NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                                this.NoData = NoDataValue;
                                                                break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The sixth line is always copied. When it starts
                                                        // with NODATA_VALUE in any letter case, the rest of
                                                        // the line is parsed; otherwise NoData, NODATA1 and
                                                        // NODATA2 keep their current values.
                                                        if(readidx == RowNo)
                                                        {
                                                            RLine = RLine1;
                                                            mapfilesOut.WriteLine(RLine);
                                                            // For example, 'NODATA_value  -9999' upper-cases to
                                                            // 'NODATA_VALUE  -9999'. Removing the keyword and
                                                            // trimming leaves '-9999'.
                                                            if (RLine1.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string s = RLine1.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                // NoData and NODATA1 are both set from map1, so the
                                                                // output grid uses map1's no-data value.
                                                                this.NoData = this.NODATA1 = Convert.ToDouble(s);
                                                            }
                                                            // map2's sixth line is read but never written; its
                                                            // value reaches only NODATA2. The null check covers
                                                            // a map2 with fewer than six lines.
                                                            if (!string.IsNullOrEmpty(RLine2) && RLine2.ToUpper().StartsWith("NODATA_VALUE"))
                                                            {
                                                                string s = RLine2.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                                this.NODATA2 = Convert.ToDouble(s);
                                                            }
                                                        }
                                                    }
                                                }
                                                // calculate and handle ProgressBar
                                                var progress = (int)((((double)mapfilesIn1.BaseStream.Position) / mapfilesIn1.BaseStream.Length) * 100.0);
                                                // Progress follows map1's byte position only.
                                                if (ProgCounter != progress)
                                                {
                                                    ProgCounter = progress;
                                                    sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of " +
                                                            this.operation + "(" + this.map1shortname + ", " + this.map2shortname + ")");
                                                    Application.DoEvents();
                                                }
                                            }
                                            // Closing explicitly flushes the output before the
                                            // nested using blocks dispose the streams.
                                            mapfilesIn1.Close();
                                            mapfilesIn2.Close();
                                            mapfilesOut.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.map1shortname + ", " + this.map2shortname + ")");
                // Same 80 ms pause and disposal as in DoMapSingleWin, reached only when the loop
                // completes without an exception.
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion
            #region Map calculations using the same DEM file twice
            // <Summary>
            // Performs the command using one DEM file as both operands
            // </Summary>
            private void DoMapSame(frmProgress sender, DoWorkEventArgs e)
            {
                // Applies a two-operand operation with map1 as both operands. Each line is read
                // once and passed twice to the seven-argument mapmapcalc overload that DoMapMap
                // uses, so one reader is enough.
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap1 = this.map1;

                double dfCellsize = 0, NoDataValue = -9999;
                int ProgCounter = 0, RowNo = 6;
                if (string.IsNullOrEmpty(fullinputfilemap1))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap1))
                {
                    MessageBox.Show("The specified file '" + fullinputfilemap1 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap1);

                string tmpresultFilename = Workingdir + ResultMap;
                if (!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    Application.DoEvents();
                    Int32 readidx = 0;

                    Int64 TotalRows = RowNo;
                    using (FileStream ifStream1 = File.Open(fullinputfilemap1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        BufferedStream bfStream1 = new BufferedStream(ifStream1);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn1 = new StreamReader(bfStream1))
                        {

                            using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                            {
                                while ((TotalRows == readidx) || (!mapfilesIn1.EndOfStream))
                                {
                                    string RLine1 = mapfilesIn1.ReadLine();
                                    // RLine2 refers to the same string as RLine1. Strings are
                                    // immutable, so this gives the same operands as reading the
                                    // line twice.
                                    string RLine2 = RLine1  ;
                                    string RLine = "";
                                    readidx++;
                                    // Data passes start after the sixth line, as in DoMapMap,
                                    // since RowNo stays 6 here too.
                                    if (readidx > RowNo)
                                    {
                                        RLine = mapmapcalc(RLine1, RLine2 , this.operation, this.CalcType,
                                            this.NODATA1, this.NODATA2, this.NoData);
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    else
                                    {
                                        // Passes 1 to 5 copy and parse the header line by keyword;
                                        // pass 6 is checked for NODATA_VALUE.
                                        if (readidx < RowNo)
                                        {
                                            RLine = RLine1;
                                            mapfilesOut.WriteLine(RLine);
                                            string[] row1 = RLine1.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                            switch (row1[0].Trim().ToLower())
                                            {
                                                case "ncols":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "nrows":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    TotalRows = TotalRows + (int)(dfCellsize) - 1;
                                                    break;
                                                case "xllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "yllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "cellsize":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.Cell_size = dfCellsize;
                                                    break;
                                                case "nodata_value":
                                                    NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.NoData = NoDataValue;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            if (readidx == RowNo)
                                            {
                                                RLine = RLine1;
                                                mapfilesOut.WriteLine(RLine);
                                                if (RLine1.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string s = RLine1.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    this.NoData = this.NODATA1 = Convert.ToDouble(s);
                                                    // NODATA2 is copied from NODATA1 so both no-data
                                                    // arguments to mapmapcalc agree. Like NODATA1, it
                                                    // changes only when the sixth line carries the
                                                    // keyword.
                                                    this.NODATA2 = this.NODATA1;
                                                }
                                            }
                                        }
                                    }
                                    // calculate and handle ProgressBar
                                    var progress = (int)((((double)mapfilesIn1.BaseStream.Position) / mapfilesIn1.BaseStream.Length) * 100.0);
                                    if (ProgCounter != progress)
                                    {
                                        ProgCounter = progress;
                                        sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of " +
                                                this.operation + "(" + this.map1shortname + ", " + this.map2shortname + ")");
                                        Application.DoEvents();
                                    }
                                }
                                // Only one input reader exists here, so only it and the writer are
                                // closed.
                                mapfilesIn1.Close();
                                mapfilesOut.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.map1shortname + ", " + this.map2shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion

            #region Map calculations using DEM file and values
            /// <summary>
            /// Applies a three-operand operation to each map1 data line together with the fixed
            /// strings value1 and value2, using the six-argument mapmapcalc overload. That overload
            /// gets NoData but neither NODATA1 nor NODATA2. The header is handled as in DoMapMap,
            /// and the worker argument must be a boxed bool.
            /// </summary>
            private void DoMapValueValue(frmProgress sender, DoWorkEventArgs e)
            {
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap1 = this.map1;

                double dfCellsize = 0, NoDataValue = -9999;
                int ProgCounter = 0, RowNo = 6;
                if (string.IsNullOrEmpty(fullinputfilemap1))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap1))
                {
                    MessageBox.Show("The specified '" + this.map1 + "file: " + fullinputfilemap1 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap1);

                string tmpresultFilename = Workingdir + ResultMap;
                if (!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    Application.DoEvents();
                    Int32 readidx = 0;

                    Int64 TotalRows = RowNo;
                    using (FileStream ifStream1 = File.Open(fullinputfilemap1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        BufferedStream bfStream1 = new BufferedStream(ifStream1);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn1 = new StreamReader(bfStream1))
                        {
                            using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                            {
                                while ((TotalRows == readidx) || (!mapfilesIn1.EndOfStream))
                                {
                                    string RLine1 = mapfilesIn1.ReadLine();
                                    // value1 and value2 are read again on every pass, so every
                                    // data line is paired with the same two strings. No parsing of
                                    // them happens here.
                                    string RLine2 = value1;
                                    string RLine3 = value2;
                                    string RLine = "";
                                    readidx++;
                                    // Each pass after the sixth writes one output line, so the
                                    // output has the same number of data lines as map1.
                                    if (readidx > RowNo)
                                    {
                                        RLine = mapmapcalc(RLine1, RLine2, RLine3, this.operation, this.CalcType,
                                            this.NoData);
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    else
                                    {
                                        // Passes 1 to 5 copy map1's header untrimmed and parse it;
                                        // a non-numeric value throws FormatException, which ends
                                        // up in the catch.
                                        if ( readidx < RowNo)
                                        {
                                            RLine = RLine1;
                                            mapfilesOut.WriteLine(RLine);
                                            string[] row1 = RLine1.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                            switch (row1[0].Trim().ToLower())
                                            {
                                                case "ncols":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "nrows":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    TotalRows = TotalRows + (int)(dfCellsize) - 1;
                                                    break;
                                                case "xllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "yllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "cellsize":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.Cell_size = dfCellsize;
                                                    break;
                                                case "nodata_value":
                                                    NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.NoData = NoDataValue;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            if (readidx == RowNo)
                                            {
                                                RLine = RLine1;
                                                mapfilesOut.WriteLine(RLine);
                                                if (RLine1.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string s = RLine1.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    // The sixth line sets NoData and NODATA1. This
                                                    // method passes only NoData to mapmapcalc.
                                                    this.NoData = this.NODATA1 = Convert.ToDouble(s);
                                                }
                                            }
                                        }
                                    }

                                    // calculate and handle ProgressBar
                                    var progress = (int)((((double)mapfilesIn1.BaseStream.Position) / mapfilesIn1.BaseStream.Length) * 100.0);
                                    // Progress is map1's byte position as a whole percent,
                                    // reported only when it changes.
                                    if (ProgCounter != progress)
                                    {
                                        ProgCounter = progress;
                                        sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of " +
                                                this.operation + "(" + this.map1shortname + "," + this.map2shortname + ", " + this.value + ")");
                                        Application.DoEvents();
                                    }
                                }
                                mapfilesIn1.Close();
                                mapfilesOut.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.map1shortname + "," + this.map2shortname + ", " + this.value + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion

            #region Map calculations using value and DEM file
            /// <summary>
            /// Applies a two-operand operation between each map1 data line and the single string
            /// this.value. It calls the seven-argument mapmapcalc overload with the map line first
            /// and the value second, and passes NODATA1 in both input no-data slots.
            /// </summary>
            private void DoValueMap(frmProgress sender, DoWorkEventArgs e)
            {
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap1 = this.map1;

                double dfCellsize = 0, NoDataValue = -9999;
                int ProgCounter = 0, RowNo = 6;
                if (string.IsNullOrEmpty(fullinputfilemap1))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap1))
                {
                    MessageBox.Show("The specified file '" + fullinputfilemap1 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap1);

                string tmpresultFilename = Workingdir + ResultMap;
                if (!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    Application.DoEvents();
                    Int32 readidx = 0;

                    Int64 TotalRows = RowNo;
                    using (FileStream ifStream1 = File.Open(fullinputfilemap1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        BufferedStream bfStream1 = new BufferedStream(ifStream1);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn1 = new StreamReader(bfStream1))
                        {
                            using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                            {
                                while ((TotalRows == readidx) || (!mapfilesIn1.EndOfStream))
                                {
                                    // Only one file is read. The second operand is this.value,
                                    // which stays the same for every line.
                                    string RLine1 = mapfilesIn1.ReadLine();
                                    string RLine = "";
                                    readidx++;
                                    // The data branch starts at pass 7 because RowNo stays 6.
                                    if (readidx > RowNo)
                                    {
                                        // Because this.value is not a map line, NODATA1 from
                                        // map1's sixth line fills both input no-data arguments.
                                        // NODATA2 is neither read nor written here.
                                        RLine = mapmapcalc(RLine1, this.value, this.operation, this.CalcType,
                                            this.NODATA1, this.NODATA1, this.NoData);
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    else
                                    {
                                        if (readidx < RowNo)
                                        {
                                            RLine = RLine1;
                                            mapfilesOut.WriteLine(RLine);
                                            string[] row1 = RLine1.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                            switch (row1[0].Trim().ToLower())
                                            {
                                                case "ncols":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "nrows":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    TotalRows = TotalRows + (int)(dfCellsize) - 1;
                                                    break;
                                                case "xllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "yllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "cellsize":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.Cell_size = dfCellsize;
                                                    break;
                                                case "nodata_value":
                                                    NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.NoData = NoDataValue;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // The sixth line is copied to the output whether or
                                            // not it begins with NODATA_VALUE.
                                            if (readidx == RowNo)
                                            {
                                                RLine = RLine1;
                                                mapfilesOut.WriteLine(RLine);
                                                if (RLine1.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string s = RLine1.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    // For example, '  nodata_value -1' would not match
                                                    // here, because StartsWith runs before any trimming.
                                                    // The line must begin with the keyword.
                                                    this.NoData = this.NODATA1 = Convert.ToDouble(s);
                                                }
                                            }
                                        }
                                    }

                                    // calculate and handle ProgressBar
                                    var progress = (int)((((double)mapfilesIn1.BaseStream.Position) / mapfilesIn1.BaseStream.Length) * 100.0);
                                    // Whole-percent progress by byte position, as in the other
                                    // methods, with the label built from value and map1shortname.
                                    if (ProgCounter != progress)
                                    {
                                        ProgCounter = progress;
                                        sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of " +
                                                this.operation + "(" + this.value + "," + this.map1shortname + ")");
                                        Application.DoEvents();
                                    }
                                }
                                mapfilesIn1.Close();
                                mapfilesOut.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.value + ", " + this.map1shortname + ")");
                // Pauses 80 ms after the final update, then disposes the form on the success path.
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion

            #region Map calculations using the same DEM file three times
            // <Summary>
            // Performs the command using one DEM file as all three operands
            // </Summary>
            private void DoMapSameSame(frmProgress sender, DoWorkEventArgs e)
            {
                // Three-operand counterpart of DoMapSame. Each map1 data line is passed as all
                // three operands to the six-argument overload that DoMapValueValue uses, which
                // receives NoData only. The worker argument must be a boxed bool.
                bool hassmallcalc = (bool)(e.Argument);
                string fullinputfilemap1 = this.map1;

                double dfCellsize = 0, NoDataValue = -9999;
                int ProgCounter = 0, RowNo = 6;
                if (string.IsNullOrEmpty(fullinputfilemap1))
                {
                    this.goterror = true;
                    return;
                }
                if (!File.Exists(fullinputfilemap1))
                {
                    MessageBox.Show("The specified '" + this.map1 + "file: " + fullinputfilemap1 + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }
                ProgCounter = 0;
                FileInfo fMap = new FileInfo(fullinputfilemap1);

                string tmpresultFilename = Workingdir + ResultMap;
                if (!tmpresultFilename.ToLower().EndsWith(".tmp"))
                    tmpresultFilename += ".tmp";
                try
                {
                    Application.DoEvents();
                    Int32 readidx = 0;

                    Int64 TotalRows = RowNo;
                    using (FileStream ifStream1 = File.Open(fullinputfilemap1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        BufferedStream bfStream1 = new BufferedStream(ifStream1);
                        //Create the reader for data.
                        using (StreamReader mapfilesIn1 = new StreamReader(bfStream1))
                        {

                            using (StreamWriter mapfilesOut = new StreamWriter(tmpresultFilename, false, new ASCIIEncoding()))
                            {
                                while ((TotalRows == readidx) || (!mapfilesIn1.EndOfStream))
                                {
                                    string RLine1 = mapfilesIn1.ReadLine();
                                    // RLine2 and RLine3 refer to the same string as RLine1, so all
                                    // three operands are the same row.
                                    string RLine2 = RLine1;
                                    string RLine3 = RLine1;
                                    string RLine = "";
                                    readidx++;
                                    // From pass 7 on, each line gives exactly one output line.
                                    if (readidx > RowNo)
                                    {
                                        RLine = mapmapcalc(RLine1, RLine2, RLine3, this.operation, this.CalcType,
                                            this.NoData);
                                        mapfilesOut.WriteLine(RLine);

                                    }
                                    else
                                    {
                                        if (readidx < RowNo)
                                        {
                                            RLine = RLine1;
                                            mapfilesOut.WriteLine(RLine);
                                            string[] row1 = RLine1.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                            switch (row1[0].Trim().ToLower())
                                            {
                                                case "ncols":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "nrows":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    TotalRows = TotalRows + (int)(dfCellsize) - 1;
                                                    break;
                                                case "xllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "yllcorner":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    break;
                                                case "cellsize":
                                                    dfCellsize = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.Cell_size = dfCellsize;
                                                    break;
                                                case "nodata_value":
                                                    NoDataValue = (double)(Convert.ToDouble(row1[1].Trim()));
                                                    this.NoData = NoDataValue;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // Pass 6 copies the line and, when it starts with
                                            // NODATA_VALUE, sets NoData, NODATA1 and NODATA2 to
                                            // the same value.
                                            if (readidx == RowNo)
                                            {
                                                RLine = RLine1;
                                                mapfilesOut.WriteLine(RLine);
                                                if (RLine1.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string s = RLine1.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    this.NoData = this.NODATA1 = Convert.ToDouble(s);
                                                    // NODATA2 is kept equal to NODATA1 here even though
                                                    // the overload called above takes neither.
                                                    this.NODATA2 = this.NODATA1;
                                                }
                                            }
                                        }
                                    }

                                    // calculate and handle ProgressBar
                                    var progress = (int)((((double)mapfilesIn1.BaseStream.Position) / mapfilesIn1.BaseStream.Length) * 100.0);
                                    // Progress updates reach the form only when the whole
                                    // percentage changes.
                                    if (ProgCounter != progress)
                                    {
                                        ProgCounter = progress;
                                        sender.SetProgress(progress, "Progressing " + progress.ToString() + " / 100 calculation of " +
                                                this.operation + "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                                        Application.DoEvents();
                                    }
                                }
                                mapfilesIn1.Close();
                                mapfilesOut.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }
                //update progress
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation +
                                    "(" + this.map1shortname + "," + this.map2shortname + "," + this.map3shortname + ")");
                // Pauses 80 ms after the final 100% update, then disposes the form. The
                // early-return paths above skip this disposal.
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
            #endregion
        }//MapMath class


    }
}
