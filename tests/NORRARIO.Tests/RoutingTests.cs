using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NORRARIO;
using Xunit;

public class RoutingTests
{
    static readonly Assembly App = typeof(frmProgress).Assembly;
    readonly string dir = Path.Combine(Path.GetTempPath(), "NORRARIO.RoutingTests." + Guid.NewGuid().ToString("N"));

    public RoutingTests() { Directory.CreateDirectory(dir); }

    string Grid(string name, params string[] rows)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, "ncols 3\nnrows 3\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n" + string.Join("\n", rows) + "\n");
        return path;
    }

    // As macro.Routing calls it; returns the data rows of the written grid.
    string[] Route(string flow, string op, string output, string values = null, string acc = null)
    {
        object ro = Activator.CreateInstance(App.GetType("NORRARIO.DoRouting"));
        ro.GetType().GetMethod("Routing").Invoke(ro, new object[] {
            flow, values ?? Grid("values.asc", "12 3 5", "17 2 13", "19 7 11"), acc ?? Grid("acc.asc", "1 1 0", "0 6 0", "0 8 0"), output, op, -9999.0 });
        string[] lines = File.ReadAllLines(output + ".asc");
        Assert.Equal(9, lines.Length);
        return lines.Skip(6).ToArray();
    }

    [Fact]
    public void RoutesEachCellDownstreamWithSumAndProduct()
    {
        // Paths end at the outlet (2,1), whose own value is folded into the result too.
        string flow = Grid("flow.asc", "2 4 16", "64 4 8", "128 0 32");
        Assert.Equal(new[] { "21 12 17", "38 9 20", "28 7 20" }, Route(flow, "+", Path.Combine(dir, "sum")));
        Assert.Equal(new[] { "168 42 210", "2856 14 91", "266 7 154" }, Route(flow, "*", Path.Combine(dir, "product")));
    }

    // Every cell drains to the outlet (3,2); each walk folds the outlet's own value, 8.
    string[] ToTheOutlet(string op, string pad)
    {
        return Route(Grid("oflow.asc", pad + "2 4 8", pad + "2 4 8", pad + "1 0 16"), op, Path.Combine(dir, "outlet"),
            Grid("ovalues.asc", pad + "1 2 3", pad + "4 5 6", pad + "7 8 9"), Grid("oacc.asc", "1 1 -9999", "1 1 1", "1 1 1"));
    }

    [Theory]
    [InlineData("+", "14 15 -9999", "12 13 14", "15 8 17")]
    [InlineData("*", "40 80 -9999", "32 40 48", "56 8 72")]
    public void WalksFoldEveryCellTheyReadTheOutletIncluded(string op, string row1, string row2, string row3)
    {
        Assert.Equal(new[] { row1, row2, row3 }, ToTheOutlet(op, ""));
    }

    [Fact]
    public void RowsBeginningWithASpaceRouteAsWithout()
    {
        // As the window operations (FLOWDIR, SLOPE, ...) write their rows.
        Assert.Equal(new[] { "14 15 -9999", "12 13 14", "15 8 17" }, ToTheOutlet("+", " "));
    }

    [Fact]
    public void TopRowDrainingNorthStopsAtTheMapEdge()
    {
        // Walks leave the map past the top row, whose value is the last read and is folded too.
        string flow = Grid("north.asc", "64 64 64", "64 64 64", "64 64 64");
        Assert.Equal(new[] { "12 3 5", "29 5 18", "48 12 29" }, Route(flow, "+", Path.Combine(dir, "northout")));
    }

    // Writes est.txt and obs.txt into dir, made so that OptimizeIt finds a1=2, b1=0.5, a2=3, b2=0.8, a3=1.5, b3=0.3.
    internal static void WriteCalibrationData(string dir)
    {
        // Ri = PPi - a1 X0^b1 - a2 X1^b2 - a3 X2^b3, with the stage-2 relation holding exactly.
        double a1 = 2, b1 = 0.5, a2 = 3, b2 = 0.8, a3 = 1.5, b3 = 0.3, k = 1000;
        double[][] x = { new[] { 4.0, 2, 9 }, new[] { 9.0, 5, 3 }, new[] { 16.0, 3, 20 }, new[] { 25.0, 7, 6 }, new[] { 7.0, 11, 14 }, new[] { 30.0, 4, 2 } };
        string est = "step\tx0\tx1\tx2\tsim\n", obs = "step\tppi\tri\trunoff\n";
        for (int i = 0; i < x.Length; i++)
        {
            double runoff = a2 * Math.Pow(x[i][1], b2);
            double s = a1 * Math.Pow(x[i][0], b1) + a3 * Math.Pow(x[i][2], b3);
            double ppi = 2 * runoff * k * Math.Pow(x[i][0], b1) * Math.Pow(x[i][2], b3) / (s * s);
            est += string.Join("\t", i + 1, R(x[i][0]), R(x[i][1]), R(x[i][2]), i) + "\n";
            obs += string.Join("\t", i + 1, R(ppi), R(ppi - s - runoff), R(runoff)) + "\n";
        }
        File.WriteAllText(Path.Combine(dir, "est.txt"), est);
        File.WriteAllText(Path.Combine(dir, "obs.txt"), obs);
    }

    [Fact]
    public void CalibrationFindsKnownCoefficientsAndWritesTheReport()
    {
        WriteCalibrationData(dir);
        string report = Path.Combine(dir, "Calibration.txt");

        object result = App.GetType("NORRARIO.regression").GetMethod("ReadCalibdata").Invoke(null, new object[] {
            Path.Combine(dir, "est.txt"), Path.Combine(dir, "obs.txt"), report, 4 });

        Assert.Equal("2,0.5,3,0.8,1.5,0.3", result);
        string[] lines = File.ReadAllLines(report);
        Assert.Contains("b3 coefficient:\t0.3", lines);
        // The calibrated column equals the observed one, so the Nash-Sutcliffe efficiency is 1.
        Assert.Contains("Nash–Sutcliffe model efficiency coefficient:1", lines);

        // A working folder given without a closing separator still holds the report.
        File.Delete(report);
        norrario.macro.workingdir(dir);
        Assert.Equal("2,0.5,3,0.8,1.5,0.3", string.Join(",", norrario.macro.Optimize(Path.Combine(dir, "est.txt"), Path.Combine(dir, "obs.txt"), 4)));
        Assert.True(File.Exists(report));
    }

    [Fact]
    public void InverseMatrixKeepsFinishedPivotRows()
    {
        // After the first column, row 0 holds 2 in column 1, the same as the pivot chosen there.
        object[] args = { new double[,] { { 1, 2 }, { 0, 2 } }, false };
        Assert.Equal(new double[,] { { 1, -1 }, { 0, 0.5 } }, App.GetType("NORRARIO.regression").GetMethod("InverseMatrix").Invoke(null, args));
    }

    static string R(double v) => v.ToString("R", CultureInfo.InvariantCulture);
}
