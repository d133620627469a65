using System;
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

    // Signs, operator spellings and the scalar rules of Numberical.
    [Theory]
    [InlineData("2 * -3", "-6", Interpreter.TYPE.Double)]
    [InlineData("ROUND(2.5)", "3", Interpreter.TYPE.Double)]
    [InlineData("1 <> 2", "1", Interpreter.TYPE.Bool)]
    [InlineData("2 AND 1", "0", Interpreter.TYPE.Bool)]
    [InlineData("7 // 2", "3", Interpreter.TYPE.Double)]
    [InlineData("LOG(8, 2)", "3", Interpreter.TYPE.Double)]
    [InlineData("IF(0, 2, 3)", "3", Interpreter.TYPE.Double)]
    [InlineData("4!", "24", Interpreter.TYPE.Double)]
    public void ScalarRules(string line, string value, Interpreter.TYPE type)
    {
        var r = Eval(line);
        Assert.Equal((value, type), (r.value, r.type));
    }

    [Fact]
    public void MapOperationOnANumberIsRefused()
    {
        Assert.Contains("not supported", Assert.Throws<Exception>(() => Eval("SLOPE(4)")).Message);
    }
}
