/*
 * Keeps interpreter variables in static tables. VARs maps a name to a VARIABLE that carries a type
 * key and an ID, and one dictionary per value type maps that ID to the stored value.
 * intializeMemory must run before any lookup, because every table starts null; calling it again
 * discards all variables. VALUE resolves a name by choosing the table from the type key and
 * indexing it by ID. All state is static, so the whole process shares it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NORRARIO {
    public partial class MEMORY {
        /// <summary>
        /// Maps a variable name to its VARIABLE entry; with the default comparer, name lookup is
        /// case-sensitive.
        /// </summary>
        public static Dictionary<string, VARIABLE> VARs;

        /// <summary>
        /// Each dictionary below is keyed by VARIABLE.ID for variables of the matching TYPE, so an
        /// ID only means something together with its type key.
        /// </summary>
        public static Dictionary<int, SERIS> SERIS_VALUE;
        public static Dictionary<int, int> INTEGER_VALUE;
        public static Dictionary<int, double> DOUBLE_VALUE;
        public static Dictionary<int, float> FLOAT_VALUE;
        public static Dictionary<int, MATRIX> MATRIX_VALUE;
        public static Dictionary<int, CURRENCY> CURRENCY_VALUE;
        public static Dictionary<int, CODE> CODE_VALUE;
        public static Dictionary<int, MINMAX> MINMAX_VALUE;
        public static Dictionary<int, TABLE> TABLE_VALUE;
        public static Dictionary<int, byte> BYTE_VALUE;
        public static Dictionary<int, sbyte> SBYTE_VALUE;
        public static Dictionary<int, bool> BOOL_VALUE;
        public static Dictionary<int, short> SHORT_VALUE;
        public static Dictionary<int, char> LETTER_VALUE;
        public static Dictionary<int, long> LONG_VALUE;
        public static Dictionary<int, decimal> DECIMAL_VALUE;
        public static Dictionary<int, string> TEXT_VALUE;
        public static Dictionary<int, DateTime> DATE_VALUE;
        /// <summary>
        /// Date and time values are both DateTime but live in separate tables, so the type key
        /// decides which table holds a given ID.
        /// </summary>
        public static Dictionary<int, DateTime> TIME_VALUE;
        public static Dictionary<int, Color> COLOR_VALUE;
        
        /// <summary>
        /// Creates empty tables and replaces any existing ones; until this runs, VALUE throws
        /// NullReferenceException on its first lookup.
        /// </summary>
        public static void intializeMemory() {
            MEMORY.VARs = new Dictionary<string, VARIABLE>();
            MEMORY.SERIS_VALUE = new Dictionary<int, SERIS>();
            MEMORY.MATRIX_VALUE = new Dictionary<int, MATRIX>();
            MEMORY.CURRENCY_VALUE = new Dictionary<int, CURRENCY>();
            MEMORY.CODE_VALUE = new Dictionary<int, CODE>();
            MEMORY.MINMAX_VALUE = new Dictionary<int, MINMAX>();
            MEMORY.TABLE_VALUE = new Dictionary<int, TABLE>();
            MEMORY.BYTE_VALUE = new Dictionary<int, byte>();
            MEMORY.SBYTE_VALUE = new Dictionary<int, sbyte>();
            MEMORY.BOOL_VALUE = new Dictionary<int, bool>();
            MEMORY.SHORT_VALUE = new Dictionary<int, short>();
            MEMORY.LETTER_VALUE = new Dictionary<int, char>();
            MEMORY.INTEGER_VALUE = new Dictionary<int, int>();
            MEMORY.LONG_VALUE = new Dictionary<int, long>();
            MEMORY.FLOAT_VALUE = new Dictionary<int, float>();
            MEMORY.DOUBLE_VALUE = new Dictionary<int, double>();
            MEMORY.DECIMAL_VALUE = new Dictionary<int, decimal>();
            MEMORY.TEXT_VALUE = new Dictionary<int, string>();
            MEMORY.DATE_VALUE = new Dictionary<int, DateTime>();
            MEMORY.TIME_VALUE = new Dictionary<int, DateTime>();
            MEMORY.COLOR_VALUE = new Dictionary<int, Color>();
        }
        public static object VALUE(string word) {
            object valObj = new object();
            VARIABLE V;
            // An unknown name returns null instead of throwing.
            if (VARs.TryGetValue(word, out V)) {
                switch (V.TypeKey) {
                    case (int)TYPE.Seris:
                        // For example, a variable with TypeKey (int)TYPE.Double and ID 3 returns
                        // DOUBLE_VALUE[3]; a known name whose ID is missing from its type's table
                        // makes the indexer throw KeyNotFoundException.
                        return SERIS_VALUE[V.ID];
                    case (int)TYPE.Integer:
                        return INTEGER_VALUE[V.ID];
                    case (int)TYPE.Double:
                        return DOUBLE_VALUE[V.ID];
                    case (int)TYPE.Float:
                        return FLOAT_VALUE[V.ID];
                    case (int)TYPE.Matrix:
                        return MATRIX_VALUE[V.ID];
                    case (int)TYPE.Currency:
                        return CURRENCY_VALUE[V.ID];
                    case (int)TYPE.Code:
                        return CODE_VALUE[V.ID];
                    case (int)TYPE.Minmax:
                        return MINMAX_VALUE[V.ID];
                    case (int)TYPE.Table:
                        return TABLE_VALUE[V.ID];
                    case (int)TYPE.Byte:
                        return BYTE_VALUE[V.ID];
                    case (int)TYPE.Sbyte:
                        return SBYTE_VALUE[V.ID];
                    case (int)TYPE.Bool:
                        return BOOL_VALUE[V.ID];
                    case (int)TYPE.Short:
                        return SHORT_VALUE[V.ID];
                    case (int)TYPE.Letter:
                        return LETTER_VALUE[V.ID];
                    case (int)TYPE.Long:
                        return LONG_VALUE[V.ID];
                    case (int)TYPE.Decimal:
                        return DECIMAL_VALUE[V.ID];
                    case (int)TYPE.Text:
                        return TEXT_VALUE[V.ID];
                    case (int)TYPE.Date:
                        return DATE_VALUE[V.ID];
                    case (int)TYPE.Time:
                        return TIME_VALUE[V.ID];
                    case (int)TYPE.Color:
                        return COLOR_VALUE[V.ID];

                    default:
                        // A type key that matches no case reaches ERROR.ThrowError, which throws
                        // an Exception whose message is just ":" built from the three empty
                        // strings, so the return below is never reached.
                        MEMORY.throwErro("", "", "");
                        return null; 
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards to ERROR.ThrowError, so it always throws.
        /// </summary>
        internal static void throwErro(string message, string why, string where) {
            ERROR.ThrowError(message, why, where);
        }
    }
}
