/*
 * Spreadsheet-style math functions (GCD, INT, LCM, LN, LOG, LOG10, ODD, POWER, MROUND,
 * MULTINOMIAL, random values, RADIANS, RANGE, ROMAN and ROUND) work on plain scalars, on SERIS
 * series, and on loose argument lists. Most functions come in layers that forward to one another.
 * The params object[] overload unwraps a single array-like argument, or converts each argument
 * through ObjToDouble, and passes the result on. The double?[] overload applies the scalar rule
 * element by element, leaving null elements null at the same index, and casts the array to a
 * SERIS. The SERIS overload forwards its Data, or returns an empty SERIS when Data is null. The
 * methods share no state; each random function builds its own Random on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NORRARIO
{
    public static partial class FORMULA
    {
        /// <summary>
        /// Accepts a loose formula argument list and sends single array-like arguments (double[],
        /// double?[], SERIS, int[], object[]) to the SERIS overload of GCD. Any other list is
        /// read one element at a time and its values go to that overload together, so 12.0 and
        /// 18.0 give {6}.
        /// </summary>
        public static SERIS GCD(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            // One slot per argument keeps each converted value at its argument's index. A slot
            // that is not filled stays null and reaches the SERIS overload of GCD as a null
            // element.
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }  
            

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return GCD((SERIS)Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return GCD((SERIS)(double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                // The Data of the incoming SERIS is cast again into a new SERIS before being
                // forwarded, so the SERIS overload receives a series built from the same values.
                return GCD((SERIS)((SERIS)numbers[0]).Data);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return GCD((SERIS)Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            // An object[] passed directly binds as the params array itself. This branch therefore
            // only sees an object[] nested as the sole argument, and each of its items goes
            // through ObjToDouble.
            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return GCD((SERIS)Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }


            // This is reached for two or more arguments, or for one argument that is not one of
            // the array types above, such as a single number. The converted values all go to GCD
            // together, not one call per value.
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = double_temp;
                    }
                }
            }

            return GCD((SERIS)total_temp);
        }

        public static double? INT(double number)
        {
            // The int cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2, not -3.
            return (double)(int)number;
        }

        public static SERIS INT(SERIS numbers)
        {
            // A SERIS whose Data is null gives an empty SERIS instead of a series of nulls.
            if (numbers.Data != null)
            {
                return INT((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS INT(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            // The output has the same length as the input. Null elements are skipped and stay
            // null, so {1.5, null, -3.9} gives {1, null, -3}.
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    total_temp[i] = (double)(int)double_temp;
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS INT(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            // This dispatch order is repeated in the other params object[] overloads: double[],
            // double?[], SERIS, int[], then a nested object[]. Array results are forwarded to the
            // double?[] overload of INT, while a SERIS goes to the SERIS overload, which reads its
            // Data.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return INT(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return INT((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return INT((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return INT(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return INT(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        // double_temp is a double? here. Passing it back through ObjToDouble
                        // yields the plain double that the int cast truncates.
                        total_temp[i] = (double)(int)ObjToDouble(double_temp);
                    }
                }
            }

            return (SERIS)total_temp;
        }

        /// <summary>
        /// The LCM is built pairwise from left to right. The first pair uses numbers[0] and
        /// numbers[1], and each later step combines the running result with the next number.
        /// </summary>
        public static double? LCM(params int[] numbers)
        {
            int total_temp, number1, number2;
            int min_temp;
            total_temp = 0;
            min_temp = numbers.Min();
            // A negative value anywhere, or fewer than two numbers, gives null instead of a
            // result.
            if (min_temp < 0 || numbers.Length < 2)
            {
                return null;
            }

            for (int i = 1; i < numbers.Length; i++)
            {
                // For 4, 6 and 10: step 1 computes 4*6 / GCD(4,6). Step 2 then combines that
                // running value with 10 in the same way.
                number1 = (i == 1) ? numbers[0] : total_temp;
                number2 = numbers[i];
                // The product of the pair is divided by the integer value of GCD for the same
                // pair. The running total stays an int throughout the loop.
                total_temp = (number1 * number2) / (int)GCD(number1, number2);
            }
            return (double)total_temp;
        }

        public static SERIS LCM(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                // Each element is converted to int before LCM runs. A null becomes 0 through
                // GetValueOrDefault, and a fraction is cut off, so {4.7, 6} is treated as {4, 6}.
                // The single result is wrapped as a one-element series.
                return new double?[] { LCM(Array.ConvertAll<double?, int>(numbers.Data, o => (int)o.GetValueOrDefault())) };
            }
            return new SERIS();
        }

        /// <summary>
        /// Same dispatch as GCD. A single array or SERIS goes to the SERIS overload of LCM; other
        /// arguments go to it together.
        /// </summary>
        public static SERIS LCM(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return LCM((SERIS)Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return LCM((SERIS)(double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                // As in GCD, the Data of the SERIS argument is cast into a new SERIS before it
                // reaches the SERIS overload of LCM.
                return LCM((SERIS)((SERIS)numbers[0]).Data);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return LCM((SERIS)Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return LCM((SERIS)Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }


            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = double_temp;
                    }
                }
            }

            return LCM((SERIS)total_temp);
        }

        public static double? LN(double number)
        {
            // Math.Log is the natural logarithm. It returns negative infinity for 0 and NaN for a
            // negative number, and neither case throws.
            return Math.Log(number);
        }

        public static SERIS LN(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return LN((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS LN(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            // Each non-null element is replaced by its natural logarithm at the same index, and
            // null elements stay null.
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    total_temp[i] = Math.Log((double)double_temp);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS LN(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return LN(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return LN((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return LN((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return LN(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return LN(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        // ObjToDouble turns the nullable double_temp back into a plain double for
                        // Math.Log.
                        total_temp[i] = Math.Log(ObjToDouble(double_temp));
                    }
                }
            }

            return (SERIS)total_temp;
        }

        public static double? LOG(double? number)
        {
            // A null argument gives null instead of an exception. The other LOG overloads without
            // a base use Math.Log10 on each value in the same way.
            if (number != null)
            {
                return Math.Log10((double)number);
            }
            return null;
        }

        public static SERIS LOG(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return LOG((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS LOG(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    // This uses the base-10 logarithm, the same as LOG10, so 1000 gives 3 and 0.01
                    // gives -2.
                    total_temp[i] = Math.Log10((double)double_temp);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS LOG(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            // These branches forward to the double?[] and SERIS overloads of LOG, which also take
            // base 10.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return LOG(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return LOG((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return LOG((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return LOG(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return LOG(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = Math.Log10(ObjToDouble(double_temp));
                    }
                }
            }

            return (SERIS)total_temp;
        }

        public static double LOG(double number, double Base)
        {
            // Math.Log with a second argument takes the logarithm in that base, so 8 with base 2
            // gives 3. A base of 1 gives NaN.
            return Math.Log(number, Base);
        }
        public static object LOG(object number, object Base)
        {
            // Both arguments go through ObjToDouble, and the double result is returned boxed as an
            // object.
            double Base_temp = ObjToDouble(Base);
            return Math.Log(ObjToDouble(number), Base_temp);
        }

        public static SERIS LOG(SERIS numbers, double? Base)
        {
            if (numbers.Data != null)
            {
                return LOG((double?[])numbers.Data, Base);
            }
            return new SERIS();
        }

        public static SERIS LOG(double?[] numbers, double? Base)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;

            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            // The base is converted once before the loop, and the same base then applies to every
            // non-null element.
            double Base_temp = ObjToDouble(Base);
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    total_temp[i] = Math.Log(ObjToDouble(double_temp), Base_temp);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS LOG(object[] numbers, double? Base)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];
            

            if (numbers == null)
            {
                return new SERIS();
            }

            // Each array-like branch forwards the same Base, so the base applies whether the
            // values arrive as an array, a SERIS or loose arguments.
            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return LOG(Array.ConvertAll<double, double?>((double[])numbers[0], o => o), Base);
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return LOG((double?[])numbers[0], Base);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return LOG((SERIS)numbers[0], Base);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return LOG(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)), Base);
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return LOG(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)), Base);
            }

            // This is reached when the arguments are not a single array-like value. Each remaining
            // argument is converted and takes its logarithm in Base_temp.
            double Base_temp = ObjToDouble(Base);
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = Math.Log((double)double_temp, Base_temp);
                    }
                }
            }

            return (SERIS)total_temp;
        }

        public static double? LOG10(double number)
        {
            // The result matches the single-argument LOG overloads: Math.Log10 of the value.
            return Math.Log10(number);
        }

        public static SERIS LOG10(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return LOG10((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS LOG10(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    // Null elements stay null, so {10, null, 100} gives {1, null, 2}.
                    total_temp[i] = Math.Log10((double)double_temp);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS LOG10(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return LOG10(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return LOG10((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return LOG10((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return LOG10(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return LOG10(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = Math.Log10(ObjToDouble(double_temp));
                    }
                }
            }

            return (SERIS)total_temp;
        }

        /// <summary>
        /// Rounds away from zero to the next odd integer. The fraction is first cut off by the int
        /// cast, and the magnitude is then raised to an odd number greater than the truncated
        /// value, with the sign put back. Examples: 2.5 gives 3, 3.2 gives 5, 3 stays 3, -2 gives
        /// -3, 0 gives 1.
        /// </summary>
        public static double ODD(double number)
        {
            int sign_temp = 1;
            // The sign is taken from the original number, not from the truncated one. So -0.5
            // truncates to 0, which is even, and the method returns -1.
            int num_temp = Math.Abs((int)number);
            if (number < 0)
            {
                sign_temp = -1;
            }
            // -1 is returned unchanged.
            if (number + 1 == 0)
            {
                return number;
            }
            // For an even magnitude, one step is enough to reach an odd value; an odd magnitude
            // with a fraction needs two steps so the result still moves away from zero, as in 1.5
            // giving 3, while a whole odd number is already odd.
            if (num_temp % 2 == 0)
            {
                return sign_temp * (num_temp + 1);
            }
            return num_temp == Math.Abs(number) ? number : sign_temp * (num_temp + 2);
        }

        public static SERIS ODD(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return ODD((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS ODD(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    // Each non-null element goes through the scalar ODD rule, so {2.5, null, -2}
                    // gives {3, null, -3}.
                    total_temp[i] = ODD((double)double_temp);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS ODD(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return ODD(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return ODD((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return ODD((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return ODD(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return ODD(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        // ObjToDouble turns the nullable value back into a double, so the scalar
                        // double overload of ODD is chosen.
                        total_temp[i] = ODD(ObjToDouble(double_temp));
                    }
                }
            }

            return (SERIS)total_temp;
        }



        public static double PI()
        {
            return Math.PI;
        }

        public static double POWER(double number, double power)
        {
            // Math.Pow follows IEEE rules. For example, 2 and 10 give 1024, and a negative number
            // raised to a fractional power gives NaN.
            return Math.Pow(number, power);
        }

        public static object POWER(object number, object power)
        {
            // If either argument is null, the result is null. Otherwise both are converted through
            // ObjToDouble and the double result is boxed.
            if (number != null && power != null)
            {
                return Math.Pow(ObjToDouble(number), ObjToDouble(power));
            }
            return null;
        }

        public static SERIS POWER(SERIS numbers, double power)
        {
            if (numbers.Data != null)
            {
                return POWER((double?[])numbers.Data, power);
            }
            return new SERIS();
        }

        public static SERIS POWER(double?[] numbers, double power)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            // Every non-null element is raised to the same power, and null elements stay null at
            // their index.
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    total_temp[i] = Math.Pow((double)double_temp, power);
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS POWER(object[] numbers, double power)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return POWER(Array.ConvertAll<double, double?>((double[])numbers[0], o => o), power);
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return POWER((double?[])numbers[0], power);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return POWER((SERIS)numbers[0], power);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return POWER(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)), power);
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return POWER(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)), power);
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        total_temp[i] = Math.Pow(ObjToDouble(double_temp), power);
                    }
                }
            }

            return (SERIS)total_temp;
        }

        public static double MROUND(double number, double multiple)
        {
            // The quotient is rounded with Math.Round's default mode, which sends midpoints to the
            // even neighbour. With a multiple of 2, 7 gives 3.5, which rounds to 4, so the result
            // is 8. But 5 gives 2.5, which rounds to 2, so the result is 4.
            return multiple * (int)Math.Round(number / multiple);
        }

        public static SERIS MROUND(SERIS number, double multiple)
        {
            if (number.Data != null)
            {
                // Only the first element of the series is used, and the result is a one-element
                // series. {7, 1, 9} with a multiple of 3 gives 7/3 ≈ 2.33, which rounds to 2, so
                // the result is {6}. A null first element gives an empty SERIS.
                if (number.Data[0] != null)
                {
                    return (SERIS)(double)(multiple * (int)Math.Round((double)number.Data[0] / multiple));
                }
            }
            return new SERIS();
        }

        public static double? MULTINOMIAL(params double?[] numbers)
        {
            double total_temp = 0;
            double total2_temp = 1;
            double? double_temp = null;
            int length = numbers.Length;

            if (numbers == null || numbers.Length == 0)
            {
                return null;
            }

            // Null elements are skipped in both the running sum and the product of FACT values, so
            // they neither add to the numerator nor divide the result.
            for (int i = 0; i < length; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    total_temp += (double)double_temp;
                    total2_temp *= FACT((double)double_temp);
                }
            }

            // For 2 and 3 the result is FACT(5) / (FACT(2) * FACT(3)). When every element is null,
            // the sum is 0 and the product stays 1, so the result is FACT(0).
            return FACT(total_temp) / total2_temp;
        }

        public static SERIS MULTINOMIAL(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                return (SERIS)MULTINOMIAL((double?[])numbers.Data);
            }
            return new SERIS();
        }

        public static double RAND(double max)
        {
            Random random = new Random();
            // Random.Next with one bound returns 0 up to, but not including, that bound. max is
            // truncated to int first, so 6.9 gives values 0 to 5. A negative bound makes
            // Random.Next throw.
            return random.Next((int)max);
        }

        public static SERIS RAND(int num_data)
        {
            SERIS data;
            data = new SERIS();
            Random random = new Random();
            double?[] data_temp;
            // num_data sets the series length. Each element is an integer from 0 to 99, stored as
            // a double.
            data_temp = new double?[num_data];
            for (int i = 0; i < data_temp.Length; i++)
            {
                data_temp[i] = (double)random.Next(100);
            }
            data = data_temp;
            return data;
        }

        /// <summary>
        /// Both bounds are inclusive, so 1 and 6 give 1 to 6. Random.Next throws if the lower
        /// bound is greater than the upper bound.
        /// </summary>
        public static double RANDBETWEEN(double button, double top)
        {
            Random random = new Random();
            return random.Next((int)button, (int)top + 1);
        }

        public static object RANDBETWEEN(object button, object top)
        {
            Random random = new Random();
            // The (int) casts here unbox the objects, so both arguments must be boxed int values.
            // A boxed double fails the cast with an InvalidCastException. Both bounds are
            // inclusive, as in the double overload.
            return random.Next((int)button, (int)top + 1);
        }

        public static object RAND(object max)
        {
            Random random = new Random();
            // max must be a boxed int for the unboxing cast. The result is 0 up to max - 1,
            // returned boxed.
            return random.Next((int)max);
        }

        public static SERIS RAND(int num_data, double button, double top)
        {
            SERIS data;
            data = new SERIS();
            Random random = new Random();
            double?[] data_temp;
            data_temp = new double?[num_data];
            for (int i = 0; i < data_temp.Length; i++)
            {
                // Unlike RANDBETWEEN, the upper bound here is exclusive, so a button of 1 and a
                // top of 6 give values from 1 to 5.
                data_temp[i] = (double)random.Next((int)button, (int)top);
            }
            data = data_temp;
            return data;
        }

        public static double RADIANS(double angle)
        {
            // Degrees are scaled by pi over 180, so 180 gives Math.PI and 90 gives about 1.5708.
            return Math.PI * angle / 180;
        }

        public static SERIS RADIANS(SERIS numbers)
        {
            if (numbers.Data != null)
            {
                // Data is a double?[], so this call binds to the element-wise double?[] overload
                // below.
                return RADIANS(numbers.Data);
            }
            return new SERIS();
        }

        public static SERIS RADIANS(params double?[] numbers)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    // Null elements stay null, and each other element is converted to radians at
                    // its own index.
                    total_temp[i] = Math.PI * (double)double_temp / 180;
                }
            }
            return (SERIS)total_temp;
        }

        public static SERIS RADIANS(params object[] numbers)
        {
            String str_temp = "";
            int length_temp = numbers.Length;
            double? double_temp = null;
            double?[] total_temp = new double?[length_temp];

            if (numbers == null)
            {
                return new SERIS();
            }

            if (numbers.Length == 1 && numbers[0] is double[])
            {
                return RADIANS(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
            }
            if (numbers.Length == 1 && numbers[0] is double?[])
            {
                return RADIANS((double?[])numbers[0]);
            }
            if (numbers.Length == 1 && numbers[0] is SERIS)
            {
                return RADIANS((SERIS)numbers[0]);
            }

            if (numbers.Length == 1 && numbers[0] is int[])
            {
                return RADIANS(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
            }

            if (numbers.Length == 1 && numbers[0] is object[])
            {
                return RADIANS(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
            }

            for (int i = 0; i < length_temp; i++)
            {
                double_temp = ObjToDouble(numbers[i]);
                if (double_temp != null)
                {
                    str_temp = double_temp.ToString();
                    if (str_temp != "")
                    {
                        // ObjToDouble yields a plain double, which is multiplied by pi and divided
                        // by 180 as in the scalar overload.
                        total_temp[i] = Math.PI * ObjToDouble(double_temp) / 180;
                    }
                }
            }

            return (SERIS)total_temp;
        }

        public static double[] RANGE(double start, double stop)
        {
            List<double> date_temp = new List<double>();

            // Both ends are truncated to int, so 1.9 and 4.2 give 1, 2, 3, 4.
            int start_temp = (int)start;
            int stop_temp = (int)stop;

            // If start is below stop, the range counts up and includes both ends: 2 and 5 give 2,
            // 3, 4, 5. Otherwise it counts down, so 5 and 2 give 5, 4, 3, 2, and equal ends give
            // one element.
            if (start_temp < stop_temp)
            {
                for (; start_temp <= stop_temp; start_temp++)
                {
                    date_temp.Add(start_temp);
                }
            }
            else
            {
                while (start_temp >= stop_temp)
                {
                    date_temp.Add(start_temp);
                    start_temp--;
                }
            }
            return date_temp.ToArray();
        }

        public static object[] RANGE(object start, object stop)
        {
            List<object> date_temp = new List<object>();

            // These are unboxing casts, so start and stop must be boxed int values. The list holds
            // boxed ints.
            int start_temp = (int)start;
            int stop_temp = (int)stop;
            if (start_temp < stop_temp)
            {
                for (; start_temp <= stop_temp; start_temp++)
                {
                    date_temp.Add(start_temp);
                }
            }
            else
            {
                while (start_temp >= stop_temp)
                {
                    date_temp.Add(start_temp);
                    start_temp--;
                }
            }
            return date_temp.ToArray();
        }

        public static object[] RANGE(object start, object stop, object interval)
        {
            List<object> date_temp = new List<object>();
            // Unlike the two-argument object overload, the values are converted with ObjToDouble,
            // so the list holds boxed doubles.
            double stop_temp = ObjToDouble(stop);
            double interval_temp = ObjToDouble(interval);
            double start_temp = ObjToDouble(start);
            if (start_temp < stop_temp)
            {
                // interval must be greater than zero for either loop to end. It is added when
                // counting up and subtracted when counting down, so 0, 1 and 0.25 give 0, 0.25,
                // 0.5, 0.75, 1 as long as the additions land exactly on 1.
                while (start_temp <= stop_temp)
                {
                    date_temp.Add(start_temp);
                    start_temp += interval_temp;
                }
            }
            else
            {
                // For a descending range such as 10, 4 and 3, the values are 10, 7, 4. The
                // interval is still given as a positive number and is subtracted.
                while (start_temp >= stop_temp)
                {
                    date_temp.Add(start_temp);
                    start_temp -= interval_temp;
                }
            }
            return date_temp.ToArray();
        }

        public static double[] RANGE(double start, double stop, double interval)
        {
            List<double> date_temp = new List<double>();
            double start_temp = start;
            if (start_temp < stop)
            {
                // The same rule as the object version applies, but the values stay doubles. When
                // start equals stop, the descending branch runs and returns just start.
                for (; start_temp <= stop; start_temp += interval)
                {
                    date_temp.Add(start_temp);
                }
            }
            else
            {
                while (start_temp >= stop)
                {
                    date_temp.Add(start_temp);
                    start_temp -= interval;
                }
            }
            return date_temp.ToArray();
        }

        public static string ROMAN(int number)
        {
            // Values outside 0 to 3999 give the error text "#VALUE!". Zero passes this check and
            // is handled next.
            if (number < 0 || number > 3999)
            {
                return "#VALUE!";
            }
            // This empty string ends the recursion. Each branch below emits one symbol or pair and
            // calls again with the remainder, which reaches 0 at the end.
            if (number < 1)
            {
                return "";
            }
            // A char added to a string concatenates, so 'I' + "I" gives "II". A number such as 3
            // builds "III" through three recursive steps.
            if (number >= 1 && number < 4)
            {
                return ('I' + ROMAN(number - 1));
            }
            if (number == 4)
            {
                return ("IV" + ROMAN(number - 4));
            }
            if (number >= 5 && number < 9)
            {
                return ('V' + ROMAN(number - 5));
            }
            if (number == 9)
            {
                return ("IX" + ROMAN(number - 9));
            }
            if (number >= 10 && number < 40)
            {
                return ('X' + ROMAN(number - 10));
            }
            if (number >= 40 && number < 50)
            {
                return ("XL" + ROMAN(number - 40));
            }
            if (number >= 50 && number < 90)
            {
                return ('L' + ROMAN(number - 50));
            }
            if (number >= 90 && number < 100)
            {
                return ("XC" + ROMAN(number - 90));
            }
            if (number >= 100 && number < 400)
            {
                return ('C' + ROMAN(number - 100));
            }
            if (number >= 400 && number < 500)
            {
                return ("CD" + ROMAN(number - 400));
            }
            if (number >= 500 && number < 900)
            {
                return ('D' + ROMAN(number - 500));
            }
            if (number >= 900 && number < 1000)
            {
                return ("CM" + ROMAN(number - 900));
            }
            // 1994 is built as M and 994, then CM and 94, then XC and 4, then IV and 0, giving
            // MCMXCIV.
            if (number >= 1000)
            {
                return ('M' + ROMAN(number - 1000));
            }

            return "#VALUE!";
        }

        /// <summary>
        /// Midpoints round away from zero, as spreadsheets do, so 2.5 gives 3 and -2.5 gives -3,
        /// unlike the default banker's rounding used in MROUND. num_digits must be at most 15, or
        /// Math.Round throws. A negative num_digits rounds to tens, hundreds and so on.
        /// </summary>
        public static double ROUND(double number, int num_digits)
        {
            // For a negative num_digits, the number is divided by a power of ten, rounded to a
            // whole number, and multiplied back. 1234.5 with -2 gives 12.345, which rounds to 12,
            // so the result is 1200. A num_digits of 0 or more goes straight to Math.Round with
            // that many decimals.
            return num_digits < 0 ? Math.Round(number / Math.Pow(10, -num_digits), MidpointRounding.AwayFromZero) * Math.Pow(10, -num_digits) : Math.Round(number, num_digits, MidpointRounding.AwayFromZero);
        }

        public static SERIS ROUND(SERIS numbers, int num_digits)
        {
            if (numbers.Data != null)
            {
                return ROUND((double?[])numbers.Data, num_digits);
            }
            return new SERIS();
        }

        public static SERIS ROUND(double?[] numbers, int num_digits)
        {
            int length_temp = numbers.Length;
            double?[] total_temp = new double?[length_temp];
            double? double_temp = null;
            if (numbers == null || numbers.Length == 0)
            {
                return new SERIS();
            }
            for (int i = 0; i < length_temp; i++)
            {
                double_temp = numbers[i];
                if (double_temp != null)
                {
                    // Each non-null element is rounded with the same num_digits by the scalar
                    // ROUND rule, so {2.5, null, 1.24} with 1 gives {2.5, null, 1.2}.
                    total_temp[i] = ROUND((double)double_temp, num_digits);
                }
            }
            return (SERIS)total_temp;
        }
    }
}
