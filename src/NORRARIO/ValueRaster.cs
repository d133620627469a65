/*
 * Each public method only names an operator and forwards to Rows. Rows runs one callback per cell
 * through SingleRaster.Rows and passes the number before the cell value to lineValueMapcalc.
 */
namespace NORRARIO
{
    /// <summary>
    /// Number-and-map operations for grids whose MapType is not "ASCII": the number op each cell,
    /// through linecalc's lineValueMapcalc and SingleRaster.Rows. A missing number gives a null
    /// raster.
    /// </summary>
    internal static class ValueRaster
    {
        static RASTER Rows(string op, double? value, RASTER raster)
        {
            // No cell is read when the number is missing.
            if (value == null)
                return (double?)null;
            // The header's no-data value is passed as the no-data argument for both operands.
            double nodata = raster.header.DefualtNoData;
            // rows[0] is the row of the single input raster and i is the cell's position in it.
            // The precision comes from SingleRaster.Precision, not from a parameter.
            return SingleRaster.Rows((rows, i) => linecalc.lineValueMapcalc((double)value, rows[0][i], SingleRaster.Precision, nodata, nodata, op), raster);
        }

        internal static RASTER MinusValueMap(double? val, RASTER raster) { return Rows("-", val, raster); }
        internal static RASTER MultipyValueMap(double? val, RASTER raster) { return Rows("*", val, raster); }
        internal static RASTER DividValueMap(double? val, RASTER raster) { return Rows("/", val, raster); }
        internal static RASTER PowerValueMap(double? val, RASTER raster) { return Rows("^", val, raster); }
        internal static RASTER RemainderValueMap(double? val, RASTER raster) { return Rows("%", val, raster); }
        internal static RASTER AndValueMap(double? val, RASTER raster) { return Rows("&", val, raster); }
        internal static RASTER OrValueMap(double? val, RASTER raster) { return Rows("|", val, raster); }
        internal static RASTER EqualityValueMap(double? val, RASTER raster) { return Rows("==", val, raster); }
        internal static RASTER InequalityValueMap(double? val, RASTER raster) { return Rows("!=", val, raster); }
        internal static RASTER GreaterValueMap(double? val, RASTER raster) { return Rows(">", val, raster); }
        internal static RASTER GreaterOrEqualValueMap(double? val, RASTER raster) { return Rows(">=", val, raster); }
        internal static RASTER LessValueMap(double? val, RASTER raster) { return Rows("<", val, raster); }
        internal static RASTER LessOrEqualValueMap(double? val, RASTER raster) { return Rows("<=", val, raster); }
    }
}
