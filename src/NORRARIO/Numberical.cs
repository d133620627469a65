using System;

namespace NORRARIO
{
    public partial class Interpreter
    {
        /// <summary>
        /// Scalar math for numbers held as text. Each value goes through VectorsMath.ArrayCalc as a
        /// one-cell vector, so rounding (PRECISION, away from zero) and truth (only 1 is true) are
        /// the same as for vectors; "null" or an empty text is a missing value.
        /// </summary>
        static class Numberical
        {
            static double? Cell(string value)
            {
                if (value == null || value.Trim().Length == 0 || value == "null")
                    return null;
                return Convert.ToDouble(value);
            }

            /// <summary>
            /// The result as a VAR: comparisons, logic and ISNULL give Bool "1"/"0", a missing
            /// value gives Null, the rest Double.
            /// </summary>
            static VAR Result(double? value, bool isbool)
            {
                if (value == null)
                    return new VAR("null", TYPE.Null);
                return new VAR(value.ToString(), isbool ? TYPE.Bool : TYPE.Double, false, true);
            }

            static void NotSupported(string opration)
            {
                Token.ThrowError2("Operator '" + opration + "' is not supported for numbers!");
            }

            public static VAR Math1Result(string opration, string value, int precision)
            {
                double? x = Cell(value);
                double? r;
                switch (opration)
                {
                    case "u+": r = x; break;
                    case "++": r = VectorsMath.ArrayCalc(new double?[] { x }, new double?[] { 1 }, "+", precision)[0]; break;
                    case "--": r = VectorsMath.ArrayCalc(new double?[] { x }, new double?[] { 1 }, "-", precision)[0]; break;
                    case "ROUND": r = x == null ? null : VectorsMath.PostProcess((double)x, 0); break;
                    default:
                        r = VectorsMath.ArrayCalc(new double?[] { x }, opration, precision)[0];
                        if (r == null && x != null)
                            NotSupported(opration);
                        break;
                }
                return Result(r, opration == "ISNULL");
            }

            /// <summary>
            /// A compound assignment computes as its base operator; the caller stores it.
            /// </summary>
            public static string BaseOperator(string opration)
            {
                switch (opration)
                {
                    case "+=": case "-=": case "*=": case "/=": case "%=": case "^=": case "|=":
                        return opration.Substring(0, 1);
                }
                return opration;
            }

            public static VAR Math2Result(string opration, string value1, string value2, int precision)
            {
                double? a = Cell(value1);
                double? b = Cell(value2);
                double? r = null;
                opration = BaseOperator(opration);
                bool known = a != null && b != null;
                switch (opration)
                {
                    case "//": if (known) r = Math.Floor((double)a / (double)b); break;
                    case "<<": if (known) r = (double)(Convert.ToInt64(a) << Convert.ToInt32(b)); break;
                    case ">>": if (known) r = (double)(Convert.ToInt64(a) >> Convert.ToInt32(b)); break;
                    case "LOG": if (known) r = VectorsMath.PostProcess(Math.Log((double)a, (double)b), precision); break;
                    case "ROUND": if (known) r = VectorsMath.PostProcess((double)a, Convert.ToInt32(b)); break;
                    case "ROOT": if (known) r = VectorsMath.PostProcess(Math.Pow((double)a, 1 / (double)b), precision); break;
                    // CLIP keeps the first value where the mask is 1 or more, as linecalc does.
                    case "CLIP": if (known && b >= 1) r = a; break;
                    // SETNULL gives null where the condition is true, else the second value.
                    case "SETNULL": if (a != 1) r = b; break;
                    default:
                        r = VectorsMath.ArrayCalc(new double?[] { a }, new double?[] { b }, opration, precision)[0];
                        if (r == null && known)
                            NotSupported(opration);
                        break;
                }
                return Result(r, Token.IsLogical(opration) || opration == "&" || opration == "|");
            }

            /// <summary>
            /// IF: the condition is true for the same texts ResultType takes as true.
            /// </summary>
            public static VAR Math3Result(string opration, string condition, string value1, string value2)
            {
                if (opration != "IF")
                    NotSupported(opration);
                bool istrue = condition == "1" || condition == "True" || condition == "T" || condition == "Yes";
                return Result(Cell(istrue ? value1 : value2), false);
            }
        }
    }
}
