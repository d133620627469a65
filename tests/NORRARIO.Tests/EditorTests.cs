/*
 * Tests host an Editor in a plain form, look up its inner control whose type is named EditBox, and
 * drive it by calling that control's protected key, keypress, mouse and wheel handlers through
 * reflection. They then check the text, the selection, the undo history, the saved file bytes, and
 * the highlight segments read from the control's private members. One test draws a RulerControl to
 * a bitmap and checks which pixels are marked. Each test gets its own temporary directory, which
 * Dispose deletes together with the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Editortoolbox;
using Xunit;

public class EditorTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "EditorTests-" + Guid.NewGuid().ToString("N"));
    private readonly Form form = new Form();
    private readonly Editor editor = new Editor();
    private readonly Control box;

    public EditorTests()
    {
        Directory.CreateDirectory(dir);
        editor.Dock = DockStyle.Fill;
        form.Controls.Add(editor);
        form.Show();
        // The box is searched for only after Show, once the editor's child controls are in place.
        box = Find(editor, "EditBox");
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Searches depth first in Controls order and returns the first control whose runtime type name
    /// matches, or null when none does.
    /// </summary>
    private static Control Find(Control parent, string typeName)
    {
        foreach (Control c in parent.Controls)
        {
            if (c.GetType().Name == typeName) return c;
            Control found = Find(c, typeName);
            if (found != null) return found;
        }
        return null;
    }

    private static object Call(object target, string name, params object[] args)
    {
        // The overload is chosen from the arguments' runtime types, so a KeyPressEventArgs finds
        // OnKeyPress(KeyPressEventArgs). A null argument would fail at GetType. Only methods
        // declared on Control are found, but virtual dispatch runs the box's overrides.
        return typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
            Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
    }

    private static object Get(object target, string name)
    {
        var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        var t = target.GetType();
        var p = t.GetProperty(name, flags);
        // A property is tried first and then a field. If the type has neither under that name,
        // GetField returns null and the call throws.
        return p != null ? p.GetValue(target) : t.GetField(name, flags).GetValue(target);
    }

    private void Key(Keys keys)
    {
        var msg = new Message();
        // ProcessCmdKey is looked up on the box's own type, so an override declared there is
        // found. The Message passed is a default value.
        box.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { msg, keys });
    }

    private void Type(string text)
    {
        // Each character goes in as a separate KeyPress, as if it were typed.
        foreach (char c in text) Call(box, "OnKeyPress", new KeyPressEventArgs(c));
    }

    /// <summary>"text=token" for every segment of the given line (token empty for plain text).</summary>
    private List<string> Segments(int line)
    {
        var result = new List<string>();
        // segments holds one ArrayList per line. Each segment has Text and an optional
        // HighlightDescriptor, so a "def" keyword gives "def=def" and plain text gives " f(x): =".
        foreach (object seg in ((ArrayList[])Get(box, "segments"))[line])
        {
            object hd = Get(seg, "HighlightDescriptor");
            result.Add(Get(seg, "Text") + "=" + (hd == null ? "" : Get(hd, "Token")));
        }
        return result;
    }

    [Fact]
    public void LoadEditUndoReplaceSaveKeepsUtf8WithoutBom()
    {
        string path = Path.Combine(dir, "script.py");
        // GetBytes adds no byte-order mark. Editor.Text shows the CRLF endings as \n, and saving
        // has to write back the same bytes.
        byte[] original = Encoding.UTF8.GetBytes("name = 'Zoë'\r\nprint(name)\r\n");
        File.WriteAllBytes(path, original);
        int modifiedChanged = 0, textChanged = 0;
        editor.OnModifiedChanged += (s, e) => modifiedChanged++;
        editor.TextChanged += (s, e) => textChanged++;

        editor.LoadFile(path);
        Assert.False(editor.Modified);
        Assert.Equal(0, modifiedChanged);
        Assert.Equal("name = 'Zoë'\nprint(name)\n", editor.Text);
        editor.Save();
        Assert.Equal(original, File.ReadAllBytes(path));
        // TextChanged is counted only from here on.
        textChanged = 0;

        editor.SetCaretLocation(1, 11);
        Type("!");
        Assert.True(editor.Modified);
        Assert.Equal(1, modifiedChanged);
        Assert.Equal(1, textChanged);
        Key(Keys.Shift | Keys.Left);
        Assert.Equal("!", editor.SelectedText);
        Key(Keys.Back);
        Assert.Equal("name = 'Zoë'\nprint(name)\n", editor.Text);
        editor.Undo();
        Assert.Equal("name = 'Zoë'\nprint(name)!\n", editor.Text);
        editor.Redo();
        Assert.Equal("name = 'Zoë'\nprint(name)\n", editor.Text);

        Assert.Equal(1, editor.Replace("Zoë", "Chloé"));
        editor.Save();
        Assert.False(editor.Modified);
        // The count is 2: once when typing makes the text modified and once when saving clears it.
        // The edits in between change nothing, so the event fires only when the state flips.
        Assert.Equal(2, modifiedChanged);
        Assert.Equal(Encoding.UTF8.GetBytes("name = 'Chloé'\r\nprint(name)\r\n"), File.ReadAllBytes(path));

        // Undo after a redo steps back again; a new edit after an undo drops the redo step.
        string saved = editor.Text;
        Type("!");
        editor.Undo();
        editor.Redo();
        editor.Undo();
        Assert.Equal(saved, editor.Text);
        // Typing after an undo drops the redo step, so the Redo below leaves the text as it is.
        Type("?");
        string typed = editor.Text;
        editor.Redo();
        Assert.Equal(typed, editor.Text);
    }

    [Fact]
    public void PythonHighlightingMarksKeywordsCommentsAndStrings()
    {
        editor.Text = "def f(x): # note\n    return \"a#b\" + 'c'";
        // The # inside "a#b" on the next line stays part of the string, while the one after the
        // colon starts a comment that runs to the end of the line.
        Assert.Equal(new[] { "def=def", " f(x): =", "# note=#" }, Segments(0));
        Assert.Equal(new[] { "    =", "return=return", " =", "\"a#b\"=\"", " + =", "'c'='" }, Segments(1));
    }

    [Fact]
    public void StyleFromXmlFileWithDeclarationApplies()
    {
        string path = Path.Combine(dir, "sql.xml");
        // The file begins with an XML declaration. caseSensitive="false" lets "SELECT" match the
        // token "select". The ToEOL/StartsWith descriptor makes "--" take the rest of the line.
        File.WriteAllText(path, "<?xml version=\"1.0\"?>\n<highlightDefinition caseSensitive=\"false\">" +
            "<separators>-;</separators>" +
            "<descriptor token=\"select\" color=\"#FF0000\"/>" +
            "<descriptor token=\"--\" color=\"Gray\" type=\"ToEOL\" recognition=\"StartsWith\"/>" +
            "</highlightDefinition>");
        editor.SetHighlightStyle(path);
        editor.Text = "SELECT a; -- c";
        Assert.Equal(new[] { "SELECT=select", " a; =", "-- c=--" }, Segments(0));
    }

    [Fact]
    public void CutPasteFindAndComment()
    {
        editor.Text = "one two";
        editor.SetCaretLocation(0, 3);
        // With the caret at column 3, Shift+Home selects "one". Cutting it leaves " two", and
        // pasting at column 4, the end of that line, gives " twoone". Text ends with "\n".
        Key(Keys.Shift | Keys.Home);
        editor.Cut();
        editor.SetCaretLocation(0, 4);
        editor.Paste();
        Assert.Equal(" twoone\n", editor.Text);
        // Find returns 4, the column where "one" starts.
        Assert.Equal(4, editor.Find("one", 0));
        Assert.Equal(5, editor.Column);
        editor.MakeComment(0);
        Assert.Equal("# twoone\n", editor.Text);
    }

    [Fact]
    public void AutoCompleteReplacesTheTokenWithTheChosenWord()
    {
        // The token "pr" before the caret is narrowed by the typed "i". Return then replaces the
        // whole token "pri" with "print".
        editor.SetAutoCompleteItems(new StringCollection { "pass", "print" });
        editor.Text = "x = pr";
        editor.SetCaretLocation(0, 6);
        editor.ShowAutoComplete();
        Type("i");
        Key(Keys.Return);
        Assert.Equal("x = print\n", editor.Text);
    }

    [Fact]
    public void EditingRules()
    {
        // Backspace joining lines leaves the selection anchor on the caret's line.
        editor.Text = "a\nb\ncd";
        editor.SetCaretLocation(2, 0);
        Key(Keys.Back);
        Key(Keys.Shift | Keys.Right);
        Assert.Equal("c", editor.SelectedText);

        // Double-click selects the word without the mark before it.
        editor.Text = "print(foo)";
        editor.SetCaretLocation(0, 7);
        Call(box, "OnDoubleClick", EventArgs.Empty);
        Assert.Equal("foo", editor.SelectedText);

        // Ctrl+Right in the last word goes to the end of the text.
        editor.Text = "ab\ncd";
        editor.SetCaretLocation(1, 1);
        Key(Keys.Control | Keys.Shift | Keys.Right);
        Assert.Equal("d", editor.SelectedText);

        // The last word is found whole with the caret at the end of the line.
        editor.Text = "x = foo";
        editor.SetCaretLocation(0, 7);
        Assert.Equal("foo", editor.FindLastWord());

        // Auto-indent keeps the indent and adds four spaces after a Python block opener.
        editor.AutoIndent = true;
        // The line keeps its two leading spaces and gains four more after the colon, so the new
        // line holds six spaces.
        editor.Text = "  if x:";
        editor.SetCaretLocation(0, 7);
        Key(Keys.Return);
        Assert.Equal("  if x:\n      \n", editor.Text);

        // Tab and Shift+Tab indent and unindent a block of lines.
        editor.Text = "a\nb";
        editor.SetCaretLocation(0, 0);
        Key(Keys.Shift | Keys.Down);
        Key(Keys.Tab);
        Assert.Equal("\ta\n\tb\n", editor.Text);
        Key(Keys.Shift | Keys.Tab);
        Assert.Equal("a\nb\n", editor.Text);

        // Without highlighting, a new monospaced font's characters are measured with that font.
        Func<float> width = () => (float)box.GetType().GetMethod("CalculateStringWidth", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { "mmmm", editor.Font });
        editor.SetHighlightStyle(Styles.NONE);
        editor.Font = new Font(FontFamily.GenericMonospace, 10);
        float narrow = width();
        editor.Font = new Font(FontFamily.GenericMonospace, 20);
        Assert.True(width() > 1.5 * narrow);
    }

    [Fact]
    public void MouseWheelScrollsBackToTheFirstLine()
    {
        // Joining 40 null strings gives 39 newlines, which is 40 empty lines. One wheel notch down
        // (delta -120) moves StartLine to 20, and two notches up stop at 0.
        editor.Text = string.Join("\n", new string[40]);
        Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
        Assert.Equal(20, Get(box, "StartLine"));
        Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
        Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
        Assert.Equal(0, Get(box, "StartLine"));
    }

    [Fact]
    public void RulerMarksShiftWithStartValueAndFollowTheMouse()
    {
        // In pixel mode, a major interval of 50 with 10 divisions puts a mark every 5 pixels. Row
        // 19 is checked: x = 5 is marked and x = 7 is not. With StartValue 3, x = 7 is marked.
        var ruler = new RulerControl { ScaleMode = enumScaleMode.smPixels, MajorInterval = 50, Divisions = 10, ForeColor = Color.Black, BackColor = Color.White, Size = new Size(200, 20) };
        form.Controls.Add(ruler);
        Func<int, bool> marked = x =>
        {
            using (var bmp = new Bitmap(200, 20))
            {
                ruler.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 20));
                return bmp.GetPixel(x, 19).ToArgb() != Color.White.ToArgb();
            }
        };
        Assert.True(marked(5));
        Assert.False(marked(7));
        ruler.StartValue = 3;
        Assert.True(marked(7));

        ruler.MouseTrackingOn = true;
        // 0x200 is WM_MOUSEMOVE. lParam packs y = 10 in the high word and x = 100 in the low word.
        // With tracking on, the ruler draws a mark at x = 100.
        var move = Message.Create(ruler.Handle, 0x200, IntPtr.Zero, (IntPtr)((10 << 16) | 100));
        ruler.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ruler, new object[] { move });
        Assert.True(marked(100));
    }
}
