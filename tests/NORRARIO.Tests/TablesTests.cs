/*
 * Drives the table forms through their controls: TableEDITOR's menus, DataViewer's sheet, CSV and
 * lookup methods, the find-and-replace dialog, the column selector and Try2FixErrors. Each test
 * instance creates its own temporary folder and Dispose deletes it with all its content. Field,
 * from FormsTestHelpers, is called with a form and a private member name to get that member.
 * Answer wraps calls that open dialogs and is given what to do with each one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using norrario;
using NORRARIO;
using Xunit;
using static FormsTestHelpers;

public class TablesTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "norrario-tables-" + Guid.NewGuid().ToString("N"));

    public TablesTests()
    {
        Directory.CreateDirectory(dir);
        EnsureDesktop();
    }
    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// Columns are named C1, C2 and so on after the width of the first row, each array is added as
    /// a row, and a null entry leaves its cell empty.
    /// </summary>
    static DataViewer Sheet(params string[][] rows)
    {
        DataViewer dv = new DataViewer();
        for (int k = 0; k < rows[0].Length; k++) dv.Sheet.Columns.Add("C" + (k + 1), "C" + (k + 1));
        foreach (string[] r in rows) dv.Sheet.Rows.Add(r);
        return dv;
    }

    [Fact]
    public void TableEditorOpensSavesSavesAsAndCloses()
    {
        string tbl = Path.Combine(dir, "land.tbl"), other = Path.Combine(dir, "other.tbl");
        File.WriteAllText(tbl, "Name\tValue\nA\t1\nB\t2\n");
        using (TableEDITOR ed = new TableEDITOR())
        {
            // loadfile is private, so it is invoked by reflection to load the tab-separated file
            // into a tab before the form is shown.
            typeof(TableEDITOR).GetMethod("loadfile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ed, new object[] { tbl });
            ed.Show();
            TabControl tabs = Field<TabControl>(ed, "mainTab");
            DataViewer dv = (DataViewer)tabs.SelectedTab.Controls[0];
            Assert.Equal(new[] { "Name", "Value" }, dv.Sheet.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // Cell takes a 1-based row and column: (2, 1) is the second data row's first cell,
            // "B".
            Assert.Equal("B", dv.Cell(2, 1));
            dv.Cell(2, 2, "5");

            MenuItem save = Field<MenuItem>(ed, "saveMenuItem");
            Assert.True(save.Enabled);
            save.PerformClick();
            byte[] bytes = File.ReadAllBytes(tbl);
            // Save writes a UTF-8 byte order mark and then tab-separated lines. Line ends are
            // compared with \r removed, so either ending passes.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
            Assert.Equal("Name\tValue\nA\t1\nB\t5\n", File.ReadAllText(tbl).Replace("\r", ""));

            using (Answer(f => ChooseFile(f, other)))
                Field<MenuItem>(ed, "saveAsMenuItem").PerformClick();
            // Save As writes the same text to the chosen file, renames the current tab after it
            // and keeps the full path in the tab's Tag.
            Assert.Equal(File.ReadAllText(tbl), File.ReadAllText(other));
            Assert.Equal("other.tbl", tabs.SelectedTab.Text);
            Assert.Equal(other, tabs.SelectedTab.Tag);

            // The current tab now holds other.tbl, so opening land.tbl again adds a second tab.
            // Save All writes both, as the values 8 and 7 landing in different files show.
            ed.Open(tbl);
            ((DataViewer)tabs.TabPages[0].Controls[0]).Cell(1, 2, "7");
            ((DataViewer)tabs.TabPages[1].Controls[0]).Cell(1, 2, "8");
            Field<MenuItem>(ed, "saveAllMenuItem").PerformClick();
            Assert.Contains("A\t8", File.ReadAllText(tbl));
            Assert.Contains("A\t7", File.ReadAllText(other));

            ed.Open(other);
            Field<MenuItem>(ed, "closeMenuItem").PerformClick();
            // Reopening other.tbl adds a third tab even though that file is already open, and
            // Close removes only the current tab, leaving two.
            Assert.Equal(2, tabs.TabCount);
            ed.Open(tbl);
            Field<MenuItem>(ed, "closeAllMenuItem").PerformClick();
            Assert.Equal(0, tabs.TabCount);
        }
    }

    [Fact]
    public void CsvSavesHeaderInChosenEncodingAndOpensWithoutDuplicateRow()
    {
        string csv = Path.Combine(dir, "t.csv");
        using (DataViewer dv = Sheet(new[] { "a", "1" }, new[] { "b", null }))
        using (Answer(f => ((Button)f.Controls.Find("btnSaveAsCSV", true)[0]).PerformClick()))
            dv.SaveAsCSV(csv, ",", "Unicode");
        byte[] bytes = File.ReadAllBytes(csv);
        Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
        // The column headers form the first line, and the null cell is written as an empty field
        // after the comma.
        Assert.Equal("C1,C2\na,1\nb,\n", File.ReadAllText(csv).Replace("\r", ""));

        using (DataViewer dv = new DataViewer())
        {
            using (Answer(f => ((Button)f.Controls.Find("btOpenCSV", true)[0]).PerformClick()))
                dv.OpenCSV(csv, ",", "Unicode");
            // Read back with the same separator and encoding, the first line becomes the headers
            // and not a data row, so two data rows remain.
            Assert.Equal(new[] { "C1", "C2" }, dv.Sheet.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            Assert.Equal(2, dv.Sheet.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.Equal("a", dv.Cell(1, 1));
            Assert.True(dv.DataLoaded);
        }
    }

    [Fact]
    public void PasteOfCrlfBlockAtTheLastRowAddsItsRowsOnly()
    {
        using (DataViewer dv = Sheet(new[] { "x", "y" }))
        {
            ToolStripMenuItem only = Field<ToolStripMenuItem>(dv, "pasteOnlyIntoSellsMenu");
            // The item belongs to the sheet's own context menu, and it is clicked before the
            // pastes below.
            Assert.Same(dv.Sheet.ContextMenuStrip, only.Owner);
            only.PerformClick();
            dv.Sheet.CurrentCell = dv.Sheet[0, 1];
            Clipboard.SetText("a\tb\r\nc\td\r\n");
            dv.Paste();
            // Pasting two CRLF-ended lines on the new-row line fills rows 2 and 3 and leaves one
            // new-row line. The trailing CRLF adds no empty row, which makes 3 data rows plus the
            // new-row line.
            Assert.Equal(4, dv.Sheet.Rows.Count);
            Assert.True(dv.Sheet.Rows[3].IsNewRow);
            Assert.Equal("b", dv.Cell(2, 2));
            Assert.Equal("d", dv.Cell(3, 2));

            dv.AllowUserToAddRows = false;
            dv.Sheet.CurrentCell = dv.Sheet[0, 2];
            dv.Paste();
            // With row adding off there is no new-row line. Pasting at the third row overwrites
            // c/d with a/b and adds c/d as a fourth row, so the count stays 4.
            Assert.Equal(4, dv.Sheet.Rows.Count);
            Assert.Equal("c", dv.Cell(4, 1));
        }
    }

    [Theory]
    [InlineData("menuPaste", "B\tA")]
    [InlineData("menuCut", "B\t")]
    public void PasteAndCutIntoACellOpenForEditStayAndAreSaved(string item, string row)
    {
        string tbl = Path.Combine(dir, "land.tbl");
        File.WriteAllText(tbl, "Name\tValue\nA\t1\nB\t2\n");
        using (TableEDITOR ed = new TableEDITOR())
        {
            typeof(TableEDITOR).GetMethod("loadfile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ed, new object[] { tbl });
            ed.Show();
            DataViewer dv = (DataViewer)Field<TabControl>(ed, "mainTab").SelectedTab.Controls[0];
            dv.Sheet.CurrentCell = dv.Sheet[1, 1];
            // Moving to this cell opens it for editing at once, so the menu paste or cut acts on
            // the editing cell. Moving away afterwards commits the edit before saving.
            Assert.True(dv.Sheet.IsCurrentCellInEditMode);
            Clipboard.SetText("A");
            Field<MenuItem>(ed, item).PerformClick();
            dv.Sheet.CurrentCell = dv.Sheet[0, 0];
            Field<MenuItem>(ed, "saveMenuItem").PerformClick();
            // Paste writes "A" into the cell, and Cut leaves it empty.
            Assert.Equal("Name\tValue\nA\t1\n" + row + "\n", File.ReadAllText(tbl).Replace("\r", ""));
        }
    }

    [Fact]
    public void FindAndReplaceWalksHitsSkipsNullsAndCountsReplacements()
    {
        using (DataViewer dv = Sheet(new[] { "apple", "Apple pie" }, new[] { null, "apple" }))
        {
            dv.FindReplace();
            FindAndReplaceSheets fr = Application.OpenForms.OfType<FindAndReplaceSheets>().Single();
            Field<TextBox>(fr, "txtFind").Text = "apple";
            Button next = Field<Button>(fr, "btnFindNext"), previous = Field<Button>(fr, "btnFindPrevious");
            dv.Sheet.CurrentCell = dv.Sheet[0, 0];
            next.PerformClick();
            // Find Next searches along each row before the next, starting after the current cell,
            // and ignores case by default, so "Apple pie" is the first hit.
            Assert.Equal(new[] { 1, 0 }, new[] { dv.CurrentCell.ColumnIndex, dv.CurrentCell.RowIndex });
            next.PerformClick();
            Assert.Equal(new[] { 1, 1 }, new[] { dv.CurrentCell.ColumnIndex, dv.CurrentCell.RowIndex });
            next.PerformClick();
            // After the last hit the search wraps to the first cell, and the null cell at row 2,
            // column 1 is passed over.
            Assert.Equal(new[] { 0, 0 }, new[] { dv.CurrentCell.ColumnIndex, dv.CurrentCell.RowIndex });
            previous.PerformClick();
            Assert.Equal(new[] { 1, 1 }, new[] { dv.CurrentCell.ColumnIndex, dv.CurrentCell.RowIndex });

            Field<CheckBox>(fr, "chkMatchCase").Checked = true;
            Field<CheckBox>(fr, "chkWholeCell").Checked = true;
            Field<TextBox>(fr, "txtReplace").Text = "pear";
            Field<Button>(fr, "btnReplaceAll").PerformClick();
            Assert.Equal("2 cell(s) replaced.", Field<Label>(fr, "lblStatus").Text);
            // With match case and whole cell, only the two cells exactly equal to "apple" are
            // replaced; "Apple pie" and the null cell are left.
            Assert.Equal(new object[] { "pear", "Apple pie", null, "pear" }, new[] { dv.Cell(1, 1), dv.Cell(1, 2), dv.Cell(2, 1), dv.Cell(2, 2) });

            Field<CheckBox>(fr, "chkMatchCase").Checked = Field<CheckBox>(fr, "chkWholeCell").Checked = false;
            Field<TextBox>(fr, "txtFind").Text = "PIE";
            Field<TextBox>(fr, "txtReplace").Text = "tart";
            Button replace = Field<Button>(fr, "btnReplace");
            replace.PerformClick();
            // The first Replace only finds PIE inside "Apple pie". The second replaces it,
            // ignoring case, and the search that follows reports that no more is found.
            Assert.Equal("Apple pie", dv.Cell(1, 2));
            replace.PerformClick();
            Assert.Equal("Apple tart", dv.Cell(1, 2));
            Assert.Equal("'PIE' was not found.", Field<Label>(fr, "lblStatus").Text);
            fr.Close();
        }
    }

    [Fact]
    public void RightOnTheLastColumnAddsAColumnAndWithoutACellNothing()
    {
        // OnKeyUp is protected, so it is invoked by reflection to deliver a Right key to the
        // sheet.
        MethodInfo keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
        using (DataViewer dv = new DataViewer() { AllowAddCol = true })
        {
            keyUp.Invoke(dv.Sheet, new object[] { new KeyEventArgs(Keys.Right) });
            // With no columns and no current cell, Right adds nothing.
            Assert.Empty(dv.Sheet.Columns);
        }
        using (DataViewer dv = Sheet(new[] { "1", "2" }))
        {
            dv.AllowAddCol = true;
            dv.Show();
            dv.Sheet.CurrentCell = dv.Sheet[1, 0];
            keyUp.Invoke(dv.Sheet, new object[] { new KeyEventArgs(Keys.Right) });
            // Right on the last column with AllowAddCol set adds a third column, named C3 like
            // those made by Sheet.
            Assert.Equal("C3", dv.Sheet.Columns[2].HeaderText);
        }
    }

    [Fact]
    public void ColumnSelectorHidesAndShowsColumns()
    {
        using (DataViewer dv = Sheet(new[] { "1", "2" }))
        {
            dv.Sheet.Columns[1].Visible = false;
            dv.ViewCols(new System.Drawing.Point(5, 5));
            CheckedListBox list = Field<CheckedListBox>(Field<DataGridViewColumnSelector>(dv, "cs"), "mCheckedListBox");
            // The selector's list starts from each column's Visible state.
            Assert.Equal(new[] { true, false }, new[] { list.GetItemChecked(0), list.GetItemChecked(1) });
            list.SetItemChecked(0, false);
            list.SetItemChecked(1, true);
            // Checking or unchecking an item sets that column's Visible at once.
            Assert.Equal(new[] { false, true }, new[] { dv.Sheet.Columns[0].Visible, dv.Sheet.Columns[1].Visible });
        }
    }

    [Fact]
    public void LookupmapWritesTheGridsNodataForUnmatchedCells()
    {
        string asc = Path.Combine(dir, "in.asc"), table = Path.Combine(dir, "lookup.csv");
        File.WriteAllText(asc, "ncols 3\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -1\n1 2 3\n");
        File.WriteAllText(table, "1,10\n2,20\n");
        using (DataViewer dv = Sheet(new[] { "1", "10" }, new[] { "2", "20" }, new[] { null, "30" }))
        {
            // Two overloads are used: one takes codes from the sheet's rows, the other from the
            // CSV file.
            dv.lookupmap(asc, Path.Combine(dir, "out1.asc"), 1, 2);
            dv.lookupmap(asc, Path.Combine(dir, "out2.asc"), table, 1, 2);
        }
        foreach (string output in new[] { "out1.asc", "out2.asc" })
        {
            string[] lines = File.ReadAllLines(Path.Combine(dir, output));
            // Both write the input grid's NODATA_value -1 and put -1 for code 3, which has no row.
            // The sheet row with a null code matches nothing.
            Assert.Equal("NODATA_value -1", lines[5]);
            Assert.Equal("10 20 -1", lines[6]);
        }
    }

    [Fact]
    public void LookupmapReadsAGridAlignedWithSeveralSpaces()
    {
        string asc = Path.Combine(dir, "wide.asc"), table = Path.Combine(dir, "codes.csv");
        File.WriteAllText(asc, "ncols         3\nnrows         1\nxllcorner     0\nyllcorner     0\ncellsize      1\nNODATA_value  -9999\n1  2 3\n");
        File.WriteAllText(table, "code,val\n1,10\n2,20\n");
        using (Answer(f => { }))
        using (DataViewer dv = Sheet(new[] { "1", "10" }, new[] { "2", "20" }))
        {
            dv.lookupmap(asc, Path.Combine(dir, "wide1.asc"), 1, 2);
            dv.lookupmap(asc, Path.Combine(dir, "wide2.asc"), table, 1, 2);
        }
        foreach (string output in new[] { "wide1.asc", "wide2.asc" })
            Assert.Equal(new[] { "10 20 -9999" }, File.ReadAllLines(Path.Combine(dir, output)).Skip(6));
    }

    [Fact]
    public void Try2FixErrorsChecksAndFixesAFaultyGrid()
    {
        string asc = Path.Combine(dir, "bad.asc");
        File.WriteAllText(asc, "ncols 3\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n1 2 x\n4 5 6\n");
        using (Try2FixErrors frm = new Try2FixErrors())
        {
            frm.Show();
            using (Answer(f => ChooseFile(f, asc)))
                Field<Button>(frm, "button1").PerformClick();
            Assert.Equal(asc, Field<TextBox>(frm, "AsciiFile1").Text);
            Assert.Equal("bad_Calc.Asc", Field<TextBox>(frm, "OutputFile").Text);

            ComboBox task = Field<ComboBox>(frm, "Calcfor");
            Button start = Field<Button>(frm, "button2");
            task.SelectedItem = "Check";
            Field<TextBox>(frm, "OutputFile").Text = "report";
            using (Answer(f => { }))
                start.PerformClick();
            // Check writes a report named OutputFile plus .asc in the input's folder. The report
            // names the bad cell by its line in the file, 7, and its column, 3.
            Assert.Equal("\nError: at position of raw 7 column no. 3 there is a badinput.\n",
                File.ReadAllText(Path.Combine(dir, "report.asc")).Replace("\r", ""));

            task.SelectedItem = "TryToFix";
            Field<TextBox>(frm, "OutputFile").Text = "fixed.asc";
            using (Answer(f => { }))
                start.PerformClick();
            string[] lines = File.ReadAllLines(Path.Combine(dir, "fixed.asc"));
            Assert.Equal("NODATA_value -9999", lines[5]);
            // TryToFix sets the bad cell to the NODATA value, keeps the header, and ends each
            // written row with a space.
            Assert.Equal(new[] { "1 2 -9999 ", "4 5 6 " }, lines.Skip(6));
        }
    }

    [Theory]
    [InlineData("", "Check", "Please select a file")]
    [InlineData("none.asc", "TryToFix", "The specified file '{0}' is invalid or does not exist")]
    [InlineData("good.asc", "Check", "Done!")]
    public void Try2FixErrorsSaysDoneOnlyAfterARunOnAFile(string name, string task, string message)
    {
        string asc = name == "" ? "" : Path.Combine(dir, name);
        File.WriteAllText(Path.Combine(dir, "good.asc"), "ncols 1\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n1\n");
        var said = new List<string>();
        using (Try2FixErrors frm = new Try2FixErrors())
        {
            frm.Show();
            Field<TextBox>(frm, "AsciiFile1").Text = asc;
            Field<ComboBox>(frm, "Calcfor").SelectedItem = task;
            using (Answer(f => { }, said))
                Field<Button>(frm, "button2").PerformClick();
        }
        // said collects each message shown, and exactly one must appear. It is a prompt for an
        // empty path, the not-found text with the path filled in, or Done! after a run on a valid
        // file.
        Assert.Equal(new[] { string.Format(message, asc) }, said);
    }

    [Theory]
    [InlineData("slope", "50")]
    [InlineData("aspect", "270")]
    public void Try2FixErrorsRunsItsWindowTasks(string task, string inner)
    {
        string asc = Path.Combine(dir, "dem.asc");
        string[] header = { "ncols 4", "nrows 4", "xllcorner 0", "yllcorner 0", "cellsize 10", "NODATA_value -9999" };
        File.WriteAllLines(asc, header.Concat(Enumerable.Repeat("0 0 10 10", 4)));
        using (Try2FixErrors frm = new Try2FixErrors())
        {
            frm.Show();
            Field<TextBox>(frm, "AsciiFile1").Text = asc;
            Field<TextBox>(frm, "OutputFile").Text = task;
            Field<ComboBox>(frm, "Calcfor").SelectedItem = task;
            // SelectedItem keeps the task name only if the combo box lists it, so this confirms
            // "slope" and "aspect" are items.
            Assert.Equal(task, Field<ComboBox>(frm, "Calcfor").SelectedItem);
            using (Answer(f => { }))
                Field<Button>(frm, "button2").PerformClick();
        }
        string edge = "-9999 -9999 -9999 -9999", middle = "-9999 " + inner + " " + inner + " -9999";
        // The dem rises 10 between the second and third columns over cellsize 10. For both inner
        // columns the weighted difference is (4 * 10 - 0) / (8 * 10) = 0.5, which is slope 50. The
        // output repeats the input header exactly and has -9999 borders.
        Assert.Equal(header.Concat(new[] { edge, middle, middle, edge }), File.ReadAllLines(Path.Combine(dir, task + ".asc")));
    }

    [Fact]
    public void Try2FixErrorsReadsAndWritesADecimalPointInAnyCulture()
    {
        string asc = Path.Combine(dir, "plane.asc");
        File.WriteAllLines(asc, new[] { "ncols 3", "nrows 3", "xllcorner 0", "yllcorner 0", "cellsize 0.5", "NODATA_value -9999", "0 0.5 1", "0 0.5 1", "0 0.5 1" });
        var outputs = new List<string[]>();
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        foreach (string name in new[] { "", "de-DE" })
            using (Try2FixErrors frm = new Try2FixErrors())
            {
                // An empty name selects the invariant culture, and de-DE reads and writes a comma
                // as the decimal separator.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
                frm.Show();
                Field<TextBox>(frm, "AsciiFile1").Text = asc;
                Field<TextBox>(frm, "OutputFile").Text = "half" + name;
                Field<ComboBox>(frm, "Calcfor").SelectedItem = "slope";
                using (Answer(f => { }))
                    try { Field<Button>(frm, "button2").PerformClick(); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                outputs.Add(File.ReadAllLines(Path.Combine(dir, "half" + name + ".asc")));
            }
        // Both runs must write identical lines, so neither reading 0.5 nor writing the results
        // depends on the culture.
        Assert.Equal(outputs[0], outputs[1]);
    }
}
