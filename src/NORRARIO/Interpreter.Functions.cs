/*
 * Provides the interpreter's built-in numeric functions. DoAny first resolves name-only arguments
 * to stored variables. It sends a two-operand MIN or MAX involving a map to PrepareforApply, and
 * otherwise dispatches by name. MEAN, MIN, MAX, SUM and COUNT reduce their arguments to one Double
 * through the get methods, while IF, FOR and FOREACH go to PrepareforApply. The get methods share
 * one conversion: each argument, whether a number, flag, vector or raster, becomes a single value
 * before the values are combined. The math region computes Gamma by shifting the argument into a
 * range where a polynomial ratio applies, and uses Stirling's series for large magnitudes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
namespace NORRARIO
{
        public partial class Interpreter
        {
            /// <summary>
            /// Linear, exact, case-sensitive search; an empty array gives false.
            /// </summary>
            private static bool Contains(string token, string[] array)
            {
                foreach (string item in array)
                {
                    if (item == token)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Same linear search for a single character; an empty array gives false.
            /// </summary>
            private static bool ContainsChar(char tokench, char[] array)
            {
                foreach (char item in array)
                {
                    if (item == tokench)
                    {
                        return true;
                    }
                }
                return false;
            }


#region math

    /// <summary>
    /// Computes the Gamma function
    /// </summary>
    public static Double gamma(double x)
    {
        /* Rational approximation coefficients for small x */
        double[] GS1 =
        { 
            1.60119522476751861407E-4,
            1.19135147006586384913E-3,
            1.04213797561761569935E-2,
            4.76367800457137231464E-2,
            2.07448227648435975150E-1,
            4.94214826801497100753E-1,
            9.99999999999999996796E-1
        };
        // GS1 holds seven coefficients (degree 6) and GS2 holds eight (degree 7). Their ratio
        // gives Gamma on [2,3] after the argument is shifted down by 2.
        double[] GS2 =
        { 
            -2.31581873324120129819E-5,
            5.39605580493303397842E-4,
            -4.45641913851797240494E-3,
            1.18139785222060435552E-2,
            3.58236398605498653373E-2,
            -2.34591795718243348568E-1,
            7.14304917030273074085E-2,
            1.00000000000000000320E0
        };

        double p, z;
        double q = Math.Abs(x);

        // Large |x| uses Stirling directly. Large negative x uses the reflection Gamma(-q) = -pi /
        // (q sin(pi z) Gamma(q)), where z is q's distance to the nearer integer. Negative integers
        // below -33 throw, since Gamma has poles there.
        if (q > 33.0)
        {
            if (x < 0.0)
            {
                p = Math.Floor(q);
                if (p == q)
                    throw new ArithmeticException("gamma: overflow");
                z = q - p;
                if (z > 0.5)
                {
                    p += 1.0;
                    z = q - p;
                }
                z = q * Math.Sin(Math.PI * z);
                if (z == 0.0)
                    throw new ArithmeticException("gamma: overflow");

                z = Math.Abs(z);
                z = Math.PI / (z * Stirling(q));

                // The sign follows the parity of floor(q): even gives a negative result. Example:
                // x = -34.5 gives floor 34, so the result is negative.
                return (Math.Floor(q) % 2.0 == 0.0) ? -z : z;
            }
            else
            {
                return Stirling(x);
            }
        }

        z = 1.0;
        // Uses Gamma(x) = (x-1) Gamma(x-1) to step x down into [2,3) while multiplying z. Example
        // gamma(4.5): z becomes 3.5 and then 8.75, with x = 2.5, and the ratio gives about 1.3293,
        // so the result is about 11.632. For gamma(5), x ends at 2 with z = 24.
        while (x >= 3.0)
        {
            x -= 1.0;
            z *= x;
        }

        // Negative x is raised one step at a time using Gamma(x) = Gamma(x+1)/x. A value within
        // 1e-9 below zero returns the small-x form z / ((1 + 0.5772156649015329 x) x).
        while (x < 0.0)
        {
            if (x == 0.0)
            {
                throw new ArithmeticException("gamma: singular");
            }
            else if (x > -1.0E-9)
            {
                return (z / ((1.0 + 0.5772156649015329 * x) * x));
            }
            z /= x;
            x += 1.0;
        }

        // Same stepping for x below 2. An exact zero throws "singular", whether it is given
        // directly or reached from a negative integer such as -2 (-2, -1, 0). A positive x below
        // 1e-9 returns the small-x form.
        while (x < 2.0)
        {
            if (x == 0.0)
            {
                throw new ArithmeticException("gamma: singular");
            }
            else if (x < 1.0E-9)
            {
                return (z / ((1.0 + 0.5772156649015329 * x) * x));
            }
            z /= x;
            x += 1.0;
        }

        // When x lands exactly on 2, Gamma(2) is 1, so z alone is the answer.
        if ((x == 2.0) || (x == 3.0)) return z;

        x -= 2.0;
        p = EvalPolynomial(x, GS1, 6);
        q = EvalPolynomial(x, GS2, 7);
        return z * p / q;
    }

    /// <summary>
    ///  evaluates polynomial defined in coef at x
    /// </summary>
    private static Double EvalPolynomial(double x, double[] coef, int N)
    {
        /* Evaluate the polynomial of degree N defined in coef at
           the point x.
           The array coef contains the N+1 terms, starting with
           that of the highest degree. */
        double ans = coef[0];
        // Horner's scheme: coef holds N+1 terms, highest degree first. Example: coef {2,3,4}, N =
        // 2, x = 1.5 gives 2, then 6, then 13, matching 2x² + 3x + 4.
        for (int i = 1; i <= N; i++)
        {
            ans = ans * x + coef[i];
        }
        return ans;
    }

    /// <summary>
    ///  Gamma function computed by Stirling's formula
    /// </summary>
    private static Double Stirling(double x)
    {
        //Cephes MAXSTIR number 
        double MAXSTIR = 143.01608;
        // Five coefficients (degree 4) for the correction series in 1/x.
        double[] STIR = {
            7.87311395793093628397E-4,
            -2.29549961613378126380E-4,
            -2.68132617805781232825E-3,
            3.47222221605458667310E-3,
            8.33333333333482257126E-2,
        };
        // The result is SQTPI · x^(x-0.5) · e^(-x) · w, where w = 1 + P(1/x)/x corrects the
        // leading term.
        double w = 1.0 / x;
        double y = Math.Exp(x);

        w = 1.0 + w * EvalPolynomial(w, STIR, 4);

        if (x > MAXSTIR)
        {
            // Above MAXSTIR, x^(x-0.5) is built as v·(v/e^x) with v = x^(0.5x-0.25), because v·v
            // equals x^(x-0.5). Dividing before the second multiply keeps the intermediate value
            // smaller.
            double v = Math.Pow(x, 0.5 * x - 0.25);
            y = v * (v / y);
        }
        else
        {
            y = Math.Pow(x, x - 0.5) / y;
        }
        y = SQTPI * y * w;
        return y;
    }
#endregion



            /// <summary>
            /// Normalises the arguments, then dispatches by function name. Name-only arguments
            /// (type Unknown) are replaced by their variable's VAR, and every branch below works on
            /// this normalised list.
            /// </summary>
            internal VAR DoAny(string funcoprate, List<VAR> anyarguments1, int CurLine, int CurCol)
            {
                VAR v = new VAR();
                List<VAR> anyarguments = new List<VAR>();
                for (int j = 0; j < anyarguments1.Count; j++)
                {
                    VAR vv = new VAR(); vv = anyarguments1[j];
                    // Unknown arguments are variable names. Raster results keep the name rather
                    // than the stored value, and constants are treated as doubles.
                    if (vv.type == TYPE.Unknown)
                    {
                        vv = GetVariable((anyarguments1[j].value), CurLine, CurCol);
                        if (vv.type == TYPE.Raster)
                        {
                            vv.value = anyarguments1[j].value;
                        }
                        else if (vv.type == TYPE.Constant)
                        {
                            vv.type = TYPE.Double;
                        }
                    }

                    anyarguments.Add(vv);

                }

                // MIN and MAX of two operands with a map run cell by cell, as linecalc's
                // MIN and MAX rows do.
                if ((funcoprate == "MIN" || funcoprate == "MAX") && anyarguments.Count == 2 && (IsRaster(anyarguments[0].value) || IsRaster(anyarguments[1].value)))
                    return PrepareforApply(funcoprate, anyarguments[0], anyarguments[1], CurLine, CurCol);
                // With no arguments, any function returns Void with empty text. The MIN/MAX check
                // above needs two arguments, so its position relative to this check changes
                // nothing.
                if (anyarguments.Count == 0)
                {
                    v.value = ""; v.type = TYPE.Void; return v;

                }
                switch (funcoprate)
                {
                    // MEAN, MIN, MAX, COUNT and SUM each reduce all arguments to one Double
                    // through the get methods below.
                    case "MEAN":
                            v = getMean(anyarguments, CurLine, CurCol);

                        break;
                    case "MIN":
                            v = getMin(anyarguments, CurLine, CurCol);
                        break;
                    case "MAX":
                            v = getMax(anyarguments, CurLine, CurCol);
                        break;
                    case "COUNT":
                            v = getCount(anyarguments, CurLine, CurCol);
                        break;
                    case "SUM":
                            v = getSum(anyarguments, CurLine, CurCol);
                        break;  
                    // LOG returns the VAR created at the start, unchanged.
                    case "LOG":
                        break;
                    
                    case "IF":
                        // IF needs exactly three arguments, passed in order to the three-operand
                        // PrepareforApply. Other counts report a Parse error through ThrowError.
                        if (anyarguments.Count == 3)
                        {
                            v = PrepareforApply(funcoprate, anyarguments[0], anyarguments[1], anyarguments[2], CurLine, CurCol); ;
                        }
                        else
                        {
                            ThrowError("'If' takes 3 argument not " + anyarguments.Count + "!", "Parse", CurLine, CurCol);
                        }
                        break;
                    case "FOR":
                        // FOR requires exactly four arguments; the first three are passed to
                        // PrepareforApply.
                        if(anyarguments.Count==4)
                        {
                        v = PrepareforApply(funcoprate, anyarguments[0], anyarguments[1], anyarguments[2], CurLine, CurCol); ;
                        }
                        else
                        {
                            ThrowError("'For' takes 4 argument not " + anyarguments.Count + "!", "Parse", CurLine, CurCol);
                        }
                        break;
                    case "FOREACH":
                        if (anyarguments.Count == 2)
                        {
                            // Two arguments use the two-operand form.
                            v = PrepareforApply(funcoprate, anyarguments[0], anyarguments[1], CurLine, CurCol);
                        }
                        else if (anyarguments.Count == 3)
                        {
                            // A FOREACH call with any count other than two or three returns the
                            // initial VAR.
                            v = PrepareforApply(funcoprate, anyarguments[0], anyarguments[1], anyarguments[2], CurLine, CurCol); ;
                        }
                        

                        break;
                    default:
                        break;
                }
            
                return v;
            }

            /// <summary>
            /// Each argument collapses to one number before averaging. Numbers go through
            /// Double.Parse in the current culture. Bool is 1 for "1", "True", "T" or "Yes" and 0
            /// otherwise, and Null is 0. A tab-separated Vector gives its own average, and a Raster
            /// gives Map1Aggregat's MEAN. Other types count as 0. A vector is therefore one item:
            /// MEAN of vector 1,2,3 and 6 is (2 + 6) / 2 = 4, not 3.
            /// </summary>
            internal VAR getMean(List<VAR> anyarguments, int CurLine, int CurCol)
            {
                VAR v = new VAR();
                VAR vr = new VAR();
                double[] values = new double[anyarguments.Count];
                int I = -1;
                foreach (var item in anyarguments)
                {
                    double r = 0;

                    I++;
                    if (item.type == TYPE.Double || item.type == TYPE.Integer || item.type == TYPE.Constant)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Bool)
                    {
                        string str = item.value.ToString();
                        if (str == "1" | str == "True" || str == "T" || str == "Yes") { r = 1; }
                        else { r = 0; }
                    }
                    else if (item.type == TYPE.ListIndex)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Null)
                    {
                        r = 0;
                    }
                    else if (item.type == TYPE.Vector)
                    {
                        double[] numbers = Array.ConvertAll(item.value.Split('\t'), Double.Parse);
                        r = numbers.Average();
                    }
                    else if (item.type == TYPE.Raster)
                    {
                        Interpreter cInterpreter = new Interpreter();
                        // The raster is aggregated in "MapSingle" mode; a result that is not
                        // Double is reported through ThrowError.
                        vr = Map1Aggregat("MEAN", (item.value), CurLine, CurCol, "MapSingle");
                        if (vr.type == TYPE.Double)
                        {
                            r = Double.Parse(vr.value);
                        }
                        else
                        {
                            ThrowError("Error in map calculation " + item.value, "Aggregation Error", CurLine, CurCol);
                        }


                    }
                    values[I] = r;
                }
                // Average of an empty array throws; DoAny returns before reaching here when there
                // are no arguments.
                v.value = values.Average().ToString();
                v.type = TYPE.Double;
                return v;

            }
            /// <summary>
            /// Uses the same conversion as getMean, with Min in place of Average. Example: vector
            /// "5\t1\t9" and 3 give min(1, 3) = 1. Types with no branch contribute 0, which can
            /// become the minimum.
            /// </summary>
            internal VAR getMin(List<VAR> anyarguments, int CurLine, int CurCol)
            {
                VAR v = new VAR();
                VAR vr = new VAR();
                double[] values = new double[anyarguments.Count];
                int I = -1;
                foreach (var item in anyarguments)
                {
                    double r = 0;

                    I++;
                    if (item.type == TYPE.Double || item.type == TYPE.Integer || item.type == TYPE.Constant)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Bool)
                    {
                        string str = item.value.ToString();
                        if (str == "1" | str == "True" || str == "T" || str == "Yes") { r = 1; }
                        else { r = 0; }
                    }
                    else if (item.type == TYPE.ListIndex)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Null)
                    {
                        r = 0;
                    }
                    else if (item.type == TYPE.Vector)
                    {
                        double[] numbers = Array.ConvertAll(item.value.Split('\t'), Double.Parse);
                        r = numbers.Min();
                    }
                    else if (item.type == TYPE.Raster)
                    {
                        Interpreter cInterpreter = new Interpreter();
                        vr = Map1Aggregat("MIN", (item.value), CurLine, CurCol, "MapSingle");
                        if (vr.type == TYPE.Double)
                        {
                            r = Double.Parse(vr.value);
                        }
                        else
                        {
                            ThrowError("Error in map calculation " + item.value, "Aggregation Error", CurLine, CurCol);
                        }


                    }
                    values[I] = r;

                }
                v.value = values.Min().ToString();
                v.type = TYPE.Double;
                return v;

            }
            /// <summary>
            /// Mirror of getMin using Max. A Vector contributes its largest element and types with
            /// no branch contribute 0, so all-negative numbers plus such a value give 0.
            /// </summary>
            internal VAR getMax(List<VAR> anyarguments, int CurLine, int CurCol)
            {
                VAR v = new VAR();
                VAR vr = new VAR();
                double[] values = new double[anyarguments.Count];
                int I = -1;
                foreach (var item in anyarguments)
                {
                    double r = 0;

                    I++;
                    if (item.type == TYPE.Double || item.type == TYPE.Integer || item.type == TYPE.Constant)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Bool)
                    {
                        string str = item.value.ToString();
                        if (str == "1" | str == "True" || str == "T" || str == "Yes") { r = 1; }
                        else { r = 0; }
                    }
                    else if (item.type == TYPE.ListIndex)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Null)
                    {
                        r = 0;
                    }
                    else if (item.type == TYPE.Vector)
                    {
                        double[] numbers = Array.ConvertAll(item.value.Split('\t'), Double.Parse);
                        r = numbers.Max();
                    }
                    else if (item.type == TYPE.Raster)
                    {
                        Interpreter cInterpreter = new Interpreter();
                        vr = Map1Aggregat("MAX", (item.value), CurLine, CurCol, "MapSingle");
                        if (vr.type == TYPE.Double)
                        {
                            r = Double.Parse(vr.value);
                        }
                        else
                        {
                            ThrowError("Error in map calculation " + item.value, "Aggregation Error", CurLine, CurCol);
                        }


                    }
                    values[I] = r;

                }
                v.value = values.Max().ToString();
                v.type = TYPE.Double;
                return v;

            }
            /// <summary>
            /// A single raster returns Map1Aggregat's SUM result as it is, whatever its type.
            /// Otherwise each argument is converted as in getMean and the values are added; vector
            /// "1\t2" plus 3 gives 6.
            /// </summary>
            internal VAR getSum(List<VAR> anyarguments, int CurLine, int CurCol)
            {
                VAR v = new VAR();
                VAR vr = new VAR();
                double[] values = new double[anyarguments.Count];
                int I = -1;
                if (anyarguments.Count == 1 && anyarguments[0].type == TYPE.Raster)
                {
                    vr = Map1Aggregat("SUM", (anyarguments[0].value), CurLine, CurCol, "MapSingle");
                    return vr;
                }
                foreach (var item in anyarguments)
                {
                    double r = 0;

                    I++;
                    if (item.type == TYPE.Double || item.type == TYPE.Integer || item.type == TYPE.Constant)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Bool)
                    {
                        string str = item.value.ToString();
                        if (str == "1" | str == "True" || str == "T"|| str == "Yes") { r = 1; }
                        else { r = 0; }
                    } 
                    else if (item.type == TYPE.ListIndex)
                    {
                        r = Double.Parse(item.value);
                    }
                    else if (item.type == TYPE.Null)
                    {
                        r = 0;
                    }
                    else if (item.type == TYPE.Vector)
                    {
                        double[] numbers = Array.ConvertAll(item.value.Split('\t'), Double.Parse);
                        r = numbers.Sum();
                    }
                    else if (item.type == TYPE.Raster)
                    {
                        Interpreter cInterpreter = new Interpreter();
                        vr = Map1Aggregat("SUM", (item.value), CurLine, CurCol, "MapSingle");
                        if (vr.type == TYPE.Double)
                        {
                            r = Double.Parse(vr.value);
                        }
                        else
                        {
                            ThrowError("Error in map calculation " + item.value, "Aggregation Error", CurLine, CurCol);
                        }


                    }
                    values[I] = r;
                 
                }
                v.value = values.Sum().ToString();
                v.type = TYPE.Double;
                return v;

            }
            /// <summary>
            /// Three cases. One Vector counts its tab-separated entries, and each entry must parse
            /// as a double or Double.Parse throws. One Raster returns Map1Aggregat's COUNT text.
            /// Anything else counts the arguments, so COUNT(a, b, c) is 3 even when a is a vector.
            /// The result type is always Double.
            /// </summary>
            internal VAR getCount(List<VAR> anyarguments, int CurLine, int CurCol)
            {
                VAR v = new VAR();

                if (anyarguments.Count == 1 && anyarguments[0].type == TYPE.Vector)
                {
                    double[] numbers = Array.ConvertAll(anyarguments[0].value.Split('\t'), Double.Parse);
                   int c=  numbers.Count();
                    v.value = c.ToString();

                }
                else if (anyarguments.Count == 1 && anyarguments[0].type == TYPE.Raster)
                {
 

                    v.value = Map1Aggregat("COUNT", anyarguments[0].value, CurLine, CurCol, "MapSingle").value;

                }
                else
                {
                    v.value = anyarguments.Count.ToString();

                }
                v.type = TYPE.Double;
                return v;

            }

    }
}
