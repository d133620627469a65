/*
 * Applies arithmetic, comparison, logic and conditional operators cell by cell to rows of
 * space-separated numbers, and folds rows into running counts, sums, minimums and maximums. Each
 * calc method splits its row strings on single spaces and turns unparsable tokens, and tokens
 * equal to that row's no-data value, into null. It then fills a result array over the column
 * window from StartCol to LastCol with Parallel.For, with each index writing only its own slot.
 * The calc methods differ in how many rows and constants they take and in which operand sits on
 * which side. Each one joins the window back into one space-separated string, writing novalues for
 * null, NaN and infinite results; arithmetic results are rounded through PostProcess, while
 * comparison and selection results are copied unrounded. lineMapAggregate takes the caller's
 * PreviousValue and returns it updated, so a grid is folded by calling it row after row with the
 * last result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
namespace NORRARIO
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments, so calls for different rows can
    /// run side by side.
    /// </summary>
    public static class linecalc
    {
        /// <summary>
        /// Parses one cell token and returns null when it does not parse or equals the no-data
        /// marker exactly. An empty token, such as one produced by two adjacent spaces, also
        /// becomes null. TryParse follows the current culture, which Interpreter.Eval sets to the
        /// invariant one.
        /// </summary>
        public static double? Str2Double(string StrVal, double NoData)
        {
            // The starting value is overwritten by TryParse in every case; on a failed parse it
            // becomes 0, which the && then ignores.
            double tmpStr = double.MinValue;
            // The no-data test is exact on the parsed value, so a token "-9999.0" still matches a
            // NoData of -9999, but "-9999.5" does not.
            if (double.TryParse(StrVal, out tmpStr) && tmpStr != NoData)
                return tmpStr;
            else
                return null;
        }


        /// <summary>
        /// Counts the tokens in this one row that parse and differ from nodata1. The total starts
        /// at zero and PreviousValue is not added, so the caller adds up the rows itself. Example:
        /// "5 -9999 abc 7" with nodata1 -9999 gives 2.
        /// </summary>
        public static long lineMapAggCount(string line1, double PreviousValue, int precision, double nodata1, double novalues = -9999)
        {
            // Splitting on a single space keeps empty tokens between repeated spaces; Str2Double
            // turns them into null, so they are not counted.
            string[] tmp1 = line1.Trim().Split(' ');

            long c = 0;
            long count = 0;
            double? cellValue1;
            foreach (string str1 in tmp1)
            {


                cellValue1 = Str2Double(str1, nodata1);

                if (cellValue1 != null)
                {
                    count++;
                }
                c++;
            }



            return count;
        }


        /// <summary>
        /// Folds one row into a running aggregate: PreviousValue carries the result of earlier
        /// rows, and the returned value replaces it for the next call. The operation name must
        /// match exactly in upper case, and any other name returns 0. Results are returned
        /// unrounded.
        /// </summary>
        public static double lineMapAggregate(string line1, string operation, double PreviousValue, int precision, double nodata1, double novalues = -9999, long NumberOfData = 0)
        {
            string[] tmp1 = line1.Trim().Split(' ');

            long c = 0;
            double count = 0;
            switch (operation)
            {
                // Starts from PreviousValue and adds one per valid cell, so 12 followed by the row
                // "1 -9999 3" gives 14.
                case ("COUNT"):
                    c = 0;
                    count = PreviousValue;
                    foreach (string str1 in tmp1)
                    {


                        double? cellValue1 = Str2Double(str1, nodata1);

                        if (cellValue1 != null)
                        {
                            count++;
                        }
                        c++;
                    }
                    return count;

                // Sums this row on its own before adding PreviousValue: PreviousValue 10 and "1 2
                // -9999 3" give 16. A row with no valid cells returns PreviousValue unchanged.
                case ("SUM"):
                    c = 0;
                    double sum = 0;

                    foreach (string str1 in tmp1)
                    {


                        double? cellValue1 = Str2Double(str1, nodata1);

                        if (cellValue1 != null)
                        {
                            sum += (double)cellValue1;
                        }
                        c++;
                    }
                    return PreviousValue + sum;

                case ("MIN"):
                    c = 0;
                    // double.MaxValue stands for "nothing seen yet". A row holding only no-data
                    // leaves it there, and the final comparison then returns PreviousValue.
                    double min = double.MaxValue;

                    foreach (string str1 in tmp1)
                    {


                        double? cellValue1 = Str2Double(str1, nodata1);

                        if (cellValue1 != null)
                        {
                            // Comparisons with NaN are false, so a NaN cell is not taken as the
                            // minimum.
                            if (min > (double)cellValue1 && cellValue1 != null)

                                min = (double)cellValue1;
                        }
                        c++;
                    }
                    // Example: PreviousValue 4 and the row "7 2 9" give a row minimum of 2, so 2
                    // is returned; with PreviousValue 1 the result stays 1.
                    if (PreviousValue > min)
                        return min;
                    else
                        return PreviousValue;

                case ("MAX"):
                    c = 0;
                    // double.MinValue is the most negative finite double, not the smallest
                    // positive one, so any valid cell replaces it, negative cells included.
                    double max = double.MinValue;

                    foreach (string str1 in tmp1)
                    {


                        double? cellValue1 = Str2Double(str1, nodata1);

                        if (cellValue1 != null)
                        {
                            // NaN cells fail this comparison as well and are skipped.
                            if (max < (double)cellValue1 && cellValue1 != null)
                                max = (double)cellValue1;
                        }
                        c++;
                    }
                    // Example: PreviousValue -3 and the row "-8 -5" give a row maximum of -5,
                    // which is below -3, so -3 is kept.
                    if (PreviousValue < max)
                        return max;
                    else
                        return PreviousValue;


            }
            // Reached only when the operation name matches none of the cases.
            return 0;
        }

        /// <summary>
        /// Applies a one-argument function to every cell in the column window of one row and
        /// returns the results as a space-separated row. StartCol is 1-based, and LastCol is the
        /// 1-based last column, or -1 for the end of the row: StartCol 2 and LastCol 4 process
        /// indices 1 to 3, which are columns 2, 3 and 4. Returns null for an empty row, an empty
        /// window or an unsupported operator.
        /// </summary>
        public static string lineMapcalc(string line1, int precision, double nodata1, string opration = "Empty", double novalues = -9999, int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();
            // Converts the 1-based StartCol to the 0-based first index, so StartCol 1 starts at
            // index 0.
            int st = StartCol - 1;
            int end;

            if (string.IsNullOrEmpty(line1))
                return null;

            // The parse rules match Str2Double: an unparsable or empty token, or one equal to
            // nodata1, becomes null. Each token keeps its position, so index i is column i+1.
            double?[] cells1 = Array.ConvertAll(line1.Trim().Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            // Used as an exclusive 0-based bound, LastCol equals the 1-based last column. It must
            // not exceed the token count, because cells1 is indexed up to end-1.
            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;

            // A StartCol past LastCol, or past the row length when LastCol is -1, leaves nothing
            // to compute.
            if (end <= st)
                return null;

            // Sized to end rather than end-st so the loop can use the column index directly; slots
            // before st stay null and are dropped by Skip(st) below. Any slot the operator does
            // not write stays null and is output as novalues.
            var ResultArray = new double?[end];

            // Operator names are matched case-sensitively.
            switch (opration.ToString())
            {

                case ("SQRT"):
                    // Each iteration reads only cells1[index] and writes only ResultArray[index],
                    // so the parallel loop needs no locking, and the output order follows the
                    // index, not thread timing. SQRT of a negative cell gives NaN, which becomes
                    // novalues later.
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Sqrt((double)cells1[index]), precision);
                    });
                    break;
                // Math.Sign returns -1, 0 or 1, so rounding leaves the value unchanged.
                case ("SIGN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Sign((double)cells1[index]), precision);
                    });
                    break;
                // Writes 1 where the cell is no-data and 0 where it holds data. This operator
                // never emits novalues for a cell.
                case ("ISNULL"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = 0;
                        else
                            ResultArray[index] = 1;
                    });
                    break;
                // Unary minus: 3.5 becomes -3.5.
                case ("u-"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(-1.0d * (double)cells1[index], precision);
                    });
                    break;

                case ("ABS"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Abs((double)cells1[index]), precision);
                    });
                    break;
                // ACOS and ASIN are defined only for cells in [-1, 1]; other cells yield NaN and
                // so novalues. Results are in radians.
                case ("ACOS"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Acos((double)cells1[index]), precision);
                    });
                    break;
                case ("ASIN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Asin((double)cells1[index]), precision);
                    });
                    break;
                case ("ATAN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Atan((double)cells1[index]), precision);
                    });
                    break;
                case ("COS"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Cos((double)cells1[index]), precision);
                    });
                    break;
                // COT, CSC and SEC are computed as reciprocals: COT(0) and CSC(0) divide by zero
                // and give infinity, which the text replacement turns into novalues.
                case ("COT"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(1.0 / Math.Tan((double)cells1[index]), precision);
                    });
                    break;
                case ("CSC"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(1.0 / Math.Sin((double)cells1[index]), precision);
                    });
                    break;
                case ("SEC"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(1.0 / Math.Cos((double)cells1[index]), precision);
                    });
                    break;
                // LN(0) is negative infinity and LN of a negative cell is NaN; both come out as
                // novalues.
                case ("LN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Log((double)cells1[index]), precision);
                    });
                    break;
                case ("LOG10"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Log10((double)cells1[index]), precision);
                    });
                    break;
                case ("SIN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Sin((double)cells1[index]), precision);
                    });
                    break;
                case ("TAN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Tan((double)cells1[index]), precision);
                    });
                    break;
                // EXP overflows to infinity for cells above about 709.78, and those cells are then
                // written as novalues.
                case ("EXP"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Exp((double)cells1[index]), precision);
                    });
                    break;
                // An unknown operator shows a message box on the calling thread and returns null
                // instead of a row.
                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported ");
                    return null;

            }
            // Skip(st) drops the unused leading slots, so the output holds exactly end-st values,
            // the first one for StartCol. Each value gets a leading space, and null is written as
            // novalues.
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            // Removes the leading space added before the first value.
            if (sb.Length > 1)
                sb.Remove(0, 1);

            // NaN and infinities format as words rather than numbers, so they are replaced after
            // joining: SQRT(-1) produces "NaN", which becomes "-9999" with the default novalues.
            sb.Replace("NaN", novalues.ToString());
            // "-Infinity" must be replaced before "Infinity"; in the other order the minus sign
            // would survive and give "--9999".
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Combines two rows cell by cell with a binary operator, with the first row on the left
        /// and the second on the right, each row having its own no-data value. A cell gets a result
        /// only where both inputs hold data; otherwise it becomes novalues. line2 must have at
        /// least as many tokens as the window end, because cells2 is read at the same index.
        /// </summary>
        public static string lineMapMapcalc(string line1, string line2, int precision, double nodata1, double nodata2, double novalues = -9999, string opration = "Empty", int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();
            int st = StartCol - 1;
            int end;

            // A null or empty string in either row ends the call with null before any parsing.
            if (string.IsNullOrEmpty(line1) || string.IsNullOrEmpty(line2))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            if (end <= st || string.IsNullOrEmpty(line2))
                return null;

            // nodata2 applies only to line2, so the two rows may use different no-data markers.
            double?[] cells2 = Array.ConvertAll(line2.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata2)
                    return (double?)outcell;
                return null;
            });

            // Only the window is read from each row; tokens past end in either row are ignored.
            var ResultArray = new double?[end];

            switch (opration.ToString())
            {

                // Arithmetic results pass through PostProcess: with precision 2, 0.1 + 0.2 becomes
                // 0.3 instead of keeping the binary rounding error.
                case ("+"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] + (double)cells2[index], precision);
                    });
                    break;
                case ("-"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] - (double)cells2[index], precision);
                    });
                    break;
                case ("*"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] * (double)cells2[index], precision);
                    });
                    break;
                // Division by a zero cell gives infinity, or NaN for 0/0, and both end up as
                // novalues.
                case ("/"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] / (double)cells2[index], precision);
                    });
                    break;
                // The remainder takes the sign of the left cell, so -7 % 3 is -1. A zero right
                // cell gives NaN and so novalues.
                case ("%"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] % (double)cells2[index], precision);
                    });
                    break;
                // Comparisons write an exact 1 or 0 without rounding. Equality is exact on the
                // parsed values, so 2 and 2.0 match but 2 and 2.0000001 do not.
                case ("=="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] == cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }
                    });
                    break;
                case ("!="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] != cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // Any value of 1 or more counts as true and anything below as false: 0.5 | 0.9
                // gives 0, and -3 | 2 gives 1.
                case ("|"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] >= 1 || cells2[index] >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // Both cells must be at least 1: 1 & 5 gives 1, and 1 & 0.99 gives 0.
                case ("&"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] >= 1 && cells2[index] >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // Writes 1 where the first map's cell is larger: 5 > 3 gives 1, and 3 > 3 gives 0.
                case (">"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] > cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case (">="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] >= cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] < cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                        {
                            if (cells1[index] <= cells2[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // A negative base with a fractional exponent, such as -8 ^ 0.5, gives NaN and so
                // novalues.
                case ("^"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess(Math.Pow((double)cells1[index], (double)cells2[index]), precision);
                    });
                    break;
                // MIN and MAX need both cells: a single no-data input makes the result novalues
                // instead of taking the other cell.
                case ("MIN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess(Math.Min((double)cells1[index], (double)cells2[index]), precision);
                    });
                    break;
                case ("MAX"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null)
                            ResultArray[index] = PostProcess(Math.Max((double)cells1[index], (double)cells2[index]), precision);
                    });
                    break;

                // Keeps the first map's cell unrounded where the second map's cell is 1 or more.
                // Where that mask cell is below 1 or no-data, the output is novalues.
                case ("CLIP"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && cells2[index] != null && cells2[index] >= 1)
                            ResultArray[index] = (double)cells1[index];
                    });
                    break;
                // SETNULL(condition, map): missing where the condition cell is 1 (true),
                // else the second map's cell, as Numberical does for numbers.
                case ("SETNULL"):
                    // The != test is lifted over null, so a no-data condition cell counts as "not
                    // 1" and also takes the second map's cell. A condition of 2 is not 1, so
                    // unlike the >= 1 logic operators it does not null the cell.
                    Parallel.For(st, end, index => { if (cells1[index] != 1) ResultArray[index] = cells2[index]; });
                    break;
                    


                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }


            // Example: with a window of "4 -9999 6" minus "1 2 3", and nodata -9999 on both rows,
            // the joined row is "3 -9999 3".
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            // A 5 / 0 cell formats as "Infinity" and is rewritten to novalues here.
            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());

            return sb.ToString();
        }



        /// <summary>
        /// Evaluates IF(condition, then-row, else-row) over three rows with the same window. A
        /// no-data condition cell gives novalues. A condition of 1 or more takes the then cell if
        /// it holds data; in every other case the else cell is taken if it holds data. Results are
        /// copied without rounding.
        /// </summary>
        public static string lineMapMapMapcalc(string line1, string line2, string line3, int precision, double nodata1, double nodata2, double nodata3, string opration = "Empty", double novalues = -9999, int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();
            int st = StartCol - 1;
            int end;

            // line3 is checked only after line1 has been parsed, together with the window bounds.
            if (string.IsNullOrEmpty(line1) || string.IsNullOrEmpty(line2))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            // line2 is tested again here and line3 for the first time; either one being empty
            // returns null.
            if (end <= st || string.IsNullOrEmpty(line2) || string.IsNullOrEmpty(line3))
                return null;

            double?[] cells2 = Array.ConvertAll(line2.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata2)
                    return (double?)outcell;
                return null;
            });

            // nodata3 applies to the else row, so each of the three rows uses its own marker.
            double?[] cells3 = Array.ConvertAll(line3.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata3)
                    return (double?)outcell;
                return null;
            });

            var ResultArray = new double?[end];

            switch (opration.ToString())
            {



                case ("IF"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            // A true condition with a no-data then cell falls through to the else
                            // cell: condition 1, then -9999 and else 5 give 5. A false condition
                            // with a no-data else cell stays null and becomes novalues.
                            if (cells1[index] >= 1 && cells2[index] != null)
                                ResultArray[index] = cells2[index];
                            else if (cells3[index] != null)
                                ResultArray[index] = cells3[index];

                        }
                    });
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }


            // Example: conditions "1 0 -9999", then row "7 7 7" and else row "2 2 2" give "7 2
            // -9999" when nodata is -9999 everywhere.
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Evaluates IF(condition, then-row, value), where the else branch is the constant value
        /// instead of a third row. Results are copied unrounded.
        /// </summary>
        public static string lineMapMapValuecalc(string line1, string line2, double value, int precision, double nodata1, double nodata2, string opration = "Empty", double novalues = -9999, int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();

            int st = StartCol - 1;
            int end;

            if (string.IsNullOrEmpty(line1) || string.IsNullOrEmpty(line2))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            if (end <= st || string.IsNullOrEmpty(line2))
                return null;

            // nodata2 marks no-data in the then row line2.
            double?[] cells2 = Array.ConvertAll(line2.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata2)
                    return (double?)outcell;
                return null;
            });

            if (end <= st)
                return null;

            var ResultArray = new double?[end];



            switch (opration.ToString())
            {

                case ("IF"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            // The constant covers both a false condition and a true one whose then
                            // cell is no-data: condition 1, no-data then cell and value 9 give 9.
                            // Only a no-data condition yields novalues.
                            if (cells1[index] >= 1 && cells2[index] != null)
                                ResultArray[index] = cells2[index];
                            else
                                ResultArray[index] = value;

                        }

                    });
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }


            // Example: conditions "0 2", then row "-9999 4" with nodata2 -9999, and value 9 give
            // "9 4".
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Evaluates IF(condition, value1, value2), so every data cell of the condition row becomes
        /// one of two constants: 1 or more picks value1, below 1 picks value2. No-data condition
        /// cells give novalues.
        /// </summary>
        public static string lineMapValueValuecalc(string line1, double value1, double value2, int precision, double nodata1, string opration = "Empty", double novalues = -9999, int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();

            int st = StartCol - 1;
            int end;

            if (string.IsNullOrEmpty(line1))
                return null;

            // Only the condition row is parsed; both branches are constants.
            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            if (end <= st )
                return null;

            var ResultArray = new double?[end];



            switch (opration.ToString())
            {

                case ("IF"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            // Example: a condition of 0.9 is below 1 and takes value2, while 1.0
                            // takes value1.
                            if (cells1[index] >= 1 )
                                ResultArray[index] = value1;
                            else
                                ResultArray[index] = value2;

                        }

                    });
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }


            // The constants are written as given, without PostProcess, so a value1 of 0.123456 is
            // output at full precision whatever precision is.
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }
        /// <summary>
        /// Evaluates IF(condition, value1, else-row), where nodata2 is the no-data marker of the
        /// else row line3. A condition of 1 or more takes value1 whether or not the else cell holds
        /// data; otherwise the else cell is used if it holds data.
        /// </summary>
        public static string lineMapValueMapcalc(string line1, double value1, string line3, int precision, double nodata1, double nodata2, string opration = "Empty", double novalues = -9999, int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();

            int st = StartCol - 1;
            int end;

            if (string.IsNullOrEmpty(line1))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });


            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            // line3 is needed only for the else branch, but an empty line3 still makes the whole
            // call return null.
            if (end <= st  || string.IsNullOrEmpty(line3))
                return null;




            // Parsed with nodata2, so the else row's marker is the second no-data argument.
            double?[] cells3 = Array.ConvertAll(line3.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata2)
                    return (double?)outcell;
                return null;
            });


            var ResultArray = new double?[end];



            switch (opration.ToString())
            {

                case ("IF"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            // Example: conditions "1 0 0", else row "-9999 -9999 3" with nodata2
                            // -9999, and value1 8 give "8 -9999 3".
                            if (cells1[index] >= 1)
                                ResultArray[index] = value1;
                            else if (cells3[index] != null)
                                ResultArray[index] = cells3[index];

                        }

                    });
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }


            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }


        /// <summary>
        /// Applies a binary operator with the constant value1 on the left and each cell on the
        /// right, the mirror of lineMapValuecalc; for -, /, %, ^ and the comparisons the order
        /// changes the result. The novalues and opration parameters come in a different order here
        /// than in lineMapcalc, so positional callers must follow this signature.
        /// </summary>
        public static string lineValueMapcalc(double value1, string line1, int precision, double nodata1, double novalues = -9999, string opration = "Empty", int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();
            int st = StartCol - 1;
            int end;

            if (string.IsNullOrEmpty(line1) || string.IsNullOrEmpty(line1))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            if (end <= st)
                return null;

            var ResultArray = new double?[end];

            switch (opration.ToString())
            {

                // + and * are commutative, so they give the same results as in lineMapValuecalc.
                case ("+"):
                    Parallel.For(st,end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] + value1, precision);
                    });
                    break;
                // Subtracts the cell from the constant: value1 10 and cell 4 give 6.
                case ("-"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(value1 - (double)cells1[index], precision);
                    });
                    break;
                case ("*"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] * value1, precision);
                    });
                    break;
                // Divides the constant by the cell, so a zero cell gives infinity, or NaN when
                // value1 is also 0, and then novalues.
                case ("/"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(value1 / (double)cells1[index] , precision);
                    });
                    break;
                case ("%"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(value1 % (double)cells1[index], precision);
                    });
                    break;
                case ("=="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] == value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("!="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] != value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // A value1 of 1 or more makes every data cell 1; below that, the cell alone
                // decides.
                case ("|"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null )
                        {
                            if (cells1[index] >= 1 || value1 >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("&"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] >= 1 && value1 >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // The constant is on the left of the comparison: value1 10 and cell 4 give 1 for >
                // and 0 for <.
                case (">"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (value1 > cells1[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case (">="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (value1 >= cells1[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (value1 < cells1[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (value1 <= cells1[index])
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // Raises the constant to the power of the cell: value1 2 and cell 3 give 8.
                case ("^"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Pow(value1, (double)cells1[index]), precision);
                    });
                    break;
                case ("MIN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Min(value1, (double)cells1[index]), precision);
                    });
                    break;
                case ("MAX"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Max(value1, (double)cells1[index]), precision);
                    });
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" +opration+ "' is not supported!");
                    return null;

            }
            // Example: value1 10, operator -, and row "4 -9999 12" with nodata1 -9999 give "6
            // -9999 -2".
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }


        /// <summary>
        /// Applies a binary operator with each cell on the left and the constant value1 on the
        /// right, so -, /, %, ^ and the comparisons read as cell op value1. Besides the arithmetic
        /// and comparison set it also handles CLIP, LOG, ROOT, ROUND and SETNULL, with value1 as
        /// their second argument.
        /// </summary>
        public static string lineMapValuecalc(string line1, double value1, int precision, double nodata1, double novalues = -9999, string opration = "Empty", int StartCol = 1, int LastCol = -1)
        {
            var sb = new StringBuilder();
            int st = StartCol - 1;
            int end;
            if (string.IsNullOrEmpty(line1))
                return null;

            double?[] cells1 = Array.ConvertAll(line1.Trim().Split(' '), str =>
            {
                double outcell;
                bool bl = double.TryParse(str, out outcell);
                if (bl && outcell != nodata1)
                    return (double?)outcell;
                return null;
            });

            if (LastCol == -1)
                end = cells1.Length;
            else
                end = LastCol;
            if (end <= st)
                return null;

            var ResultArray = new double?[end];

            switch (opration.ToString())
            {

                case ("+"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] + value1, precision);
                    });
                    break;
                case ("-"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] - value1, precision);
                    });
                    break;
                case ("*"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] * value1, precision);
                    });
                    break;
                // A value1 of 0 turns every data cell into infinity or NaN, so the whole window
                // becomes novalues.
                case ("/"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] / value1, precision);
                    });
                    break;
                case ("%"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess((double)cells1[index] % value1, precision);
                    });
                    break;
                case ("=="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] == value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("!="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] != value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // A value1 of 1 or more makes every data cell 1; below 1, the cell alone decides.
                case ("|"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] >= 1 || value1 >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("&"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] >= 1 && value1 >= 1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // The cell is on the left: cell 4 > value1 3 gives 1.
                case (">"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null )
                        {
                            if (cells1[index] > value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case (">="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] >= value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] < value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                case ("<="):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                        {
                            if (cells1[index] <= value1)
                                ResultArray[index] = 1;
                            else
                                ResultArray[index] = 0;
                        }

                    });
                    break;
                // Raises the cell to value1: cell 9 and value1 0.5 give 3.
                case ("^"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Pow((double)cells1[index], value1), precision);
                    });
                    break;
                case ("MIN"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Min((double)cells1[index], value1), precision);
                    });
                    break;
                case ("MAX"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null)
                            ResultArray[index] = PostProcess(Math.Max((double)cells1[index], value1), precision);
                    });
                    break;

                // value1 is one mask for the whole row: 1 or more copies every data cell
                // unrounded, and below 1 turns the whole window into novalues.
                case ("CLIP"):
                    Parallel.For(st, end, index =>
                    {
                        if (cells1[index] != null && value1 >= 1)
                            ResultArray[index] = (double)cells1[index];
                    });
                    break;
                // LOG(cell, base), ROOT(cell, degree), ROUND(cell, digits) and
                // SETNULL(condition, value), as Numberical computes them for numbers.
                case ("LOG"):
                    // Math.Log(cell, value1) is the logarithm to base value1, so LOG(8, 2) gives 3
                    // after rounding. A base of 1 or a negative base gives NaN and so novalues.
                    Parallel.For(st, end, index => { if (cells1[index] != null) ResultArray[index] = PostProcess(Math.Log((double)cells1[index], value1), precision); });
                    break;
                case ("ROOT"):
                    // ROOT raises the cell to 1/value1: ROOT(16, 2) is 16^0.5 = 4. ROOT(-8, 3)
                    // gives NaN, because Math.Pow takes no fractional power of a negative number,
                    // so such cells become novalues.
                    Parallel.For(st, end, index => { if (cells1[index] != null) ResultArray[index] = PostProcess(Math.Pow((double)cells1[index], 1 / value1), precision); });
                    break;
                case ("ROUND"):
                    // ROUND uses value1 as the number of decimals and ignores precision; the cast
                    // truncates, so 2.9 means 2 decimals and 3.14159 becomes 3.14. The decimals
                    // must lie in 0 to 15, or Math.Round throws, which Parallel.For rethrows
                    // wrapped in an AggregateException.
                    Parallel.For(st, end, index => { if (cells1[index] != null) ResultArray[index] = PostProcess((double)cells1[index], (int)value1); });
                    break;
                case ("SETNULL"):
                    // Because null != 1 is true, SETNULL writes value1 even where the condition
                    // cell is no-data; only a cell of exactly 1 becomes novalues. value1 is
                    // written unrounded.
                    Parallel.For(st, end, index => { if (cells1[index] != 1) ResultArray[index] = value1; });
                    break;
                    
                default:
                    System.Windows.Forms.MessageBox.Show("Operator '" + opration + "' is not supported!");
                    return null;

            }
            // Example: row "1 -9999 5" with nodata1 -9999, operator SETNULL and value1 7 gives
            // "-9999 7 7".
            foreach (double? d1 in ResultArray.Skip(st))
            {
                if (d1 != null)
                    sb.Append(" " + d1);
                else
                    sb.Append(" " + novalues);
            }
            if (sb.Length > 1)
                sb.Remove(0, 1);

            sb.Replace("NaN", novalues.ToString());
            sb.Replace("-Infinity", novalues.ToString()).Replace("Infinity", novalues.ToString());
            return sb.ToString();
        }
        /// <summary>
        /// Rounds to Precision decimals with halves going away from zero: 2.5 at precision 0 gives
        /// 3 and -2.5 gives -3, where the default banker's rounding would give 2 and -2. Precision
        /// must be 0 to 15, or Math.Round throws ArgumentOutOfRangeException. NaN and infinities
        /// come back unchanged and are replaced in the callers' text step.
        /// </summary>
        private static double PostProcess(double val, int Precision)
        {
            return Math.Round(val, Precision, MidpointRounding.AwayFromZero);
        }
    }
}
