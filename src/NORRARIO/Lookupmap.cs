/*
 * Builds a remapped copy of a space-separated grid text file: a cell whose value appears in the
 * table's name column takes the value from the key column, and any other cell gets the no-data
 * value. The constructor stores the settings, hooks createlookupmap to a progress dialog's DoWork,
 * and blocks in ShowDialog until that dialog closes. Afterwards, iscanceled and goterror tell the
 * caller how the run ended. createlookupmap loads the whole table into a dictionary first, then
 * streams the grid line by line into the output, copying header lines and rewriting data rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NORRARIO
{
    public partial class Interpreter
    {
        public class lookupmap
        {
            private string _inputmap;
            private string _outputmap;
            private string _lookuptablefile;
            /// <summary>
            /// Column numbers are 1-based: column n is read at index n - 1, so 0 or a number past
            /// the row's width throws.
            /// </summary>
            private int _namecolno;
            private int _keycolno;
            /// <summary>
            /// Convert.ToChar turns this into the split character and throws unless it holds
            /// exactly one character; that exception ends the job.
            /// </summary>
            private string _tableseparator;
            private bool _ignorfirstrow;
            /// <summary>
            /// -9999 also marks "not given": only while it holds -9999 does a NODATA_value header
            /// line replace it.
            /// </summary>
            private double _NoData;
            /// <summary>
            /// Set after the dialog closes: iscanceled when it closed with Cancel. goterror is set
            /// when the dialog closed with Abort, and also by the worker unless it ran to the end.
            /// </summary>
            public bool iscanceled;
            public bool goterror;
            /// <summary>
            /// Holds no dialog until the constructor creates one, so each instance shows a new
            /// dialog.
            /// </summary>
            frmProgress fr;
            public lookupmap(string inputmap, string outputmap, string lookuptablefile, int namecolno, int keycolno, string tableseparator, double NoData = -9999, bool ignorfirstrow = true)
            {
                this._inputmap = inputmap;
                this._outputmap = outputmap;
                this._lookuptablefile = lookuptablefile;
                this._namecolno = namecolno;
                this._keycolno = keycolno;
                this._tableseparator = tableseparator;
                this._NoData = NoData;
                this._ignorfirstrow = ignorfirstrow;

                if (fr == null || fr.IsDisposed)
                {
                    fr = new frmProgress();
                }
                fr.DoWork += new frmProgress.DoWorkEventHandler(createlookupmap);
                fr.Text = "Processing Lookup...";
                fr.Argument = false;
                fr.totalprogress = 0;
                // ShowDialog blocks until the dialog closes. A normal close leaves both flags
                // false; the error branch reads its message from fr.Result.Error.
                switch (Showprogress(fr))
                {
                    case ProgressSatus.CancelbyUser:
                        MessageBox.Show("Operation has been cancelled");
                        iscanceled = true;
                        break;
                    case ProgressSatus.Error:
                        goterror = true;
                        MessageBox.Show("Exception:" + Environment.NewLine + fr.Result.Error.Message);
                        break;
                }
            }

            /// <summary>
            /// Cancel becomes CancelbyUser and Abort becomes Error. Any other result, OK included,
            /// counts as Finished.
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


            void strartjob()
            {
                frmProgress fr = new frmProgress();
                fr.Text = "Processing Lookup...";
                fr.Argument = false;
                fr.totalprogress = 0;
                switch (Showprogress(fr))
                {
                    case ProgressSatus.CancelbyUser:
                        MessageBox.Show("Operation has been cancelled");
                        iscanceled = true;
                        break;
                    case ProgressSatus.Error:
                        goterror = true;
                        MessageBox.Show("Exception:" + Environment.NewLine + fr.Result.Error.Message);
                        break;
                }
            }


            /// <summary>
            /// This is the worker. It first loads the whole table into a dictionary, then streams
            /// the grid: the first five lines and a NODATA_value sixth line are treated as the
            /// header, and every other line has each cell replaced by its mapped value.
            /// </summary>
            public void createlookupmap(frmProgress sender, System.ComponentModel.DoWorkEventArgs e)
            {
                // Used only in messages, so the user sees the file name without its folder.
                string outputmapfilename = System.IO.Path.GetFileName(_outputmap);
                // Stays set until the output has been written in full.
                goterror = true;
                double outputmapnodatavalue = _NoData;
                double namevalue = _NoData;
                double keyvalue;
                int stepsize = 6;
                int currentpercent = 0;
                string line = "";
                char charseperator = ',';
                System.Text.StringBuilder linebuilder = new System.Text.StringBuilder();
                Dictionary<double, double> lookups = new Dictionary<double, double>();

                #region sanetity checks
                if (string.IsNullOrEmpty(_inputmap))
                {
                    goterror = true;
                }
                else if (!File.Exists(_inputmap))
                {
                    MessageBox.Show("The specified file '" + _inputmap + "' is invalid or does not exist");
                    goterror = true;
                }

                #endregion

                try
                {
                    // Convert.ToChar throws unless the separator string has exactly one character.
                    // The catch below then reports it and returns.
                    charseperator = Convert.ToChar(_tableseparator);


                    if (File.Exists(_lookuptablefile))
                    {
                        using (FileStream fs = File.Open(_lookuptablefile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (BufferedStream bs = new BufferedStream(fs))
                            {
                                using (StreamReader sr = new StreamReader(bs))
                                {
                                    // An empty table file ends the job at once. No output map is
                                    // created and goterror stays set.
                                    if (sr.Peek() == -1)
                                    {
                                        MessageBox.Show("'' file is Empty!!");
                                        return;
                                    }
                                    // With _ignorfirstrow, which is the default, the first table
                                    // row is treated as a heading and skipped.
                                    if (_ignorfirstrow) { sr.ReadLine(); } // ignore the first row
                                    lookups.Clear();
                                    #region read lookup table
                                    while (sr.Peek() != -1)
                                    {
                                        // Example with separator ',', name column 1 and key column
                                        // 2: the row "3, 12.5" stores lookups[3] = 12.5. A
                                        // repeated name value keeps the later row's value, and
                                        // numbers are parsed under the current culture.
                                        line = sr.ReadLine().TrimStart().TrimEnd();
                                        string[] linevalues = line.Split(charseperator);
                                        // A row with a single field shows a warning but is not
                                        // skipped. Asking it for any column past the first then
                                        // throws, and the catch ends the job; a blank row fails
                                        // the same way at the conversion.
                                        if (linevalues.Length <= 1)
                                        {
                                            MessageBox.Show("Delimiter '" + charseperator + "' gives just a single column for '" + _lookuptablefile + "' Table File not exists!");
                                        }
                                        namevalue = Convert.ToDouble(linevalues[_namecolno - 1].Trim());
                                        keyvalue = Convert.ToDouble(linevalues[_keycolno - 1].Trim());
                                        lookups[namevalue] = keyvalue;
                                    }

                                    #endregion
                                    sr.Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("'" + _lookuptablefile + "' Table File not exists!");
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error while processing '" + outputmapfilename + "' :\n" + ex.ToString() + ex.StackTrace);
                    return;
                }
                #region sanetity check2

                // Reached when the table had no rows after the skipped heading. The output file
                // has not been created at this point.
                if (lookups.Count < 1)
                {
                    MessageBox.Show("Error while processing '" + outputmapfilename + "' :\nnothing found for lookup");
                    return;
                }

                #endregion

                try
                {
                    Application.DoEvents();
                    long count = 0;
                    using (FileStream fs = File.Open(_inputmap, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BufferedStream bs = new BufferedStream(fs))
                        {
                            using (StreamReader sr = new StreamReader(bs))
                            {

                                // The output is written in ASCII and replaces any file already at
                                // _outputmap.
                                using (StreamWriter tw = new StreamWriter(_outputmap, false, new System.Text.ASCIIEncoding()))
                                {
                                    #region main processing
                                    while (!sr.EndOfStream)
                                    {
                                        // Each line is trimmed before use, so copied header lines
                                        // lose their leading and trailing spaces.
                                        line = sr.ReadLine().TrimEnd().TrimStart();
                                        string outline = "";
                                        count++;//progreessing lines
                                        if (count > stepsize || (count == stepsize && !line.ToUpper().StartsWith("NODATA_VALUE")))
                                        {
                                            outline = "";

                                            // A cell becomes null when it is not a number under
                                            // the current culture or equals _NoData. Runs of
                                            // spaces separate cells as one space does.
                                            double?[] intArray = Array.ConvertAll(line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), (str) =>
                                            {
                                                double val;
                                                return double.TryParse(str, out val) && val != _NoData ? (double?)val : null;
                                            });

                                            double?[] ResultArray = new double?[intArray.Length];

                                            // Each iteration writes only its own slot of
                                            // ResultArray and only reads the dictionary, so the
                                            // parallel rows share no written state.
                                            Parallel.For(0, intArray.Length, index =>
                                            {
                                                if (intArray[index] != null && lookups.ContainsKey((double)intArray[index]))
                                                {
                                                    ResultArray[index] = lookups[(double)intArray[index]];
                                                }
                                                else
                                                {
                                                    ResultArray[index] = null;
                                                }
                                            });

                                            // Example with _NoData -9999 and lookups {1: 10}: the
                                            // row "1 2 -9999" becomes "10 -9999 -9999", since 2
                                            // has no entry and -9999 was read as null. Values are
                                            // written in their default string form under the
                                            // current culture.
                                            foreach (double? value in ResultArray)
                                            {
                                                if (value != null)
                                                {
                                                    linebuilder.Append(" " + value);
                                                }
                                                else
                                                {
                                                    linebuilder.Append(" " + outputmapnodatavalue);
                                                }
                                            }

                                            // Every appended value starts with a space, so
                                            // dropping the first character leaves single spaces
                                            // between cells.
                                            if (linebuilder.Length > 1)
                                            {
                                                linebuilder.Remove(0, 1);
                                            }

                                            // NaN and infinite results from the table are written
                                            // as the no-data value.
                                            linebuilder.Replace("NaN", outputmapnodatavalue.ToString());
                                            // Replacing "-Infinity" before "Infinity" keeps a
                                            // minus sign from being left in front of the no-data
                                            // value.
                                            linebuilder.Replace("-Infinity", outputmapnodatavalue.ToString()).Replace("Infinity", outputmapnodatavalue.ToString());

                                            outline = linebuilder.ToString();
                                            // The builder is reused for every row, so it is
                                            // emptied before the next row is appended.
                                            linebuilder.Clear();
                                            tw.WriteLine(outline.TrimStart());
                                        }
                                        else if (count < stepsize)
                                        {
                                            outline = line;
                                            tw.WriteLine(outline);
                                        }
                                        else if (count == stepsize && line.ToUpper().StartsWith("NODATA_VALUE"))
                                        {
                                            outline = line;

                                            //now get the no data value from the string 
                                            if (line.Trim().Split(new char[] { ' ' }).Length > 1 && _NoData == -9999)
                                            {
                                                string[] nodata_value = line.Split(new char[] { ' ' });
                                                _NoData = outputmapnodatavalue = Convert.ToDouble(nodata_value[line.Trim().Split(' ').Length - 1]);
                                            }

                                            tw.WriteLine(outline);
                                        }

                                        // The position belongs to the underlying stream, which the
                                        // reader fills ahead in blocks, so the percent can run
                                        // ahead of the rows written. It is sent only when its
                                        // whole-number value changes.
                                        int percent = (int)((sr.BaseStream.Position * 100d) / sr.BaseStream.Length);
                                        if (currentpercent != percent)
                                        {
                                            if (percent != currentpercent)
                                            {
                                                currentpercent = percent;
                                                sender.SetProgress(percent, "Progressing " + percent + " / 100 creating lookup map(" + outputmapfilename + ")");
                                            }
                                        }
                                    }
                                    sr.Close();
                                    tw.Close();
                                }

                            }
                        }
                    }

                    #endregion

                    // Only a run that reaches here clears goterror. The worker reports 100, pauses
                    // 80 ms and then disposes the dialog.
                    sender.SetProgress(100, "Lookup progressing " + 100 + " / 100 '" + outputmapfilename);
                    goterror = false;
                    System.Threading.Thread.Sleep(80);
                    sender.Dispose();

                }



                catch (Exception ex)
                {
                    // A failure while reading or writing the grid leaves goterror true, and a
                    // partly written output file is not deleted.
                    goterror = true;
                    MessageBox.Show("Error occurred while lookup processing '" + outputmapfilename + "' :\n" + ex.Message);
                }

            }
        }
    }
}
