/*
 * Exercises the Interpreter's line language and its typed variable tables. Each test makes a fresh
 * interpreter with NewCalc and feeds newline-separated lines through Run. Run uses that one
 * instance throughout, so assignments carry into later lines, and the VAR value string and TYPE of
 * the last line are compared. Other tests call SaveVariable, GetVariable, DefineVariable and the
 * string helpers directly. They then read the dictionaries Integers, Doubles, Bools, Strings,
 * Vectors and Rasters to check where a value landed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NORRARIO;
using Xunit;

public class InterpreterLanguageTests
{
    /// <summary>
    /// Each test takes its own instance, so variables set by one test never reach another; resetall
    /// puts it in the state the tests expect before the first Eval.
    /// </summary>
    static Interpreter NewCalc()
    {
        var calc = new Interpreter();
        calc.resetall();
        return calc;
    }

    // Evaluates the lines one by one on one interpreter, as macro.cal does, and returns the last result.
    static Interpreter.VAR Run(Interpreter calc, string lines)
    {
        var result = default(Interpreter.VAR);
        // Split('\n') on text without a newline yields the whole text as one element, so a single
        // line still runs once; "x = 3\nx" runs two Evals and returns the second result.
        foreach (string line in lines.Split('\n'))
        {
            // A fresh list is passed for each line, so whatever Eval puts in it for one line is
            // not handed to the next.
            var temps = new List<string>();
            result = calc.Eval(line, ref temps);
        }
        return result;
    }

    // One line of each kind: signs, operator spellings and Numberical's scalar rules, strings, vectors,
    // aggregates, constants, the bool table, directives.
    [Theory]
    [InlineData("2 * -3", "-6", Interpreter.TYPE.Double)]
    [InlineData("ROUND(2.5)", "3", Interpreter.TYPE.Double)]
    [InlineData("1 <> 2", "1", Interpreter.TYPE.Bool)]
    [InlineData("2 AND 1", "0", Interpreter.TYPE.Bool)]
    [InlineData("7 // 2", "3", Interpreter.TYPE.Double)]
    [InlineData("LOG(8, 2)", "3", Interpreter.TYPE.Double)]
    [InlineData("IF(0, 2, 3)", "3", Interpreter.TYPE.Double)]
    [InlineData("4!", "24", Interpreter.TYPE.Double)]
    [InlineData("'ab' + \"cd\"", "abcd", Interpreter.TYPE.String)]
    [InlineData("{1,2,3} * 2", "2\t4\t6", Interpreter.TYPE.Vector)]
    [InlineData("MEAN({1,2,3}, 6)", "4", Interpreter.TYPE.Double)]
    [InlineData("COUNT({5,6,7})", "3", Interpreter.TYPE.Double)]
    [InlineData("PI * 2", "6.2831853072", Interpreter.TYPE.Double)]
    [InlineData("TRUE & NO", "0", Interpreter.TYPE.Bool)]
    [InlineData("NOT 0", "1", Interpreter.TYPE.Bool)]
    [InlineData("PRINT \"hi\"", "hi", Interpreter.TYPE.String)]
    [InlineData("v = {4,5,6}\nv[1] = 9\nv", "4\t9\t6", Interpreter.TYPE.Vector)]
    [InlineData("TURN ON flag\nflag", "1", Interpreter.TYPE.Bool)]
    public void LinesGiveTheirValues(string lines, string value, Interpreter.TYPE type)
    {
        // Value and type are compared as one tuple: "1 <> 2" must give "1" typed Bool, not Double,
        // and a vector's value is its elements joined by tabs, e.g. {1,2,3} * 2 gives "2\t4\t6".
        var r = Run(NewCalc(), lines);
        Assert.Equal((value, type), (r.value, r.type));
    }

    // Each case failed before its slip was mended.
    [Theory]
    [InlineData("x = 3\ny = 5\nMAX(x, y)", "5")]
    [InlineData("c = 1\nIF(c, \"yes\", \"no\")", "yes")]
    [InlineData("IF(\"False\", \"yes\", \"no\")", "no")]
    [InlineData("v = {1,2,3}\nv * 2", "2\t4\t6")]
    [InlineData("v = {1,4,9}\nSQRT(v)", "1\t2\t3")]
    [InlineData("v = {1,2,3}\nSUM(v)", "6")]
    [InlineData("x = 3\nx", "3")]
    [InlineData("x = 3\nPRINT x", "3")]
    [InlineData("x = 3\nPRINT(x)", "3")]
    [InlineData("NOT (1 > 2)", "1")]
    [InlineData("x = 3\nx++ \nx * 1", "4")]
    [InlineData("x = 3\nx--", "2")]
    [InlineData("(2)(3)", "6")]
    [InlineData("\"a\\\"b\"", "a\"b")]
    [InlineData("'a\\'b'", "a'b")]
    [InlineData("z = 10\nz /= 2 + 3\nz", "2")]
    [InlineData("Len => \"mm\"\n5 Len", "5")]
    [InlineData("a = 1", "1")]
    [InlineData("7 ~= 7", "0")]
    [InlineData("7 ~= 8", "1")]
    [InlineData("SQRT({4, 9})", "2\t3")]
    [InlineData("ABS({-1, 2})", "1\t2")]
    [InlineData("v = {9, 5, 6}\nSQRT(v * v)", "9\t5\t6")]
    [InlineData("v = {9, 5, 6}\nv += 1\nv", "10\t6\t7")]
    [InlineData("v = {9, 5, 6}\nv -= 1\nv", "8\t4\t5")]
    [InlineData("v = {9, 5, 6}\nv *= 2\nv", "18\t10\t12")]
    [InlineData("v = {9, 5, 6}\nv /= 2\nv", "4.5\t2.5\t3")]
    public void MendedSlips(string lines, string value)
    {
        // Only the value string is checked. In "z = 10\nz /= 2 + 3\nz" the compound operator takes
        // the whole right side, 10 / 5 = 2, not 10 / 2 + 3; "x++ " leaves 4 for the next line to
        // read.
        Assert.Equal(value, Run(NewCalc(), lines).value);
    }

    /// <summary>
    /// Assert.Throws&lt;Exception&gt; passes only for exactly System.Exception, not a derived type,
    /// so each message must come from a plain Exception and merely contain the given text.
    /// </summary>
    [Theory]
    [InlineData("THROW ERROR \"bad\"", "bad")]
    [InlineData("x = y", "[y] is undefined!")]
    [InlineData("MAX(1, 2", "1 expected )")]
    [InlineData("SLOPE(4)", "not supported")]
    [InlineData("{1, 2", "1 expected }")]
    [InlineData("[1", "1 expected ]")]
    [InlineData("x = \"abc", "\" expected. Text is not well-formated.")]
    [InlineData("EULER = 3", "EULER")]
    public void FaultyLinesThrow(string line, string message)
    {
        var calc = NewCalc();
        Assert.Contains(message, Assert.Throws<Exception>(() => Run(calc, line)).Message);
        // After the failure the same interpreter must still evaluate an assignment, so a thrown
        // line leaves it usable.
        Assert.Equal("1", Run(calc, "x = 1").value);
    }

    // "~=" leaves no variable "~", a refused constant keeps its value, and k++ keeps k an Integer.
    [Fact]
    public void LinesKeepTheVariableTables()
    {
        var calc = NewCalc();
        Run(calc, "7 ~= 7");
        // The check shows "~=" is read as one comparison operator, not as an assignment to a
        // variable named "~".
        Assert.False(calc.IsVarDefined("~"));
        Assert.Throws<Exception>(() => Run(calc, "EULER = 3"));
        // The refused assignment must leave EULER with its constant value.
        Assert.Equal("0.577215664901533", Run(calc, "EULER").value);
        // k is declared INTEGER first, so += and ++ must update Integers, 0 + 3 + 1 = 4, and no
        // Doubles entry may appear.
        Run(calc, "k = INTEGER\nk += 3\nk++");
        Assert.Equal((4, false), (calc.Integers["k"], calc.Doubles.ContainsKey("k")));
    }

    [Fact]
    public void StartsWithEndsWithAndSplitUseTheirTerms()
    {
        var calc = NewCalc();
        // The second member of each tuple shows the match is anchored at the named end, not found
        // anywhere in the text.
        Assert.Equal((true, false), (calc.StartsWith("abc", "ab"), calc.StartsWith("abc", "bc")));
        Assert.Equal((true, false), (calc.EndsWith("abc", "bc"), calc.EndsWith("abc", "ab")));
        Assert.Equal(new[] { "a", "b" }, calc.Split("a b", " ", 0, 0));
    }

    [Fact]
    public void VariableStore()
    {
        var calc = NewCalc();
        calc.SaveVariable("t", "True", Interpreter.TYPE.Bool, 0, 0);
        // Bool text is read case-sensitively: "True" becomes true, while "true" is stored as
        // false.
        calc.SaveVariable("f", "true", Interpreter.TYPE.Bool, 0, 0);
        calc.SaveVariable("v", "1\t2.5", Interpreter.TYPE.Vector, 0, 0);
        // A vector is stored from tab-separated text; saving to "v[0]" replaces only element 0, so
        // {1, 2.5} becomes {7, 2.5}.
        calc.SaveVariable("v[0]", "7", Interpreter.TYPE.Vector, 0, 0);
        calc.SaveVariable("pi", "3", Interpreter.TYPE.Double, 0, 0);
        Assert.True(calc.Bools["t"]);
        Assert.False(calc.Bools["f"]);
        Assert.Equal(new List<double> { 7, 2.5 }, calc.Vectors["v"]);
        // An indexed name returns the element as a Double, while the bare name returns the whole
        // vector as tab-joined Vector text.
        Assert.Equal(("2.5", Interpreter.TYPE.Double), (calc.GetVariable("v[1]", 0, 0).value, calc.GetVariable("v[1]", 0, 0).type));
        Assert.Equal(("7\t2.5", Interpreter.TYPE.Vector), (calc.GetVariable("v", 0, 0).value, calc.GetVariable("v", 0, 0).type));
        // Saving to "pi" created no Double entry, and PI reports TYPE.Constant through both
        // GetVariableType and GetVariable.
        Assert.False(calc.Doubles.ContainsKey("pi"));
        Assert.Equal(Interpreter.TYPE.Constant, calc.GetVariableType("PI"));
        Assert.Equal(Interpreter.TYPE.Constant, calc.GetVariable("PI", 0, 0).type);
        // Saving over a constant throws, and reading an unknown name throws with "is undefined"
        // instead of returning a default.
        Assert.Contains("can not save variable [EULER]", Assert.Throws<Exception>(() => calc.SaveVariable("EULER", "1", Interpreter.TYPE.Constant, 0, 0)).Message);
        Assert.Contains("is undefined", Assert.Throws<Exception>(() => calc.GetVariable("nothing", 0, 0)).Message);
    }

    // With no subscriber DefineVariable and IsVarDefined(name, TYPE) threw; with one, each change is told.
    [Fact]
    public void DefineVariableAndUpdates()
    {
        var calc = NewCalc();
        calc.DefineVariable("n", Interpreter.TYPE.Integer, 0, 0);
        Assert.True(calc.IsVarDefined("n", Interpreter.TYPE.Integer));
        Assert.False(calc.IsVarDefined("n", Interpreter.TYPE.Double));
        // A newly defined Integer starts at 0.
        Assert.Equal(0, calc.Integers["n"]);
        // ThrowsAny accepts ArgumentException or any subclass for the duplicate name, while
        // TYPE.List cannot be defined at all.
        Assert.ThrowsAny<ArgumentException>(() => calc.DefineVariable("n", Interpreter.TYPE.Integer, 0, 0));
        Assert.Contains("can not define variable", Assert.Throws<Exception>(() => calc.DefineVariable("l", Interpreter.TYPE.List, 0, 0)).Message);
        int updates = 0;
        calc.UpdatVarValues += (s, e) => updates++;
        calc.DefineVariable("s", Interpreter.TYPE.String, 0, 0);
        Run(calc, "s = \"x\"");
        // One event for the definition and one for the assignment make 2, so each change raises
        // UpdatVarValues once.
        Assert.Equal(2, updates);
        Assert.Equal("x", calc.Strings["s"]);
    }

    // The working directory is the executable's folder, ending in the platform's separator, and an
    // assigned raster is copied beside its source.
    [Fact]
    public void RasterAssignmentLandsBesideItsSource()
    {
        var calc = NewCalc();
        // The expected text joins GetDirectoryName with one separator, so workingdir must end in
        // exactly one separator.
        Assert.Equal(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar, calc.workingdir);
        string dir = Path.Combine(Path.GetTempPath(), "InterpreterLanguageTests." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string source = Path.Combine(dir, "src.asc");
        // A 1 by 1 ESRI ASCII grid with the single cell 5 is enough to have a file to copy.
        File.WriteAllText(source, "ncols 1\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n5\n");
        calc.SaveVariable("src", source, Interpreter.TYPE.Raster, 0, 0);
        Run(calc, "copy = src");
        string copy = Path.Combine(dir, "copy.asc");
        // Assigning a raster to a new name writes <name>.asc in the source's folder, not in
        // workingdir, and that copy's text equals the source's.
        Assert.Equal(copy, calc.Rasters["copy"]);
        Assert.Equal(File.ReadAllText(source), File.ReadAllText(copy));
    }
}
