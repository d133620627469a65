/*
 * Combines two grids cell by cell with a named operator. Each helper only chooses an operator
 * token and passes it to Rows. Rows gives SingleRaster.Rows a per-cell function that takes cell i
 * from rows[0] and rows[1], then hands both values, the precision and the no-data values to
 * lineMapMapcalc together with the token.
 */
namespace NORRARIO
{
    /// <summary>
    /// Map-and-map operations for grids whose MapType is not "ASCII": cell by cell, the first map
    /// on the left, through linecalc's lineMapMapcalc and SingleRaster.Rows.
    /// </summary>
    static class RasterRaster
    {
        internal static RASTER Rows(string op, RASTER first, RASTER second)
        {
            // Both no-data values are read once here, outside the per-cell lambda, which captures
            // them; the first grid's value is passed twice, in the third and fifth no-data
            // argument positions.
            double nodata1 = first.header.DefualtNoData, nodata2 = second.header.DefualtNoData;
            // SingleRaster.Precision is read inside the lambda, so it is read again on every cell
            // call.
            return SingleRaster.Rows((rows, i) => linecalc.lineMapMapcalc(rows[0][i], rows[1][i], SingleRaster.Precision, nodata1, nodata2, nodata1, op), first, second);
        }

        /// <summary>
        /// Each wrapper below differs only in its operator token; for example, AddMapMap(a, b) runs
        /// Rows("+", a, b).
        /// </summary>
        internal static RASTER AddMapMap(RASTER first, RASTER second) { return Rows("+", first, second); }
        internal static RASTER MinusMapMap(RASTER first, RASTER second) { return Rows("-", first, second); }
        internal static RASTER MultipyMapMap(RASTER first, RASTER second) { return Rows("*", first, second); }
        internal static RASTER DividMapMap(RASTER first, RASTER second) { return Rows("/", first, second); }
        internal static RASTER PowerMapMap(RASTER first, RASTER second) { return Rows("^", first, second); }
        internal static RASTER RemainderMapMap(RASTER first, RASTER second) { return Rows("%", first, second); }
        internal static RASTER AndMapMap(RASTER first, RASTER second) { return Rows("&", first, second); }
        internal static RASTER OrMapMap(RASTER first, RASTER second) { return Rows("|", first, second); }
        internal static RASTER EqualityMapMap(RASTER first, RASTER second) { return Rows("==", first, second); }
        internal static RASTER InequalityMapMap(RASTER first, RASTER second) { return Rows("!=", first, second); }
        internal static RASTER GreaterMapMap(RASTER first, RASTER second) { return Rows(">", first, second); }
        internal static RASTER GreaterOrEqualMapMap(RASTER first, RASTER second) { return Rows(">=", first, second); }
        internal static RASTER LessMapMap(RASTER first, RASTER second) { return Rows("<", first, second); }
        internal static RASTER LessOrEqualMapMap(RASTER first, RASTER second) { return Rows("<=", first, second); }
        /// <summary>
        /// CLIP and SETNULL use the same per-cell call as the arithmetic operators; only the way
        /// lineMapMapcalc handles their tokens sets their meaning.
        /// </summary>
        internal static RASTER CLIP(RASTER raster, RASTER withraster) { return Rows("CLIP", raster, withraster); }
        internal static RASTER SETNULL(RASTER raster, RASTER newval) { return Rows("SETNULL", raster, newval); }
    }
}
