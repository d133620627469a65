/*
 * Applies rounding, product, integer quotient, sign, trigonometric, hyperbolic, square-root and
 * sum-of-squares arithmetic to plain doubles and to SERIS values. For most functions the scalar
 * Double overload does the math. The SERIS overload forwards its Data array. The Double?[]
 * overload maps each element and leaves null slots null, so output positions match the input. The
 * Object[] overload either unwraps a single nested array or SERIS, or converts each element with
 * ObjToDouble, and then reaches the same math. Aggregates such as PRODUCT, SERIESSUM and the SUMX…
 * family fold their input to one number, which is cast to SERIS.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IronPython;
using IronPython.Hosting;
using IronPython.Runtime;
using IronPython.Modules;
using IronPython.Compiler;
using IronPython.Compiler.Ast;
using Microsoft.Scripting.Runtime;
using NORRARIO;
using System.Linq.Expressions;

namespace NORRARIO
{
    public static partial class FORMULA
    {
        #region ROUND, ROUNDUP, ROUNDDOWN
        /// <summary>
        /// Entry point for loosely typed input. If numbers holds exactly one element that is a
        /// Double[], Double?[], SERIS, Int32[] or Object[], that element is taken as the whole
        /// input and sent to the matching overload. Otherwise each element of numbers is converted
        /// on its own.
        /// </summary>
        public static SERIS ROUND(Object[] numbers, Int32 num_digits)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return ROUND(Array.ConvertAll((Double[])numbers[0], o => (Double?)o), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return ROUND((Double?[])numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return ROUND((SERIS)numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return ROUND(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return ROUND(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)), num_digits);
                }
            }
            // Element-by-element path. An element that ObjToDouble cannot turn into a number
            // leaves its slot null, so a three-element input always yields a three-slot result
            // with gaps where values were unusable.
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        // AwayFromZero sends midpoints outward: 2.5 gives 3 and -2.5 gives -3,
                        // where the default banker's rounding would give 2 and -2. Math.Round
                        // accepts at most 15 digits and throws ArgumentOutOfRangeException above
                        // that. A negative num_digits rounds to tens, hundreds and so on.
                        tmp_arr_Double[i] = ROUND(ObjToDouble(tmp_double), num_digits);
                    }
                }
            }
            // The nullable array becomes the result through the explicit SERIS cast, gaps
            // included.
            return (SERIS)tmp_arr_Double;
        }

        /// <summary>
        /// Truncates toward zero at num_digits decimal places by scaling by 10^num_digits, cutting
        /// off the fraction and scaling back. A negative num_digits cuts to tens or hundreds: 1234
        /// with -2 scales to 12.34, floors to 12 and returns 1200, within floating-point error.
        /// </summary>
        public static double ROUNDDOWN(double number, int num_digits = 0)
        {
            // Returns the input untouched when it already has no more than num_digits decimals.
            // For example, 1.1 * 100 evaluates to 110.00000000000001 in double arithmetic, and
            // Math.Round brings it back to exactly 1.1. Without this check, the scaled value would
            // be floored or ceiled from a slightly-off product instead of being recognised as
            // already exact.
            if (Math.Round(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits) == number) return number;
            // Negative values go toward zero through Ceiling. For -3.147 with 2 digits, -314.7
            // becomes -314 and the result is -3.14, whereas Floor would give -3.15.
            if (number < 0)
            {
                return (Math.Ceiling(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits));
            }
            else if (number > 0)
            {
                // Positive values go toward zero through Floor. For 3.147 with 2 digits, 314.7
                // becomes 314 and the result is 3.14.
                return (Math.Floor(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits));
            }
            // Reached only for a value that is neither above nor below zero after the early check.
            // A zero already returned above, so in practice this passes NaN straight through.
            return number;
        }

        /// <summary>
        /// Forwards the series' Data to the array overload. A series without data yields an empty
        /// SERIS rather than an exception.
        /// </summary>
        public static SERIS ROUNDDOWN(SERIS numbers, int num_digits = 0)
        {
            if (numbers.Data != null)
            {
                return ROUNDDOWN(numbers.Data, num_digits);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Truncates each present element with the scalar ROUNDDOWN. An empty array returns an
        /// empty SERIS.
        /// </summary>
        public static SERIS ROUNDDOWN(Double?[] numbers, int num_digits = 0)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_return_num = new Double?[arr_len];
            Double? tmp_num = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_num = numbers[i];
                // Null elements are skipped, so their slot in the result stays null and the
                // positions stay aligned with the input.
                if (tmp_num != null)
                {
                    tmp_return_num[i] = ROUNDDOWN((Double)tmp_num, num_digits);
                }
            }
            return (SERIS)tmp_return_num;
        }

        /// <summary>
        /// Same dispatch as ROUND(Object[]): a lone nested array or SERIS is unwrapped to the
        /// matching overload, and otherwise every element is converted with ObjToDouble and
        /// truncated.
        /// </summary>
        public static SERIS ROUNDDOWN(Object[] numbers, int num_digits = 0)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return ROUNDDOWN(Array.ConvertAll((Double[])numbers[0], o => (Double?)o), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return ROUNDDOWN((Double?[])numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return ROUNDDOWN((SERIS)numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return ROUNDDOWN(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return ROUNDDOWN(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)), num_digits);
                }
            }
            // Unconvertible elements leave null in their position, and the rest are truncated
            // toward zero.
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = ROUNDDOWN(ObjToDouble(tmp_double), num_digits);
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }

        /// <summary>
        /// Rounds away from zero at num_digits decimal places, mirroring ROUNDDOWN with Floor and
        /// Ceiling swapped by sign.
        /// </summary>
        public static double ROUNDUP(double number, int num_digits = 0)
        {
            // The same already-exact test as in ROUNDDOWN. ROUNDUP(1.1, 2) stays 1.1 here.
            // Otherwise Ceiling(110.00000000000001) would give 111, and the result would be 1.11.
            if (Math.Round(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits) == number) return number;
            if (number > 0)
            {
                // Positive values move up. For 3.141 with 2 digits, 314.1 ceils to 315 and the
                // result is 3.15.
                return (Math.Ceiling(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits));
            }
            else if (number < 0)
            {
                // Negative values move further from zero through Floor. For -3.141 with 2 digits,
                // -314.1 floors to -315 and the result is -3.15.
                return (Math.Floor(number * Math.Pow(10, num_digits)) / Math.Pow(10, num_digits));
            }
            return number;
        }

        /// <summary>
        /// An empty series short-circuits to a new empty SERIS, and otherwise the Data array is
        /// rounded up.
        /// </summary>
        public static SERIS ROUNDUP(SERIS numbers, int num_digits = 0)
        {
            if (numbers.Data != null)
            {
                return ROUNDUP(numbers.Data, num_digits);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise ROUNDUP that keeps null slots. An empty input returns an empty SERIS.
        /// </summary>
        public static SERIS ROUNDUP(Double?[] numbers, int num_digits = 0)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_return_num = new Double?[arr_len];
            Double? tmp_num = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_num = numbers[i];
                if (tmp_num != null)
                {
                    tmp_return_num[i] = ROUNDUP((double)tmp_num, num_digits);
                }
            }
            return (SERIS)tmp_return_num;
        }

        /// <summary>
        /// Loosely typed ROUNDUP with the same single-nested-element unwrapping as ROUND and
        /// ROUNDDOWN. Otherwise it makes one ObjToDouble conversion per element.
        /// </summary>
        public static SERIS ROUNDUP(Object[] numbers, int num_digits = 0)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return ROUNDUP(Array.ConvertAll((Double[])numbers[0], o => (Double?)o), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return ROUNDUP((Double?[])numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return ROUNDUP((SERIS)numbers[0], num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return ROUNDUP(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)), num_digits);
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return ROUNDUP(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)), num_digits);
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = ROUNDUP(ObjToDouble(tmp_double), num_digits);
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region PRODUCT
        /// <summary>
        /// Multiplies all arguments, starting from 1. An empty argument list returns null instead
        /// of 1, so "no input" is distinguishable from a real product. Any zero makes the result 0,
        /// and large factors can overflow to infinity.
        /// </summary>
        public static double? PRODUCT(params double[] numbers)
        {
            Double tmp_double = 1;
            Int32 arr_len = numbers.Length;

            //param checking
            if (numbers.Length == 0)
            {
                return null;
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double *= (Double)numbers[i];
            }

            return (Double?)tmp_double;
        }

        /// <summary>
        /// Nullable variant. Null entries are skipped rather than treated as zero, so [2, null, 3]
        /// gives 6. If every entry is null the result is 1. Only an empty argument list yields an
        /// empty SERIS.
        /// </summary>
        public static SERIS PRODUCT(params Double?[] numbers)
        {
            Double tmp_double = 1;
            Int32 arr_len = numbers.Length;

            //param checking
            if (numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                if (numbers[i] != null)
                {
                    tmp_double *= (Double)numbers[i];
                }
            }

            return (SERIS)tmp_double;
        }
        #endregion

        #region QUOTIENT
        /// <summary>
        /// Integer quotient. Both arguments are cast to Int32, which drops their fractions toward
        /// zero before dividing, and the remainder from DivRem is discarded. For example, 7.9 over
        /// 2.2 becomes 7 / 2 = 3, and -7 over 2 gives -3. A denominator between -1 and 1, such as
        /// 0.5, truncates to 0, and integer division by 0 throws DivideByZeroException.
        /// </summary>
        public static double QUOTIENT(double numerator, double denominator)
        {
            Int32 rtv = 0;
            Double rv = Math.DivRem((Int32)numerator, (Int32)denominator, out rtv);
            return rv;
        }

        /// <summary>
        /// Uses only the first element of each series. The single quotient is wrapped as a
        /// one-value SERIS. If either side has no data, an empty SERIS is returned.
        /// </summary>
        public static SERIS QUOTIENT(SERIS numerator, SERIS denominator)
        {
            if (numerator.Data != null && denominator.Data != null)
            {
                return (SERIS)QUOTIENT((Double)numerator.Data[0], (Double)denominator.Data[0]);
            }
            else
            {
                return new SERIS();
            }
        }
        #endregion

        #region SIGN
        /// <summary>
        /// Returns -1, 0 or 1 as a Double. Math.Sign throws ArithmeticException for NaN.
        /// </summary>
        public static Double SIGN(Double number)
        {
            return Math.Sign(number);
        }

        /// <summary>
        /// Forwards the Data array to the element-wise overload, or returns an empty SERIS when
        /// there is none.
        /// </summary>
        public static SERIS SIGN(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return SIGN(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Maps each present element to -1, 0 or 1 and leaves nulls in place. For example, [-4,
        /// null, 0, 2.5] gives [-1, null, 0, 1].
        /// </summary>
        public static SERIS SIGN(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Sign((Double)tmp_double);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Because this overload takes params, a call such as SIGN(someDoubleArray) arrives here as
        /// a one-element Object[] holding the array. The branches below recognise that shape and
        /// unwrap it instead of trying to convert the whole array as one number.
        /// </summary>
        public static SERIS SIGN(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return SIGN(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return SIGN((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return SIGN((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return SIGN(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return SIGN(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            // Mixed scalars are converted one at a time. Any element ObjToDouble rejects stays
            // null in the output.
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Sign(ObjToDouble(tmp_double));
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region SIN
        /// <summary>
        /// Sine of an angle in radians, so SIN(Math.PI / 2) is 1.
        /// </summary>
        public static Double SIN(Double number)
        {
            return Math.Sin(number);
        }

        public static SERIS SIN(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return SIN(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise sine that keeps null slots. An empty array returns an empty SERIS.
        /// </summary>
        public static SERIS SIN(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Sin((Double)tmp_double);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Dispatches loosely typed input for sine the same way as SIGN(params Object[]).
        /// </summary>
        public static SERIS SIN(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return SIN(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return SIN((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return SIN((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return SIN(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return SIN(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Sin(ObjToDouble(tmp_double));
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region SINH
        /// <summary>
        /// Hyperbolic sine. It grows fast enough that an input around 711 or above overflows to
        /// positive infinity.
        /// </summary>
        public static Double SINH(Double number)
        {
            return Math.Sinh(number);
        }

        public static SERIS SINH(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return SINH(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise hyperbolic sine. Null positions stay null, and an empty input gives an
        /// empty SERIS.
        /// </summary>
        public static SERIS SINH(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Sinh((Double)tmp_double);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Same unwrap-or-convert dispatch as the other params Object[] overloads, ending in
        /// Math.Sinh for each usable element.
        /// </summary>
        public static SERIS SINH(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return SINH(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return SINH((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return SINH((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return SINH(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return SINH(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Sinh(ObjToDouble(tmp_double));
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region SQRT
        /// <summary>
        /// Square root. A negative input gives NaN rather than an exception.
        /// </summary>
        public static Double SQRT(Double number)
        {
            return Math.Sqrt(number);
        }

        public static SERIS SQRT(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return SQRT(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise square root. Negative elements become NaN, and null elements stay null.
        /// </summary>
        public static SERIS SQRT(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Sqrt((Double)tmp_double);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Loosely typed square root. Nested arrays and SERIS are unwrapped, and otherwise each
        /// element is converted and rooted on its own.
        /// </summary>
        public static SERIS SQRT(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return SQRT(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return SQRT((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return SQRT((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return SQRT(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return SQRT(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Sqrt(ObjToDouble(tmp_double));
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region SQRTPI
        /// <summary>
        /// Multiplies by the constant 3.141592654 before taking the root, so an input of 1 gives
        /// about 1.77245 and an input of 4 about 3.5449. A negative input gives NaN.
        /// </summary>
        public static Double SQRTPI(Double number)
        {
            return Math.Sqrt(number * 3.141592654);
        }

        public static SERIS SQRTPI(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return SQRTPI(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise form of the scalar SQRTPI with the same constant. Null slots are kept.
        /// </summary>
        public static SERIS SQRTPI(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Sqrt((Double)tmp_double * 3.141592654);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Loosely typed SQRTPI. It uses the same dispatch as the other Object[] overloads and
        /// applies the same multiply-then-root step to each converted element.
        /// </summary>
        public static SERIS SQRTPI(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return SQRTPI(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return SQRTPI((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return SQRTPI((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return SQRTPI(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return SQRTPI(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Sqrt(ObjToDouble(tmp_double) * 3.141592654);
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region SERIESSUM
        /// <summary>
        /// Power series sum of coefficient[i] * x^(n + i*m). For x = 2, n = 1, m = 2 and
        /// coefficients [1, 1], it gives 2^1 + 2^3 = 10. With no coefficients it returns 0.
        /// </summary>
        public static double SERIESSUM(double x, double n, double m, params double[] coefficients)
        {
            double sum_value = 0;
            int cnts = 0;
            Int32 arr_len = coefficients.Length;

            for (int i = 0; i < arr_len; i++)
            {
                sum_value = sum_value + coefficients[i] * Math.Pow(x, n + cnts * m);
                cnts = cnts + 1;
            }
            return sum_value;
        }

        /// <summary>
        /// The exponent counter advances only for non-null coefficients, so a null is dropped
        /// rather than kept as a zero term. With x = 2, n = 1, m = 2 and [1, null, 1], the third
        /// coefficient takes exponent 3, not 5, and the sum is 2 + 8 = 10.
        /// </summary>
        public static SERIS SERIESSUM(double x, double n, double m, params Double?[] coefficients)
        {
            double sum_value = 0;
            int cnts = 0;
            Int32 arr_len = coefficients.Length;

            for (int i = 0; i < arr_len; i++)
            {
                if (coefficients[i] != null)
                {
                    sum_value = sum_value + (Double)coefficients[i] * Math.Pow(x, n + cnts * m);
                    cnts = cnts + 1;
                }
            }
            return (SERIS)sum_value;
        }
        #endregion

        #region SUMX2MY2
        /// <summary>
        /// Sum over paired elements of x squared minus y squared. For x = [2, 3] and y = [1, 1], it
        /// gives (4 - 1) + (9 - 1) = 11.
        /// </summary>
        public static double SUMX2MY2(double[] array_x, double[] array_y)
        {
            double sum_value = 0;
            // Both arrays must be the same length, or an exception is thrown before any summing.
            if (array_x.Length != array_y.Length)
            {
                throw new Exception("to do SUMX2MY2 on X and Y array, input arrays must be equal in size");
            }

            for (int i = 0; i < array_x.Length; i++)
            {
                sum_value = sum_value + array_x[i] * array_x[i] - array_y[i] * array_y[i];
            }
            return sum_value;
        }

        /// <summary>
        /// Nullable form. Mismatched lengths yield an empty SERIS instead of an exception. A pair
        /// where either side is null contributes nothing.
        /// </summary>
        public static SERIS SUMX2MY2(Double?[] array_x, Double?[] array_y)
        {
            Double? sum_value = 0.0;
            if (array_x.Length != array_y.Length)
            {
                return new SERIS();
            }

            for (int i = 0; i < array_x.Length; i++)
            {
                if ((array_x[i] != null) && (array_y[i] != null))
                {
                    sum_value = sum_value + array_x[i] * array_x[i] - array_y[i] * array_y[i];
                }
            }
            return (SERIS)sum_value;
        }
        #endregion

        #region SUMX2PY2
        /// <summary>
        /// Sum over paired elements of x squared plus y squared. The loop runs over array_x's
        /// length, so array_y must have at least that many elements. For x = [1, 2] and y = [3, 4],
        /// it gives 1 + 9 + 4 + 16 = 30.
        /// </summary>
        public static double SUMX2PY2(double[] array_x, double[] array_y)
        {
            double sum_value = 0;
            for (int i = 0; i < array_x.Length; i++)
            {
                sum_value = sum_value + array_x[i] * array_x[i] + array_y[i] * array_y[i];
            }
            return sum_value;
        }

        /// <summary>
        /// Nullable form that checks the lengths first and returns an empty SERIS on a mismatch.
        /// Pairs with a null on either side are skipped.
        /// </summary>
        public static SERIS SUMX2PY2(Double?[] array_x, Double?[] array_y)
        {
            Double? sum_value = 0.0;
            if (array_x.Length != array_y.Length)
            {
                return new SERIS();
            }

            for (int i = 0; i < array_x.Length; i++)
            {
                if ((array_x[i] != null) && (array_y[i] != null))
                {
                    sum_value = sum_value + array_x[i] * array_x[i] + array_y[i] * array_y[i];
                }
            }
            return (SERIS)sum_value;
        }
        #endregion

        #region SUMXMY2
        /// <summary>
        /// Despite the name, the body sums the squared difference (x - y)^2 for each pair. For x =
        /// [3, 5] and y = [1, 1], it gives 4 + 16 = 20. Unequal lengths throw before any summing.
        /// </summary>
        public static double SUMXPY2(double[] array_x, double[] array_y)
        {
            double sum_value = 0;
            if (array_x.Length != array_y.Length)
            {
                throw new Exception("to do SUMX2MY2 on X and Y array, input arrays must be equal in size");
            }

            for (int i = 0; i < array_x.Length; i++)
            {
                sum_value = (sum_value + (array_x[i] - array_y[i]) * (array_x[i] - array_y[i]));
            }
            return sum_value;
        }

        /// <summary>
        /// Nullable squared-difference sum. A length mismatch gives an empty SERIS, and pairs with
        /// a null member are left out of the total.
        /// </summary>
        public static SERIS SUMXPY2(Double?[] array_x, Double?[] array_y)
        {
            if (array_x.Length != array_y.Length)
            {
                return new SERIS();
            }

            Double? sum_value = 0.0;
            for (int i = 0; i < array_x.Length; i++)
            {
                if ((array_x[i] != null) && (array_y[i] != null))
                {
                    sum_value = (sum_value + (array_x[i] - array_y[i]) * (array_x[i] - array_y[i]));
                }
            }
            return (SERIS)sum_value;
        }
        #endregion

        #region TAN
        /// <summary>
        /// Tangent of an angle in radians. Near odd multiples of pi/2 it returns very large values
        /// of either sign rather than throwing.
        /// </summary>
        public static Double TAN(Double number)
        {
            return Math.Tan(number);
        }

        public static SERIS TAN(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return TAN(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        /// <summary>
        /// Element-wise tangent. Null slots stay null, and an empty input gives an empty SERIS.
        /// </summary>
        public static SERIS TAN(params Double?[] numbers)
        {
            Int32 arr_len = numbers.Length;
            Double?[] tmp_arr = new Double?[arr_len];
            Double? tmp_double = null;

            //param checking
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }

            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = numbers[i];
                if (tmp_double != null)
                {
                    tmp_arr[i] = Math.Tan((Double)tmp_double);
                }
            }
            return (SERIS)tmp_arr;
        }

        /// <summary>
        /// Loosely typed tangent. It uses the same single-nested-element unwrapping as the other
        /// params Object[] overloads, and otherwise one ObjToDouble conversion per element.
        /// </summary>
        public static SERIS TAN(params Object[] numbers)
        {
            string tmp_str = "";
            Int32 arr_len = numbers.Length;
            Double? tmp_double = null;
            Double?[] tmp_arr_Double = new Double?[arr_len];

            //param checking
            if (numbers == null)
            {
                return new SERIS();//no data in
            }
            else
            {
                if (numbers.Length == 1 && numbers[0] is Double[])
                {
                    return TAN(Array.ConvertAll((Double[])numbers[0], o => (Double?)o));
                }
                else if (numbers.Length == 1 && numbers[0] is Double?[])
                {
                    return TAN((Double?[])numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return TAN((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is Int32[])
                {
                    return TAN(Array.ConvertAll((Int32[])numbers[0], o => (Double?)Convert.ToDouble(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is Object[])
                {
                    return TAN(Array.ConvertAll((Object[])numbers[0], o => (Double?)ObjToDouble(o)));
                }
            }
            for (int i = 0; i < arr_len; i++)
            {
                tmp_double = ObjToDouble(numbers[i]);
                if (tmp_double != null)
                {
                    tmp_str = tmp_double.ToString();
                    if (tmp_str != "")
                    {
                        tmp_arr_Double[i] = Math.Tan(ObjToDouble(tmp_double));
                    }
                }
            }
            return (SERIS)tmp_arr_Double;
        }
        #endregion

        #region TANH
        /// <summary>
        /// Hyperbolic tangent, always between -1 and 1. Large inputs settle at exactly 1 or -1
        /// instead of overflowing.
        /// </summary>
        public static Double TANH(Double number)
        {
            return Math.Tanh(number);
        }

        /// <summary>
        /// Forwards the series' Data to the array form of TANH, or returns an empty SERIS when the
        /// series has no data.
        /// </summary>
        public static SERIS TANH(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return TANH(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }
        #endregion
    }
}
