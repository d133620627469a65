/*
 * Builds new grid files, or single numbers, from existing grid files one text row at a time. Rows
 * loads every input's data lines into memory and calls a row function with all of them and a row
 * index. It writes the returned rows below the first input's six header lines to a new .asc file.
 * Fold reduces one map's rows to one number. Map, Window and the named wrappers pick which engine
 * and operation code those two run, and the true/false helpers combine Fold with RasterValue's
 * cell tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NORRARIO
{
    /// <summary>
    /// One-raster operations for grids whose MapType is not "ASCII" (RASTERcal and FORMULA send
    /// ASCII grids through RUN instead). Like RasterRaster, RasterValue and ValueRaster, every member
    /// runs the row engines of the interpreter's map algebra (linecalc, maplin3maths) through Rows
    /// and Fold, the helpers they share.
    /// </summary>
    internal static class SingleRaster
    {
        /// <summary>
        /// Hands row i of every map's data to row and writes the rows it gives back, under the
        /// first map's header, as a new result map in RUN's working directory.
        /// </summary>
        internal static RASTER Rows(Func<string[][], int, string> row, params RASTER[] maps)
        {
            // The first map's row count drives the output, so every other map needs at least as
            // many data rows for rows[k][i] to exist.
            string[][] data = maps.Select(m => Data(m).ToArray()).ToArray();
            string name = RUN.NewResultName();
            // workingdir is joined by plain concatenation, so it must end with a path separator.
            string path = RUN.Engine().workingdir + name + ".asc";
            // The header is the first six lines of the first map as written in its file, whatever
            // the other maps' headers say.
            File.WriteAllLines(path, File.ReadLines(maps[0].Filepath).Take(6).Concat(data[0].Select((line, i) => row(data, i))).ToArray());
            return new RASTER(name, path);
        }

        /// <summary>
        /// Folds the map's rows with linecalc's COUNT, SUM, MIN or MAX.
        /// </summary>
        internal static double Fold(string op, RASTER map)
        {
            // The seed is MaxValue for MIN, MinValue for MAX, and 0 for COUNT, SUM and any other
            // code. A map with no data rows returns the seed unchanged.
            double seed = op == "MIN" ? double.MaxValue : op == "MAX" ? double.MinValue : 0;
            return Data(map).Aggregate(seed, (total, line) => linecalc.lineMapAggregate(line, op, total, Precision, map.header.DefualtNoData));
        }

        /// <summary>
        /// The data rows: the lines after the 6-line header.
        /// </summary>
        static IEnumerable<string> Data(RASTER map)
        {
            // Blank lines are skipped, so row indexes count only lines that hold text.
            return File.ReadLines(map.Filepath).Skip(6).Where(line => line.Trim().Length > 0);
        }

        /// <summary>
        /// Read from the engine on every access, including once per row inside the row functions.
        /// </summary>
        internal static int Precision { get { return RUN.Engine().Integers["PRECISION"]; } }

        static RASTER Map(string op, RASTER raster)
        {
            double nodata = raster.header.DefualtNoData;
            return Rows((rows, i) => linecalc.lineMapcalc(rows[0][i], Precision, nodata, op, nodata), raster);
        }

        /// <summary>
        /// 3 x 3 window operations; beyond the first and last row the window reads missing cells.
        /// </summary>
        static RASTER Window(string op, RASTER raster)
        {
            double nodata = raster.header.DefualtNoData;
            return Rows((rows, i) =>
            {
                string[] r = rows[0];
                // Row of nodata tokens used above the first row and below the last, with as many
                // tokens as the current row. For example, "1 2 3" with nodata -9999 is flanked by
                // "-9999 -9999 -9999".
                string edge = string.Join(" ", r[i].Trim().Split(' ').Select(cell => nodata.ToString()));
                // Only CellSizeX is passed as the cell size.
                return maplin3maths.mapcalc(i > 0 ? r[i - 1] : edge, r[i], i + 1 < r.Length ? r[i + 1] : edge, op, raster.header.CellSizeX, Precision, nodata);
            }, raster);
        }

        /// <summary>
        /// 1.0 when every data cell is 1 (true), else 0.0.
        /// </summary>
        internal static double? AllOnes(RASTER map) { return Fold("SUM", map) == Fold("COUNT", map) ? 1.0 : 0.0; }

        internal static double? IsAllTrue(RASTER raster) { return AllOnes(RasterValue.EqualityMapValue(raster, 1)); }
        internal static bool AreAllTrue(RASTER raster) { return IsAllTrue(raster) == 1.0; }
        internal static bool AreAllFalse(RASTER raster) { return AllOnes(RasterValue.EqualityMapValue(raster, 0)) == 1.0; }
        internal static RASTER SetAllTrue(RASTER raster) { return RasterValue.OrMapValue(raster, true); }
        internal static RASTER SetAllFalse(RASTER raster) { return RasterValue.AndMapValue(raster, 0); }

        internal static RASTER ABS(RASTER raster) { return Map("ABS", raster); }
        internal static RASTER SIN(RASTER raster) { return Map("SIN", raster); }
        internal static RASTER SEC(RASTER raster) { return Map("SEC", raster); }
        internal static RASTER CSC(RASTER raster) { return Map("CSC", raster); }
        internal static RASTER COT(RASTER raster) { return Map("COT", raster); }
        internal static RASTER COS(RASTER raster) { return Map("COS", raster); }
        internal static RASTER TAN(RASTER raster) { return Map("TAN", raster); }
        internal static RASTER ASIN(RASTER raster) { return Map("ASIN", raster); }
        internal static RASTER ACOS(RASTER raster) { return Map("ACOS", raster); }
        internal static RASTER ATAN(RASTER raster) { return Map("ATAN", raster); }
        internal static RASTER LOG10(RASTER raster) { return Map("LOG10", raster); }
        internal static RASTER LN(RASTER raster) { return Map("LN", raster); }
        internal static RASTER EXP(RASTER raster) { return Map("EXP", raster); }
        internal static RASTER ISNULL(RASTER raster) { return Map("ISNULL", raster); }
        internal static RASTER SIGN(RASTER raster) { return Map("SIGN", raster); }
        internal static RASTER SQRT(RASTER raster) { return Map("SQRT", raster); }
        internal static RASTER ROOT(RASTER raster) { return RasterValue.Rows("ROOT", raster, 2); }
        internal static RASTER LOG(RASTER raster, double logBase) { return RasterValue.Rows("LOG", raster, logBase); }
        internal static RASTER ROUND(RASTER raster, int number) { return RasterValue.Rows("ROUND", raster, number); }
        /// <summary>
        /// These two-map MIN and MAX overloads run cell by cell through RasterRaster; the one-map
        /// overloads below fold a whole map to one number.
        /// </summary>
        internal static RASTER MIN(RASTER raster1, RASTER raster2) { return RasterRaster.Rows("MIN", raster1, raster2); }
        internal static RASTER MAX(RASTER raster1, RASTER raster2) { return RasterRaster.Rows("MAX", raster1, raster2); }

        internal static double? COUNT(RASTER raster) { return Fold("COUNT", raster); }
        /// <summary>
        /// A map with no data rows gives 0 / 0, which is NaN.
        /// </summary>
        internal static RASTER MEAN(RASTER raster) { return (double?)(Fold("SUM", raster) / Fold("COUNT", raster)); }
        internal static RASTER MIN(RASTER raster) { return (double?)Fold("MIN", raster); }
        internal static RASTER MAX(RASTER raster) { return (double?)Fold("MAX", raster); }
        internal static RASTER SUM(RASTER raster) { return (double?)Fold("SUM", raster); }

        internal static RASTER ENHANCE(RASTER raster) { return Window("ENHANCE", raster); }
        internal static RASTER SLOPE(RASTER raster) { return Window("SLOPE", raster); }
        internal static RASTER XSLOPE(RASTER raster) { return Window("XSLOPE", raster); }
        internal static RASTER YSLOPE(RASTER raster) { return Window("YSLOPE", raster); }
        internal static RASTER ASPECT(RASTER raster) { return Window("ASPECT", raster); }
        internal static RASTER FLOWDIR(RASTER raster) { return Window("FLOWDIR", raster); }
        internal static RASTER HILLSHADE(RASTER raster) { return Window("HILLSHADE", raster); }
        internal static RASTER CURVATURE(RASTER raster) { return Window("CURVATURE", raster); }
        internal static RASTER SHADOW(RASTER raster) { return Window("SHADOW", raster); }
        internal static RASTER LAPLACE(RASTER raster) { return Window("LAPLACE", raster); }
        internal static RASTER SMOOTH(RASTER raster) { return Window("SMOOTH", raster); }
        internal static RASTER REALAREA(RASTER raster) { return Window("REALAREA", raster); }
    }
}
