/*
 * Drives the script editor windows through their own menus, as a user clicking would. Each test
 * gets a fresh temp folder holding first.py and second.py, which the constructor makes and Dispose
 * deletes with its contents. Item walks the form's menu bar by item texts and Tabs finds its
 * single tab strip. So the tests check the visible results: tab names, status bar text, file
 * contents and the labels of the About window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Editortoolbox;
using NORRARIO;
using Xunit;

public class EditorWindowTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "EditorWindowTests-" + Guid.NewGuid().ToString("N"));
    private readonly string first, second;

    public EditorWindowTests()
    {
        Directory.CreateDirectory(dir);
        first = Path.Combine(dir, "first.py");
        second = Path.Combine(dir, "second.py");
        File.WriteAllText(first, "x = 1");
        File.WriteAllText(second, "y = 2");
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Each text must match exactly one item at its level, or Single throws. At least one text is
    /// needed, since the menu bar itself is not a MenuItem and the final cast would fail.
    /// </summary>
    private static MenuItem Item(Form form, params string[] path)
    {
        Menu menu = form.Menu;
        foreach (string text in path)
            menu = menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        return (MenuItem)menu;
    }

    private static TabControl Tabs(Form form)
    {
        return form.Controls.OfType<TabControl>().Single();
    }

    /// <summary>
    /// A toolbox command whose Execute keeps the text it is given. The name passed to the base
    /// constructor, Record, becomes the text of its item under the Tools menu.
    /// </summary>
    private class Recorder : code
    {
        public string Text;
        public Recorder() : base("Record") { }
        public override void Execute(string textbox) { Text = textbox; }
    }

    [Fact]
    public void TwoScriptsOpenOneIsEditedSavedAndClosed()
    {
        using (var editor = new TableEditor())
        {
            // Each open adds a tab named after the file, and the last one opened is selected.
            editor.open(first);
            editor.open(second);
            editor.Show();
            var tabs = Tabs(editor);
            Assert.Equal(new[] { "first.py", "second.py" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.Same(tabs.TabPages[1], tabs.SelectedTab);

            var ed = (Editor)tabs.SelectedTab.Controls[0];
            Item(editor, "&Edit", "Select all").PerformClick();
            // Select all followed by Paste replaces second.py's whole text. The unsaved edit adds
            // a star to the tab name until Save.
            Clipboard.SetText("y = 3\nprint(y)");
            Item(editor, "&Edit", "Paste").PerformClick();
            Assert.Equal("second.py*", tabs.SelectedTab.Text);
            Assert.Equal("Line 2, Col 9", editor.Controls.OfType<StatusBar>().Single().Panels[1].Text);

            Item(editor, "&File", "&Save").PerformClick();
            // Save writes every line ending in CRLF, the last one included, and leaves the other
            // tab's file untouched.
            Assert.Equal("y = 3\r\nprint(y)\r\n", File.ReadAllText(second));
            Assert.Equal("second.py", tabs.SelectedTab.Text);
            Assert.Equal("x = 1", File.ReadAllText(first));

            Item(editor, "&File", "Close").PerformClick();
            Assert.Equal("first.py", tabs.SelectedTab.Text);
        }
    }

    [Fact]
    public void ToolsCommandRunsWithTheCurrentTabsText()
    {
        var tool = new Recorder();
        using (var editor = new TableEditor(new List<code> { tool }))
        {
            editor.open(first);
            editor.open(second);
            editor.Show();
            // With the first tab selected, the tool receives first.py's text with a closing
            // newline added.
            Tabs(editor).SelectedIndex = 0;
            Item(editor, "&Tools", "Record").PerformClick();
            Assert.Equal("x = 1\n", tool.Text);
        }
    }

    [Fact]
    public void AboutFromTheTableEditorsHelpMenuShowsNameVersionAndInterpreterText()
    {
        string shown = null;
        var timer = new Timer { Interval = 50 };
        // The test expects the About click to return only once its window is closed. This timer
        // therefore runs during that click: it reads the labels and presses the window's accept
        // button.
        timer.Tick += delegate
        {
            var about = Application.OpenForms.OfType<About>().FirstOrDefault();
            if (about == null || !about.Visible)
                return;
            timer.Stop();
            shown = string.Join("|", about.Controls.OfType<Label>().Select(l => l.Text));
            ((Button)about.AcceptButton).PerformClick();
        };
        using (var tables = new TableEDITOR())
        {
            tables.Show();
            timer.Start();
            Item(tables, "Help", "About").PerformClick();
            timer.Dispose();
            Assert.Empty(Application.OpenForms.OfType<About>());
        }
        var program = typeof(About).Assembly.GetName();
        // Labels are read in control order: the name with the assembly version, then the
        // interpreter's About string.
        Assert.Equal("NORRARIO " + program.Version + "|" + new Interpreter().Strings["About"], shown);
    }
}
