/*
 * Provides spreadsheet-style statistics as static members of the partial FORMULA class: mode,
 * quartile, range, rank, skewness, sums, standard error, standard deviation and variance, plus a
 * MEDIAN entry point. Most functions come in pairs: a double[] overload does the arithmetic, and
 * an object[] overload takes loose arguments and returns either a number or an error text such as
 * "#VALUE!", "#N/A" or "#DIV/0!". The object overloads forward a lone double[], int[] or object[]
 * argument as the whole data set. Otherwise they read each argument through its text, skip nulls
 * and empty text, and either collect the values for the double[] overload or fold them in
 * directly. The A-suffixed overloads, and those of MEDIAN, MODE, QUARTILE, RANGE and RANK, also
 * take true and false as 1 and 0; no state is shared between calls, but QUARTILE and RANK sort the
 * array they are given in place.
 */
using System;
using System.Globalization;

namespace NORRARIO
{
	public static partial class FORMULA
	{
		#region MEDIAN

        /// <summary>
        /// Implements Excels MEDIAN function for double
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object MEDIAN(params object[] numbers)
        {
            // array collects the accepted values in argument order, and counter is both its next
            // free index and its length.
            double[] array = new double[0];
            int counter = 0;
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.MEDIAN((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.MEDIAN(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.MEDIAN(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    // Every argument goes through its invariant-culture text and parsing, so a boxed
                    // number reads the same whatever the machine's locale. Text that is neither a
                    // number nor a boolean returns "#VALUE!". Null and empty-text arguments are
                    // skipped, not counted.
                    test = Convert.ToString(number, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        // NumberStyles.Number allows surrounding white space, a leading or
                        // trailing sign, a decimal point and group separators, but no exponent.
                        // Text such as "1e3" is therefore not read as a number, fails the boolean
                        // test as well, and makes the whole call return "#VALUE!".
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            // Array.Resize allocates an array one slot longer and copies the old
                            // contents across for every accepted value, so the order of the
                            // arguments is kept.
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else
                        {
                            // One unreadable argument ends the call at once; the values gathered
                            // before it are dropped.
                            return "#VALUE!";
                        }
                    }
                }
            }
            // If every argument was null or empty text, the array handed on has no elements.
            return FORMULA.MEDIAN(array);
        }

        #endregion

        #region MODE
        /// <summary>
        /// Implements Excels MODE function for array
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static object MODE(params double[] array)
        {
            double[] _array = new double[array.Length];
            double[] values = new double[0];
            double[] decimalCounter = new double[0];
            // Sorting works on this copy, so the caller's array keeps its original order.
            Array.Copy(array, _array, array.Length);
            Array.Sort(_array);
            // At least one element is required: _array[0] is read before any length check, so an
            // empty array raises IndexOutOfRangeException. actV holds the value of the run being
            // counted and mcounter is that run's slot in the two parallel arrays.
            double actV = _array[0];
            int mcounter = 0;
            // Run-length count over the sorted copy: decimalCounter holds each distinct value and
            // values holds its count at the same index. The inner while advances i to the first
            // element of the next run. Example: {1,1,2,2,2} counts 2 for value 1 and 3 for value 2.
            for (int i = 0; i < _array.Length; )
            {
                // Each pass of the outer loop opens one new slot in both arrays; the new count
                // slot starts at 0 and the inner loop adds one for every equal element.
                Array.Resize(ref decimalCounter, decimalCounter.Length + 1);
                Array.Resize(ref values, decimalCounter.Length);
                decimalCounter[mcounter] = actV;
                while (actV.Equals(_array[i]))
                {
                    values[mcounter]++;
                    i++;
                    // Breaking at the end keeps the next read of _array[i] in the while condition
                    // inside the array.
                    if (i > _array.Length - 1)
                    {
                        break;
                    }
                }
                // When elements remain, i now points at the first element of a different value,
                // which starts the next run in the next slot; otherwise the outer loop ends.
                if (i < _array.Length)
                {
                    actV = _array[i];
                    mcounter++;
                }
            }
            Array.Clear(_array, 0, _array.Length);
            double minV = Double.MaxValue;
            double maxV = Double.MinValue;
            double maxVal = Double.MinValue;
            // Only a strictly greater count replaces the current best, and the runs are in
            // ascending order, so among equally frequent values the smallest wins. Example:
            // {3,3,1,1,2} sorts to {1,1,2,3,3} with counts 2, 1 and 2, so the result is 1.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] > maxV)
                {
                    maxV = values[i];
                    maxVal = decimalCounter[i];
                }
                if (values[i] < minV)
                {
                    minV = values[i];
                    double minVal = decimalCounter[i];
                }
            }
            // A value that occurs once is not a mode, so when every count is 1 the text "#N/A" is
            // returned instead of a number. Example: {4, 7, 9} gives "#N/A".
            if (maxV >= 2)
            {
                return maxVal;
            }
            else
            {
                return "#N/A";
            }
        }

        /// <summary>
        /// Implements Excels MODE function for double
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object MODE(params object[] numbers)
        {
            double[] array = new double[0];
            int counter = 0;
            string test = "";
            // Converting an int[] or object[] into a double[] selects the params double[]
            // overload, not this one again, so the converted array is not unwrapped a second time.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.MODE((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.MODE(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.MODE(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            // Nulls and empty text are skipped and booleans count as 1 or 0. Example: MODE(1,
            // true, null, 2) collects {1, 1, 2} and returns 1.
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    test = Convert.ToString(number, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            // When every argument was null or empty text, the array passed on has no elements, and
            // the double[] overload then fails on its first element read.
            return FORMULA.MODE(array);
        }

        #endregion

        #region QUARTILE
        /// <summary>
        /// Similar to MS Excel quartile but excludes interpolation at statement // or reducesnumbers with only 1 value
        /// </summary>
        /// <param name="array"></param>
        /// <param name="quart"></param>
        /// <returns></returns>
        public static double QUARTILE(double[] array, int quart)
        {
            // nElem is a 1-based position in the sorted data, leftV the value there and interV the
            // gap to the next value; the result interpolates inside that gap. The sort below
            // reorders the caller's array in place, and it runs before the empty check.
            int nElem = 0;
            double leftV = 0;
            double subIndex = 0;
            double interV = 0;
            // sort in order
            Array.Sort(array);
            // if no element return 0
            if (array.Length == 0)
            {
                return 0;
            }
            // >=4 quartile returns max value, as does any quartile of a single value
            if (quart >= 4 || array.Length == 1)
            {
                // Example: quart 7 on {1, 5, 9} returns 9, and any quart on {4} returns 4.
                return array[array.Length - 1];
            }
            // Subterm for next 
            subIndex = (array.Length + 1) * quart * 0.25;
            // nElem is the truncated value of 0.25*quart*(n-1)+1. Example: n=4 and quart 1 give
            // 1.75, so nElem is 1; n=5 and quart 1 give exactly 2. subIndex, (n+1)*quart/4, only
            // decides which pair of neighbours is read and detects quart 0.
            nElem = (int)(0.25 * quart * (array.Length - 1) + 1);
            // Subrated  and left value are chosen depending if the nElem result is greater than one
            if (subIndex >= 1)
            {
                // For quart 1 to 3 and at least two elements, nElem stays between 1 and n-1, so
                // both array[nElem-1] and array[nElem] exist. Example: n=4 and quart 3 give 3.25,
                // so nElem is 3.
                interV = array[nElem] - array[nElem - 1];
                leftV = array[nElem - 1];
            }
            else
            {
                // Quart 0, and negative quart values, land here.
                interV = array[1] - array[0];
                // The first two elements exist here because a single-element array has already
                // returned above.
                leftV = array[0];
            }
            // Checking if interv is 0 so the next term will be 0 or an element of the array
            if (interV == 0 && subIndex >= 1)
            {
                // With equal neighbours interpolation adds nothing, so the shared value is
                // returned directly.
                return array[nElem];
            }
            // If the interv is "0" and the subindex is 0, the result is the first element
            else if (interV == 0 && subIndex == 0)
            {
                // Reached for quart 0 when the two smallest values are equal.
                return array[0];
            }
            // Calculation of the neighboring term
            double neighBorNumber = 0.25 * quart * (array.Length - 1) - nElem + 1;
            // neighBorNumber is the fraction dropped when nElem was truncated, so the result is
            // leftV plus that share of the gap. Example: {1,2,3,4} with quart 1 gives 1 +
            // 0.75*(2-1) = 1.75; {1,2,3,4,5} with quart 2 has fraction 0 and returns 3.
            return leftV + neighBorNumber * interV;
        }

        /// <summary>
        /// Implements Excels QUARTILE function for double
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object QUARTILE(object[] numbers, int quart)
        {
            double[] array = new double[0];
            int counter = 0;
            string test = "";
            // quart is passed through unchanged on every path; only the data arguments are
            // unwrapped or parsed.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.QUARTILE((double[])numbers[0], quart);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.QUARTILE(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)), quart);
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.QUARTILE(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)), quart);
            }
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    test = Convert.ToString(number, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            // A result from this overload is either the boxed double of the double[] overload or
            // the text "#VALUE!".
            return FORMULA.QUARTILE(array, quart);
        }
        #endregion

        #region RANGE
        /// <summary>
        /// Implements Excels RANGE function returns the difference of the highest and lowetst value
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static double RANGE(double[] numbers)
        {
            // min and max start at opposite extremes so the first element replaces both, and
            // counter tells an empty array from a real one. Example: {4, -1, 7} gives 7-(-1) = 8;
            // an empty array returns 0.
            double min = Double.MaxValue;
            double max = Double.MinValue;
            int counter = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                if (number < min)
                {
                    min = number;
                }
                if (number > max)
                {
                    max = number;
                }
                counter++;
            }
            if (counter > 0)
            {
                return max - min;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        ///  Implements Excels RANGE function returns the difference of the highest and lowetst value
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object RANGE(object[] numbers)
        {
            // Values are folded into min and max as they are read, so no array is built on this
            // path.
            double min = Double.MaxValue;
            double max = Double.MinValue;
            int counter = 0;
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.RANGE((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.RANGE(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.RANGE(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    test = Convert.ToString(number, CultureInfo.InvariantCulture).ToLower();
                    // The empty-text test uses the argument's own ToString, while parsing uses the
                    // invariant-culture lower-case text held in test.
                    if (number.ToString() != "")
                    {
                        // Text that is neither a number nor a boolean is passed over without an
                        // error here. Example: RANGE("a", 3, 9) ignores "a" and returns 6.
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            counter++;
                            if (val < min)
                            {
                                min = val;
                            }
                            if (val > max)
                            {
                                max = val;
                            }
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            counter++;
                            if (val < min)
                            {
                                min = val;
                            }
                            if (val > max)
                            {
                                max = val;
                            }
                        }
                    }
                }
            }
            // With nothing counted the result is 0; a single value also gives 0, since min and max
            // are then equal.
            if (counter > 0)
            {
                return max - min;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region RANK

        /// <summary>
        /// Implements Excels RANK function
        /// </summary>
        /// <param name="number"></param>
        /// <param name="in_array"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public static double RANK(double number, double[] in_array, int order)
        {
            // in_array is sorted in place, so the caller sees it in ascending order afterwards.
            int len = in_array.Length;
            Array.Sort(in_array);
            // order 1 ranks from the smallest value and any other order from the largest. Equality
            // is exact, so a number absent from the data falls through to -1.
            if (order == 1)
            {
                // Scanning up from the smallest gives tied values the lowest rank. Example: 2 in
                // {3,1,2,2} sorts to {1,2,2,3} and matches at index 1, giving rank 2.
                for (int i = 0; i < len; i++)
                {
                    if (number == in_array[i])
                    {
                        return i + 1;
                    }
                }
            }
            else
            {
                // len becomes the last index. Scanning down, the first match is the last copy of
                // the value, so tied values again share the best rank. Example: 2 in {1,2,2,3}
                // matches at index 2, giving (3-2)+1 = 2.
                len -= 1;
                for (int i = len; i >= 0; i--)
                {
                    if (number == in_array[i])
                    {
                        return (len - i) + 1;
                    }
                }
            }
            // -1 marks a number that is not in the data; it is returned as a number, not as an
            // error text.
            return -1;
        }

        /// <summary>
        /// Implements Excels RANK function
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object RANK(double number, object[] in_array, int order)
        {
            double[] array = new double[0];
            int counter = 0;
            string test = "";
            // The number to rank is already a double; only in_array goes through the unwrapping
            // and parsing below.
            if (in_array.Length == 1 && in_array[0] is double[])
            {
                return FORMULA.RANK(number, (double[])in_array[0], order);
            }
            else if (in_array.Length == 1 && in_array[0] is int[])
            {
                return FORMULA.RANK(number, Array.ConvertAll((int[])in_array[0], o => Convert.ToDouble(o)), order);
            }
            else if (in_array.Length == 1 && in_array[0] is object[])
            {
                return FORMULA.RANK(number, Array.ConvertAll((object[])in_array[0], o => FORMULA.ObjToDouble(o)), order);
            }
            foreach (object no in in_array)
            {
                double val = 0;
                if (no != null)
                {
                    test = Convert.ToString(no, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            Array.Resize(ref array, counter + 1);
                            array[counter] = val;
                            counter++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            return FORMULA.RANK(number, array, order);
        }
        #endregion

        #region SKEW
        /// <summary>
        /// Implements Excels SKEW function for doubles
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double SKEW(params double[] numbers)
        {
            // mean first holds the running sum and later the sum of squared deviations; middle is
            // the arithmetic mean and standard the sample standard deviation.
            double mean = 0;
            double middle = 0;
            double standard = 0;
            int N = 0;
            double sum4 = 0;
            // SKEW needs minimum of 3 variables
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                mean += number;
            }
            // For one or two values (N-1)*(N-2) is zero, so fewer than three values end with an
            // exception before any division.
            if (N >= 3)
            {
                middle = mean / N;
            }
            else
            {
                throw new System.Exception("Calculation of  SKEWosis is not possible for less than 3 values");
            }
            mean = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Dividing by N-1 gives the sample standard deviation that each deviation is scaled by
            // below.
            standard = Math.Sqrt(mean / (N - 1));
            sum4 = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                sum4 += Math.Pow((number - middle) / standard, 3);
            }
            // The sum of cubed standardised deviations is scaled by N/((N-1)(N-2)). Example:
            // {1,2,6} has mean 3, deviations -2, -1 and 3, standard sqrt(14/2) ≈ 2.646, cube sum ≈
            // 0.972, and result 1.5*0.972 ≈ 1.458.
            return (N * sum4) / ((N - 1) * (N - 2));
        }
        /// <summary>
        /// SKEW function for all values. Checks if the types are supported
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object SKEW(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            double standard = 0;
            int N = 0;
            double sum4 = 0;
            double[] array = new double[0];
            string test = "";
            // The typed-array branches reach the double overload, which throws for fewer than
            // three values; the loose-argument path below returns "#DIV/0!" in that case instead.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.SKEW((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.SKEW(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.SKEW(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            // SKEW needs minimum of 3 variables
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        // This overload has no boolean branch, so "true" or a boxed bool is not a
                        // number here and returns "#VALUE!".
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N >= 3)
            {
                middle = mean / N;
            }
            else
            {
                return "#DIV/0!";
            }
            mean = 0;
            // The second and third passes walk the collected array rather than the raw arguments,
            // which may hold nulls and empty text.
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            standard = Math.Sqrt(mean / (N - 1));
            sum4 = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                sum4 += Math.Pow((number - middle) / standard, 3);
            }
            // Same formula as the double overload, applied to the values collected above.
            return (N * sum4) / ((N - 1) * (N - 2));
        }
        #endregion

        #region SUM
        /// <summary>
        /// sum of values
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double SUM(params double[] numbers)
        {
            // An empty call returns 0.
            double sum = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                sum += number;
            }
            return sum;
        }

        /// <summary>
        /// sum of values
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object SUM(params object[] numbers)
        {
            double sum = 0;
            int counter = 0;
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.SUM((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.SUM(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.SUM(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    // The text comes from the argument's own ToString and is then parsed with
                    // invariant rules. Booleans are not accepted, so SUM(true) returns "#VALUE!".
                    test = number.ToString();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            counter++;
                            sum += val;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            // If every argument is null or empty text, the sum stays 0.
            return sum;
        }

        /// <summary>
        /// SUMA function for all values. Checks if the types are supported
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object SUMA(params object[] numbers)
        {
            double sum = 0;
            int counter = 0;
            string test = "";
            // Typed arrays go to SUM and mixed arguments to the loop below; both return the sum.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.SUM((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.SUM(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                // The converted double[] enters SUMA as a single argument and is then caught by
                // the double[] branch above.
                return FORMULA.SUMA(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number in numbers)
            {
                double val = 0;
                if (number != null)
                {
                    test = Convert.ToString(number, CultureInfo.InvariantCulture).ToLower();
                    // The empty-text test uses the argument's own ToString, while parsing uses the
                    // invariant-culture lower-case text held in test.
                    if (number.ToString() != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out val))
                        {
                            counter++;
                            sum += val;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            val = Convert.ToDouble(boolval);
                            counter++;
                            sum += val;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            // With no usable values the result is "#DIV/0!". Example: ("2","true") sums 2+1 = 3.
            if (counter > 0)
            {
                return sum;
            }
            else
            {
                return "#DIV/0!";
            }
        }
        #endregion

        #region SUMIF

        /// <summary>
        /// SUMIF from excel
        /// </summary>
        /// <param name="numbers"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static double SUMIF(double[] numbers, double min, double max)
        {
            double sum = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                // Both bounds are inclusive, and a min greater than max matches nothing. Example:
                // {1, 5, 10} with min 2 and max 10 sums 5+10 = 15.
                if (number <= max && min <= number)
                {
                    sum += number;
                }
            }
            return sum;
        }

        /// <summary>
        /// SUMIF function for all values. Checks if the types are supported
        /// </summary>
        /// <param name="numbers"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static object SUMIF(object[] numbers, object min, object max)
        {
            double sum = 0;
            // The bounds and every element go through ObjToDouble. This overload has no "#VALUE!"
            // return of its own and no single-array unwrapping.
            double val_min = ObjToDouble(min);
            double val_max = ObjToDouble(max);
            foreach (object number_elem in numbers)
            {
                double number = ObjToDouble(number_elem);
                if (number <= val_max && val_min <= number)
                {
                    sum += number;
                }
            }
            return sum;
        }
        #endregion

        #region STERRORMEAN
        /// <summary>
        /// Standard error of the mean calculation with a sample of doubles
        /// </summary>
        /// <param name="numbers">doubles of numbers</param>
        /// <returns>The standard error of the mean</returns>
        public static double STERRORMEAN(params double[] numbers)
        {
            // variance first holds the plain sum for the mean and later the sum of squared
            // deviations.
            double variance = 0;
            double mean = 0;
            double standard = 0;
            int N = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                variance += number;
            }
            if (N > 0)
            {
                mean = variance / N;
            }
            else
            {
                // Empty input returns 0 rather than an error text.
                return 0;
            }
            variance = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                variance += Math.Pow(number - mean, 2);
            }
            standard = Math.Sqrt(variance / (N - 1));
            // The sample standard deviation (divisor N-1) is divided by sqrt(N). Example: {2, 4,
            // 6} has mean 4 and squared deviations 4+0+4 = 8, so standard is sqrt(8/2) = 2 and the
            // result is 2/sqrt(3) ≈ 1.155.
            return standard / Math.Sqrt(N);
        }

        /// <summary>
        /// Standard error of the mean calculation with a object[] array of numbers
        /// </summary>
        /// <param name="numbers">object[] array of doubles</param>
        /// <returns>The standard error of the mean</returns>
        public static object STERRORMEAN(params object[] numbers)
        {
            double standard = 0;
            double variance = 0;
            double mean = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.STERRORMEAN((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.STERRORMEAN(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.STERRORMEAN(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        // Only numeric text is accepted here; a boolean argument returns
                        // "#VALUE!".
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            variance += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N > 0)
            {
                mean = variance / N;
            }
            else
            {
                // When every argument is null or empty text, 0 is returned, as in the double
                // overload.
                return 0;
            }
            variance = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                variance += Math.Pow(number - mean, 2);
            }
            standard = Math.Sqrt(variance / (N - 1));
            return standard / Math.Sqrt(N);
        }
        #endregion

        #region STDEV

        /// <summary>
        /// Calculates the standard deviation within a sample of doubles
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double STDEV(params double[] numbers)
        {
            // The mean is found in two passes: the first sums the values, and the second reuses
            // mean as the accumulator for squared deviations from middle.
            double mean = 0;
            double middle = 0;
            int N = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                mean += number;
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Sample form with divisor N-1. Example: {2,4,4,4,5,5,7,9} has mean 5 and squared
            // deviations totalling 32, so the result is sqrt(32/7) ≈ 2.138.
            return Math.Sqrt(mean / (N - 1));
        }

        /// <summary>
        /// Calculates the standard deviation within a sample of numbers
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object STDEV(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.STDEV((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.STDEV(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.STDEV(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        // Text must be numeric; unlike STDEVA, a boolean argument returns
                        // "#VALUE!" here.
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Same sample formula as the double overload, applied to the collected values.
            return Math.Sqrt(mean / (N - 1));
        }
        #endregion

        #region STDEVA

        /// <summary>
        /// Calculates the standard deviation within a sample of numbers
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object STDEVA(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            // Typed arrays go straight to STDEV; only loose arguments get the boolean handling
            // below.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.STDEV((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.STDEV(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.STDEV(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            number = Convert.ToDouble(boolval);
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Divisor N-1, as in STDEV, so STDEVA of numeric arguments alone gives the same result
            // as STDEV.
            return Math.Sqrt(mean / (N - 1));
        }
        #endregion

        #region STDEVP

        /// <summary>
        /// Calculates the standard deviation within a sample of doubles
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double STDEVP(params double[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                mean += number;
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Population form: the squared deviations are divided by N, not N-1. Example:
            // {2,4,4,4,5,5,7,9} gives sqrt(32/8) = 2.
            return Math.Sqrt(mean / N);
        }

        /// <summary>
        /// Calculates the standard deviation within a sample of numbers
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object STDEVP(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.STDEVP((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.STDEVP(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.STDEVP(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        // Only numeric text is accepted; booleans return "#VALUE!", unlike
                        // STDEVPA.
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Same divisor N as the double overload, so a single value gives sqrt(0/1) = 0.
            return Math.Sqrt(mean / N);
        }

        /// <summary>
        /// Calculates the standard deviation within a sample of numbers of a population
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object STDEVPA(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            // Typed arrays go straight to STDEVP; only loose arguments get the boolean handling
            // below.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.STDEVP((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.STDEVP(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.STDEVP(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            number = Convert.ToDouble(boolval);
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Population divisor N, matching STDEVP.
            return Math.Sqrt(mean / N);
        }
        #endregion

        #region VAR

        /// <summary>
        /// Calculates the Variance within a sample of doubles
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double VAR(params double[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                mean += number;
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Sample variance, the square of STDEV. Example: {2,4,4,4,5,5,7,9} gives 32/7 ≈ 4.571.
            return mean / (N - 1);
        }

        /// <summary>
        /// Calculates the variance within a sample of numbers
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object VAR(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return FORMULA.VAR((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.VAR(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                // Converting to double[] selects the params double[] overload rather than
                // re-entering this one.
                return FORMULA.VAR(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            // Booleans are not accepted here; VARA is the overload that counts
                            // them.
                            return "#VALUE!";
                        }
                    }
                }
            }

            // An empty collection returns 0 instead of dividing.
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Same sample divisor N-1 as the double overload.
            return mean / (N - 1);
        }

        /// <summary>
        /// Calculates the variance within a sample of numbers
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static object VARA(params object[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            double[] array = new double[0];
            string test = "";
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                // Typed arrays go straight to VAR; only loose arguments get the boolean handling
                // below.
                return FORMULA.VAR((double[])numbers[0]);
            }
            else if (numbers.Length == 1 && numbers[0] is int[])
            {
                return FORMULA.VAR(Array.ConvertAll((int[])numbers[0], o => Convert.ToDouble(o)));
            }
            else if (numbers.Length == 1 && numbers[0] is object[])
            {
                return FORMULA.VAR(Array.ConvertAll((object[])numbers[0], o => FORMULA.ObjToDouble(o)));
            }
            foreach (object number_elem in numbers)
            {
                double number = 0;
                if (number_elem != null)
                {
                    test = Convert.ToString(number_elem, CultureInfo.InvariantCulture).ToLower();
                    if (test != "")
                    {
                        if (Double.TryParse(test, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out number))
                        {
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else if (Boolean.TryParse(test, out bool boolval))
                        {
                            number = Convert.ToDouble(boolval);
                            mean += number;
                            Array.Resize(ref array, N + 1);
                            array[N] = number;
                            N++;
                        }
                        else
                        {
                            return "#VALUE!";
                        }
                    }
                }
            }

            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                return 0;
            }
            mean = 0;
            foreach (double number_elem in array)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Divisor N-1, as in VAR, so numeric arguments alone give the same result as VAR.
            return mean / (N - 1);
        }
        #endregion

        #region VARP

        /// <summary>
        /// Calculates the Variance of a population with doubles
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        public static double VARP(params double[] numbers)
        {
            double mean = 0;
            double middle = 0;
            int N = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                N++;
                mean += number;
            }
            if (N > 0)
            {
                middle = mean / N;
            }
            else
            {
                // Empty input returns 0 rather than dividing by zero.
                return 0;
            }
            mean = 0;
            foreach (double number_elem in numbers)
            {
                double number = (double)number_elem;
                mean += Math.Pow(number - middle, 2);
            }
            // Population variance with divisor N. Example: {2,4,4,4,5,5,7,9} gives 32/8 = 4, the
            // square of the STDEVP result.
            return mean / N;
        }
        #endregion
	}
}
