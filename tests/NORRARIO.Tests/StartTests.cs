/*
 * Tests the startup pieces: the variables window, the notes popup fed by the Python host's output,
 * the message for a missing startup script, and where the startup strip sits on screen.
 * RunNORRARIO is mostly made without its constructor, so the startup-script lookup runs only where
 * a test asks for it. Message boxes are answered by FormsTestHelpers.Answer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORRARIO;
using Xunit;
using static FormsTestHelpers;

public class StartTests
{
    [Fact]
    public void FormVariablesListsVariablesAndEvaluatesATypedLine()
    {
        var calc = new Interpreter();
        calc.resetall();
        // The form shares the interpreter, so a variable set with Eval after the form is shown
        // still appears in its list, with the value in the third column.
        using (var form = new FormVariables(ref calc))
        {
            form.Show();
            var temps = new List<string>();
            calc.Eval("xx = 5", ref temps);
            var list = form.Controls.OfType<ListView>().Single();
            Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "xx" && i.SubItems[2].Text == "5");

            var box = form.Controls.OfType<TextBox>().Single();
            box.Text = "1 + 2";
            // OnKeyDown is protected, so reflection raises Enter on the input box to evaluate its
            // line.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal("3", form.Controls.OfType<Label>().Single().Text);

            // Closing only hides the form; it stays undisposed.
            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
        }
    }

    [Fact]
    public void StartupScriptOutputReachesTheNotesPopup()
    {
        var strip = (RunNORRARIO)FormatterServices.GetUninitializedObject(typeof(RunNORRARIO));
        strip.PythonCaller("NORRARIO", null);
        // DoEvents lets the popup holding the startup output show before it is looked up by its
        // title label.
        Application.DoEvents();
        var popup = Application.OpenForms.Cast<Form>().Last(f => f.Controls.OfType<Label>().Any(l => l.Text == "Print Window and Notes Boards"));
        Assert.Contains("NORRARIO is ready", popup.Controls.OfType<TextBox>().Single().Text);
        popup.Dispose();
    }

    [Fact]
    public void NotesPopupKeepsTheNewestLineInView()
    {
        var strip = (RunNORRARIO)FormatterServices.GetUninitializedObject(typeof(RunNORRARIO));
        strip.PythonCaller("NORRARIO", null);
        // Runs twelve prints through the private script engine. The popup shows the newest line
        // first, and its text is not scrolled, so the first character sits at the top.
        Field<Microsoft.Scripting.Hosting.ScriptEngine>(strip, "_engine").Execute("for i in range(1, 13): print('line %d' % i)");
        Application.DoEvents();
        var popup = Application.OpenForms.Cast<Form>().Last(f => f.Controls.OfType<Label>().Any(l => l.Text == "Print Window and Notes Boards"));
        TextBox box = popup.Controls.OfType<TextBox>().Single();
        Assert.StartsWith(">>>   line 12", box.Text);
        Assert.Equal(0, box.GetPositionFromCharIndex(0).Y);
        popup.Dispose();
    }

    // The startup script is looked for beside the running executable, here the test host.
    static string ScriptFolder()
    {
        // The folder has the executable's name without extension, and the script inside it shares
        // the folder's name plus .py.
        string exe = Application.ExecutablePath;
        return Path.Combine(Path.GetDirectoryName(exe), Path.GetFileNameWithoutExtension(exe));
    }

    [Fact]
    public void MissingStartupScriptIsNamedInTheMessage()
    {
        string folder = ScriptFolder();
        // Remembers whether this test made the folder, so it deletes only a folder it created.
        bool made = !Directory.Exists(folder);
        Directory.CreateDirectory(folder);
        var said = new List<string>();
        var strip = (RunNORRARIO)FormatterServices.GetUninitializedObject(typeof(RunNORRARIO));
        try
        {
            // loadpy is private and is invoked through reflection. Answer closes its message box
            // and records the text.
            using (Answer(f => { }, said))
                typeof(RunNORRARIO).GetMethod("loadpy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(strip, null);
            Application.DoEvents(); // takes the quit message of loadpy's Application.Exit
        }
        finally
        {
            if (made) Directory.Delete(folder);
        }
        Assert.Equal(new[] { "Missing '" + Path.Combine(folder, Path.GetFileName(folder) + ".py") + "' file!" }, said);
    }

    [Fact]
    public void StartupStripShowsAtTheBottomOfTheWorkingAreaCentred()
    {
        // The constructor's loadpy must find no script, so its message box is closed and its
        // Application.Exit is consumed before the strip is shown.
        Assert.False(Directory.Exists(ScriptFolder()));
        RunNORRARIO strip;
        using (Answer(f => { }))
            strip = new RunNORRARIO();
        Application.DoEvents(); // takes the quit message of loadpy's Application.Exit
        using (strip)
        {
            strip.Show();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Expected position: centred across the working area, resting on its bottom edge.
            Assert.Equal(new Point((area.Width - strip.Width) / 2, area.Height - strip.Height), strip.Location);
        }
    }
}
