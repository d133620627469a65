/*
 * Runs element-wise arithmetic, comparisons, logic and math functions over vectors stored as
 * tab-separated strings of numbers, where an empty field marks a missing element. Each public
 * entry point splits the text and turns every field into a nullable double through Conv2Nullable.
 * It then hands the arrays to the ArrayCalc overload that matches the operand shape and joins the
 * results back with tabs. ApplyVector wraps the outcome in a VAR of type Vector that carries the
 * unit of the first operand. Operand errors are reported through a modal message box rather than
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORRARIO
{
    public partial class Interpreter
    {
        partial class VectorsMath
        {
            /// <summary>
            /// Unary entry point that splits the value, converts each field, applies opration to
            /// each element and rejoins the results. For example, "1\t\t3" with SQRT at precision 2
            /// becomes 1, null and 1.73, and is returned as "1\t\t1.73", because a null double?
            /// prints as an empty string. CurLine and CurCol are not read here.
            /// </summary>
            public static VAR ApplyVector(string opration, VAR inputOperand, int CurLine, int CurCol, int Precision)
            {
                VAR result;
                result = new VAR();
                result.type = TYPE.Vector;
                result.Unit = inputOperand.Unit;

                string[] theVector = inputOperand.value.Split('\t');
                double?[] theCalVector = Array.ConvertAll(theVector, new Converter<string, double?>(Conv2Nullable));
                double?[] finalVector = ArrayCalc(theCalVector, opration, Precision);
                result.value = String.Join("\t", finalVector.Select(p => p.ToString()).ToArray());

                return result;
            }

            /// <summary>
            /// Binary entry point that picks a path from the operand types. Two vectors are
            /// combined element by element. A Double, Integer or Bool on the left goes to
            /// ValueVectorCalc, and one on the right goes to VectorValueCalc, so the scalar keeps
            /// its side for order-sensitive operations such as "-", "/" or "^".
            /// </summary>
            public static VAR ApplyVector(string opration, VAR inputOperand1, VAR inputOperand2, int CurLine, int CurCol, int Precision)
            {
                VAR result;
                result = new VAR();
                result.type = TYPE.Vector;
                // The unit always comes from the first operand, even when that operand is the
                // scalar.
                result.Unit = inputOperand1.Unit;

                if (inputOperand1.type == TYPE.Vector && inputOperand2.type == TYPE.Vector)
                {
                    string[] theVector1 = inputOperand1.value.Split('\t');
                    double?[] theCalVector1 = Array.ConvertAll(theVector1, new Converter<string, double?>(Conv2Nullable));
                    string[] theVector2 = inputOperand2.value.Split('\t');
                    double?[] theCalVector2 = Array.ConvertAll(theVector2, new Converter<string, double?>(Conv2Nullable));
                    double?[] finalVector = ArrayCalc(theCalVector1, theCalVector2, opration, Precision);
                    result.value = String.Join("\t", finalVector.Select(p => p.ToString()).ToArray());
                }
                else if (inputOperand1.type == TYPE.Double && inputOperand2.type == TYPE.Vector)
                {
                    result.value = ValueVectorCalc(inputOperand1.value, inputOperand2.value, opration, Precision);
                }
                else if (inputOperand1.type == TYPE.Integer && inputOperand2.type == TYPE.Vector)
                {
                    result.value = ValueVectorCalc(inputOperand1.value, inputOperand2.value, opration, Precision);
                }
                else if (inputOperand1.type == TYPE.Bool && inputOperand2.type == TYPE.Vector)
                {
                    result.value = ValueVectorCalc(inputOperand1.value, inputOperand2.value, opration, Precision);                    
                }
                else if (inputOperand1.type == TYPE.Vector && inputOperand2.type == TYPE.Double)
                {
                    result.value = VectorValueCalc(inputOperand1.value, inputOperand2.value, opration, Precision);
                }
                else if (inputOperand1.type == TYPE.Vector && inputOperand2.type == TYPE.Integer)
                {
                    result.value = VectorValueCalc(inputOperand1.value, inputOperand2.value, opration, Precision);
                }
                else if (inputOperand1.type == TYPE.Vector && inputOperand2.type == TYPE.Bool)
                {
                    result.value = VectorValueCalc(inputOperand1.value, inputOperand2.value, opration, Precision);
                }
                else
                {
                    // The message box does not throw, so evaluation continues with a VAR that has
                    // only its type and unit set.
                    MessageBox.Show("Array operation '" + opration + "' is not allowed for " + inputOperand1.type + " and " + inputOperand2.type, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                return result;
            }

            /// <summary>
            /// Parses the left-hand scalar and converts the vector text. It passes both to the
            /// ArrayCalc overload that takes the scalar first, then rejoins the elements with tabs.
            /// </summary>
            public static string ValueVectorCalc(string theValue, string data, string opration, int Precision)
            {
                // null, a single space or the text "null" give a missing scalar. Any other text
                // goes through double.Parse, which throws FormatException when the text is not a
                // number.
                double? scalar = theValue == null || theValue == " " || theValue == "null" ? null : new Nullable<double>(double.Parse(theValue));
                string[] theVector = data.Split('\t');
                double?[] theCalVector = Array.ConvertAll(theVector, new Converter<string, double?>(Conv2Nullable));
                double?[] finalVector = ArrayCalc(scalar, theCalVector, opration, Precision);
                string joined = String.Join("\t", finalVector.Select(p => p.ToString()).ToArray());

                return joined;

            }
            /// <summary>
            /// Mirror of ValueVectorCalc with the scalar on the right, calling the ArrayCalc
            /// overload that takes the vector first.
            /// </summary>
            public static string VectorValueCalc(string data, string theValue, string opration, int Precision)
            {                
                double? scalar = theValue == null || theValue == " " || theValue == "null" ? null : new Nullable<double>(double.Parse(theValue));
                string[] theVector = data.Split('\t');
                double?[] theCalVector = Array.ConvertAll(theVector, new Converter<string, double?>(Conv2Nullable));
                double?[] finalVector = ArrayCalc(theCalVector, scalar, opration, Precision);
                string joined = String.Join("\t", finalVector.Select(p => p.ToString()).ToArray());

                return joined;

            }
            static double? Conv2Nullable(string itemdbl)
            {
                if (itemdbl.Trim().Length > 0 && !String.IsNullOrEmpty(itemdbl))
                    return Convert.ToDouble(itemdbl);
                else
                    return null;
            }
            /// <summary>
            /// Applies a one-argument function to each element. The output array starts filled with
            /// null, so null inputs stay null in every case except ISNULL. Most results are rounded
            /// through PostProcess, but "u-", ABS and "!" are stored unrounded.
            /// </summary>
            public static double?[] ArrayCalc(double?[] inputVector, string opration, int precision)
            {
                double?[] outputVector = new double?[inputVector.Length];
                int i = 0;
                // Names are matched case-sensitively, so an unmatched name such as "sqrt" returns
                // an all-null array of the input's length.
                switch (opration.ToString())
                {
                    case "SQRT": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Sqrt((double)inputVector[i]), precision); } } break;
                    case "SIGN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Sign((double)inputVector[i]), precision); } } break;
                    // ISNULL is the only case that writes a value for missing inputs: a null
                    // element gives 1 and any present value gives 0, so [5, null] becomes [0, 1].
                    case "ISNULL": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = 0; } else outputVector[i] = 1; } break;
                    case "u-": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = 0 - (double)inputVector[i]; } } break;
                    case "ABS": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = Math.Abs((double)inputVector[i]); } } break;
                    case "ACOS": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Acos((double)inputVector[i]), precision); } } break;
                    case "ASIN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Asin((double)inputVector[i]), precision); } } break;
                    case "ATAN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Atan((double)inputVector[i]), precision); } } break;
                    case "COS": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Cos((double)inputVector[i]), precision); } } break;
                    // COT, CSC and SEC divide 1 by Tan, Sin or Cos. Where that function returns 0,
                    // as Tan and Sin do at 0, double division gives infinity, and rounding leaves
                    // it unchanged.
                    case "COT": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(1 / Math.Tan((double)inputVector[i]), precision); } } break;
                    case "CSC": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(1 / Math.Sin((double)inputVector[i]), precision); } } break;
                    case "SEC": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(1 / Math.Cos((double)inputVector[i]), precision); } } break;
                    // Computes a factorial by repeated multiplication up to the truncated integer
                    // part. For example, 4.7 gives 2*3*4 = 24, while 0, 1 and any negative value
                    // give 1 because the inner loop never runs.
                    case "!": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { double r = 1; for (int j = 2; j <= (int)inputVector[i]; j++) { r = r * j; }; outputVector[i] = r; } } break;
                    case "LN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Log((double)inputVector[i]), precision); } } break;
                    case "LOG10": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Log10((double)inputVector[i]), precision); } } break;
                    case "SIN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Sin((double)inputVector[i]), precision); } } break;
                    case "TAN": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Tan((double)inputVector[i]), precision); } } break;
                    case "EXP": { for (i = 0; i < inputVector.Length; i++) if (inputVector[i] != null) { outputVector[i] = PostProcess(Math.Exp((double)inputVector[i]), precision); } } break;
                }
                return outputVector;
            }
            /// <summary>
            /// Rounds to Precision decimal places with halves going away from zero, so 0.125 at
            /// precision 2 gives 0.13 rather than the banker's 0.12. Math.Round throws when
            /// Precision is outside 0 to 15.
            /// </summary>
            internal static double? PostProcess(double val, int Precision) { return Math.Round(val, Precision, MidpointRounding.AwayFromZero); }
            /// <summary>
            /// Combines two vectors position by position. An element is written only when both
            /// sides are present, so a null on either side leaves null at that index. Arithmetic
            /// and "^" results are rounded through PostProcess; comparisons, logic, MIN and MAX
            /// store exact values, with 1 for true and 0 for false.
            /// </summary>
            public static double?[] ArrayCalc(double?[] inputVector1, double?[] inputVector2, string opration, int precision)
            {
                double?[] outputVector = new double?[inputVector1.Length];                
                // When the lengths differ, an error is shown and the first input array itself is
                // returned, so the caller gets that operand's values instead of a computed result.
                if (inputVector1.Length != inputVector2.Length)
                {
                    MessageBox.Show("To apply "+ opration + " length of two array must be the same", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return inputVector1;
                }

                int i = 0;
                // An unmatched operation name leaves every element null.
                switch (opration.ToString())
                {
                    // a is used only after the null check, so its default of 0 never reaches the
                    // output.
                    case "+": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(a + (double)inputVector2[i], precision); } } } break;
                    case "-": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(a - (double)inputVector2[i], precision); } } } break;
                    case "*": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(a * (double)inputVector2[i], precision); } } } break;
                    // Division follows double rules, so 1/0 gives infinity and 0/0 gives NaN, and
                    // Math.Round passes both through.
                    case "/": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(a / (double)inputVector2[i], precision); } } } break;
                    case "%": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(a % (double)inputVector2[i], precision); } } } break;
                    // Equality is exact double comparison, so values that differ only by rounding
                    // error count as unequal.
                    case "==": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if (a == (double)inputVector2[i]) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case "!=": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) {  if (a == (double)inputVector2[i]) { outputVector[i] = 0; } else outputVector[i] = 1; } } } break;
                    // The logic operators treat only exactly 1 as true, so 2 | 0 gives 0 and 1 &
                    // 0.5 gives 0.
                    case "|": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if ((a == 1) || (inputVector2[i] == 1)) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case "&": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if ((a == 1) && (inputVector2[i] == 1)) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case ">": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if (a > (double)inputVector2[i]) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case ">=": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if (a >= (double)inputVector2[i]) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case "<": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if (a < (double)inputVector2[i]) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    case "<=": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { if (a <= (double)inputVector2[i]) { outputVector[i] = 1; } else outputVector[i] = 0; } } } break;
                    // Raises each left element to the power of the matching right element, so 2 ^
                    // 10 gives 1024. A negative base with a fractional exponent yields NaN.
                    case "^": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = PostProcess(Math.Pow(a, (double)inputVector2[i]), precision); } } } break;
                    // MIN and MAX pick per position without rounding, so [1, 5] MIN [3, 2] gives
                    // [1, 2].
                    case "MIN": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = Math.Min(a, (double)inputVector2[i]); } } } break;
                    case "MAX": { for (i = 0; i < inputVector1.Length; i++) { double a = inputVector1[i].GetValueOrDefault(); if (inputVector1[i] != null && inputVector2[i] != null) { outputVector[i] = Math.Max(a, (double)inputVector2[i]); } } } break;
                }
                return outputVector;
            }
        }
    }
}
