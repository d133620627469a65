/*
 * Runs Python scripts through the program's IronPython host and checks what the macro functions
 * compute and which windows they open. RunScript puts a header before each script body: imports,
 * the folder as d, and a say function that appends to out.txt through macro.report. Results are
 * then read back one line per say call. Grid writes small three-column ASCII grids, and Rows reads
 * their data rows back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORRARIO;
using Xunit;

public class ScriptApiTests
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "NORRARIO.ScriptApiTests." + Guid.NewGuid().ToString("N"));
    readonly List<string> shown = new List<string>();

    public ScriptApiTests() { Directory.CreateDirectory(dir); }

    static void Grid(string path, params string[] rows)
    {
        // ncols is fixed at 3, while nrows follows the number of rows given.
        File.WriteAllText(path, "ncols 3\nnrows " + rows.Length + "\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n" + string.Join("\n", rows) + "\n");
    }

    /// <summary>
    /// Skips the six header lines and trims each row, since some operations write rows beginning
    /// with a space.
    /// </summary>
    static string[] Rows(string path) => File.ReadAllLines(path).Skip(6).Select(l => l.Trim()).ToArray();

    // Runs the script the way the program runs its startup script, through RunNORRARIO's IronPython host.
    // Each modal window or message box it opens is noted by its type and caption, then closed.
    void RunScript(string body)
    {
        string script = Path.Combine(dir, "test.py");
        File.WriteAllText(script, "from norrario import macro\nimport NORRARIO\nd = r'" + dir + "'\n" +
            "def say(x): macro.report(d + '/out.txt', str(x))\n" + body);
        // GetUninitializedObject skips RunNORRARIO's constructor, whose startup-script lookup
        // would otherwise run first.
        var strip = (RunNORRARIO)FormatterServices.GetUninitializedObject(typeof(RunNORRARIO));
        var timer = new Timer { Interval = 100 };
        // Every 100 ms each modal form other than the progress window is noted and closed. A note
        // holds the type name, plus Mono's message text for message boxes, the tab count and the
        // texts of all submenu items where present, e.g. "TableEDITOR:0:...".
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is frmProgress)).ToList())
            {
                TabControl tabs = f.Controls.OfType<TabControl>().FirstOrDefault();
                shown.Add(f.GetType().Name + (f.GetType().Name == "MessageBoxForm" ? ":" + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) : "") + (tabs == null ? "" : ":" + tabs.TabCount) + (f.Menu == null ? "" :
                    ":" + string.Join(",", f.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).Select(m => m.Text))));
                f.Close();
            }
        };
        timer.Start();
        strip.PythonCaller("NORRARIO", null);
        strip.LoadSinglegPage(script);
        timer.Dispose();
        // Disposes every window left open so the next test starts without any.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            f.Dispose();
    }

    [Fact]
    public void ScriptRunsTheMapAndTableFunctions()
    {
        Grid(Path.Combine(dir, "a.asc"), "1 2 4", "3 -9999 6");
        Grid(Path.Combine(dir, "b.asc"), "10 20 30", "40 50 60");
        File.WriteAllLines(Path.Combine(dir, "codes.csv"), new[] { "code,value", "1,100", "2,200", "3,300" });
        Grid(Path.Combine(dir, "flow.asc"), "2 4 16", "64 4 8", "128 0 32");
        Grid(Path.Combine(dir, "values.asc"), "12 3 5", "17 2 13", "19 7 11");
        Grid(Path.Combine(dir, "acc.asc"), "1 1 0", "0 6 0", "0 8 0");
        RoutingTests.WriteCalibrationData(dir);

        // Map names are trimmed and lowercased, so ' A ' loads as a and ' B ' deletes b. After
        // result('Total'), the next cal writes total.asc: 1+10 gives 11, and a NODATA cell stays
        // -9999.
        RunScript(@"
macro.workingdir(d + '/')
say(macro.rastermap(d + '/a.asc', ' A '))
macro.rastermap(d + '/b.asc', 'b')
say(macro.cal('2 * 21'))
macro.result('Total')
macro.cal('a + b')
say(macro.lookupmap('a', d + '/lu.asc', d + '/codes.csv', 1, 2))
say(macro.classify('a', d + '/cl.asc', '0:2=1;2:5=2;5:9=3', -9999))
macro.Routing(d + '/flow.asc', d + '/values.asc', d + '/acc.asc', d + '/routed', '+')
say(macro.calc.IsRaster('routed'))
say(','.join(macro.Optimize(d + '/est.txt', d + '/obs.txt', 4)))
macro.delmap(' B ')
say(macro.calc.IsRaster('b'))
say(macro.resourcesimage('none'))
say(NORRARIO.CURRENCY().symbole('USD'))
macro.reseth2pl()
say(macro.calc.IsRaster('a'))
");
        // None of these calls may open a window or a message box.
        Assert.Empty(shown);
        Assert.Equal(new[] { "a", "42", "lu", "cl", "True", "2,0.5,3,0.8,1.5,0.3", "False", "None", "$", "False" },
            File.ReadAllLines(Path.Combine(dir, "out.txt")));
        Assert.Equal(new[] { "11 22 34", "43 -9999 66" }, Rows(Path.Combine(dir, "total.asc")));
        // Codes missing from codes.csv, such as 4 and 6, map to -9999, as does the NODATA cell.
        Assert.Equal(new[] { "100 200 -9999", "300 -9999 -9999" }, Rows(Path.Combine(dir, "lu.asc")));
        // Cell value 2 falls in the class 2:5, and 6 falls in 5:9.
        Assert.Equal(new[] { "1 2 2", "2 -9999 3" }, Rows(Path.Combine(dir, "cl.asc")));
        Assert.Equal(new[] { "21 12 17", "38 9 20", "28 7 20" }, Rows(Path.Combine(dir, "routed.asc")));
        Assert.True(File.Exists(Path.Combine(dir, "Calibration.txt")));
    }

    [Fact]
    public void ScriptOpensTheWindowsAndTheEditorsTools()
    {
        string table = Path.Combine(dir, "t.tbl");
        File.WriteAllText(table, "Name\tValue\nA\t1\n");
        // Upper is registered as an editor tool but never executed here. So out.txt holds only the
        // two calculator checks, True after showcalculator and False after hidecalculator.
        RunScript(@"
import Editortoolbox
class Upper(Editortoolbox.code):
    def Execute(self, text):
        say(text.upper())
macro.loadtoolbox(Upper('Upper'))
import clr
clr.AddReference('System.Windows.Forms')
from System.Windows.Forms import Application
def calculator(): return any(f.Name == 'formVars2012' and f.Visible for f in Application.OpenForms)
macro.showcalculator()
say(calculator())
macro.hidecalculator()
say(calculator())
macro.TableEditorShow()
macro.EditTable(d + '/t.tbl')
macro.FixAsciiErrors()
macro.showeditor(d + '/test.py')
macro.About()
");
        // TableEditorShow opens a table window with no tabs, and EditTable opens one holding the
        // table.
        Assert.StartsWith("TableEDITOR:0:", shown[0]);
        Assert.StartsWith("TableEDITOR:1", shown[1]);
        Assert.Equal("Try2FixErrors", shown[2]);
        // The script editor opened by showeditor lists the registered Upper tool among its menu
        // items.
        Assert.StartsWith("TableEditor:1:", shown[3]);
        Assert.Contains("Upper", shown[3]);
        Assert.Equal("About", shown[4]);
        // Exactly five modal windows open; the calculator is not one of them.
        Assert.Equal(5, shown.Count);
        Assert.Equal(new[] { "True", "False" }, File.ReadAllLines(Path.Combine(dir, "out.txt")));
    }
}
