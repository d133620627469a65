/*
 * xUnit tests for the arithmetic, conversions, units and printing of VALUE and SERIS, a currency
 * lookup, MEMORY name lookup, and a tool's unit button. Most tests build fresh values. The memory
 * test resets MEMORY and then fills its shared static tables. The last test shows a real form and
 * answers a modal dialog through a timer that is started before the click that opens it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NORRARIO;
using NORRARIO.Tools;
using Xunit;

public class ValuesTests
{
    /// <summary>
    /// Builds the value through the implicit double conversion, then tags it with a unit so
    /// conversion tests start from a known unit.
    /// </summary>
    static VALUE WithUnit(double x, string unit)
    {
        VALUE v = x;
        v.Unit = unit;
        return v;
    }

    [Fact]
    public void ValueArithmeticAndPrinting()
    {
        VALUE a = 2.0, b = 3.0;
        Assert.Equal("5", (a + b).ToString());
        // Here ^ is power (2^3 = 8), and a comparison yields 1.0 for true.
        Assert.Equal(8.0, (a ^ b).XXXX);
        Assert.Equal(1.0, (a < b).XXXX);
    }

    [Fact]
    public void MissingOperandStaysMissing()
    {
        var m = new VALUE();
        VALUE a = 2.0;
        // A missing operand on either side makes the result missing, even for comparisons. Casting
        // it to double? gives null, and it prints as NULL.
        Assert.Null((m + 1.0).XXXX);
        Assert.Null((a * m).XXXX);
        Assert.Null((m ^ 2.0).XXXX);
        Assert.Null((m > a).XXXX);
        Assert.Null((double?)m);
        Assert.Equal("NULL", m.ToString());
    }

    [Fact]
    public void ConversionsToAndFromValue()
    {
        Assert.Equal("TRUE", ((VALUE)true).ToString());
        Assert.Equal("FALSE", ((VALUE)false).ToString());
        Assert.True((bool)(VALUE)true);
        var d = new DateTime(2020, 5, 1, 6, 0, 0);
        Assert.Equal(d, (DateTime)(VALUE)d);
        Assert.Equal(TimeSpan.FromSeconds(90), (TimeSpan)(VALUE)TimeSpan.FromSeconds(90));
        // Text that parses as a number becomes that number; other text gives a null value.
        Assert.Equal(12.0, ((VALUE)"12").XXXX);
        Assert.True(((VALUE)"abc").IsNull);
    }

    [Fact]
    public void SettersTakeTheGivenValue()
    {
        var v = new VALUE();
        v.XXXX = 7;
        Assert.Equal(7.0, v.XXXX);
        v.XXXX = null;
        Assert.Null((v + 1.0).XXXX);

        VALUE t = 4.0;
        t.FromText("abc");
        Assert.Null((t + 1.0).XXXX);
        t.FromText("9");
        Assert.Equal(10.0, (t + 1.0).XXXX);

        VALUE u = 0.0;
        // Assigning through the unit indexer converts the assigned value into that unit: 2 km² = 2
        // × 10⁶ m² = 2000000. The target's unit becomes m².
        u["m²"] = WithUnit(2, "km²");
        Assert.Equal(2000000.0, u.XXXX);
        Assert.Equal("m²", u.Unit);
    }

    [Fact]
    public void UnitConversion()
    {
        Assert.Equal(1000000.0, WithUnit(1, "km²")["m²"].XXXX);
        // The spelling "m/s^2" is accepted and stored as m/s². Since 1 in = 0.0254 m, the result
        // is 0.0254.
        VALUE acc = WithUnit(1, "in/s²")["m/s^2"];
        Assert.Equal(0.0254, acc.XXXX.Value, 12);
        Assert.Equal("m/s²", acc.Unit);
        // 1 m/s² × 3600² s²/h² = 12960000 m/h².
        Assert.Equal(12960000.0, WithUnit(1, "m/s²")["m/h²"].XXXX.Value, 0);
        Assert.Equal(1000.0, WithUnit(1, "N/m")["mN/m"].XXXX.Value, 9);

        VALUE plain = 5.0;
        // A value with no unit reports "UNKOWN", spelled as returned. Indexing it with a unit only
        // sets the unit, without rescaling.
        Assert.Equal("UNKOWN", plain.Unit);
        Assert.Equal(5.0, plain["km²"].XXXX);
        Assert.Equal("km²", plain.Unit);

        var missing = new VALUE();
        missing.Unit = "km²";
        Assert.Null(missing["m²"].XXXX);

        // Converting between different dimensions (area to acceleration) throws.
        Assert.Throws<Exception>(() => WithUnit(1, "km²")["m/s²"]);
    }

    [Fact]
    public void SerisOperatorsAndPrinting()
    {
        SERIS a = "1,2", b = "3,4";
        SERIS sum = a + b;
        // Series add element by element (1+3, 2+4). ToString separates elements with tabs, while
        // ToStr uses commas and ? for missing.
        Assert.Equal("4\t6", sum.ToString());
        Assert.Equal(new double?[] { 4, 6 }, (double?[])sum.ToObject());
        Assert.Equal("-1\t-2", (-a).ToString());
        SERIS n = 5.0;
        Assert.Equal("5", n.ToString());
        Assert.Equal(5.0, n.ToObject());
        Assert.Equal("1,?,3", ((SERIS)new double?[] { 1, null, 3 }).ToStr());

        var t = new SERIS();
        // Input is split on spaces; non-numeric tokens and -9999 both become missing.
        t.FromText("1 x -9999 2");
        Assert.Equal("1,?,?,2", t.ToStr());
        t.FromValue(7, null);
        Assert.Equal("7\t?", t.ToString());
        t.Data = new double?[] { 1, 2, 3 };
        Assert.Equal("2\t4\t6", (t + t).ToString());
        // Text series concatenate under +; series of different lengths cannot be added.
        Assert.Equal("ab", ((SERIS)"a" + (SERIS)"b").ToString());
        Assert.Throws<Exception>(() => a + (SERIS)"1,2,3");
        // As a condition, only a first number of 1 is true; text or a date is false.
        Assert.True((bool)(SERIS)1.0);
        Assert.False((bool)(SERIS)"a" || (bool)(SERIS)DateTime.Today);
    }

    [Fact]
    public void SerisEqualsAndRaiseErrorOnNumbers()
    {
        SERIS a = "1,2", b = "1,2";
        Assert.True(a.Equals(a));
        // Equals compares instances, so two series with equal contents are not equal.
        Assert.False(a.Equals(b));
        a.RAISERROR("in cell 2", ERROR.DIV0);
        // ToString after RAISERROR prints the error code, its message, a newline and the given
        // context.
        Assert.Equal("#DIV/0!Division by zero:\nin cell 2", a.ToString());
    }

    [Fact]
    public void CurrencyKpwHasACode()
    {
        var c = new CURRENCY();
        Assert.Equal("₩", c.symbole("KPW"));
        Assert.Equal(113, c.code("KPW"));
    }

    [Fact]
    public void MemoryReturnsStoredValueByName()
    {
        // Resets the static tables, since this test writes into them.
        MEMORY.intializeMemory();
        SERIS s = 3.0;
        MEMORY.SERIS_VALUE[1] = s;
        // The variable's ID ties the name to slot 1 of SERIS_VALUE; unknown names give null.
        MEMORY.VARs["s"] = new VARIABLE { ID = 1, NAME = "s" };
        Assert.Equal("3", MEMORY.VALUE("s").ToString());
        Assert.Null(MEMORY.VALUE("none"));
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        // Single throws unless exactly one control with that name exists anywhere beneath parent.
        return (T)parent.Controls.Find(name, true).Single();
    }

    // Clicks the picker's button once the modal dialog is up, after choosing Area / km².
    static Timer Answer(string button)
    {
        // PerformClick does not return while the dialog is modal, so a timer is started beforehand
        // and polls every 50 ms.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var picker = Application.OpenForms.OfType<UnitPicker>().FirstOrDefault();
            // Ticks can arrive before the dialog opens. Stopping the timer before clicking keeps a
            // later tick from acting twice.
            if (picker == null) return;
            timer.Stop();
            Find<ListBox>(picker, "listCategory").SelectedItem = "Area";
            Find<ListBox>(picker, "listUnit").SelectedItem = "km²";
            Find<Button>(picker, button).PerformClick();
        };
        timer.Start();
        return timer;
    }

    [Fact]
    public void Tool1UnitButtonReturnsPickedUnit()
    {
        using (var form = new ToolBox())
        {
            var tool = new Tool1();
            form.Controls.Add(tool);
            form.Show();
            var tabs = Find<TabControl>(tool, "tabControl1");
            var options = Find<TabPage>(tool, "tabOptions");
            tabs.SelectedTab = options;
            // The checkbox must fit inside the options page.
            Assert.True(Find<CheckBox>(tool, "checkBox1").Bottom <= options.ClientSize.Height);

            var text = Find<TextBox>(tool, "textUnit");
            using (Answer("butOK"))
                Find<Button>(tool, "butUnit").PerformClick();
            Assert.Equal("km²", text.Text);

            using (Answer("butCancel"))
                Find<Button>(tool, "butUnit").PerformClick();
            // Cancel leaves the text as set by the earlier OK.
            Assert.Equal("km²", text.Text);
        }
    }
}
