using System;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// Describes a raster grid: extent, cell size, row and column counts and its source.
    /// </summary>
    public struct Raster
    {
        public string Path;
        public double Xmin;
        public double Xmax;
        public double Ymin;
        public double Ymax;
        public double CellSizeX;
        public double CellSizeY;
        /// <summary>
        /// Row count of the grid, paired with Cols.
        /// </summary>
        public int Raws;
        public int Cols;
        public bool Checked;
        public string Coord;
        public string Datum;
        public int Bands;
        public string Unit;
        public double ScaleX;
        public double ScaleY;
        public string Table;
        public string TableCol;
        public string User;
        public string Password;
        public string Protected;
    }

    internal enum ErrorType
    {
        DivBy0,
        NotAvailabl,
        NULLvalue,
        Reference,
        NotValu,
        NoValid,
    }

    public enum ToolBoxResult
    {
        OK,
        Defaults,
        Text,
        Help,
        Cancel
    }

    public struct VARIABLE
    {
        public int ID;
        public string NAME;
        public bool HASUNIT;
        public string TYPE;
        public bool ISNULL;
        public bool ISH2PLOBJECT;
        public bool ISNUMERIC;
        /// <summary>
        /// Kept internal so only this library sets the type key.
        /// </summary>
        internal byte TypeKey;
    }

    /// <summary>
    /// Conversion record for one unit; Group keeps units of the same kind together, and IsInverse
    /// marks units applied as a reciprocal.
    /// </summary>
    public struct UnitInfo
    {
        public byte Index;
        public string Abbr;
        public byte Group;
        public double Factor;
        public double Constant;
        public bool IsInverse;
    }

    /// <summary>
    /// Boxes a non-numeric SERIS element (text, date or error) in obj.
    /// </summary>
    public class OBJECT
    {
        public object obj;
    }

    /// <summary>
    /// Carries no state. It serves as the value type for CODE_VALUE.
    /// </summary>
    public class CODE
    {
    }

    /// <summary>
    /// Carries no state. It serves as the value type for TABLE_VALUE.
    /// </summary>
    public class TABLE
    {
    }

    /// <summary>
    /// Type tag of a VALUE: 0 is a plain number, 12 prints as TRUE/FALSE and 13 as text.
    /// </summary>
    public enum VALUEType
    {
        val = 0,
        txt = 13,
        err = 14,
        bul = 12,
        dat = 15,
        tms = 16,
        dtm = 17,
        idx = 18
    }

    /// <summary>
    /// Store kinds of MEMORY; a VARIABLE's TypeKey holds one of these values.
    /// </summary>
    public enum TYPE
    {
        Seris, Integer, Double, Float, Matrix, Currency, Code, Minmax, Table, Byte, Sbyte, Bool, Short, Letter, Long, Decimal, Text, Date, Time, Color
    }

    public enum TokenType
    {
        None = 0, Operator, Number, Variable, String, Bool, Constant, Unit, Any, Unary, Binary, Ternary, Directive,
        PropertiMethod, Properites, ParantClose
    }

    /// <summary>
    /// One token of a parsed line: its text, its kind, the column after its end and its number of
    /// arguments.
    /// </summary>
    public struct TokenInfo
    {
        public string Token;
        public TokenType Modality;
        public int PosOfend;
        public int NoOfArg;
    }
}
