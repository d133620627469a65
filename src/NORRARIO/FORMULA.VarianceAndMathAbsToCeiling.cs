/*
 * Spreadsheet-style formula functions: population variance (VARP, VARPA) and element-wise math
 * (ABS, ACOS, ACOSH, ACOTAN, ACOTANH, ASIN, ASINH, ATAN, ATANH, ATAN2, CEILING). Most functions
 * come as a group of overloads: a scalar form, a SERIS form that unwraps its Data, a double?[]
 * form that does the element-wise work, and a params object[] form. The object[] form either hands
 * a single typed array on to the double?[] form or converts each argument with ObjToDouble. The
 * element-wise forms keep nulls at their positions, so result index i always matches input index
 * i. The hyperbolic array forms call their scalar form, and ACOTANH builds on ATANH, so each
 * formula is written once. Out-of-range input gives NaN or an infinity from the Math calls rather
 * than an exception; only the variance functions report bad text, as the string "#VALUE!".
 */
using System;

namespace NORRARIO
{

    public static partial class FORMULA
    {
        #region VARP(numbers)
        /// <summary>
        /// Population variance: the mean of the squared distances from the mean. The result is a
        /// boxed double, the string "#VALUE!" as soon as one item fails to parse, or a boxed int 0
        /// when no value is left to average. Example: 1, 2, 3, 4 gives mean 2.5, squared deviations
        /// 2.25 + 0.25 + 0.25 + 2.25 = 5, and 5 / 4 = 1.25.
        /// </summary>
        public static  object VARP(params object[] numbers)
        {
            // Sum is used twice: first for the plain total that gives Average, then, after being
            // reset, for the total of squared deviations.
            double Sum = 0;
            double Average = 0;
            int Count = 0;
            // Holds each accepted value in argument order so the second pass can revisit them; it
            // grows by one slot per value.
            double[] Data = new double[0];
            string _item = "";

            // A double[] can't convert to object[], so under C#'s params rules it arrives wrapped
            // as the only element; this unwraps it and passes the bare array to VARP.
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.VARP((double[])numbers[0]);
            // An int[] is converted element by element to double before being passed on.
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.VARP(Array.ConvertAll<Int32, double>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            // An object[] passed straight in becomes numbers itself, so this case sees one only
            // when it arrives wrapped, for example cast to object; each element is converted with
            // ObjToDouble.
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.VARP(Array.ConvertAll<object, double>((Object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));

            foreach (object numbr in numbers)
            {
                double value = 0;
                // Null items are skipped and not counted, so they don't pull the mean toward zero.
                if (numbr == null)
                    continue;
                // Every item goes through its invariant-culture text, so a boxed double and a
                // numeric string are parsed the same way, with '.' as the decimal point whatever
                // the thread culture.
                _item = Convert.ToString(numbr, System.Globalization.CultureInfo.InvariantCulture).ToLower();
                // Empty text, such as an empty string argument, is skipped like null.
                if (_item == "")
                    continue;
                // NumberStyles.Number accepts surrounding whitespace, a sign and thousands
                // separators, so " -1,234.5 " parses to -1234.5. Any other text ends the whole
                // call with "#VALUE!" instead of skipping the item.
                if (double.TryParse(_item, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out value))
                {
                    Sum += value;
                    // The value is stored at index Count after the array grows by one, so Data
                    // always has exactly Count filled slots.
                    Array.Resize(ref Data, Count + 1);
                    Data[Count] = value;
                    Count++;
                }
                else
                    return "#VALUE!";
            }// endforeach
            // With Count at 0 (no arguments, or only null and empty ones) the call returns 0 here
            // instead of the NaN that 0.0 / 0 would give.
            if (Count > 0)
                Average = Sum / Count;
            else
                return 0;

            // Reset so the loop below can total the squared deviations.
            Sum = 0;
            foreach (double dbl in Data)
            {
                double d = (double)dbl;
                Sum += Math.Pow((d - Average), 2);
            }
            // Divides by Count, not Count - 1, which makes this the population form; a single
            // value always gives 0.
            return Sum / Count;
        }// end VARP

        /// <summary>
        /// Same as VARP, except that text reading "true" or "false" counts as 1 or 0 instead of
        /// giving "#VALUE!". Example: (2, true, "false") gives values 2, 1, 0, mean 1, squared
        /// deviations 1 + 0 + 1 = 2, and 2 / 3 ≈ 0.667.
        /// </summary>
        public static  object VARPA(params object[] numbers)
        {
            double Sum = 0;
            double Average = 0;
            int Count = 0;
            double[] Data = new double[0];
            string _item = "";

            // The single-array cases go to VARP, not VARPA, so their values are already converted
            // to double by these conversions before any boolean handling could apply.
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.VARP((double[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.VARP(Array.ConvertAll<Int32, double>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.VARP(Array.ConvertAll<object, double>((Object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));

            foreach (object numbr in numbers)
            {
                double value = 0;
                // Receives the parsed boolean when the number parse fails.
                bool Buul;
                if (numbr == null)
                    continue;
                // Convert.ToString of a boolean gives "True" or "False"; after lower-casing,
                // bool.TryParse below still accepts it.
                _item = Convert.ToString(numbr, System.Globalization.CultureInfo.InvariantCulture).ToLower();
                if (_item == "")
                    continue;
                // The number check runs first, so numeric text such as "1" stays a number; only
                // text that fails it is tried as a boolean.
                if (double.TryParse(_item, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out value))
                {
                    Sum += value;
                    Array.Resize(ref Data, Count + 1);
                    Data[Count] = value;
                    Count++;
                }
                else if (bool.TryParse(_item, out Buul))
                {
                    value = Convert.ToDouble(Buul);
                    Sum += value;
                    Array.Resize(ref Data, Count + 1);
                    Data[Count] = value;
                    Count++;
                }
                else
                    return "#VALUE!";
            }// endforeach
            // Same empty-input rule as VARP: returns 0 rather than dividing by zero.
            if (Count > 0)
                Average = Sum / Count;
            else
                return 0;

            // Second pass over Data, with Sum reused for the squared deviations.
            Sum = 0;
            foreach (double dbl in Data)
            {
                double d = (double)dbl;
                Sum += Math.Pow((d - Average), 2);
            }
            // Population form again: divides by the full Count.
            return Sum / Count;
        }// end VARPA

        #endregion
  
        #region ABS (number)
        /// <summary>
        /// A plain double argument binds to this scalar form, ahead of the params overloads that
        /// would need an array to be built.
        /// </summary>
        public static double ABS(double number)
        {
            return Math.Abs(number);
        }// end ABS

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS) without any further call.
        /// </summary>
        public static SERIS ABS(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return ABS(numbers.Data);

        }// end ABS

        /// <summary>
        /// Element-wise form: the result has the same length as the input and index i holds the
        /// absolute value of numbers[i], while a null element leaves a null slot. Example: (-2,
        /// null, 3) gives (2, null, 3). A null or empty input gives default(SERIS).
        /// </summary>
        public  static SERIS ABS(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = Math.Abs((double)element);
            }
            // The double?[] becomes a SERIS through SERIS's conversion operator.
            return (SERIS)Data;
        }// end ABS

        /// <summary>
        /// Dispatches on a single argument that is itself a collection; anything else is treated as
        /// a list of values, one per result slot.
        /// </summary>
        public static SERIS ABS(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            // A double[] is widened element by element to double?[] so the element-wise form can
            // take it.
            if (numbers.Length == 1 && numbers[0] is double[])
                return ABS(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ABS((double?[])numbers[0]);
            // A SERIS argument passes its Data on; a null Data reaches the double?[] form, which
            // returns default(SERIS).
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ABS(((SERIS)numbers[0]).Data);
            // An int[] is converted element by element to double? first.
            if (numbers.Length == 1 && numbers[0] is int[])
                return ABS(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ABS(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            // From here each argument is its own value, and result index i matches argument i.
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                // Each argument goes through ObjToDouble; results that are null or have empty text
                // are skipped, leaving their slot null.
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = Math.Abs(ObjToDouble(value));
            }

            return (SERIS)Data;
        }// end ABS      
        #endregion

        #region ACOS (number)
        /// <summary>
        /// Math.Acos gives the angle in radians from 0 to about 3.142; input outside -1 to 1 gives
        /// NaN, not an exception. ACOS(1) = 0 and ACOS(0) ≈ 1.571.
        /// </summary>
        public static double ACOS(double number)
        {
            return Math.Acos((double)number);
        }// end ACOS

        /// <summary>
        /// Unwraps the series the same way as ABS(SERIS).
        /// </summary>
        public static SERIS ACOS(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return ACOS(numbers.Data);

        }// end ACOS

        /// <summary>
        /// Same element-wise shape as ABS(double?[]): nulls keep their slot and a null or empty
        /// input gives default(SERIS).
        /// </summary>
        public  static SERIS ACOS(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = Math.Acos((double)element);
            }
            return (SERIS)Data;
        }// end ACOS

        /// <summary>
        /// Same dispatch as ABS(object[]), ending in Math.Acos for each value.
        /// </summary>
        public static SERIS ACOS(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ACOS(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ACOS((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ACOS(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ACOS(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ACOS(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = Math.Acos(ObjToDouble(value));
            }

            return (SERIS)Data;
        }// end ACOS      
        #endregion

        #region ACOSH (number)

        /// <summary>
        /// Inverse hyperbolic cosine computed as ln(x + √(x² − 1)). Example: ACOSH(2) = ln(2 +
        /// 1.732) = ln 3.732 ≈ 1.317, and ACOSH(1) = ln 1 = 0. Any value below 1 gives NaN, either
        /// from the square root of a negative or from the logarithm of a sum that is not positive.
        /// </summary>
        public static double ACOSH(double number)
        {
            // (Log(x + Sqr(x * x - 1)))
            return Math.Log(number + Math.Sqrt(number * number - 1));
        }// end ACOSH

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS ACOSH(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return ACOSH(numbers.Data);
        }// end ACOSH

        /// <summary>
        /// Each non-null element goes through the scalar FORMULA.ACOSH, so the formula lives in one
        /// place.
        /// </summary>
        public static SERIS ACOSH(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = FORMULA.ACOSH((double)element);
            }
            return (SERIS)Data;
        }// end ACOSH
        /// <summary>
        /// Same dispatch as ABS(object[]); every path ends in the scalar ACOSH.
        /// </summary>
        public static SERIS ACOSH(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.ACOSH(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.ACOSH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.ACOSH(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.ACOSH(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.ACOSH(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = FORMULA.ACOSH(ObjToDouble(value));
            }
            return (SERIS)Data;
        }// end ACOSH
        #endregion

        #region ACOTAN (number)

        /// <summary>
        /// Inverse cotangent as 1.570796327 minus the arctangent, where 1.570796327 is π/2 to nine
        /// decimals. Example: ACOTAN(1) = 1.570796327 − 0.785398163 = 0.785398164, and ACOTAN(0) =
        /// 1.570796327. Large positive input tends to 0 and large negative input toward about
        /// 3.142.
        /// </summary>
        public static double ACOTAN(double number)
        {
            return (double)(1.570796327 - Math.Atan(number));
        }// end ACOTAN
        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS ACOTAN(SERIS numbers)
        {
            if(numbers.Data == null) return default(SERIS);
            return ACOTAN(numbers.Data);
        }
        public static SERIS ACOTAN(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            // Same constant as the scalar form, held as double? so the subtraction below is
            // lifted; since the constant is never null, each result is non-null.
            double? constPi = (double?)1.570796327;
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
         // The constant appears again in the scalar form and the object[] form; a change to it
         // must be made in all three places.
         Data[indx] = (double?)(constPi - Math.Atan((double)element));
            }
            return (SERIS)Data;
        }// end ACOTAN
        /// <summary>
        /// Same dispatch as ABS(object[]), with the inline formula applied to each value.
        /// </summary>
        public static SERIS ACOTAN(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ACOTAN(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ACOTAN((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ACOTAN(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ACOTAN(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ACOTAN(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                // Writes the formula inline instead of calling ACOTAN(double), with the same
                // constant.
                Data[indx] = (double?)(1.570796327 - Math.Atan(ObjToDouble(value)));
            }
            return (SERIS)Data;
        }// end ACOTAN

        #endregion

        #region ACOTANH (number)

        /// <summary>
        /// Inverse hyperbolic cotangent as ATANH of the reciprocal. Example: ACOTANH(2) =
        /// ATANH(0.5) = ln(1.5 / 0.5) / 2 = ln 3 / 2 ≈ 0.549. Input between -1 and 1 makes the
        /// reciprocal fall outside ATANH's range and gives NaN; 1 gives +∞, -1 gives −∞, and 0
        /// makes the reciprocal +∞, which ATANH turns into NaN.
        /// </summary>
        public static double ACOTANH(double number)
        {
            return ATANH(1 / number);
        }

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS ACOTANH(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return ACOTANH(numbers.Data);
        }
        public static SERIS ACOTANH(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                // The reciprocal is taken in double arithmetic, so a zero element gives +∞ rather
                // than throwing, and ATANH decides the final value.
                Data[indx] = FORMULA.ATANH(1 / (double)element);

            }
            return (SERIS)Data;
        }// end ACOTANH
        /// <summary>
        /// Same dispatch as ABS(object[]); each value becomes ATANH of its reciprocal.
        /// </summary>
        public static SERIS ACOTANH (params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ACOTANH(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ACOTANH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ACOTANH(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ACOTANH(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ACOTANH(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = (double?)FORMULA.ATANH(1 / ObjToDouble(value));
            }
            return (SERIS)Data;
        }// end ACOTANH

        #endregion

        #region ASIN (number)
        /// <summary>
        /// Math.Asin gives radians from about -1.571 to 1.571; input outside -1 to 1 gives NaN.
        /// ASIN(1) ≈ 1.571 and ASIN(0) = 0.
        /// </summary>
        public static double ASIN(double number)
        {
            return Math.Asin((double)number);
        }

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS ASIN(SERIS numbers)
        {            
            if (numbers.Data == null) return default(SERIS);
            return ASIN(numbers.Data);
        }

        /// <summary>
        /// Element-wise with Math.Asin; nulls keep their slot.
        /// </summary>
        public  static SERIS ASIN(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = Math.Asin((double)element);
            }
            return (SERIS) Data;
        }// end ASIN
        /// <summary>
        /// Same dispatch as ABS(object[]), ending in Math.Asin.
        /// </summary>
        public static SERIS ASIN(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ASIN(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ASIN((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ASIN(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ASIN(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ASIN(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = Math.Asin(ObjToDouble(value));
            }

            return (SERIS)Data;
        }// end ASIN
        #endregion        
       
        #region ASINH (number)

        /// <summary>
        /// Inverse hyperbolic sine computed as ln(x + √(x² + 1)), defined for every real x.
        /// Example: ASINH(0) = ln 1 = 0 and ASINH(1) = ln(1 + 1.414) ≈ 0.881.
        /// </summary>
        public static double ASINH(double number)
        {
            return Math.Log((double)number + Math.Sqrt((double)number*number+1));
        }

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS ASINH(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return ASINH(numbers.Data);
        }

        /// <summary>
        /// Each non-null element goes through the scalar FORMULA.ASINH.
        /// </summary>
        public static SERIS ASINH(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = FORMULA.ASINH((double)element);
            }
            return (SERIS)Data;
        }// end ASINH
        /// <summary>
        /// Same dispatch as ABS(object[]); every path ends in the scalar ASINH.
        /// </summary>
        public static SERIS ASINH(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return FORMULA.ASINH(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return FORMULA.ASINH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return FORMULA.ASINH(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return FORMULA.ASINH(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return FORMULA.ASINH(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = FORMULA.ASINH(ObjToDouble(value));
            }
            return (SERIS)Data;
        }// end ASINH
        #endregion

        #region ATAN  (number)

        /// <summary>
        /// Formula ATAN
        /// Returns the arctangent, or inverse tangent, of a number. The arctangent is the angle whose tangent is number. By default, the angle is given in radians, but you can use the RADIANS to convert the result to degrees.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static double ATAN(double number)
        {

            // The result lies between about -1.571 and 1.571; ATAN(1) ≈ 0.785.
            return Math.Atan((double)number);
        }// end ATAN

        /// <summary>
        /// Formula ATAN
        /// Returns the arctangent, or inverse tangent, of a number. The arctangent is the angle whose tangent is number. By default, the angle is given in radians, but you can use the RADIANS to convert the result to degrees.
        /// </summary>
        /// <param name="number"> SERIS </param>
        /// <returns> SERIS of the arctangent of  equivalent </returns>
        public static SERIS ATAN(SERIS numbers)
        {
            // A null Data stops here with default(SERIS).
            if (numbers.Data == null) return default(SERIS);
            return ATAN(numbers.Data);

        }// end ATAN

        /// <summary>
        /// Formula ATAN
        /// Returns the arctangent, or inverse tangent, of  numbers. The arctangent is the angle whose tangent is number. By default, the angle is given in radians, but you can use the RADIANS to convert the result to degrees.
        /// </summary>
        /// <param name="array numbers"></param>
        /// <returns> SERIS </returns>
        public  static SERIS ATAN(params double?[] numbers)
        {
            // A null or empty input gives default(SERIS); otherwise the result has one slot per
            // input, with nulls kept in place.
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;

                Data[indx] = Math.Atan((double)element);
            }// endfor
            return (SERIS) Data;
        }// end ATAN


        /// <summary>
        /// Formula ATAN
        /// Returns the arctangent, or inverse tangent, of  numbers. The arctangent is the angle whose tangent is number. By default, the angle is given in radians, but you can use the RADIANS to convert the result to degrees.
        /// </summary>
        /// <param name="numbers an object array"></param>
        /// <returns> SERIS </returns>
        public static SERIS ATAN(params object[] numbers)
        {
            // Same dispatch as ABS(object[]), ending in Math.Atan.
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ATAN(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ATAN((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ATAN(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ATAN(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ATAN(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = Math.Atan(ObjToDouble(value));
            }

            return (SERIS)Data;
        }// end ATAN
        #endregion

        #region ATANH (number)
       
        /// <summary>
        /// Formula ATANH
        /// Returns the inverse hyperbolic tangent of a number. The number must be between -1 and 1 (excluding -1 and 1).
        /// </summary>
        /// <param name="number"> a single number </param>
        /// <returns> ATANH of  number as a single number. </returns>
        public static double ATANH(double number)
        {
            // Computes ln((1 + x) / (1 − x)) / 2. Example: ATANH(0.5) = ln(1.5 / 0.5) / 2 = ln 3 /
            // 2 ≈ 0.549. At x = 1 the ratio is 2 / 0 = +∞ and the result is +∞; at x = -1 the
            // ratio is 0 and the result is −∞; beyond that the ratio is negative and the result is
            // NaN.
            return Math.Log((number+1)/(1-number))/2;
        }

        /// <summary>
        /// Formula ATANH
        /// Returns the inverse hyperbolic tangent of numbers. The numbers must be between -1 and 1 (excluding -1 and 1).
        /// </summary>
        /// <param name="number"> ASERIS of numbers </param>
        /// <returns> ATANH of  number as an SERIS. </returns>
        public static SERIS ATANH(SERIS numbers)
        {
            // A null Data stops here with default(SERIS).
            if (numbers.Data == null) return default(SERIS);
            return ATANH(numbers.Data);

        }// end ATANH

        /// <summary>
        /// Formula ATANH
        /// Returns the inverse hyperbolic tangent of numbers. The numbers must be between -1 and 1 (excluding -1 and 1).
        /// </summary>
        /// <param name="array numbers"></param>
        /// <returns> SERIS </returns>
        public  static SERIS ATANH(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                // Each non-null element goes through the scalar FORMULA.ATANH.
                Data[indx] = FORMULA.ATANH((double)element);

            }// endfor
            return (SERIS) Data;
        }// end ATANH


        /// <summary>
        /// Formula ATANH
        /// Returns the inverse hyperbolic tangent of  numbers.
        /// </summary>
        /// <param name="numbers an object array"></param>
        /// <returns> SERIS </returns>
        public static SERIS ATANH(params object[] numbers)
        {
            // Same dispatch as ABS(object[]); every path ends in the scalar ATANH.
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return ATANH(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return ATANH((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return ATANH(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return ATANH(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return ATANH(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = (double?)FORMULA.ATANH(ObjToDouble(value));
            }
            return (SERIS)Data;
        }// end ATANH
        #endregion
        #region ATAN2 ( x_num, y_num )
        /// <summary>
        /// Parameters come in x, y order, but Math.Atan2 takes y first, so they are swapped in the
        /// call. Example: ATAN2(1, 0) = Math.Atan2(0, 1) = 0, ATAN2(0, 1) ≈ 1.571 and ATAN2(-1, 0)
        /// ≈ 3.142; the result lies between about -3.142 and 3.142.
        /// </summary>
        public static double ATAN2(double x_num, double y_num)
        {
            return Math.Atan2((double)y_num, (double)x_num);
        }// end ATAN2
        /// <summary>
        /// As ATAN2(double, double), y_num is the first argument of Math.Atan2.
        /// </summary>
        public static object ATAN2(object x_num, object y_num)
        {
            // The double from Math.Atan2 is returned boxed as object.
            return Math.Atan2(ObjToDouble(y_num), ObjToDouble(x_num));
        }// end ATAN2
        /// <summary>
        /// When y_num is null, the result is the default SERIS; otherwise as ATAN2(double?[], double).
        /// </summary>
        public static SERIS ATAN2(SERIS numbers, Double? y_num)
        {
            // Either a null Data or a null y_num ends the call before any element is read.
            if (numbers.Data == null || y_num == null) return default(SERIS);
            return (SERIS)ATAN2(numbers.Data, (double)y_num);

        }// end ATAN2

        /// <summary>
        ///  Formula ATAN2
        /// Returns the ATAN2 of the corresponding elements in the arrays numbers 
        /// </summary>
        /// <param name="array numbers"></param>
        /// <param name="y_num"></param>
        /// <returns> array of double </returns>
        public static double?[] ATAN2(double?[] numbers, double y_num)
        {
            // A null or empty input returns whatever default(SERIS) converts to as a double?[].
            if (numbers == null || numbers.Length == 0) return (double?[])default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;

                // Each element is x_num, as in ATAN2(double, double), so y_num comes first.
                Data[indx] = Math.Atan2((double)y_num, (double)element);
            }// endfor
            return  Data;
        }// end ATAN2
        /// <summary>
        /// The last element is the shared y_num, and each other element is an x_num. The result has one
        /// fewer element than the input. Example: (1, 0, 1) gives ATAN2(1, 1) and ATAN2(0, 1), that is
        /// ≈ 0.785 and 1.571.
        /// </summary>
        public static double?[] ATAN2(params double?[] numbers)
        {
            // count is both the index of the shared y_num and the length of the result.
            int count = numbers.Length - 1;
            var Data = new double?[count];
            double? element = null;
            // A null y_num makes the whole result null, not an array of null slots.
            if (numbers[count] == null) return null;
            double dblTmp = (double)numbers[count];
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                // A null x leaves its slot null.
                if (element == null) continue;
                Data[indx] = Math.Atan2((double)dblTmp, (double)element);
            }
            return (double?[])Data;
        }// end ATAN2
        /// <summary>
        /// The last argument is the shared y_num, as in ATAN2(double?[]).
        /// Each value that is not null or empty gives one double in the returned object array.
        /// </summary>
        public static object ATAN2(params object[] numbers)
        {
            // Holds the text of each argument so empty values can be skipped.
            var item = "";
            // Data is created before the single-array checks, which return without using it.
            int count = numbers.Length - 1;
            object obj = new object();
            var Data = new object[count];
            // A single typed array is converted to double?[] and goes to ATAN2(double?[]).
            if (numbers.Length == 1 && numbers[0] is double[])
                return ATAN2(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            // An int[] is converted to double?[], and its last element becomes y_num.
            if (numbers.Length == 1 && numbers[0] is int[])
                return ATAN2(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            // A wrapped object[] is converted with ObjToDouble, and its last element becomes
            // y_num.
            if (numbers.Length == 1 && numbers[0] is object[])
                return ATAN2(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));

            // A null last argument gives a null result, as in the double?[] form.
            if (numbers[count] == null)
            {
                return null;
            }
            // y_num is converted once and shared by every pair.
            double dblTmp = ObjToDouble(numbers[count]);

            for (int indx = 0; indx < count; indx++)
            {
                obj = numbers[indx];
                if (obj == null) continue;
                // An argument whose text is empty is skipped like a null one.
                item = obj.ToString();
                if (item == "") continue;

                // Each result is stored as a boxed double; the returned object is an object[] on
                // this path but a double?[] on the single-array paths, so callers must check which
                // they got.
                Data[indx] = Math.Atan2(dblTmp, ObjToDouble(obj));
            }
            // Null or empty values leave a null slot.
            return Data;
        }// end ATAN2
        #endregion

        #region CEILING (number)
        /// <summary>
        /// Rounds up toward positive infinity. Example: CEILING(-1.5) = -1 and CEILING(1.2) = 2. A
        /// null argument gives null.
        /// </summary>
        public static double? CEILING(double? number)
        {
            if (number == null) return null;
            // Whole numbers come back unchanged; any fraction moves up to the next whole number.
            return (double?)Math.Ceiling((double)number);
        }// end CEILING

        /// <summary>
        /// Unwraps the series; a null Data gives default(SERIS).
        /// </summary>
        public static SERIS CEILING(SERIS numbers)
        {
            if (numbers.Data == null) return default(SERIS);
            return CEILING(numbers.Data);

        }// end CEILING

        /// <summary>
        /// Element-wise with Math.Ceiling; a null or empty input gives default(SERIS) and nulls
        /// keep their slot. Example: (1.2, null, -1.5) gives (2, null, -1).
        /// </summary>
        public static SERIS CEILING(params double?[] numbers)
        {
            if (numbers == null || numbers.Length == 0) return default(SERIS);
            int count = numbers.Length;
            var Data = new double?[count];
            double? element = null;
            for (int indx = 0; indx < count; indx++)
            {
                element = numbers[indx];
                if (element == null) continue;
                Data[indx] = Math.Ceiling((double)element);
            }
            return (SERIS)Data;
        }// end CEILING

        /// <summary>
        /// Same dispatch as ABS(object[]), ending in Math.Ceiling for each value.
        /// </summary>
        public static SERIS CEILING(params object[] numbers)
        {
            if (numbers == null) return default(SERIS);
            if (numbers.Length == 1 && numbers[0] is double[])
                return CEILING(Array.ConvertAll<double, double?>((double[])numbers[0], delegate(double o) { return o; }));
            if (numbers.Length == 1 && numbers[0] is double?[])
                return CEILING((double?[])numbers[0]);
            if (numbers.Length == 1 && numbers[0] is SERIS)
                return CEILING(((SERIS)numbers[0]).Data);
            if (numbers.Length == 1 && numbers[0] is int[])
                return CEILING(Array.ConvertAll<Int32, double?>((int[])numbers[0], delegate(Int32 o) { return Convert.ToDouble(o); }));
            if (numbers.Length == 1 && numbers[0] is object[])
                return CEILING(Array.ConvertAll<object, double?>((object[])numbers[0], delegate(object o) { return ObjToDouble(o); }));
            string _item = "";
            int count = numbers.Length;
            double? value = null;
            var Data = new double?[count];
            for (int indx = 0; indx < count; indx++)
            {
                // Each argument goes through ObjToDouble, and the result's slot i matches argument
                // i.
                value = ObjToDouble(numbers[indx]);
                if (value == null) continue;
                _item = value.ToString();
                if (_item == "") continue;
                Data[indx] = Math.Ceiling(ObjToDouble(value));
            }

            return (SERIS)Data;
        }// end CEILING      
        #endregion

    }
}
