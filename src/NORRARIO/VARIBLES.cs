using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace NORRARIO
{
    /// <summary>
    /// Process-wide store for variable values, one dictionary per value kind, each keyed by the
    /// VALUE object.
    /// </summary>
    public static class VARIBLES
    {
        /// <summary>
        /// The weak table does not keep its keys alive, so an entry disappears once the key is
        /// collected. The dictionaries below do hold their keys strongly.
        /// </summary>
        public static ConditionalWeakTable<System.IDisposable, VALUE> Memo = new ConditionalWeakTable<System.IDisposable, VALUE>();
        public static Dictionary<VALUE, SERIS> SERIS_VALUE = new Dictionary<VALUE, SERIS>();
        public static Dictionary<VALUE, int> INTEGER_VALUE = new Dictionary<VALUE, int>();
        public static Dictionary<VALUE, double> DOUBLE_VALUE = new Dictionary<VALUE, double>();
        public static Dictionary<VALUE, float> FLOAT_VALUE = new Dictionary<VALUE, float>();
        public static Dictionary<VALUE, MATRIX> MATRIX_VALUE = new Dictionary<VALUE, MATRIX>();
        public static Dictionary<VALUE, CURRENCY> CURRENCY_VALUE = new Dictionary<VALUE, CURRENCY>();
        public static Dictionary<VALUE, CODE> CODE_VALUE = new Dictionary<VALUE, CODE>();
        public static Dictionary<VALUE, MINMAX> MINMAX_VALUE = new Dictionary<VALUE, MINMAX>();
        public static Dictionary<VALUE, TABLE> TABLE_VALUE = new Dictionary<VALUE, TABLE>();
        public static Dictionary<VALUE, byte> BYTE_VALUE = new Dictionary<VALUE, byte>();
        public static Dictionary<VALUE, sbyte> SBYTE_VALUE = new Dictionary<VALUE, sbyte>();
        public static Dictionary<VALUE, bool> BOOL_VALUE = new Dictionary<VALUE, bool>();
        public static Dictionary<VALUE, short> SHORT_VALUE = new Dictionary<VALUE, short>();
        public static Dictionary<VALUE, char> LETTER_VALUE = new Dictionary<VALUE, char>();
        public static Dictionary<VALUE, long> LONG_VALUE = new Dictionary<VALUE, long>();
        public static Dictionary<VALUE, decimal> DECIMAL_VALUE = new Dictionary<VALUE, decimal>();
        public static Dictionary<System.IDisposable, string> TEXT_VALUE = new Dictionary<System.IDisposable, string>();
        public static Dictionary<VALUE, DateTime> DATE_VALUE = new Dictionary<VALUE, DateTime>();
        public static Dictionary<VALUE, TimeSpan> TIME_VALUE = new Dictionary<VALUE, TimeSpan>();
        public static Dictionary<VALUE, Color> COLOR_VALUE = new Dictionary<VALUE, Color>();

        /// <summary>
        /// Locks on the caller's object. Adding the same key twice throws ArgumentException. A VALUE
        /// is kept as its own entry; any other object, such as a RASTER, with no VALUE.
        /// </summary>
        internal static void Add(this System.IDisposable number, ref Object thisLock)
        {
            lock (thisLock)
                VARIBLES.Memo.Add(number, number as VALUE);
        }

        /// <summary>
        /// Returns null when the number was never registered or has already been removed.
        /// </summary>
        internal static VALUE TryGetValue(ref VALUE number)
        {
            VALUE MemoTest = new VALUE();

            if (VARIBLES.Memo.TryGetValue(number, out MemoTest))
            {
                return MemoTest;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removing a number that is not registered does nothing.
        /// </summary>
        internal static void Remove(this System.IDisposable number)
        {
            VARIBLES.Memo.Remove(number);
        }




        /// <summary>
        /// A null VALUE removes the stored double, so the number reads as missing. Otherwise the
        /// double is overwritten if the key exists and added if it does not. For example, saving
        /// 2.5 and then 3.0 leaves 3.0.
        /// </summary>
        internal static void SaveVariable(this VALUE number, double? VALUE, byte? _VALUEType, ref Object thisLock)
        {
            lock (DOUBLE_VALUE)
            if (VALUE.HasValue)
            {
                if (DOUBLE_VALUE.ContainsKey(number) & VALUE.HasValue)
                    VARIBLES.DOUBLE_VALUE[number] = VALUE.Value;
                else if (!DOUBLE_VALUE.ContainsKey(number) & VALUE.HasValue)
                    VARIBLES.DOUBLE_VALUE.Add(number, VALUE.Value);
            }
            else
                DOUBLE_VALUE.Remove(number);
        }

        /// <summary>
        /// Keeps a text (such as a map's name) for the object; a null text stores nothing.
        /// GetVariable gives it back for type 13.
        /// </summary>
        internal static void SaveVariable(this System.IDisposable number, string TEXT, byte? _VALUEType, ref Object thisLock)
        {
            lock (TEXT_VALUE)
            if (TEXT != null)
                VARIBLES.TEXT_VALUE[number] = TEXT;
        }

        /// <summary>
        /// Returns the stored text for type 13 when there is one, else the stored double boxed, or
        /// null if neither was ever saved for this number.
        /// </summary>
        internal static object GetVariable(this System.IDisposable number, byte? _VALUEType)
        {
            if (_VALUEType == 13 && TEXT_VALUE.ContainsKey(number))
                return TEXT_VALUE[number];
            if (number is VALUE && DOUBLE_VALUE.ContainsKey((VALUE)number))
                return DOUBLE_VALUE[(VALUE)number];
            else return null;
        }
    }
}
