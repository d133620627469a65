/*
 * Checks scalar evaluation: operator precedence through RUN.FromText, a comparison yielding "1"
 * typed Bool, and a number keeping its unit. Eval gives each line a freshly reset interpreter and
 * an empty temp list.
 */
using System.Collections.Generic;
using NORRARIO;
using Xunit;

public class InterpreterTests
{
    static Interpreter.VAR Eval(string line)
    {
        var calc = new Interpreter();
        calc.resetall();
        var temps = new List<string>();
        return calc.Eval(line, ref temps);
    }

    [Fact]
    public void EvaluatesScalarLines()
    {
        Assert.Equal("7", RUN.FromText("1 + 2 * 3"));
        var cmp = Eval("3 < 4");
        Assert.Equal(("1", Interpreter.TYPE.Bool), (cmp.value, cmp.type));
        var unit = Eval("5 mm");
        Assert.Equal(("5", "mm"), (unit.value, unit.Unit));
    }
}
