/*
 * Tests the RASTER type's operators, conversions and FORMULA functions on small grid files in a
 * temporary folder. The static constructor creates that folder and sets the working directory of
 * the interpreter returned by RUN.Engine to it, so result maps are written there. Grid writes a
 * header and rows and wraps the file in a RASTER. Cells reads a result back as its trimmed rows
 * joined by " | ".
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NORRARIO;
using Xunit;

public class RasterTests
{
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "RasterTests_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// A 3 by 2 grid with NODATA_value -9999; its trailing newline lets the row text be appended
    /// directly.
    /// </summary>
    const string Header = "ncols 3\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n";

    static RasterTests()
    {
        Directory.CreateDirectory(Dir);
        // RUN writes its result maps into its interpreter's working directory.
        RUN.Engine().workingdir = Dir + Path.DirectorySeparatorChar;
    }

    static RASTER Grid(string name, string rows, string header = Header)
    {
        string path = Path.Combine(Dir, name + ".asc");
        File.WriteAllText(path, header + rows);
        return new RASTER(name, path);
    }

    static string Cells(RASTER raster)
    {
        // Skip(6) relies on a six-line header, and trimming makes trailing spaces in written rows
        // irrelevant.
        return string.Join(" | ", File.ReadLines(raster.Filepath).Skip(6).Select(line => line.Trim()));
    }

    // A message box of the map engine would block the test: close it, so the check fails instead.
    static Timer CloseBoxes()
    {
        var timer = new Timer { Interval = 200 };
        // The progress form is spared so a running job is not closed; every other open form is
        // closed on each 200 ms tick.
        timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmProgress)).ToList()) box.Close(); };
        timer.Start();
        return timer;
    }

    [Fact]
    public void OpensAGridAndReadsItsHeader()
    {
        var r = Grid("hdr", "1 2 3\n4 5 6\n", "ncols 3\nnrows 2\nxllcenter 100.5\nyllcenter 200\ncellsize 2.5\nNODATA_value -1\n");
        var h = r.header;
        // XMax = 100.5 + 3 columns * 2.5 = 108 and YMax = 200 + 2 rows * 2.5 = 205. The centre
        // values are kept as XMin and YMin, with SetCenterAsCorner set.
        Assert.Equal(("hdr", 3, 2, 100.5, 200.0, 108.0, 205.0), (r.Name, h.Cols, h.Raws, h.XMin, h.YMin, h.XMax, h.YMax));
        Assert.Equal((2.5, 2.5, -1.0, true), (h.CellSizeX, h.CellSizeY, h.DefualtNoData, h.SetCenterAsCorner));
    }

    [Fact]
    public void MapAlgebraWritesEachResultToItsOwnGrid()
    {
        var r1 = Grid("ra", "1 4 9\n16 -9999 2\n");
        var r2 = Grid("rb", "2 2 2\n1 1 5\n");
        var sum = r1 + (double?)2;
        var product = r1 * r2;
        // Each operation writes its own file, so two results never share a Filepath, and -9999
        // stays missing in every result.
        Assert.NotEqual(sum.Filepath, product.Filepath);
        Assert.Equal("3 6 11 | 18 -9999 4", Cells(sum));
        Assert.Equal("2 8 18 | 16 -9999 10", Cells(product));
        Assert.Equal("0 1 1 | 1 -9999 1", Cells(r1 > (double?)1));
        Assert.Equal("-1 -4 -9 | -16 -9999 -2", Cells(-r1));
        // A result is itself a registered grid that the next operation can use.
        Assert.Equal("3 9 19 | 33 -9999 5", Cells(sum + r1 - (double?)1));
    }

    [Fact]
    public void MapsAndNumbersKeepTheirDecimalPointInAnyCulture()
    {
        var r = Grid("rd", "1.5 2 3\n4 5 6\n", Header.Replace("cellsize 1", "cellsize 0.5"));
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // de-DE uses a comma as its decimal separator. The results must still read and write 4.5,
        // and RUN.FromText returns a path that is wrapped in a new RASTER. The last check shows
        // the thread's culture is left as it was.
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal("4 4.5 5.5 | 6.5 7.5 8.5", Cells(r + (double?)2.5));
            Assert.Equal("1.5 2 3 | 4 5 6", Cells(new RASTER("rdif", RUN.FromText("IF(rd > 2, rd, rd)"))));
            Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void SingleValuesAndNullsAreComputedDirectly()
    {
        RASTER single = (double?)3;
        // A number converts to a single-value RASTER whose results convert back to plain numbers:
        // 3 + 2 = 5 and 3 * 2 = 6.
        Assert.Equal(5.0, (double?)(single + (double?)2));
        Assert.Equal(6.0, (double?)(single * (RASTER)(double?)2));
        Assert.StartsWith("RASTER", single.ToString());
        var r = Grid("rn", "1 2 3\n4 5 6\n");
        // A null result keeps the unit of its map.
        r.Unit = "km²";
        var none = r + (double?)null;
        // Adding a null number gives a RASTER with IsNull set.
        Assert.Equal((true, "km²"), (none.IsNull, none.header.Unit));
    }

    [Fact]
    public void TruthOfAMapComesFromItsCells()
    {
        var ones = Grid("ones", "1 1 1\n1 -9999 1\n");
        var mixed = Grid("mixed", "1 0 1\n1 1 1\n");
        var zeros = Grid("zeros", "0 0 0\n0 0 0\n");
        // A map is true only when every valid cell is 1, and the missing cell does not count
        // against it. == false holds only for an all-zero map, so mixed equals neither true nor
        // false.
        Assert.True((bool)ones);
        Assert.False((bool)mixed);
        Assert.Equal((true, false), (ones == (bool?)true, mixed == (bool?)true));
        Assert.Equal((true, false), (zeros == (bool?)false, mixed == (bool?)false));
    }

    [Fact]
    public void FormulaRasterFunctionsRunCellByCell()
    {
        var r1 = Grid("fa", "1 4 9\n16 -9999 2\n");
        var r2 = Grid("fb", "2 2 2\n1 1 5\n");
        Assert.Equal("1 2 3 | 4 -9999 1.4142135624", Cells(FORMULA.SQRT(r1)));
        Assert.Equal("1 2 3 | 4 -9999 1.4142135624", Cells(FORMULA.ROOT(r1)));
        // LOG takes a base, so log10 of 0.01 is -2. ROUND to one decimal gives 1.3 and -1.3 for
        // 1.25 and -1.25, and 0.04 becomes 0.
        Assert.Equal("0 1 2 | 3 -9999 -2", Cells(FORMULA.LOG(Grid("fp", "1 10 100\n1000 -9999 0.01\n"), 10)));
        Assert.Equal("1.3 -1.3 3.1 | 2 -9999 0", Cells(FORMULA.ROUND(Grid("fr", "1.25 -1.25 3.14159\n2 -9999 0.04\n"), 1)));
        Assert.Equal("1 2 2 | 1 -9999 2", Cells(FORMULA.MIN(r1, r2)));
        // MEAN over the five valid cells is (1+4+9+16+2)/5 = 6.4.
        Assert.Equal(6.4, (double?)FORMULA.MEAN(r1));
    }

    [Fact]
    public void SetNullBlanksTheCellsWhereTheConditionHolds()
    {
        var condition = Grid("sc", "0 1 1\n1 -9999 0\n");
        var values = Grid("sv", "2 2 2\n1 1 5\n");
        // Where the condition cell is nonzero the result is -9999, and elsewhere it takes the
        // value map or the constant 7. A missing condition cell counts as false, so it gives 1 and
        // 7.
        Assert.Equal("2 -9999 -9999 | -9999 1 5", Cells(FORMULA.SETNULL(condition, values)));
        Assert.Equal("7 -9999 -9999 | -9999 7 7", Cells(FORMULA.SETNULL(condition, 7)));
    }

    [Fact]
    public void SlopeOfAPlane()
    {
        var dem = Grid("dem", "0 10 20 30\n5 15 25 35\n10 20 30 40\n15 25 35 45\n", "ncols 4\nnrows 4\nxllcorner 0\nyllcorner 0\ncellsize 10\nNODATA_value -9999\n");
        // The plane rises 10 per 10 m cell eastward and 5 per cell southward, i.e. 1 and 0.5 per
        // metre. Every inner cell therefore has slope 100 * sqrt(1 + 0.25) = 111.80.
        const string e = "-9999 -9999 -9999 -9999", m = "-9999 111.803398875 111.803398875 -9999";
        using (CloseBoxes())
            Assert.Equal(string.Join(" | ", e, m, m, e), Cells(FORMULA.SLOPE(dem)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void MakeAndDrop()
    {
        var r = Grid("gc", "1 2 3\n4 5 6\n");
        var result = r * (double?)2;
        RASTER single = (double?)1, none = (double?)null;
        var sum = single + none;
    }

    [Fact]
    public void CollectingDroppedRastersKeepsTheProcessRunning()
    {
        MakeAndDrop();
        // Collecting, waiting for finalizers and collecting again runs the dropped rasters'
        // finalizers. The process must survive that, and a new operation must still give 2 * 2 =
        // 4.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        Assert.Equal(4.0, (double?)((RASTER)(double?)2 * (double?)2));
    }
}
