/*
 * Runs raster map calculations behind a progress window, and does element-wise arithmetic on
 * arrays of nullable doubles. StartResult picks one worker from the CalcType string, and for
 * "MapSingle" also from the operation name. It then hands that worker to a progress form, and the
 * status the form returns decides whether cancel or error is flagged and whether an exception is
 * thrown. The two workers shown read a text raster line by line, treating the first lines as a
 * header: DoMapAggregate folds every data row into one number in ResultValue, and DoMapSingle
 * copies the header and writes each transformed row to a .tmp file. StartResult and the workers
 * share their inputs and outcome through instance fields, so map names, operation, CalcType and
 * Workingdir must be set before StartResult is called. VectorsMath applies one operator between an
 * array and a scalar, in either order, and leaves null wherever either operand is null.
 */
namespace NORRARIO {

    public partial class Interpreter {

        public partial class MapMath {
            /// <summary>
            /// Taken from the constructor argument and set again when the user cancels. While it is
            /// true, StartResult starts no worker and goes straight to its error check and return.
            /// </summary>
            public bool iscanceled;
            public string title;
            bool notcanceled;


            /// <summary>
            /// Matched exactly and case-sensitively against the window and aggregate lists when
            /// CalcType is "MapSingle". It is also passed to the per-line helpers and quoted in
            /// progress text and in the thrown error.
            /// </summary>
            public string operation;
            /// <summary>
            /// Name of the output map. DoMapSingle writes to Workingdir joined with this name, with
            /// ".tmp" added if it is missing. StartResult returns this string whatever worker ran.
            /// </summary>
            public string ResultMap;
            /// <summary>
            /// Set only by DoMapAggregate, to the scalar result formatted by ToString in the
            /// current culture.
            /// </summary>
            public string ResultValue;

            /// <summary>
            /// Path of the input raster that both workers shown here open. map1shortname only
            /// labels progress messages and the thrown error.
            /// </summary>
            public string map1;
            public string map1shortname;
            public string map2;
            public string map2shortname;
            public string map3;
            public string map3shortname;

            public string value;
            public string value1;
            public string value2;

            /// <summary>
            /// Set by a worker when its input is missing and by StartResult on an Error status.
            /// StartResult throws whenever it finds this true.
            /// </summary>
            public bool goterror;

            /// <summary>
            /// -9999 is the default for the output marker and for each input marker. A sixth header
            /// line starting with NODATA_VALUE replaces NODATA1, and in DoMapSingle NoData as well,
            /// before any data row is read.
            /// </summary>
            public double NoData = -9999;
            public double NODATA1 = -9999;
            public double NODATA2 = -9999;
            public double NODATA3 = -9999;
            public double Cell_size = -9999;

            public Interpreter.MathMode mathmode = Interpreter.MathMode.Void;

            public string Workingdir;

            public string CalcType;

            /// <summary>
            /// Number of decimal places passed unchanged to the per-line helpers.
            /// </summary>
            public int Precision;
            bool Cancel;

            double azimuth = 315;
            double altitude = 45;

            /// <summary>
            ///  Constructor of class
            /// </summary>
            /// <param name="notcanceled"></param>
            public MapMath(bool notcanceled) {
                // The argument is stored in iscanceled, so passing true makes StartResult skip the
                // calculation entirely.
                this.iscanceled = notcanceled;
            }

            /// <summary>
            /// Start result
            /// </summary>
            /// <returns></returns>
            public string StartResult() {

                // Skipped when already cancelled, so only the goterror check and the return run.
                // That way a cancelled instance returns ResultMap without doing any work.
                if (this.iscanceled == false) {
                    frmProgress frmProgress1 = new frmProgress();
                    frmProgress1.Text = title;

                    frmProgress1.Argument = false;
                    // CalcType is compared exactly and case-sensitively, and a string that matches
                    // no branch attaches no handler. "MapValue" and "ValueMap" both use
                    // DoValueMap.
                    if (CalcType == "MapMapMap") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapMapMap);
                    } else if (CalcType == "MapSameSame") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapSameSame);
                    } else if (CalcType == "MapMapSame1") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapMapSame1);
                    } else if (CalcType == "MapMapSame2") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapMapSame2);
                    } else if (CalcType == "MapSameMap") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapSameMap);
                    } else if (CalcType == "MapValueMap") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapValueMap);
                    } else if (CalcType == "MapMapValue") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapMapValue);
                    } else if (CalcType == "MapValueValue") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapValueValue);
                    } else if (CalcType == "MapMap") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapMap);
                    } else if (CalcType == "MapSame") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapSame);
                    } else if (CalcType == "MapValue") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoValueMap);
                    } else if (CalcType == "ValueMap") {
                        frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoValueMap);
                    } else if (CalcType == "MapSingle") {
                        // Window operations are tested before aggregates. Any name in neither
                        // list, or in a different case, falls through to the per-cell DoMapSingle.
                        if (isWinOpration(operation)) {
                            frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapSingleWin);
                        } else if (isAggregat(operation)) {
                            frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapAggregate);
                        } else {
                            frmProgress1.DoWork += new NORRARIO.frmProgress.DoWorkEventHandler(this.DoMapSingle);
                        }
                    }
                    // The progress bar starts at zero for every job, because the worker reports
                    // percentages itself through SetProgress.
                    frmProgress1.totalprogress = 0;
                    // Inprogress and Finished need no action here. A user cancel sets iscanceled,
                    // so later StartResult calls on this instance skip the work. Error records
                    // goterror and shows the message from frmProgress1.Result.Error, and the check
                    // below then turns that into an exception.
                    switch (this.Showprogress(frmProgress1)) {
                        case NORRARIO.Interpreter.MapMath.ProgressSatus.Inprogress:
                            break;
                        case NORRARIO.Interpreter.MapMath.ProgressSatus.Finished:
                            break;
                        case NORRARIO.Interpreter.MapMath.ProgressSatus.CancelbyUser:
                            System.Windows.Forms.MessageBox.Show("Operation has been cancelled");
                            this.iscanceled = true;
                            break;
                        case NORRARIO.Interpreter.MapMath.ProgressSatus.Error:
                            this.goterror = true;
                            System.Windows.Forms.MessageBox.Show("Exception:" + System.Environment.NewLine + frmProgress1.Result.Error.Message);
                            break;
                    }
                }
                // A failed job (goterror, set here or by a handler) ends the caller's line.
                if (this.goterror) {
                    throw new System.Exception("Error in map calculation " + this.operation + "(" + this.map1shortname + ")");
                }


                // For aggregate operations the number is in ResultValue; the string returned here
                // is ResultMap in either case.
                return this.ResultMap;
            }

            /// <summary>
            /// Checker whether operation is a window (neighbourhood) operation
            /// </summary>
            /// <param name="opr"></param>
            /// <returns></returns>
            bool isWinOpration(string opr) {
                // Twelve exact upper-case names are tested. "slope" or any other spelling is not
                // treated as a window operation.
                if (opr == "ENHANCE" ||
                    opr == "SLOPE" ||
                    opr == "XSLOPE" ||
                    opr == "YSLOPE" ||
                    opr == "ASPECT" ||
                    opr == "FLOWDIR" ||
                    opr == "HILLSHADE" ||
                    opr == "CURVATURE" ||
                    opr == "SHADOW" ||
                    opr == "LAPLACE" ||
                    opr == "SMOOTH" ||
                    opr == "REALAREA") {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Five names whose worker yields one scalar rather than a map. As in isWinOpration,
            /// the test is exact and case-sensitive.
            /// </summary>
            bool isAggregat(string opr) {
                if (opr == "MEAN" ||
                    opr == "MAX" ||
                    opr == "MIN" ||
                    opr == "COUNT" ||
                    opr == "SUM") {
                    return true;
                }
                return false;
            }


            /// <summary>
            /// DoMapAggregate for operations which is run
            /// against a entire raster an generates a single result such
            /// as MEAN, MIN, MAX etc.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void DoMapAggregate(NORRARIO.frmProgress sender, System.ComponentModel.DoWorkEventArgs e) {
                bool Cancel = (bool)e.Argument;

                string mapfile = this.map1;
                int percent = 0;
                // The header is taken to be six lines long. The sixth line is either the
                // NODATA_VALUE line or, when that line is absent, already the first data row.
                int skiplines = 6;

                // A missing input ends the worker quietly with goterror set, and StartResult then
                // throws. On these early returns no final progress is reported and sender is not
                // disposed.
                if (string.IsNullOrEmpty(mapfile)) {
                    this.goterror = true;
                    return;
                }
                if (!System.IO.File.Exists(mapfile)) {
                    System.Windows.Forms.MessageBox.Show("The specified file '" +
                        mapfile + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }

                percent = 0;
                long processline = 0;
                double total = 0;
                // Cell count accumulated for MEAN. It is also passed to every lineMapAggregate
                // call, whatever the operation.
                long quality = 0;


                System.IO.FileInfo f1 = new System.IO.FileInfo(mapfile);
                // The report file name is built the same way as in DoMapSingle, but this worker
                // writes no rows to it; its result goes to ResultValue instead.
                string reportfilename = this.Workingdir + this.ResultMap;
                if (!reportfilename.ToLower().EndsWith(".tmp")) {
                    reportfilename += ".tmp";
                }

                try {
                    System.Windows.Forms.Application.DoEvents();
                    // FileShare.ReadWrite lets the raster be read even while another process holds
                    // it open for writing.
                    using (System.IO.FileStream fs = System.IO.File.Open(mapfile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    using (System.IO.BufferedStream bs = new System.IO.BufferedStream(fs))
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(bs)) {
                        // Seeds the fold with a neutral starting value. MIN starts at
                        // double.MaxValue so any real cell is smaller, MAX starts at
                        // double.MinValue (the most negative double), and SUM, COUNT and MEAN
                        // start at 0.
                        total = this.operation == "MIN" ? double.MaxValue : this.operation == "MAX" ? double.MinValue : 0;

                        while (!sr.EndOfStream) {
                            string data = sr.ReadLine();
                            // The first empty line ends reading, so any rows after a blank line
                            // are not aggregated.
                            if (string.IsNullOrEmpty(data)) {
                                break;
                            }

                            processline++;
                            // Lines from seven onward are data. Line six is data only when it does
                            // not start with NODATA_VALUE, compared case-insensitively through
                            // ToUpper. For example, a sixth line "NODATA_value -9999" sets NODATA1
                            // and is not folded in, while a file with a five-line header has its
                            // first row, at line six, aggregated.
                            if (processline > skiplines || (processline == skiplines && !data.ToUpper().StartsWith("NODATA_VALUE"))) {
                                // MEAN makes two calls per line: a cell count added to quality and
                                // a running "SUM" in total. The division waits until after the
                                // loop. For example, one row summing 10 over 4 cells and another
                                // summing 6 over 2 give total 16 and quality 6, so the mean is
                                // 2.666…
                                if (this.operation == "MEAN") {
                                    quality += linecalc.lineMapAggCount(data, total, Precision, this.NODATA1, this.NoData);
                                    total = linecalc.lineMapAggregate(data, "SUM", total, Precision, this.NODATA1, this.NoData, quality);

                                } else {
                                    total = linecalc.lineMapAggregate(data, this.operation, total, Precision, this.NODATA1, this.NoData, quality);
                                }
                            } else if (processline == skiplines && data.ToUpper().StartsWith("NODATA_VALUE")) {
                                NODATA1 = System.Convert.ToDouble(data.ToUpper().Replace("NODATA_VALUE", "").Trim());
                            }

                            // Position belongs to the BufferedStream the reader pulls from, so it
                            // runs ahead of the line just parsed by up to the buffered amount. For
                            // example, 100,000 of 400,000 bytes consumed gives 25. SetProgress and
                            // DoEvents run only when the whole percent changes, not on every line.
                            int newpercent = (int)(sr.BaseStream.Position * 100.0 / sr.BaseStream.Length);
                            if (percent != newpercent) {
                                percent = newpercent;
                                sender.SetProgress(newpercent, "Progressing " + newpercent.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + ")");
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }

                        if (this.operation == "MEAN") {
                            // If no cells were counted, quality is 0 and the double division
                            // yields NaN (0/0) or an infinity instead of throwing.
                            this.ResultValue = (total / quality).ToString();
                        } else {
                            this.ResultValue = total.ToString();
                        }

                        sr.Close();
                    }
                } catch (System.Exception ex) {
                    throw new System.Exception("Error occurred while processing: "
                        + ex.Message, ex);
                }
                // Reports 100% at the end and pauses 80 ms so the window can show it. The handler
                // then disposes the progress form it was given.
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation + "(" + this.map1shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }

            /// <summary>
            /// DoMapSingle runs a single operation against a
            /// raster an enters the result onto a new raster result
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void DoMapSingle(NORRARIO.frmProgress sender, System.ComponentModel.DoWorkEventArgs e) {
                bool Cancel = (bool)e.Argument;

                string mapfile = this.map1;
                int percent = 0;
                int skiplines = 6;

                if (string.IsNullOrEmpty(mapfile)) {
                    this.goterror = true;
                    return;
                }
                if (!System.IO.File.Exists(mapfile)) {
                    System.Windows.Forms.MessageBox.Show("The specified file '" +
                        mapfile + "' is invalid or does not exist");
                    this.goterror = true;
                    return;
                }

                percent = 0;

                System.IO.FileInfo f1 = new System.IO.FileInfo(mapfile);
                // Workingdir and ResultMap are joined with no separator added, so Workingdir must
                // end with one. ".tmp" is appended unless the name already ends with it in any
                // case: "slope1" becomes "slope1.tmp", while "A.TMP" stays as it is.
                string reportfilename = this.Workingdir + this.ResultMap;
                if (!reportfilename.ToLower().EndsWith(".tmp")) {
                    reportfilename += ".tmp";
                }

                try {
                    System.Windows.Forms.Application.DoEvents();
                    long processline = 0;
                    using (System.IO.FileStream fs = System.IO.File.Open(mapfile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    using (System.IO.BufferedStream bs = new System.IO.BufferedStream(fs))
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(bs))
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(reportfilename, false, new System.Text.ASCIIEncoding())) {

                        while (!sr.EndOfStream) {
                            string data = sr.ReadLine();
                            string resultdata = "";
                            processline++;
                            // As in the aggregate worker, the first empty line stops the copy, so
                            // rows after a blank line are missing from the output.
                            if (string.IsNullOrEmpty(data)) {
                                break;
                            }
                            // Rows after the sixth line go through mapmapcalc, which receives the
                            // input marker NODATA1 and the output marker NoData. The first five
                            // lines are copied unchanged.
                            if (processline > skiplines) {
                                resultdata = mapmapcalc(data, this.operation, this.CalcType, this.NODATA1, this.NoData);


                                sw.WriteLine(resultdata);
                            } else if (processline < skiplines) {
                                resultdata = data;
                                sw.WriteLine(resultdata);
                            } else if (processline == skiplines) {
                                resultdata = data;
                                sw.WriteLine(resultdata);
                                if (data.ToUpper().StartsWith("NODATA_VALUE")) {
                                    string numberstring = data.ToUpper().Replace("NODATA_VALUE", "").Trim();
                                    NoData = NODATA1 = System.Convert.ToDouble(numberstring);
                                }

                            }



                            // Progress is measured as in DoMapAggregate, from the buffered
                            // stream's byte position, and reported only when the whole percent
                            // changes.
                            int newpercent = (int)(sr.BaseStream.Position * 100.0 / sr.BaseStream.Length);
                            if (percent != newpercent) {
                                percent = newpercent;
                                sender.SetProgress(newpercent, "Progressing " + newpercent.ToString() + " / 100 calculation of " + this.operation + "(" + this.map1shortname + ")");
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                        // Closing explicitly flushes the output before the using blocks dispose
                        // it. The file is complete only if the loop ends without an exception.
                        sr.Close();
                        sw.Close();
                    }
                } catch (System.Exception ex) {
                    throw new System.Exception("Error occurred while processing: "
                        + ex.Message, ex);
                }
                // As in the aggregate worker, the form is disposed by the handler after the final
                // 100% report.
                sender.SetProgress(100, "Progressing " + 100 + " / 100 calculation of " + this.operation + "(" + this.map1shortname + ")");
                System.Threading.Thread.Sleep(80);
                sender.Dispose();
            }
        }
        #region VectorsMath Class

        /// <summary>
        /// An array math class that is used to work on arrays of nullable doubles (double?[])
        /// </summary>
        private partial class VectorsMath {
            /// <summary>
            /// Produces a new array the same length as inputVector. row and i advance together, so
            /// each check and each write hits the same element. An element gets a result only when
            /// both it and inputValue have values; otherwise it stays null, and an operator missing
            /// from the switch leaves every element null. opration and inputVector must not be
            /// null, since ToString and Length are called on them.
            /// </summary>
            private static double?[] ArrayCalc(double?[] inputVector, double? inputValue, string opration, int precision)
            {
                double?[] result = new double?[inputVector.Length];
                int i = 0;

                switch (opration.ToString())
                {
                    case "+":
                        // Arithmetic results pass through PostProcess. For example, 1.25 + 1 at
                        // precision 1 rounds 2.25 away from zero to 2.3.
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 + inputValue, precision);
                            }
                            i++;
                        }
                        break; // A1 + value
                    // With the array on the left, A1 of 3 and value 10 give -7.
                    case "-":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 - inputValue, precision);
                            }
                            i++;
                        }
                        break; // A1 - value
                    case "*":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 * inputValue, precision);
                            }
                            i++;
                        }
                        break; // A1 * value
                    // Dividing by a zero inputValue gives an infinity, or NaN for 0/0, instead of
                    // an exception, and rounding keeps these values.
                    case "/":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 / inputValue, precision);
                            }
                            i++;
                        }
                        break;// A1 / value
                    // The double remainder takes the sign of the left operand: -7 % 3 gives -1,
                    // while 7 % -3 gives 1.
                    case "%":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 % inputValue, precision);
                            }
                            i++;
                        }
                        break; // A1 % value
                    // Uses exact floating equality, so an A1 element holding 0.1 + 0.2 is not
                    // equal to a value of 0.3. Comparison results are 1.0 or 0.0 and are not
                    // rounded.
                    case "==":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == inputValue && inputValue != null)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 == value
                    // Returns the inverse of the "==" case, with the same exact equality: 1.0 when
                    // A1 and value differ, 0.0 when they match.
                    case "!=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == inputValue && inputValue != null)
                                {
                                    result[i] = 0.0F;
                                }
                                else
                                {
                                    result[i] = 1.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 != value
                    // Only exactly 1 counts as true: 1 | 0 gives 1, 1 | 5 gives 1, but 2 | 0 gives
                    // 0.
                    case "|": // A1 OR value
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();

                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == 1 || inputValue == 1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] =
                                    0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 || value
                    // Gives 1.0 only when both sides are exactly 1, so 1 & 2 gives 0.
                    case "&": // A1 AND value
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();

                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == 1 && inputValue == 1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] =
                                    0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 AND value
                    // The array element is on the left: A1 of 5 against value 3 gives 1 for ">"
                    // and 0 for "<".
                    case ">":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 > inputValue && inputValue != null)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 > value
                    case ">=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 >= inputValue && inputValue != null)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 >= value
                    case "<":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 < inputValue && inputValue != null)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 < value
                    case "<=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 <= inputValue && inputValue != null)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // A1 <= value
                    // Raises A1 to the power value and rounds the result. A negative base with a
                    // non-integer exponent gives NaN; for example, (-8) ^ 0.5 is NaN.
                    case "^":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(System.Math.Pow(myVal1, (double)inputValue), precision);
                            }
                            i++;
                        }
                        break; // Math.Pow[A1, value](exp A1..)
                    // MIN and MAX skip PostProcess, so their results keep full precision whatever
                    // precision is passed.
                    case "MIN":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = System.Math.Min(myVal1, (double)inputValue);
                            }
                            i++;
                        }
                        break; // Math.Min(A1, value)
                    case "MAX":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = System.Math.Max(myVal1, (double)inputValue);
                            }
                            i++;
                        }
                        break; // Math.Max(A1, value)
                }
                return result;
            }

            /// <summary>
            /// Rounds to the given number of decimals, with halves going away from zero: 2.5 at 0
            /// decimals gives 3 and -2.5 gives -3. null stays null. Math.Round accepts only 0 to 15
            /// digits and throws ArgumentOutOfRangeException for any other Precision.
            /// </summary>
            private static double? PostProcess(double? val, int Precision)
            {
                if (val == null)
                {
                    return null;
                }
                else
                {
                    return System.Math.Round((double)val, Precision, System.MidpointRounding.AwayFromZero);
                }
            }

            /// <summary>
            /// Overload with the value on the left; it computes value - A1, value / A1, value % A1
            /// and value ^ A1, and compares value with A1.
            /// </summary>
            private static double?[] ArrayCalc(double? inputValue, double?[] inputVector, string opration, int precision)
            {
                // Each element follows the same null rules as the array-first overload: a null
                // element or a null inputValue leaves null, and an unmatched operator leaves every
                // element null.
                double?[] result = new double?[inputVector.Length];

                int i = 0;
                switch (opration.ToString())
                {
                    case "+":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 + inputValue, precision);
                            }
                            i++;
                        }
                        break; // value + A1
                    case "-":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // With value 10 and an A1 element of 3 this gives 7, where the
                                // array-first overload gives -7.
                                result[i] = PostProcess(inputValue - myVal1, precision);
                            }
                            i++;
                        }
                        break; // value - A1
                    case "*":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = PostProcess(myVal1 * inputValue, precision);
                            }
                            i++;
                        }
                        break; // value * A1
                    case "/":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // An A1 element of 0 gives an infinity, or NaN when value is also
                                // 0. For example, 10 / 0 gives +Infinity.
                                result[i] = PostProcess(inputValue / myVal1, precision);
                            }
                            i++;
                        }
                        break; // value / A1
                    case "%":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // The sign follows value: 10 % 3 gives 1 and -10 % 3 gives -1. An
                                // A1 element of 0 gives NaN.
                                result[i] = PostProcess(inputValue % myVal1, precision);
                            }
                            i++;
                        }
                        break; // value % A1
                    case "==":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // Equality is symmetric, so this case gives the same result as in
                                // the array-first overload.
                                if (myVal1 == inputValue)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value == A1
                    case "!=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == inputValue)
                                {
                                    result[i] = 0.0F;
                                }
                                else
                                {
                                    result[i] = 1.0F;
                                }
                            }
                            i++;
                        }
                        break; // value != A1
                    case "|": // value  OR A1
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();

                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // Same exactly-1 test as the array-first overload, so operand
                                // order does not change the result.
                                if (myVal1 == 1 || inputValue == 1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] =
                                    0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value || A1
                    case "&": // value AND A1
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();

                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (myVal1 == 1 && inputValue == 1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] =
                                    0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value AND A1
                    case ">":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // Comparisons read with value on the left: value 5 and an A1
                                // element of 3 give 1 for ">" and 0 for "<".
                                if (inputValue > myVal1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value > A1
                    case ">=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (inputValue >= myVal1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value >= A1
                    case "<":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (inputValue < myVal1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value < A1
                    case "<=":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                if (inputValue <= myVal1)
                                {
                                    result[i] = 1.0F;
                                }
                                else
                                {
                                    result[i] = 0.0F;
                                }
                            }
                            i++;
                        }
                        break; // value <= A1
                    case "^":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // This result is not rounded through PostProcess, unlike the "^"
                                // case in the array-first overload. For example, value 2 with an
                                // A1 element of 0.5 gives 1.4142135623730951 at any precision.
                                result[i] = System.Math.Pow((double)inputValue, myVal1);
                            }
                            i++;
                        }
                        break; // Math.Pow[value, A1]
                    case "MIN":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                // MIN and MAX are symmetric and unrounded, so they give the same
                                // results as in the array-first overload.
                                result[i] = System.Math.Min(myVal1, (double)inputValue);
                            }
                            i++;
                        }
                        break; // Math.Min(A1, value)
                    case "MAX":
                        for (int row = 0; row < inputVector.Length; row++)
                        {
                            double myVal1 = inputVector[row].GetValueOrDefault();
                            if (inputVector[i].HasValue && inputValue.HasValue)
                            {
                                result[i] = System.Math.Max(myVal1, (double)inputValue);
                            }
                            i++;
                        }
                        break; // Math.Max(A1, value)
                }
                return result;
            }
        }

        #endregion


    }
}
