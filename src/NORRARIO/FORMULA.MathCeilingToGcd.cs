/*
 * Spreadsheet-style math and trigonometry functions, written as static overloads that share no
 * state. Most functions come in layers. A scalar form does the arithmetic. A SERIS form passes its
 * Data to a double?[] form, or returns an empty SERIS when Data is null. The double?[] form
 * applies the calculation to each non-null element and keeps nulls at their positions. An object
 * form unwraps a single array or SERIS argument into the typed form, or else converts each
 * argument with ObjToDouble. Arrays come back as SERIS through an implicit conversion, and FACT
 * and FACTDOUBLE show a MessageBox and return -1 for negative input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORRARIO
{
    public static partial class FORMULA
    {
        // ------------------------------------Math and Trig -------------------------------------

        public static SERIS CEILING(SERIS numbers, double? significance)
        {
            //rounding value to nearst mult of significance
            if (numbers.Data != null && significance != null)
                return CEILING(numbers.Data, (double)significance);
            else return new SERIS();
        }

        /// <summary>
        /// Object form of CEILING: both arguments go through ObjToDouble, and the result comes back
        /// as a boxed double whether or not rounding happened.
        /// </summary>
        public static object CEILING(object number, object significance)
        {
            double num = ObjToDouble(number);
            double sig = ObjToDouble(significance);
            // The remainder test lets an exact multiple, such as 6 with significance 2, come back
            // unchanged without the divide-and-multiply round trip.
            if (num % sig != 0)
            {
                // Rounds the quotient up, then scales back. Example: 7.3 with significance 2
                // gives 4*2 = 8, and -7.3 with 2 gives -3*2 = -6.
                return Math.Ceiling(num / sig) * sig;
            }
            else
                return num;
        }

        /// <summary>
        /// Rounds number up to the next multiple of significance; an exact multiple, such as 2.5
        /// with significance 0.5, is returned as it is.
        /// </summary>
        public static double CEILING(double number, double significance)
        {
            // A nonzero remainder means number lies strictly between two multiples of
            // significance, so only then is rounding needed.
            if (number % significance != 0)
            {
                // Example: 2.6 with significance 0.5 gives Ceiling(5.2) = 6, and 6 * 0.5 = 3.
                return Math.Ceiling(number / significance) * significance;
            }
            else
                return number;
        }

        /// <summary>
        /// Array form used by the SERIS overload: it rounds each non-null entry with the double
        /// CEILING and leaves null entries null at the same index, so the output lines up position
        /// for position with the input.
        /// </summary>
        public static SERIS CEILING(double?[] numbers,double significance)
        {
            int len = numbers.Length;
            // Allocated at the input's length before the loop; any slot the loop does not write
            // stays null.
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                // Null entries are skipped, so their result slot stays null rather than becoming a
                // rounded 0.
                if (num != null)
                    sortedNums[x] = CEILING((double)num, significance);
            }
            // The double?[] becomes a SERIS through SERIS's implicit conversion from that array
            // type.
            return sortedNums;
        }

        /// <summary>
        /// Returns the number of ways to choose number_chosen items out of number as n! / (k! * (n
        /// - k)!), with each factorial built in its own loop over doubles. Example: COMBIN(5, 2)
        /// gives num = 2, den = 120 and den1 = 6, and 120 / (2 * 6) = 10.
        /// </summary>
        public static double? COMBIN(int number, int number_chosen = 1)
        {
            // diff is n - k, whose factorial becomes den1.
            int diff = number - number_chosen;
            int count = 1;
            double num = 1;
            double den = 0;
            double den1 = 1;
            // Equal arguments, including 0 and 0, return 1 before any range test.
            if (number_chosen == number)
                return 1;
            // Negative inputs, or choosing more items than are available, give null rather than a
            // number.
            if (number_chosen < 0 || number < 0 || number_chosen > number)
                return null;
            else
            {
                 // With number_chosen 0 this loop is skipped and num stays 1; diff then equals
                 // number, so den1 equals den and the result is 1.
                 if (number_chosen > 0)
                {
                    // num collects number_chosen! in double arithmetic, so 13! and above fit.
                    while (count <= number_chosen)
                    {
                        // The count == 1 branch only seeds the product with 1; the later passes
                        // multiply in 2, 3 and so on up to number_chosen.
                        if (count == 1)
                        {
                            num = 1;
                            count++;
                            continue;
                        }
                        else
                        {
                            num = count * num;
                            count++;
                        }
                    }
                }
                // count is reset before each factorial loop because all three loops share it.
                count = 1;
                // number is always positive by now: a zero number forces number_chosen to 0, which
                // the equality test already returned, so den is always replaced by number! and its
                // starting value of 0 is never used.
                if (number > 0)
                {
                    while (count <= number)
                    {
                        if (count == 1)
                        {
                            den = 1;
                            count++;
                            continue;
                        }
                        else
                        {
                            den = count * den;
                            count++;
                        }
                    }
                }
                count = 1;

                // diff is zero only when the arguments are equal, which has already returned, so
                // for any input reaching here this loop runs and den1 becomes (n - k)!.
                if (diff > 0)
                {
                    while (count <= diff)
                    {
                        if (count == 1)
                        {
                            den1 = 1;
                            count++;
                            continue;
                        }
                        else
                        {
                            den1 = count * den1;
                            count++;
                        }
                    }

                }
                // Rounded, since the quotient is a whole binomial coefficient.
                return Math.Round(den / (num * den1));
            }
        }




        //Returns the cosine of the given angle
        public static double? COS( double number)
        {
            // The angle is taken in radians, as Math.Cos expects; DEGREES converts the other way.
            return Math.Cos(number);
        }

        /// <summary>
        /// SERIS form: forwards Data to the double?[] overload, or returns an empty SERIS when Data
        /// is null.
        /// </summary>
        public static SERIS COS(SERIS numbers)
        {
            if (numbers.Data != null)
                return COS(numbers.Data);
            else return new SERIS();
        }



        /// <summary>
        /// Maps each non-null element through Math.Cos and keeps nulls in place. Example: {0, null,
        /// Math.PI} becomes {1, null, -1}.
        /// </summary>
        public static SERIS COS(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            // An empty argument list gives an empty SERIS instead of a zero-length array.
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = Math.Cos((double)num);

            }
            return sortedNums;
        }

        /// <summary>
        /// Overload for loosely typed arguments. A lone array passed in arrives as the single
        /// element of numbers, so the checks below unwrap double[], double?[], SERIS, int[] and
        /// object[] and send each to the matching typed overload; any other arguments are converted
        /// one at a time.
        /// </summary>
        public static SERIS COS(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            // double[] and int[] are copied into double?[] with Array.ConvertAll because the typed
            // overload takes nullable elements.
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.COS(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.COS((double?[])numbers[0]);
            // A SERIS goes to the SERIS overload, which gives an empty series when Data is null.
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.COS((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.COS(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            // Each element of an object[] is converted with ObjToDouble before it reaches the
            // double?[] overload.
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.COS(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            // Fallback for separate arguments: each one, such as a boxed int or double, goes
            // through ObjToDouble, and its cosine is stored at the same index.
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {                        
                            converedNums[x] = Math.Cos(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }//end

        public static double? COSH(double number)
        {
            // Cosh(0) is 1, and large arguments such as 1000 overflow to positive infinity rather
            // than throwing.
            return Math.Cosh(number);
        }
        /// <summary>
        /// Same SERIS forwarding as COS, ending in the double?[] COSH overload.
        /// </summary>
        public static SERIS COSH(SERIS numbers)
        {
            if (numbers.Data != null)
                return COSH(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Example: {0, null} becomes {1, null}, with the null slot kept at its index.
        /// </summary>
        public static SERIS COSH(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = Math.Cosh((double)num);

            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping order as the COS object overload, but every path ends in a COSH
        /// overload.
        /// </summary>
        public static SERIS COSH(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.COSH(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.COSH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.COSH((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.COSH(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.COSH(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            // Fallback for separate arguments: each is converted with ObjToDouble and its
            // hyperbolic cosine is stored at the same index.
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = Math.Cosh(ObjToDouble(num));
                    }
                }

            }
            return converedNums;
        }

        public static double COTAN(double number)
        {
            // Cotangent as the reciprocal of Math.Tan, in radians. At 0 the floating-point
            // division gives positive infinity rather than throwing. Example: Math.PI / 4 gives
            // about 1.
            return 1 / Math.Tan(number);
        }

        /// <summary>
        /// Forwards Data to the double?[] COTAN overload, or returns an empty SERIS when Data is
        /// null.
        /// </summary>
        public static SERIS COTAN(SERIS numbers)
        {
            if (numbers.Data != null)
                return COTAN(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Example: {Math.PI / 4, null} gives about {1, null}.
        /// </summary>
        public static SERIS COTAN(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = 1/ (Math.Tan((double)num));

            }
            return sortedNums; 
        }

        /// <summary>
        /// Unwraps a single array or SERIS argument as the other object overloads do, then converts
        /// any remaining separate arguments one by one.
        /// </summary>
        public static SERIS COTAN(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.COTAN(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.COTAN((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.COTAN((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.COTAN(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.COTAN(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        // Same reciprocal-of-tangent formula as the scalar COTAN, applied to the
                        // converted value.
                        converedNums[x] = 1/ Math.Tan(ObjToDouble(num));
                    }
                }

            }
            return converedNums;
        }

        public static double COTANH(double number)
        {
            // Reciprocal of the hyperbolic tangent: 0 gives positive infinity, and because Tanh
            // approaches 1 for large inputs, the result approaches 1 as well.
            return 1 / Math.Tanh(number);
        }

        /// <summary>
        /// Forwards Data to the double?[] COTANH overload, or returns an empty SERIS when Data is
        /// null.
        /// </summary>
        public static SERIS COTANH(SERIS numbers)
        {
            if (numbers.Data != null)
                return COTANH(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Example: {1, null} gives about {1.313, null}, since Tanh(1) is about 0.7616.
        /// </summary>
        public static SERIS COTANH(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = 1 / (Math.Tanh((double)num));

            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, with every path ending in a COTANH
        /// overload.
        /// </summary>
        public static SERIS COTANH(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.COTANH(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.COTANH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.COTANH((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.COTANH(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.COTANH(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = 1 / Math.Tanh(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }//end

        public static double DEGREES(double angle)
        { // converts radians to degrees
            // Example: Math.PI gives 180, and 1 radian gives about 57.2958.
            return angle * (180.0 / Math.PI);
        }

        public static SERIS DEGREES(SERIS numbers)
        {
            if (numbers.Data != null)
                return DEGREES(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Calls the scalar DEGREES for each non-null element and leaves nulls in place.
        /// </summary>
        public static SERIS DEGREES(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = DEGREES((double)num);
            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in the double?[] DEGREES overload
        /// or a per-argument conversion.
        /// </summary>
        public static SERIS DEGREES(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.DEGREES(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.DEGREES((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.DEGREES((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.DEGREES(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.DEGREES(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = DEGREES(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }

        /// <summary>
        /// Double factorial n!!, the product of n, n - 2, n - 4 and so on down to 1 or 2. The input
        /// is truncated toward zero first, so 7.9 is treated as 7.
        /// </summary>
        public static double FACTDOUBLE( double number)
        {
            int num = (int)number;
            int count = num;
            double fact=num;

            // -1 and 0 both give 1; -0.5 truncates to 0 and lands here too.
            if (num == -1 || num == 0)
                return 1;
            else if (count < 0)
            {
                // Any other negative raises a modal MessageBox and returns -1, which the series
                // overloads store as an ordinary -1 element.
                MessageBox.Show("Can not calculate  the  double factorial for a negativie number.Please enter positive values.");
                return -1;
            }
            else
            {
                // Trace for 7: the first pass only sets fact = 7 and steps count to 5; later
                // passes make fact 35, 105, and 105 again at count 1, and count -1 ends the loop.
                // For 6 the product is 6 * 4 * 2 = 48.
                do
                {
                    if (count == num)
                    {
                        fact = num;
                        count -= 2;
                        // continue in a do-while jumps to the while test, so an input of 1 stops
                        // after its first pass with count at -1 and returns 1, and an input of 2
                        // stops at count 0 and returns 2.
                        continue;
                    }
                    fact = count * fact;
                    count -= 2;
                } while (count > 0);
               
            }
            return fact;
        }

        public static SERIS FACTDOUBLE(SERIS numbers)
        {
            if (numbers.Data != null)
                return FACTDOUBLE(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Calls the scalar FACTDOUBLE per non-null element, so each negative element shows its own
        /// MessageBox.
        /// </summary>
        public static SERIS FACTDOUBLE(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = FACTDOUBLE((double)num);

            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in a FACTDOUBLE overload.
        /// </summary>
        public static SERIS FACTDOUBLE(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.FACTDOUBLE(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.FACTDOUBLE((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.FACTDOUBLE((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.FACTDOUBLE(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.FACTDOUBLE(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = FACTDOUBLE(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }//end

        public static double? EXP(double number)
        {
            // Arguments above about 709.78 overflow to positive infinity, and very negative ones
            // underflow to 0.
            return Math.Exp(number);
        }

        public static SERIS EXP(SERIS numbers)
        {
            if (numbers.Data != null)
                return EXP(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Example: {0, null, 1} becomes {1, null, about 2.71828}.
        /// </summary>
        public static SERIS EXP(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = Math.Exp((double)num);

            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in the double?[] EXP overload or a
        /// per-argument Math.Exp.
        /// </summary>
        public static SERIS EXP(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.EXP(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.EXP((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.EXP((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.EXP(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.EXP(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = Math.Exp(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }



        /// <summary>
        /// Rounds away from zero to the next even integer and keeps the sign; an input that is
        /// already even comes back unchanged.
        /// </summary>
        public static double EVEN(double number)
        {
           
                int signOfNumber = 1;
                // number1 is the magnitude truncated toward zero, so the rounding is worked out on
                // a whole number and the sign is applied afterwards.
                int number1 = Math.Abs((int)number);
                if (number < 0)
                    signOfNumber = -1;
                // Only exact even values pass here: 4 returns 4 and -6 returns -6, while 4.5 has
                // remainder 0.5 and goes on.
                if (number % 2 == 0)
                    return number;
                else if ((number1 + 1) % 2 == 0)
                    return signOfNumber * (number1 + 1);

                else
                    return signOfNumber * (number1 + 2);
           
        }

        public static SERIS EVEN(SERIS numbers)
        {
            if (numbers.Data != null)
                return EVEN(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Calls the scalar EVEN per non-null element and leaves nulls in place.
        /// </summary>
        public static SERIS EVEN(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = EVEN((double)num);

            }
            return sortedNums;
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in an EVEN overload.
        /// </summary>
        public static SERIS EVEN(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.EVEN(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.EVEN((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.EVEN((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.EVEN(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.EVEN(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = EVEN(ObjToDouble(num));
                    }
                }

            }
            return converedNums;
        }

        /// <summary>
        /// n! is built as a double, so results up to 170! stay finite. The input is truncated
        /// toward zero first, so 5.7 gives 5! = 120.
        /// </summary>
        public static double FACT(double number)
        {
            int count = 1;
            int num = (int)number;
            double fact = 1;

            // 1 returns at once, and 0 skips the loop below and returns the starting 1.
            if (num == 1)
                return 1;
            if (num < 0)
            {
                // A negative input shows a MessageBox and returns -1, as FACTDOUBLE does.
                MessageBox.Show("Can not calculate  factorial for a negativie number.Please enter positive values.");
                return -1;
            }
                // Trace for 4: count 1 seeds fact = 1, and the next passes make fact 2, 6 and 24.
                while (count <=num)
                {
                    if (count == 1)
                    {
                        fact = 1;
                        count++;
                        continue;
                    }
                    fact = count * fact;
                    count++;
                }
            return fact;
        }

        public static SERIS FACT(SERIS numbers)
        {
            if (numbers.Data != null)
                return FACT(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Calls the scalar FACT per non-null element, so each negative element raises its own
        /// MessageBox.
        /// </summary>
        public static SERIS FACT(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = FACT((double)num);

            }
            return sortedNums; 
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in a FACT overload.
        /// </summary>
        public static SERIS FACT(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.FACT(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.FACT((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.FACT((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.FACT(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.FACT(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = FACT(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }

        /// <summary>
        /// Rounds toward zero to a multiple of significance, because the (int) cast truncates the
        /// quotient. 7.3 with 2 gives (int)3.65 = 3 and 3 * 2 = 6, while -7.3 with 2 gives -3 * 2 =
        /// -6. An exact multiple is returned unchanged.
        /// </summary>
        public static double FLOOR(double number, double significance)
        {
            if (number % significance != 0)
            {
                return (int)(number / significance) * significance ;
            }
            else
                return number;
        }

        /// <summary>
        /// Object form with the same truncating arithmetic; both results come back as boxed
        /// doubles.
        /// </summary>
        public static object FLOOR(object number, object significance)
        {
            double num = ObjToDouble(number);
            double sig = ObjToDouble(significance);
            if (num % sig != 0)
            {
                return (int)(num / sig) * sig;
            }
            else
                return ObjToDouble(num);
        }

        /// <summary>
        /// Whole-number floor through Math.Floor, which rounds toward negative infinity, so -2.5
        /// gives -3; null stays null.
        /// </summary>
        public static double? FLOOR(double? number)
        {

            if (number != null)
                return Math.Floor((double)number);
            else
                return null;
        }

        /// <summary>
        /// SERIS form without a significance: each element gets a whole-number floor.
        /// </summary>
        public static SERIS FLOOR(SERIS numbers)
        {
            if (numbers.Data != null)
                return FLOOR(numbers.Data);
            else return new SERIS();
        }

        /// <summary>
        /// Unlike the significance overloads, this one uses Math.Floor, so {2.7, -2.5, null}
        /// becomes {2, -3, null}.
        /// </summary>
        public static SERIS FLOOR(params double?[] numbers)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;
            if (numbers == null || numbers.Length == 0)
                return new SERIS();
            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = Math.Floor((double)num);

            }
            return sortedNums; 
        }

        /// <summary>
        /// Same unwrapping as the other object overloads, ending in the whole-number FLOOR
        /// overloads.
        /// </summary>
        public static SERIS FLOOR(params object[] numbers)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.FLOOR(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.FLOOR((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.FLOOR((SERIS)numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.FLOOR(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.FLOOR(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));

            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = Math.Floor(ObjToDouble(num));
                    }
                }

            }
            return converedNums; 
        }

        /// <summary>
        /// Applies the double FLOOR(number, significance) to each non-null element. Example: {7.3,
        /// null} with significance 2 becomes {6, null}.
        /// </summary>
        public static SERIS FLOOR(double?[] numbers, double significance)
        {
            int len = numbers.Length;
            double?[] sortedNums = new double?[len];
            double? num = null;

            if (numbers == null || numbers.Length == 0)
                return new SERIS();

            for (int x = 0; x < len; x++)
            {
                num = numbers[x];
                if (num != null)
                    sortedNums[x] = FLOOR((double)num,significance);

            }
            return sortedNums; 
        }

        /// <summary>
        /// Forwards Data and significance to the double?[] overload, or returns an empty SERIS when
        /// Data is null.
        /// </summary>
        public static SERIS FLOOR(SERIS numbers, double significance)
        {
            if (numbers.Data != null)
                return FLOOR(numbers.Data,significance);
            else return new SERIS();
        }

        /// <summary>
        /// Not params, so the caller passes an array explicitly. A single nested double[],
        /// double?[], SERIS, int[] or object[] inside it is unwrapped as in the other object
        /// overloads, and significance is passed along unchanged.
        /// </summary>
        public static SERIS FLOOR(object[] numbers, double significance)
        {
            string convertedItem = "";
            int len = numbers.Length;
            double? num = null;
            double?[] converedNums = new double?[len];
            if (numbers == null)
                return new SERIS();
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.FLOOR(Array.ConvertAll<double, double?>((double[])numbers[0], o => o), significance);
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.FLOOR((double?[])numbers[0], significance);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.FLOOR((SERIS)numbers[0], significance);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.FLOOR(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)), significance);
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.FLOOR(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)), significance);

            // Fallback: each element is converted with ObjToDouble and floored to the significance
            // at the same index.
            for (int x = 0; x < len; x++)
            {
                num = ObjToDouble(numbers[x]);
                if (num != null)
                {
                    convertedItem = num.ToString();

                    if (convertedItem != "")
                    {
                        converedNums[x] = FLOOR(ObjToDouble(num),significance);
                    }
                }

            }
            return converedNums; 
        }

        /// <summary>
        /// Greatest common divisor of all the values, found by folding Euclid's algorithm across
        /// the array with Aggregate: {12, 18, 8} gives gcd(6, 8) = 2, and a single value comes back
        /// as it is. An empty array or any negative value gives null; the length test runs first,
        /// so Min is never called on an empty array.
        /// </summary>
        public static double? GCD(params int[] numbers)
        {
            //return  non negative double
            if (numbers.Length == 0 || numbers.Min() < 0)
                return null;
            // The delegate variable is declared before it is assigned so that the lambda can call
            // itself through gcd.
            Func<int, int, int> gcd = null; 
            // Euclid's step, gcd(a, b) = gcd(b, a mod b), repeats until the second value is 0.
            // Example: gcd(12, 18) goes to gcd(18, 12), then gcd(12, 6), then gcd(6, 0) = 6.
            gcd = (first, second) =>  second == 0 ? first : gcd.Invoke(second, first % second) ;
            // gcd(0,n) gives n, and all zeros gives 0.
            return numbers.Aggregate(gcd);
        }

        /// <summary>
        /// Each element is converted to int before the int overload runs. Null entries become 0,
        /// which leaves the result unchanged since gcd(x, 0) = x, and fractions are cut toward
        /// zero, so 4.9 counts as 4. The result is a one-element series.
        /// </summary>
        public static SERIS GCD(SERIS numbers)
        {
            // When Data is empty or holds a negative value, the int overload returns null, and the
            // series holds one null element.
            if (numbers.Data != null)
                return new double?[] { GCD(Array.ConvertAll<double?, int>(numbers.Data, o => (int)o.GetValueOrDefault())) };
            else return new SERIS();
        }
   
    }// -------- END -------
}
