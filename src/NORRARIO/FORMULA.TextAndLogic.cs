using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// Klasa zawierająca metody zgodne ze składnią Excela
    /// </summary>
    public static partial class FORMULA
    {
        /// <summary>
        /// Returns the result of the TANH function, the hyperbolic tangent, of a number
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        /// <remarks>parameters allowed</remarks>
        public static SERIS TANH(params double?[] numbers)
        {

            int i = numbers.Length;
            double?[] obj = new double?[i];
            double? d = null;
            if (numbers != null && numbers.Length != 0)
            {
                for (int n = 0; n < i; n++)
                {
                    d = numbers[n];
                    if (d.HasValue)
                    {
                        // Math.Tanh keeps the result inside (-1, 1): tanh(2) is about 0.964 and
                        // tanh(-2) about -0.964.
                        obj[n] = Math.Tanh(d.Value);
                    }
                }
                // The double?[] result becomes a SERIS through the conversion SERIS accepts. Null
                // inputs stay null in the same slot, so positions match the input: {0, null, 1}
                // gives {0, null, 0.7616}.
                return obj;
            }
            return new SERIS();
        }

        /// <summary>
        /// Returns the result of the TANH function, the hyperbolic tangent, of a number
        /// </summary>
        /// <param name="numbers"></param>
        /// <returns></returns>
        /// <remarks>parameters allowed</remarks>
        public static SERIS TANH(params object[] numbers)
        {
            string w = "";
            int i = numbers.Length;
            double? d = null;
            double?[] obj = new double?[i];
            if (numbers != null)
            {
                // A single array argument is unwrapped and sent to the double?[] overload element
                // by element. With several arguments, each argument is one value instead.
                if (numbers.Length == 1 && numbers[0] is double[])
                {
                    // A double[] is widened to double?[] element by element, so every slot has a
                    // value and none comes out null.
                    return TANH(Array.ConvertAll(numbers[0] as double[], o => new Nullable<double>(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is double?[])
                {
                    return TANH(numbers[0] as double?[]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    // A SERIS goes to the SERIS overload, which gives an empty series when Data
                    // is null.
                    return TANH((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is int[])
                {
                    return TANH(Array.ConvertAll(numbers[0] as int[], o => new Nullable<double>(Convert.ToDouble(o)) as double?));
                }
                else if (numbers.Length == 1 && numbers[0] is object[])
                {
                    // Each element of a nested object[] goes through ObjToDouble before the
                    // tangent is taken.
                    return TANH(Array.ConvertAll(numbers[0] as object[], o => new Nullable<double>(ObjToDouble(o)) as double?));
                }
                else
                {
                    for (int n = 0; n < i; n++)
                    {
                        // Every argument is passed through ObjToDouble and wrapped in a Nullable,
                        // so in this branch each slot is filled.
                        d = new Nullable<double>(ObjToDouble(numbers[n]));
                        if (d.HasValue)
                        {
                            w = d.ToString();
                            if (!(w == ""))
                            {
                                obj[n] = new Nullable<double>(Math.Tanh(ObjToDouble(d)));
                            }
                        }
                    }
                    return obj;
                }
            }
            return new SERIS();
        }

        /// <summary>
        /// Returns the integer part of a number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static double TRUNC(double number)
        {

            // Math.Truncate drops the fraction toward zero: 2.7 gives 2 and -2.7 gives -2, unlike
            // floor, which would give -3.
            return Math.Truncate(number);
        }

        /// <summary>
        /// Returns the integer part of a number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static SERIS TRUNC(SERIS numbers)
        {
            // A SERIS whose Data is null yields an empty SERIS instead of passing null on to the
            // array overload.
            if (numbers.Data != null)
            {
                return TRUNC(numbers.Data);
            }
            else
            {
                return new SERIS();
            }
        }

        public static SERIS TRUNC(params double?[] numbers)
        {

            int i = numbers.Length;
            double?[] obj = new double?[i];
            double? d = null;
            if (numbers != null && numbers.Length != 0)
            {
                for (int n = 0; n < i; n++)
                {
                    d = numbers[n];
                    if (d.HasValue)
                    {
                        // Null slots are skipped, so they stay null in the result at the same
                        // index.
                        obj[n] = Math.Truncate(d.Value);
                    }
                }
                // The result array has the input's length and order, and it is converted to SERIS
                // on return.
                return obj;
            }
            return new SERIS();
        }

        /// <summary>
        /// Returns the integer part of a number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        /// <remarks>parameters allowed</remarks>
        public static SERIS TRUNC(params object[] numbers)
        {
            string w = "";
            int i = numbers.Length;
            double? d = null;
            double?[] obj = new double?[i];
            if (numbers != null)
            {
                if (numbers.Length == 1 && numbers[0] is double[])
                {
                    return TRUNC(Array.ConvertAll(numbers[0] as double[], o => new Nullable<double>(o)));
                }
                else if (numbers.Length == 1 && numbers[0] is double?[])
                {
                    return TRUNC(numbers[0] as double?[]);
                }
                else if (numbers.Length == 1 && numbers[0] is SERIS)
                {
                    return TRUNC((SERIS)numbers[0]);
                }
                else if (numbers.Length == 1 && numbers[0] is int[])
                {
                    return TRUNC(Array.ConvertAll(numbers[0] as int[], o => new Nullable<double>(Convert.ToDouble(o)) as double?));
                }
                else if (numbers.Length == 1 && numbers[0] is object[])
                {
                    return TRUNC(Array.ConvertAll(numbers[0] as object[], o => new Nullable<double>(ObjToDouble(o)) as double?));
                }
                else
                {
                    for (int n = 0; n < i; n++)
                    {
                        d = new Nullable<double>(ObjToDouble(numbers[n]));
                        if (d.HasValue)
                        {
                            w = d.ToString();
                            if (!(w == ""))
                            {
                                obj[n] = new Nullable<double>(Math.Truncate(ObjToDouble(d)));
                            }
                        }
                    }
                    return obj;
                }
            }
            return new SERIS();
        }

        #region Text Functions

        /// <summary>
        /// Returns the character specified by the code number 
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string CHAR(Int32 number)
        {
            // Casting int to char keeps only the low 16 bits, since the default context is
            // unchecked: 65 gives "A", and so does 65601 (65601 - 65536 = 65).
            return ((char)number).ToString();
        }

        public static object CHAR(object number)
        {
            // Unboxing needs a boxed int exactly. A boxed double or long throws
            // InvalidCastException here.
            return ((char)((int)number)).ToString();
        }

        /// <summary>
        /// Returns a numeric code for the first character in a text string 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object CODE(string text)
        {
            // Returns the UTF-16 code unit of the first character, so "A" gives 65. An empty
            // string throws IndexOutOfRangeException.
            return (int)text[0];
        }

        public static object CODE(object text)
        {
            // The object is turned into text first, so the number 42 gives the code of '4', which
            // is 52.
            char c = text.ToString()[0];
            return (int)c;

        }

        /// <summary>
        /// Joins several text strings into one text string 
        /// </summary>
        /// <param name="texts"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object CONCATENATE(params string[] texts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string t in texts)
            {
                sb.Append(t);
            }
            return sb.ToString();
        }

        public static object CONCATENATE(params object[] texts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object t in texts)
            {
                // Each part is appended through ToString, so a null element throws
                // NullReferenceException.
                sb.Append(t.ToString());
            }
            return sb.ToString();
        }


        /// <summary>
        /// Converts a number to text, using currency format
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object DOLLAR(object number)
        {
            // The "c" format uses en-US currency rules with that culture's default decimals:
            // 1234.5 gives "$1,234.50".
            return string.Format(CultureInfo.GetCultureInfo("en-US"), "{0:c}", number);
        }


        /// <summary>
        /// Converts a number to text, using currency format with a specified number of decimals
        /// </summary>
        /// <param name="value"></param>
        /// <param name="significance"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object DOLLAR(object number, int significance)
        {
            // The count after "C" sets the decimals: significance 0 formats 1234.4 as "$1,234",
            // and 3 gives "$1,234.400".
            return Convert.ToDouble(number).ToString("C" + significance, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Convierte un número a texto utilizando el formato moneda de Europa.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object EURO(object number)
        {
            // The German culture puts the comma as decimal separator, the period as group
            // separator and the euro sign after the amount: 1234.5 gives "1.234,50 €".
            return string.Format(CultureInfo.GetCultureInfo("de"), "{0:c}", number);
        }


        /// <summary>
        /// Convierte un número a texto utilizando el formato moneda de Europa con decimales especificados.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="significance"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object EURO(object number, int significance)
        {
            // Same German rules with a fixed number of decimals: significance 1 gives "1.234,5 €"
            // for 1234.5.
            return Convert.ToDouble(number).ToString("C" + significance, new CultureInfo("de"));
        }


        public static string CLEAN(string text)
        {
            StringBuilder newstr = new StringBuilder();

            char tc;
            foreach (var item in text)
            {
                tc = item;
                if (Char.IsLetterOrDigit(tc) ||
                    (tc > 32 && tc < 127) || // rango de ascci del 32 al 127
                    (tc == '(' || tc == ')' || tc == '[' || tc == ']' || tc == '{' || tc == '}' || tc == '>' || tc == '<' || tc == '=' || tc == '/' || tc == '?' || tc == ';' || tc == ',' || tc == '@' || tc == '^' || tc == '#' || tc == ' ' || tc == '-' || tc == '*' || tc == '&' || tc == '\'' || tc == '\"' || tc == ':' || tc == '.' || tc == '_' || tc == '+' || tc == (char)163) || // agregar el rango especial, como 176 gardo, 177 +-,  169copyright, 163 llibras, 181 micro}
                     (tc == (char)176 || tc == (char)169 || tc == (char)181 || tc == (char)177) || // agregar el rango especial, como 176 gardo, 177 +-,  169copyright, 163 llibras, 181 micro
                     (tc == (char)10 || tc == (char)9 || tc == '\n' || tc == '\r' || tc == '@' || tc == '!') ||
                    (tc == '$' || tc == (char)8364 || tc == '!' || tc == '%'))
                    newstr.Append(tc);
            }
            return newstr.ToString();
        }


        public static object CLEAN(object text) { return CLEAN(text.ToString()); }

        public static object EXACT(object text1, object text2)
        {
            return EXACT(text1.ToString(), text2.ToString());
        }

        /// <summary>
        /// Checks to see if two text values are identical 
        /// </summary>
        /// <param name="text1"></param>
        /// <param name="text2"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool EXACT(string text1, string text2)
        {

            // string.Compare(string, string) is case-sensitive but follows the current culture,
            // not ordinal order. Two nulls compare equal.
            return string.Compare(text1, text2) == 0;
        }



        /// <summary>
        /// Finds one text value within another (case-sensitive)
        /// </summary>
        /// <param name="find_text"></param>
        /// <param name="whitin_text"></param>
        /// <param name="start_num"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int FIND(string find_text, string whitin_text, int start_num = 1)
        {
            // The 1-based start becomes the 0-based index IndexOf expects. A start_num of 0 or
            // less, or one past the length plus one, makes IndexOf throw
            // ArgumentOutOfRangeException.
            int val = start_num - 1;
            // Ordinal comparison matches exact code units, so case and culture do not affect the
            // match.
            int result = whitin_text.IndexOf(find_text, val, StringComparison.Ordinal);
            if (result >= 0)
            {
                // A hit at index 2 is reported as position 3. A miss is returned as -1, not as an
                // error value.
                return result + 1;
            }
            return (result);
        }

        /// <summary>
        /// Finds one text value within another (case-sensitive)
        /// </summary>
        /// <param name="find_text"></param>
        /// <param name="whitin_text"></param>
        /// <param name="start_num"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object FIND(object find_text, object whitin_text, int start_num = 1)
        {
            return FIND(find_text.ToString(), whitin_text.ToString(), start_num);
        }

        /// <summary>
        /// Formats a number as text with a fixed number of decimals 
        /// </summary>
        /// <param name="number"></param>
        /// <param name="decimals"></param>
        /// <param name="no_commas"></param>
        /// <returns></returns>
        public static string FIXED(double number, int decimals = 2, bool no_commas = true)
        {
            // This branch rounds half away from zero and prints the decimals asked for with the
            // current culture and no group separators: 1234.5 with 2 decimals gives "1234.50".
            if (no_commas)
            {
                var d = Math.Round(number, decimals, MidpointRounding.AwayFromZero);
                return d.ToString("F" + decimals);
            }
            else
            {
                // Math.Round throws ArgumentOutOfRangeException for negative digits, which is why
                // negative decimals skip rounding here.
                if (decimals < 0)
                {
                    return number.ToString("N" + decimals);
                }
                else
                {
                    // The "N" format adds group separators for the current culture, so 1234.567
                    // with 2 decimals gives "1,234.57" under en-US.
                    return Math.Round(number, decimals, MidpointRounding.AwayFromZero).ToString("N" + decimals);
                }
            }


        }

        /// <summary>
        /// Formats a number as text with a fixed number of decimals 
        /// </summary>
        /// <param name="number"></param>
        /// <param name="decimals"></param>
        /// <param name="no_commas"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object FIXED(object number, int decimals = 2, bool no_commas = true)
        {
            var n = Convert.ToDouble(number);
            if (no_commas)
            {
                var d = Math.Round(n, decimals, MidpointRounding.AwayFromZero);
                return d.ToString("F" + decimals);
            }
            else
            {

                // Unlike the double overload, negative decimals reach Math.Round here and throw
                // ArgumentOutOfRangeException.
                return Math.Round(n, decimals, MidpointRounding.AwayFromZero).ToString("N" + decimals);
            }
        }

        /// <summary>
        /// Returns the leftmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="int"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string LEFT(string text, int num_chars = 1)
        {
            // A count below 1 is clamped to 0, which gives an empty string. A count longer than
            // the text returns the whole text.
            int param = num_chars >= 1 ? num_chars : 0;
            if (num_chars > text.ToString().Length)
            {
                return text;
            }
            else
                return (text.Substring(0, param));
        }

        /// <summary>
        /// Returns the leftmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num_chars"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object LEFT(object text, int num_chars = 1)
        {
            int param = num_chars >= 1 ? num_chars : 0;
            if (num_chars > text.ToString().Length)
            {
                // The original object is returned as it is, not its string form.
                return text;
            }
            else
                return (text.ToString().Substring(0, param));
        }



        /// <summary>
        /// Returns the leftmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="int"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object LEFTB(object text, int num_bytes)
        {
            return LEFTB(text.ToString(), num_bytes);
        }

        public static string LEFTB(string text, int num_bytes)
        {
            var b = new System.Text.UTF8Encoding();
            var bytes = b.GetBytes(text);
            // The first num_bytes of the UTF-8 encoding are decoded. Cutting through a multi-byte
            // character, for example taking 1 byte of "é" (2 bytes), decodes to U+FFFD. More bytes
            // than the text has throws ArgumentOutOfRangeException.
            string result = b.GetString(bytes, 0, num_bytes);
            return result;
        }


        /// <summary>
        /// Returns the number of characters in a text string
        /// </summary>
        /// <param name="texts"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int LEN(string text) { return text.Length; }

        public static object LEN(object text)
        {
            // The length counts UTF-16 code units, so a character outside the BMP counts as 2.
            return text.ToString().Length;
        }

        /// <summary>
        /// Converts text to lowercase
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string LOWER(string text) { return text.ToLower(); }

        public static object LOWER(object text)
        {
            // ToLower follows the current culture's casing rules.
            return text.ToString().ToLower();
        }

        /// <summary>
        /// Returns a specific number of characters from a text string 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="start_num"></param>
        /// <param name="num_chars"></param>
        /// <returns></returns>
        public static object MID(object text, int start_num, int num_chars)
        {
            var t = text.ToString();
            // start_num is 1-based and capped at the length. For "abcdef" with start 2 and count
            // 3, the result is Substring(1, 3), which is "bcd".
            var startIndex = start_num > t.Length ? t.Length : start_num;
            // Near the end, the count shrinks to what remains: start 5 and count 4 on "abcdef"
            // give 6 - 5 + 1 = 2 characters, "ef".
            var lengthIndex = t.Length >= num_chars + startIndex ? num_chars : t.Length - start_num + 1;
            lengthIndex = 0 > lengthIndex ? 0 : lengthIndex;

            if (start_num != 0)
                return t.Substring(startIndex - 1, lengthIndex);
            else
                return t.Substring(startIndex, lengthIndex - 1);
        }

        /// <summary>
        /// Capitalizes the first letter of a text value
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object PROPER(object text)
        {
            var temp = text.ToString();

            // Only the first character of the whole text is raised and the rest is lowered, not
            // each word: "hELLO wORLD" gives "Hello world".
            if (temp.Length >= 2) return (temp.Substring(0, 1).ToUpper() + temp.Substring(1).ToLower());
            else if (temp.Length == 1) return (temp.Substring(0, 1).ToUpper());
            else return "";
        }

        /// <summary>
        /// Capitalizes the first letter of a text value
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string PROPER(string text)
        {
            if (text.Length >= 2) return (text.Substring(0, 1).ToUpper() + text.Substring(1).ToLower());
            else if (text.Length == 1) return (text.Substring(0, 1).ToUpper());
            else return "";
        }



        /// <summary>
        /// Replaces characters within text
        /// </summary>
        /// <param name="old_text"></param>
        /// <param name="start_num"></param>
        /// <param name="num_char"></param>
        /// <param name="new_text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string REPLACE(string old_text, int start_num, int num_char, string new_text)
        {
            StringBuilder builder = new StringBuilder();
            // Works in 0-based offsets. For "abcdef" with start 2, count 3 and "X", the kept parts
            // are [0,1) and [4,6), which gives "aXef".
            int zp_start_num = start_num - 1;
            int zp_finish_num = zp_start_num + num_char;
            // If the span runs past the end, the text comes back unchanged instead of throwing.
            if (zp_start_num <= old_text.Length && old_text.Length >= zp_finish_num)
            {
                builder.Append(old_text.Substring(0, zp_start_num));
                builder.Append(new_text);
                builder.Append(old_text.Substring(zp_finish_num));

                return builder.ToString();
            }
            else
                return old_text;
        }

        /// <summary>
        /// Replaces characters within text
        /// </summary>
        /// <param name="old_text"></param>
        /// <param name="start_num"></param>
        /// <param name="num_char"></param>
        /// <param name="new_text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object REPLACE(object old_text, int start_num, int num_char, object new_text)
        {
            StringBuilder builder = new StringBuilder();
            int zp_start_num = start_num - 1;
            int zp_finish_num = zp_start_num + num_char;
            var v_old_text = old_text.ToString();
            var v_new_text = new_text.ToString();
            if (zp_start_num <= v_old_text.Length && v_old_text.Length >= zp_finish_num)
            {
                builder.Append(v_old_text.Substring(0, zp_start_num));
                builder.Append(new_text);
                builder.Append(v_old_text.Substring(zp_finish_num));

                return builder.ToString();
            }
            else
                return old_text;
        }



        /// <summary>
        ///  Repeats text a given number of times
        /// </summary>
        /// <param name="text"></param>
        /// <param name="number_times"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private static string REPT(string text, int number_times)
        {
            var results = new StringBuilder();
            // A count of zero or less never enters the loop, so the result is an empty string.
            for (var i = 0; i < number_times; i++)
            {
                results.Append(text);
            }

            return results.ToString();
        }

        /// <summary>
        ///  Repeats text a given number of times
        /// </summary>
        /// <param name="text"></param>
        /// <param name="number_times"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object REPT(object text, int number_times)
        {
            var results = new StringBuilder();
            for (var i = 0; i < number_times; i++)
            {
                // StringBuilder.Append(object) adds the object's ToString text, so numbers repeat
                // in their current-culture form.
                results.Append(text);
            }

            return results.ToString();
        }

        /// <summary>
        /// Returns the rightmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string RIGHT(string text, int num_chars)
        {
            // A count longer than the text returns the whole text, as the object overload does.
            int pos = text.Length - num_chars;
            if (num_chars <= text.Length && text.Length > 0)
                return (text.Substring(pos, text.Length - pos));
            else
                return text;
        }

        /// <summary>
        /// Returns the rightmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object RIGHT(object text, int num_chars)
        {
            var v_text = text.ToString();
            int pos = v_text.Length - num_chars;
            // For "abc" and 2, pos is 1, so the result is "bc".
            if (num_chars <= v_text.Length && v_text.Length > 0)
                return (v_text.Substring(pos, v_text.Length - pos));
            else if (num_chars > v_text.Length && v_text.Length > 0)
                return v_text;
            else
                return "";
        }




        /// <summary>
        /// Returns the rightmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string RIGHTB(string text, int num_bytes)
        {
            var b = new System.Text.UTF8Encoding();
            var bytes = b.GetBytes(text);
            // The last num_bytes of the UTF-8 encoding are decoded. A split multi-byte character
            // becomes U+FFFD, and more bytes than the text has gives a negative index, which
            // throws ArgumentOutOfRangeException.
            string result = b.GetString(bytes, bytes.Length - num_bytes, num_bytes);
            return result;
        }

        /// <summary>
        /// Returns the rightmost characters from a text value 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object RIGHTB(object text, int num_bytes)
        {
            return RIGHTB(text.ToString(), num_bytes);
        }



        /// <summary>
        /// Finds one text value within another (not case-sensitive)
        /// </summary>
        /// <param name="find_text"></param>
        /// <param name="whitin_text"></param>
        /// <param name="start_num"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int SEARCH(string find_text, string within_text, int start = 1)
        {
            // start and the result are 1-based, as in FIND: SEARCH("B", "abc") gives 2, and a miss
            // gives -1.
            var possition = within_text.IndexOf(find_text, start - 1, StringComparison.OrdinalIgnoreCase);
            if (possition <= -1)
            {
                return possition;
            }
            else
                return possition + 1;
        }

        /// <summary>
        /// Finds one text value within another (not case-sensitive)
        /// </summary>
        /// <param name="find_text"></param>
        /// <param name="whitin_text"></param>
        /// <param name="start_num"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object SEARCH(object find_text, object within_text, int start = 1)
        {
            string temp = within_text.ToString();
            string f_temp = find_text.ToString();
            var possition = temp.IndexOf(f_temp, start - 1, StringComparison.OrdinalIgnoreCase);
            if (possition <= -1)
            {
                return possition;
            }
            else
                return possition + 1;
        }

        /// <summary>
        /// Replaces existing text with new text in a text string 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="old_text"></param>
        /// <param name="new_text"></param>
        /// <param name="instance_num"></param>
        /// <returns></returns>
        public static string SUBSTITUTE(string text, string old_text, string new_text, int instance_num = -1)
        {
            int nIndex = 0;
            int nPos = 0;
            // -1 replaces every occurrence. Any other positive value replaces only that
            // occurrence; other values below 1 leave the text unchanged.
            if (instance_num == -1)
            {
                return (text.Replace(old_text, new_text));
            }
            if (instance_num < 1)
            {
                return (text);
            }

            // IndexOf(string) without a comparison argument is culture-sensitive and
            // case-sensitive.
            nPos = text.IndexOf(old_text);
            while (nPos >= 0 && nIndex < instance_num - 1)
            {
                // The next search starts one character later, not after the whole match, so
                // overlapping matches count: in "aaa", the second "aa" is found at index 1.
                nPos = text.IndexOf(old_text, nPos + 1);
                nIndex++;
            }

            if (nPos >= 0)
            {
                // For "a-b-c", "-", "+" and instance 2, the result is "a-b+c". If there are fewer
                // occurrences than instance_num, the text comes back unchanged.
                return (text.Substring(0, nPos) + new_text + text.Substring(nPos + old_text.Length));
            }
            else
            {
                return (text);
            }
        }

        /// <summary>
        /// Replaces existing text with new text in a text string 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="old_text"></param>
        /// <param name="new_text"></param>
        /// <param name="instance_num"></param>
        /// <returns></returns>
        public static object SUBSTITUTE(object text, object old_text, object new_text, int instance_num = -1)
        {
            int nIndex = 0;
            int nPos = 0;
            var v_text = text.ToString();
            var v_old_text = old_text.ToString();
            var v_new_text = new_text.ToString();
            if (instance_num == -1)
            {
                return (v_text.Replace(v_old_text, v_new_text));
            }
            if (instance_num < 1)
            {
                return (text);
            }

            nPos = v_text.IndexOf(v_old_text);
            while (nPos >= 0 && nIndex < instance_num - 1)
            {
                nPos = v_text.IndexOf(v_old_text, nPos + 1);
                nIndex++;
            }

            if (nPos >= 0)
            {
                return (v_text.Substring(0, nPos) + new_text + v_text.Substring(nPos + v_old_text.Length));
            }
            else
            {
                return (text);
            }
        }

        /// <summary>
        /// Formats a number and converts it to text
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format_text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string TEXT(object value, string format_text)
        {
            // format_text is wrapped in braces, so it must be a whole composite item such as
            // "0:N2", which turns 3.14159 into "3.14". It is formatted with the current culture. A
            // bare "N2" throws FormatException.
            return string.Format("{" + format_text + "}", value);
        }

        /// <summary>
        /// Formats a number and converts it to text
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format_text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object TEXT(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Removes all spaces from text except for single spaces between words
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string TRIM(string text) { return text.ToString().Trim(); }

        /// <summary>
        /// Removes all spaces from text except for single spaces between words
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object TRIM(object text)
        {
            // Trim removes only leading and trailing whitespace, and inner runs stay: "  a  b "
            // gives "a  b".
            return text.ToString().Trim();
        }

        /// <summary>
        /// Converts text to uppercase
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string UPPER(string text) { return text.ToString().ToUpper(); }

        /// <summary>
        /// Converts text to uppercase
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object UPPER(object text)
        {
            return text.ToString().ToUpper();
        }

        /// <summary>
        /// Converts a text string that represents a number to a number
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static double VALUE(object text)
        {
            if (text == null)
            {
                // A null value maps to 0 instead of throwing.
                return 0;
            }
            else
                return double.Parse(text.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);

        }
        #endregion

        #region Logic Functions

        /// <summary>
        /// Returns TRUE if all of its arguments are TRUE 
        /// </summary>
        /// <param name="logical1"></param>
        /// <param name="logical2"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object AND(object logical1, object logical2)
        {
            // Both values must be boxed bools, or the unboxing throws InvalidCastException. &&
            // skips the second cast when the first is false.
            return (bool)logical1 && (bool)logical2;
        }


        /// <summary>
        /// Returns TRUE if all of its arguments are TRUE 
        /// </summary>
        /// <param name="logical1"></param>
        /// <param name="logical2"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object AND(params object[] logical)
        {
            var result = true;

            // Fewer than two arguments throws instead of returning a value.
            if (logical.Length < 2)
                throw new Exception("AND() takes at least 2 arguments");

            foreach (var item in logical)
            {
                // The loop stops at the first false, so later items are never cast and a non-bool
                // after a false does not throw.
                var l = (bool)item;
                result = result && l;
                if (l == false)
                    return false;
            }
            return result;
        }

        /// <summary>
        /// Returns TRUE if any argument is TRUE 
        /// </summary>
        /// <param name="logical1"></param>
        /// <param name="logical2"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object OR(params object[] logical)
        {
            var result = false;
            if (logical.Length < 2)
                throw new Exception("OR() takes at least 2 arguments");

            foreach (var item in logical)
            {
                // The loop stops at the first true, so later items are never cast or checked.
                var l = (bool)item;
                result = result || l;
                if (l == true)
                    return true;
            }
            return result;
        }
        public static object OR(object logical1, object logical2)
        {
            // || skips the second cast when the first value is true.
            return (bool)logical1 || (bool)logical2;
        }

        /// <summary>
        /// Función que Devuelve FALSE si su argumento es VERDADERO y VERDADERO si su argumento es FALSO
        /// </summary>
        /// <param name="logical"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object NOT(object logical)
        {
            return !(bool)logical;
        }

        public static object NOT(List<object> args)
        {
            // Only the first element is used, and an empty list throws
            // ArgumentOutOfRangeException.
            return !(bool)args[0];
        }


        /// <summary>
        /// Especifica una prueba lógica para llevar a cabo.
        /// </summary>
        /// <param name="Condition"></param>
        /// <param name="Then"></param>
        /// <param name="Else"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object IF(bool Condition, object Then, object Else)
        {
            // Both Then and Else are already evaluated by the caller, and this only chooses which
            // one to return.
            if (Condition)
            {
                return Then;
            }
            else
            {
                return Else;
            }
        }

        /// <summary>
        /// Devuelve el valor lógico VERDADERO.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object TRUE()
        {
            return true;
        }

        /// <summary>
        /// Devuelve el valor lógico FALSO.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static object FALSE()
        {
            return false;
        }

        #endregion


    }
}
