using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORRARIO;
using Xunit;

public class StartTests
{
    [Fact]
    public void FormVariablesListsVariablesAndEvaluatesATypedLine()
    {
        var calc = new Interpreter();
        calc.resetall();
        using (var form = new FormVariables(ref calc))
        {
            form.Show();
            var temps = new List<string>();
            calc.Eval("xx = 5", ref temps);
            var list = form.Controls.OfType<ListView>().Single();
            Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "xx" && i.SubItems[2].Text == "5");

            var box = form.Controls.OfType<TextBox>().Single();
            box.Text = "1 + 2";
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal("3", form.Controls.OfType<Label>().Single().Text);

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
        Application.DoEvents();
        var popup = Application.OpenForms.Cast<Form>().Last(f => f.Controls.OfType<Label>().Any(l => l.Text == "Print Window and Notes Boards"));
        Assert.Contains("NORRARIO is ready", popup.Controls.OfType<TextBox>().Single().Text);
        popup.Dispose();
    }
}
