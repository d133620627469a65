/*
 * Checks map algebra on small ESRI ASCII grids written to a temporary folder. The constructor sets
 * the interpreter's workingdir to that folder and writes and registers the grids. It also starts a
 * WinForms timer that records and closes message boxes and, when cancelJobs is set, presses Cancel
 * on the progress dialog, so tests that raise dialogs do not block. Tests evaluate lines with Eval
 * and read result grids back from disk with Rows, which drops the six header lines. Unassigned
 * results land in ResultMap.asc; assigned ones go to <name>.asc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORRARIO;
using Xunit;

// Map algebra through Interpreter.Eval on small hand-made ESRI ASCII grids (NODATA_value -9999):
//   a = 0 2 3 / 4 -9999 6      b = 10 20 30 / 40 50 -9999      a 4 x 4 dem (cellsize 10).
public class MapAlgebraTests : IDisposable
{
    /// <summary>
    /// Dir is static, so every test instance of this class shares one folder; each constructor
    /// rewrites the same grid files, and every unassigned result overwrites ResultMap.asc.
    /// </summary>
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "NORRARIO.MapAlgebraTests." + Guid.NewGuid().ToString("N"));
    readonly Interpreter calc = new Interpreter();
    /// <summary>
    /// A WinForms timer ticks only while a message loop runs, so it acts while a modal dialog is
    /// pumping messages; a 20 ms interval closes dialogs almost as soon as they appear.
    /// </summary>
    readonly Timer closer = new Timer { Interval = 20 };
    /// <summary>
    /// Text of each closed message box, in closing order, for tests that assert what was reported.
    /// </summary>
    readonly List<string> boxes = new List<string>();
    bool cancelJobs;

    public MapAlgebraTests()
    {
        Directory.CreateDirectory(Dir);
        calc.resetall();
        // Set to the test folder plus a separator, so unassigned results such as ResultMap.asc are
        // read back from Dir.
        calc.workingdir = Dir + Path.DirectorySeparatorChar;
        Grid("a", "-9999", "0 2 3", "4 -9999 6");
        Grid("b", "-9999", "10 20 30", "40 50 -9999");
        Grid("dem", "-9999", "10 12 14 16", "11 14 17 20", "12 16 20 24", "13 18 23 28");
        Grid("fall", "-9999", "16 14 12 10", "20 17 14 11", "24 20 16 12", "28 23 18 13");
        // Message boxes are noted and closed; with cancelJobs the progress dialog is cancelled.
        closer.Tick += (s, e) =>
        {
            // ToList takes a snapshot, because closing a form changes Application.OpenForms while
            // the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // The box's text is read by reflection from its non-public msgbox_text field
                    // before the box is closed.
                    boxes.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
                else if (f is frmProgress && cancelJobs)
                    f.Controls.OfType<Button>().Single(c => c.Text == "Cancel").PerformClick();
        };
        closer.Start();
    }

    /// <summary>
    /// Only the timer is disposed; the grid files stay in the temporary folder.
    /// </summary>
    public void Dispose() => closer.Dispose();

    void Grid(string name, string nodata, params string[] rows)
    {
        string path = Path.Combine(Dir, name + ".asc");
        // ncols is the word count of the first row and nrows the number of rows, e.g. "0 2 3" and
        // "4 -9999 6" give ncols 3, nrows 2; the corner is 0,0 and cellsize 10 in every grid made
        // here.
        File.WriteAllLines(path, new[] { "ncols " + rows[0].Split(' ').Length, "nrows " + rows.Length, "xllcorner 0", "yllcorner 0", "cellsize 10", "NODATA_value " + nodata }.Concat(rows));
        // Registering the path as a Raster variable lets lines refer to the grid by name.
        calc.SaveVariable(name, path, Interpreter.TYPE.Raster, 0, 0);
    }

    Interpreter.VAR Eval(string line)
    {
        var temps = new List<string>();
        return calc.Eval(line, ref temps);
    }

    /// <summary>
    /// Skip(6) relies on the six-line header that Grid writes, including its NODATA_value line.
    /// </summary>
    static string[] Rows(string name) => File.ReadAllLines(Path.Combine(Dir, name + ".asc")).Skip(6).ToArray();

    [Theory]
    [InlineData("a + b", "10 22 33", "44 -9999 -9999")]
    [InlineData("a - 1", "-1 1 2", "3 -9999 5")]
    [InlineData("10 - a", "10 8 7", "6 -9999 4")]
    [InlineData("PI * a", "0 6.2831853072 9.4247779608", "12.5663706144 -9999 18.8495559215")]
    [InlineData("a * a", "0 4 9", "16 -9999 36")]
    [InlineData("a > 2", "0 0 1", "1 -9999 1")]
    [InlineData("IF(a > 2, a, b)", "10 20 3", "4 -9999 6")]
    [InlineData("IF(a, a, b)", "10 2 3", "4 -9999 6")]
    [InlineData("IF(a, b, a)", "0 20 30", "40 -9999 6")]
    [InlineData("IF(a, b, b)", "10 20 30", "40 -9999 -9999")]
    [InlineData("SQRT(a)", "0 1.4142135624 1.7320508076", "2 -9999 2.4494897428")]
    [InlineData("LN(a)", "-9999 0.6931471806 1.0986122887", "1.3862943611 -9999 1.7917594692")]
    [InlineData("ISNULL(a)", "0 0 0", "0 1 0")]
    public void MapWithMapValueOrIfGivesTheResultMap(string line, string row1, string row2)
    {
        // Eval returns the result map's name as its value, and the cells are read from
        // ResultMap.asc. In a + b a cell missing in either map stays -9999. With IF(a, a, b), a's
        // 0 counts as false and takes b's 10.
        Assert.Equal("ResultMap", Eval(line).value);
        Assert.Equal(new[] { row1, row2 }, Rows("ResultMap"));
    }

    // dem rises 2, 3, 4 and 5 per column down the rows; SLOPE = 100 * sqrt(dx^2 + dy^2) with the 3x3
    // weighted differences over 8 cell widths, e.g. the last inner cell: dx 0.4, dy 0.3 -> 50.
    // HILLSHADE lights from azimuth 315 at altitude 45, e.g. that cell: 255 * (cos 45 cos atan 0.5 +
    // sin 45 sin atan 0.5 cos(135 deg - its aspect)) = 241. Border cells lack neighbours: -9999.
    [Theory]
    [InlineData("SLOPE(dem)", "-9999 36.0555127546 42.4264068712 -9999", "-9999 44.72135955 50 -9999")]
    [InlineData("HILLSHADE(dem)", "-9999 230 236 -9999", "-9999 234 241 -9999")]
    // fall is dem mirrored, so it falls to the east: its aspects lie between east and north.
    [InlineData("HILLSHADE(fall)", "-9999 166 157 -9999", "-9999 150 141 -9999")]
    public void WindowOperationsUseTheThreeByThreeNeighbourhood(string line, string row2, string row3)
    {
        Eval(line);
        // Rows are trimmed before comparing; only the inner 2 by 2 block has full 3 by 3
        // neighbourhoods, so the first and last rows are all -9999.
        Assert.Equal(new[] { "-9999 -9999 -9999 -9999", row2, row3, "-9999 -9999 -9999 -9999" }, Rows("ResultMap").Select(r => r.Trim()));
    }

    [Fact]
    public void FlowDirectionGivesNoneForANoDataCell()
    {
        Grid("pit", "-9999", "10 12 14 16", "11 -9999 17 20", "12 16 20 24", "13 18 23 28");
        Eval("FLOWDIR(pit)");
        // The missing cell stays -9999 in the output, while its neighbours still receive values.
        Assert.Equal(new[] { "4 16 16 16", "64 -9999 32 32", "64 16 16 32", "64 16 16 32" }, Rows("ResultMap").Select(r => r.Trim()));
    }

    [Fact]
    public void AggregatesReduceAMapToANumber()
    {
        // Missing cells are left out of each aggregate: a's five valid cells sum 0+2+3+4+6 = 15,
        // mean 15/5 = 3, and MAX(a - 10) is 6 - 10 = -4.
        Assert.Equal("15", Eval("SUM(a)").value);
        Assert.Equal("3", Eval("MEAN(a)").value);
        Assert.Equal("10", Eval("MIN(b)").value);
        Assert.Equal("-4", Eval("MAX(a - 10)").value);
        Assert.Equal("5", Eval("COUNT(a)").value);
    }

    // n = 1 -1 3 / 4 5 6 with NODATA_value -1: the -1 cell is missing.
    [Theory]
    [InlineData("MEAN(n)", "3.8")]
    [InlineData("COUNT(n)", "5")]
    [InlineData("MIN(n)", "1")]
    public void AggregatesSkipTheCellsOfTheGridsNoDataValue(string line, string value)
    {
        // The grid's own NODATA_value -1 marks the missing cell, so MEAN is (1+3+4+5+6)/5 = 3.8,
        // with the -1 left out.
        Grid("n", "-1", "1 -1 3", "4 5 6");
        Assert.Equal(value, Eval(line).value);
    }

    [Fact]
    public void AssignedMapIsWrittenBesideTheInputs()
    {
        Eval("c = a + b");
        Assert.Equal(new[] { "10 22 33", "44 -9999 -9999" }, Rows("c"));
        // The assigned map is written as c.asc in Dir, and GetVariable returns that path as c's
        // value.
        Assert.Equal(Path.Combine(Dir, "c.asc"), calc.GetVariable("c", 0, 0).value);
    }

    [Fact]
    public void ValueBeforeAVectorIsTheLeftOperand()
    {
        // 10 - {1,2,4} gives 9,8,6, so the scalar stays the left operand; 2 > {1,3} likewise gives
        // 1,0.
        Assert.Equal("9\t8\t6", Eval("10 - {1, 2, 4}").value);
        Assert.Equal("1\t0", Eval("2 > {1, 3}").value);
    }

    [Fact]
    public void RowCalculationsFromALaterStartColumnGiveThatRange()
    {
        // From a later start column only the cells from there on are returned. SQRT of "1 4 9"
        // gives "2 3", and 2+3 and 3+4 give "5 7". In the IF row, cell 2 has condition 1 and takes
        // 5; cell 3 has condition 0 and takes the false map's -9999.
        Assert.Equal("2 3", linecalc.lineMapcalc("1 4 9", 2, -9999, "SQRT", -9999, 2));
        Assert.Equal("5 7", linecalc.lineMapMapcalc("1 2 3", "3 3 4", 2, -9999, -9999, -9999, "+", 2));
        Assert.Equal("5 -9999", linecalc.lineMapMapMapcalc("1 1 0", "4 5 6", "7 8 -9999", 2, -9999, -9999, -9999, "IF", -9999, 2));
    }

    [Fact]
    public void LookupAndClassifyRecodeTheCells()
    {
        string table = Path.Combine(Dir, "codes.csv");
        File.WriteAllLines(table, new[] { "code,value", "0,5", "2,200", "4,400" });
        // Table columns 1 and 2 map code to value: 0, 2 and 4 become 5, 200 and 400. The codes 3
        // and 6 have no row and become -9999, as does the missing cell.
        calc.maplookup("a", Path.Combine(Dir, "lu.asc"), table, 1, 2, ",");
        // The ranges are written low:high=class. The value 2, which lies on both 0:2 and 2:5,
        // takes class 2, and 6 falls in 5:9 for class 3.
        calc.mapclassify("a", Path.Combine(Dir, "cl.asc"), "0:2=1;2:5=2;5:9=3");
        Assert.Equal(new[] { "5 200 -9999", "400 -9999 -9999" }, Rows("lu"));
        Assert.Equal(new[] { "1 2 2", "2 -9999 3" }, Rows("cl"));
        // Both outputs are registered as rasters under their file names without the extension.
        Assert.True(calc.IsRaster("lu") && calc.IsRaster("cl"));
        // Runs of spaces separate cells as one space does.
        Grid("sp", "-9999", "0 2", "4  0");
        calc.maplookup("sp", Path.Combine(Dir, "splu.asc"), table, 1, 2, ",");
        Assert.Equal(new[] { "5 200", "400 5" }, Rows("splu"));
    }

    [Fact]
    public void GridWithoutNoDataLineKeepsItsSixthLineAsData()
    {
        string path = Path.Combine(Dir, "h5.asc"), table = Path.Combine(Dir, "codes.csv");
        // This grid has no NODATA_value line, so its sixth line "0 4" must be read as the first
        // data row; the outputs below are read with Skip(5).
        File.WriteAllLines(path, new[] { "ncols 2", "nrows 2", "xllcorner 0", "yllcorner 0", "cellsize 10", "0 4", "2 6" });
        File.WriteAllLines(table, new[] { "code,value", "0,5", "2,200", "4,400" });
        calc.SaveVariable("h5", path, Interpreter.TYPE.Raster, 0, 0);
        calc.maplookup("h5", Path.Combine(Dir, "h5lu.asc"), table, 1, 2, ",");
        calc.mapclassify("h5", Path.Combine(Dir, "h5cl.asc"), "0:2=1;2:5=2;5:9=3");
        // The unmatched 6 becomes -9999 even though this grid declares no no-data value.
        Assert.Equal(new[] { "5 400", "200 -9999" }, File.ReadAllLines(Path.Combine(Dir, "h5lu.asc")).Skip(5));
        Assert.Equal(new[] { "1 2", "2 3" }, File.ReadAllLines(Path.Combine(Dir, "h5cl.asc")).Skip(5));
        // SUM counts all four cells: 0+4+2+6 = 12.
        Assert.Equal("12", Eval("SUM(h5)").value);
    }

    [Fact]
    public void MissingCellsTakeTheInputsNoDataValue()
    {
        Grid("n", "-1", "1 -1", "3 4");
        Eval("n + 1");
        // The result takes the input's NODATA_value -1, both in its header and in the missing
        // cell, while the others become 1+1 = 2, 3+1 = 4 and 4+1 = 5.
        Assert.Equal(new[] { "NODATA_value -1", "2 -1", "4 5" }, File.ReadAllLines(Path.Combine(Dir, "ResultMap.asc")).Skip(5));
        Eval("IF(n > 1, n, n)");
        // IF(n > 1, n, n) returns every cell of n, with the missing one still -1.
        Assert.Equal(new[] { "1 -1", "3 4" }, Rows("ResultMap"));
        string table = Path.Combine(Dir, "odd.csv");
        File.WriteAllLines(table, new[] { "code,value", "1,100", "3,300" });
        calc.maplookup("n", Path.Combine(Dir, "nlu.asc"), table, 1, 2, ",");
        calc.mapclassify("n", Path.Combine(Dir, "ncl.asc"), "0:2=1;2:9=2");
        // Both the unmatched 4 and the missing cell get -1, and classify leaves the missing cell
        // -1 while 3 and 4 fall in 2:9.
        Assert.Equal(new[] { "100 -1", "300 -1" }, Rows("nlu"));
        Assert.Equal(new[] { "1 -1", "2 2" }, Rows("ncl"));
    }

    [Fact]
    public void FailingMapJobReportsItsError()
    {
        Grid("bad", "-9999", "1 2 3", "4 x 6", "7 8 9");
        // ResultMap.asc is deleted first, so its absence afterwards shows the failing job wrote no
        // result.
        File.Delete(Path.Combine(Dir, "ResultMap.asc"));
        var ex = Assert.Throws<Exception>(() => Eval("SLOPE(bad)"));
        Assert.Contains("SLOPE(bad)", ex.Message);
        // The x cell makes the job fail. The line then throws an Exception naming itself, and the
        // timer records exactly one box starting with "Exception:".
        Assert.StartsWith("Exception:", Assert.Single(boxes));
        Assert.False(File.Exists(Path.Combine(Dir, "ResultMap.asc")));
    }

    [Fact]
    public void CancelledMapJobStopsTheLine()
    {
        // A map big enough for the job to pump the dialog's messages while it runs.
        Grid("big", "-9999", Enumerable.Repeat(string.Join(" ", Enumerable.Repeat("1", 500)), 200).ToArray());
        cancelJobs = true;
        // With cancelJobs set, the timer presses Cancel on the progress dialog. Eval then throws
        // "Calculation Cancel!", and exactly one box reports the cancellation.
        Assert.Equal("Calculation Cancel!", Assert.Throws<Exception>(() => Eval("big + 1")).Message);
        Assert.Equal("Operation has been cancelled", Assert.Single(boxes));
        calc.mapclassify("big", Path.Combine(Dir, "bigcl.asc"), "0:2=1");
        File.WriteAllLines(Path.Combine(Dir, "one.csv"), new[] { "code,value", "1,5" });
        calc.maplookup("big", Path.Combine(Dir, "biglu.asc"), Path.Combine(Dir, "one.csv"), 1, 2, ",");
        // cancelJobs stays set, so classify and lookup are cancelled as well, and neither output
        // name becomes a raster.
        Assert.False(calc.IsRaster("bigcl") || calc.IsRaster("biglu"));
    }
}
