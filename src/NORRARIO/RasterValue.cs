/*
 * Wraps one shared helper, Rows, behind a method per operator. Each public method differs only in
 * the operator string it passes, and OrMapValue first turns its bool into 1 or 0.
 */
namespace NORRARIO
{
    /// <summary>
    /// Map-and-number operations for grids whose MapType is not "ASCII": each cell op the number,
    /// through linecalc's lineMapValuecalc and SingleRaster.Rows. A missing number gives a null
    /// raster.
    /// </summary>
    internal static class RasterValue
    {
        /// <summary>
        /// Checks the number before reading raster.header, so a null value returns without touching
        /// the raster. Otherwise SingleRaster.Rows gets a lambda that combines cell i of rows[0]
        /// with the number under op, and the raster's no-data value fills both no-data arguments of
        /// lineMapValuecalc.
        /// </summary>
        internal static RASTER Rows(string op, RASTER raster, double? value)
        {
            if (value == null)
                return (double?)null;
            double nodata = raster.header.DefualtNoData;
            return SingleRaster.Rows((rows, i) => linecalc.lineMapValuecalc(rows[0][i], (double)value, SingleRaster.Precision, nodata, nodata, op), raster);
        }

        internal static RASTER AddMapValue(RASTER raster, double? secondVal) { return Rows("+", raster, secondVal); }
        internal static RASTER MinusMapValue(RASTER raster, double? secondVal) { return Rows("-", raster, secondVal); }
        internal static RASTER MultipyMapValue(RASTER raster, double? secondVal) { return Rows("*", raster, secondVal); }
        internal static RASTER DividMapValue(RASTER raster, double? secondVal) { return Rows("/", raster, secondVal); }
        internal static RASTER PowerMapValue(RASTER raster, double? secondVal) { return Rows("^", raster, secondVal); }
        internal static RASTER RemainderMapValue(RASTER raster, double? secondVal) { return Rows("%", raster, secondVal); }
        internal static RASTER AndMapValue(RASTER raster, double? secondVal) { return Rows("&", raster, secondVal); }
        /// <summary>
        /// Null stays null, true becomes 1 and false becomes 0, and then the "|" operator is
        /// applied like the others.
        /// </summary>
        internal static RASTER OrMapValue(RASTER raster, bool? secondVal) { return Rows("|", raster, secondVal == null ? (double?)null : secondVal == true ? 1 : 0); }
        internal static RASTER EqualityMapValue(RASTER raster, double? secondVal) { return Rows("==", raster, secondVal); }
        internal static RASTER InequalityMapValue(RASTER raster, double? secondVal) { return Rows("!=", raster, secondVal); }
        internal static RASTER GreaterMapValue(RASTER raster, double? secondVal) { return Rows(">", raster, secondVal); }
        internal static RASTER GreaterOrEqualMapValue(RASTER raster, double? secondVal) { return Rows(">=", raster, secondVal); }
        internal static RASTER LessMapValue(RASTER raster, double? secondVal) { return Rows("<", raster, secondVal); }
        internal static RASTER LessOrEqualMapValue(RASTER raster, double? secondVal) { return Rows("<=", raster, secondVal); }
        /// <summary>
        /// SETNULL takes a plain double, so the number always reaches SingleRaster.Rows as the
        /// second operand of the "SETNULL" operator.
        /// </summary>
        internal static RASTER SETNULL(RASTER raster, double newvalue) { return Rows("SETNULL", raster, newvalue); }
    }
}
