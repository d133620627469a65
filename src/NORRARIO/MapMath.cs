/*
 * Runs a cell-by-cell calculation between two grid text files and writes the result to a .tmp file
 * in the working directory. DoMapMapValue is a progress-dialog worker that reads both inputs line
 * by line in step and copies the first map's header. It records cell size and no-data values in
 * the fields Cell_size, NoData, NODATA1 and NODATA2, then hands each pair of data rows, with the
 * value string, to a mapmapcalc overload. The mapmapcalc and mapcalcwin overloads choose a
 * linecalc or maplin3maths row routine by the CalType string and return null for a type they do
 * not handle.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace NORRARIO
{
    public partial class Interpreter
    {


        public partial class MapMath
        {
            /// <summary>
            /// Outcome of a progress dialog, as Showprogress reports it.
            /// </summary>
            enum ProgressSatus
            {
                CancelbyUser,
                Error,
                Inprogress,
                None,
                Finished
            }

            private void DoMapMapValue(frmProgress sender, System.ComponentModel.DoWorkEventArgs e)
            {
                // e.Argument must hold a bool; anything else throws on the cast.
                bool stop = (bool)e.Argument;

                string _map1 = map1;
                string _map2 = map2;
                double _cellsize = 0;
                double nrows = 0;
                // Stays -9999 unless a nodata_value line appears among the first five lines.
                double _noDataValue = -9999;
                int currentpercent = 0;
                int TotalHeaderLines = 6;

                // An empty first path returns with goterror set and no message. The second path
                // has no empty check of its own, but File.Exists gives false for an empty path, so
                // it shows the message.
                if (string.IsNullOrEmpty(_map1))
                {
                    goterror = true;
                    return;
                }
                else if (!File.Exists(_map1))
                {
                    MessageBox.Show("The specified '" + map1 + "file: " + _map1 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }

                if (!File.Exists(_map2))
                {
                    MessageBox.Show("The specified '" + map2 + "file: " + _map2 + "' is invalid or does not exist");
                    goterror = true;
                    return;
                }

                currentpercent = 0;
                FileInfo fifo = new FileInfo(_map1);
                // Example: ResultMap "out" gives Workingdir + "out.tmp"; "OUT.TMP" is kept as it
                // is because the check lowers the case first.
                string shortFileName = Workingdir + ResultMap;
                if (!shortFileName.ToLower().EndsWith(".tmp")) { shortFileName += ".tmp"; }
                try
                {
                    Application.DoEvents();
                    long count = 0;
                    // Starts at the header count; reading nrows adds nrows - 1, so a 100-row grid
                    // gives 105.
                    long totallines = TotalHeaderLines;
                    using (FileStream fs = File.Open(_map1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BufferedStream bs = new BufferedStream(fs))
                        {
                            using (StreamReader sr = new StreamReader(bs))
                            {
                                using (FileStream fs2 = File.Open(_map2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                using (BufferedStream bs2 = new BufferedStream(fs2))
                                using (StreamReader sr2 = new StreamReader(bs2))
                                {
                                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                                    using (StreamWriter tw = new StreamWriter(shortFileName, false, enc))
                                    {
                                        string line;
                                        string line2;

                                        // The loop runs while the first map has lines left, and
                                        // also on the pass where count equals totallines.
                                        while ((totallines == count || !sr.EndOfStream))
                                        {
                                            line = sr.ReadLine();
                                            // Lines are paired by number: data row k of the first
                                            // map meets line k of the second. If the second map
                                            // ends first, ReadLine returns null for line2.
                                            line2 = sr2.ReadLine();
                                            string Value = value;
                                            string normaloutline = "";
                                            string outline = "";
                                            count++;//progreessing lines
                                            if (count > TotalHeaderLines)
                                            {
                                                // With these six arguments, the call goes to the
                                                // three-operand overload. line2 is the second
                                                // operand and the value string the third, so for
                                                // MapMapValue the value is parsed as a number;
                                                // NoData is the no-data value of the result.
                                                outline = mapmapcalc(line, line2, Value, operation, CalcType, NoData);
                                                tw.WriteLine(outline);
                                            }
                                            else if (count < TotalHeaderLines)
                                            {
                                                normaloutline = line;

                                                #region nonsense procesing

                                                tw.WriteLine(normaloutline);
                                                string nonsense = line;
                                                // The three replacements collapse runs of spaces:
                                                // five spaces shrink to three, then two, then one,
                                                // so "ncols     10" splits into ncols and 10.
                                                string[] lines = nonsense.Trim().Replace("   ", " ").Replace("  ", " ").Replace("  ", " ").Split(' ');
                                                switch (lines[0].Trim().ToLower())
                                                {
                                                    case "ncols":
                                                        // The ncols and corner values are converted without
                                                        // being kept, so a non-numeric value throws and the
                                                        // catch below ends the job.
                                                        Convert.ToDouble(lines[1].Trim());
                                                        break;
                                                    case "nrows":
                                                        nrows = Convert.ToDouble(lines[1].Trim());
                                                        totallines = totallines + (long)nrows - 1;
                                                        break;
                                                    case "xllcorner":
                                                        Convert.ToDouble(lines[1].Trim());
                                                        break;
                                                    case "yllcorner":
                                                        Convert.ToDouble(lines[1].Trim());
                                                        break;
                                                    case "cellsize":
                                                        _cellsize = Convert.ToDouble(lines[1].Trim());
                                                        // Cell_size and NoData are fields that mapcalcwin
                                                        // and the calls below also read, so this header
                                                        // overwrites what an earlier run left there.
                                                        Cell_size = _cellsize;
                                                        break;
                                                    case "nodata_value":
                                                        _noDataValue = Convert.ToDouble(lines[1].Trim());
                                                        NoData = _noDataValue;
                                                        break;
                                                }

                                                #endregion

                                            }
                                            else if (count == TotalHeaderLines)
                                            {
                                                outline = line;

                                                tw.WriteLine(outline);
                                                // Only a sixth line starting with NODATA_VALUE, in
                                                // any case, sets NODATA1 and NoData. The text left
                                                // after removing the keyword is parsed, so
                                                // "NODATA_value -9999" gives -9999.
                                                if (line.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string Novalue1 = line.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    NoData = NODATA1 = Convert.ToDouble(Novalue1);
                                                }

                                                if (!string.IsNullOrEmpty(line2) && line2.ToUpper().StartsWith("NODATA_VALUE"))
                                                {
                                                    string Novalue2 = line2.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                                    NODATA2 = Convert.ToDouble(Novalue2);
                                                }
                                            }

                                            // Progress is measured on the first map's stream only
                                            // and is sent, with a DoEvents call, only when the
                                            // whole-number percent changes.
                                            int percent = (int)((sr.BaseStream.Position * 100d) / sr.BaseStream.Length);
                                            if (currentpercent != percent)
                                            {
                                                currentpercent = percent;
                                                sender.SetProgress(percent, "Progressing " + percent + " / 100 calculation of " + operation + "(" + map1shortname + "," + map2shortname + ", " + value + ")");
                                                System.Windows.Forms.Application.DoEvents();
                                            }
                                        }
                                        sr.Close();
                                        sr2.Close();
                                        tw.Close();
                                    }
                                }

                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // Any exception ends the job, so the progress dialog closes with Abort and
                    // StartResult reports it.
                    throw new Exception("Error occurred while processing: " + ex.Message, ex);
                }

                // Reached only when no exception was raised: it reports 100, waits 80 ms and
                // disposes the dialog.
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + operation + "(" + map1shortname + "," + map2shortname + ", " + value + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }

            /// <summary>
            /// Single-map overload: only MapSingle is handled, and it passes NODATA1 as the input's
            /// no-data value. Any other CalType gives null.
            /// </summary>
            string mapmapcalc(string line1, string operation, string CalType, double NoValue1, double NoData)
            {
                if (CalType == "MapSingle")
                {
                    return linecalc.lineMapcalc(line1, Precision, NODATA1, operation, NoData);
                }

                return null;
            }

            /// <summary>
            /// MapSingleWin sends the three lines to maplin3maths.mapcalc, with the Cell_size
            /// field, Precision, altitude and azimuth. Any other type gives null.
            /// </summary>
            string mapcalcwin(string line1, string line2, string line3, string operation, string CalType, double cellsize, double NoData, double altitude, double azimuth)
            {

                if (CalType == "MapSingleWin")
                {
                    return maplin3maths.mapcalc(line1, line2, line3, operation, Cell_size, Precision, NoData, altitude, azimuth);
                }


                return null;
            }

            /// <summary>
            /// Two-operand overload. MapMap gives each map its own no-data value, while MapSame
            /// passes NoValue1 for both. ValueMap and MapValue parse line2 as one number and pass
            /// it before or after the row.
            /// </summary>
            string mapmapcalc(string line1, string line2, string operation, string CalType, double NoValue1, double NoValue2, double NoData)
            {
                #region Map Map calc



                if (CalType == "MapMap")
                {
                    return linecalc.lineMapMapcalc(line1, line2, Precision, NoValue1, NoValue2, NoData, operation);
                }
                else if (CalType == "MapSame")
                {
                    return linecalc.lineMapMapcalc(line1, line2, Precision, NoValue1, NoValue1, NoData, operation);
                }
                else if (CalType == "ValueMap")
                {
                    return linecalc.lineValueMapcalc(Convert.ToDouble(line2.Trim()), line1, Precision, NoValue1, NoData, operation);
                }
                else if (CalType == "MapValue")
                {
                    return linecalc.lineMapValuecalc(line1, Convert.ToDouble(line2.Trim()), Precision, NoValue1, NoData, operation);
                }
                #endregion

                return null;
            }



            string mapmapcalc(string line1, string line2, string line3, string operation, string CalType, double NoData)
            {
                #region Map Map calc



                // The "same map" variants pass their lines in IF order, so they compute as MapMapMap.
                if (CalType == "MapMapMap" || CalType == "MapSameMap" || CalType == "MapMapSame1" || CalType == "MapMapSame2" || CalType == "MapSameSame")
                {
                    // The three inputs' no-data values come from the fields NODATA1, NODATA2 and
                    // NODATA3.
                    return linecalc.lineMapMapMapcalc(line1, line2, line3, Precision, NODATA1, NODATA2, NODATA3, operation, NoData);
                }
                else if (CalType == "MapValueMap")
                {
                    return linecalc.lineMapValueMapcalc(line1, Convert.ToDouble(line2.Trim()), line3, Precision, NODATA1, NODATA2, operation, NoData);
                }
                else if (CalType == "MapMapValue")
                {
                    try
                    {
                        // If the third operand is not a number, the error is shown and null is
                        // returned. The caller writes that null with StreamWriter.WriteLine, which
                        // puts out only a line break.
                        return linecalc.lineMapMapValuecalc(line1, line2, Convert.ToDouble(line3.Trim()), Precision, NODATA1, NODATA2, operation, NoData);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\n" + ex.Source.ToString() + "'" + line3 + "'");
                        return null;
                    }
                }
                else if (CalType == "MapValueValue")
                {
                    // Both constants are parsed from line2 and line3; only the first input's
                    // no-data value is passed.
                    return linecalc.lineMapValueValuecalc(line1, Convert.ToDouble(line2.Trim()), Convert.ToDouble(line3.Trim()), Precision, NODATA1, operation, NoData);
                }



                #endregion

                return null;
            }



            /// <summary>
            /// Cancel becomes CancelbyUser and Abort becomes Error. Any other result counts as
            /// Finished.
            /// </summary>
            ProgressSatus Showprogress(frmProgress form)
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
                else
                {
                    return ProgressSatus.Finished;
                }
            }



        }
    }
}
