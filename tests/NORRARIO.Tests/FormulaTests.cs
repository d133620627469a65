/*
 * Tests call the static spreadsheet-style functions of FORMULA for dates, statistics, element-wise
 * and integer maths, text and logic. Most functions are called in several shapes: plain doubles,
 * object-typed arguments, text that holds numbers, arrays, and the SERIS series type, whose Data
 * is an array of nullable doubles. Tests that depend on the number format switch the thread
 * culture to de-DE or to the invariant culture and restore it in a finally block, so other tests
 * on the thread are not affected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using NORRARIO;
using Xunit;

public class FormulaTests
{
    [Fact]
    public void DateAndTimeFamily()
    {
        Assert.Equal(15, FORMULA.DAY(FORMULA.DATEVALUE("2024-03-15")));
        // EOMONTH takes a date string and returns an OLE Automation date. One month after 10
        // January 2024 ends on the leap day, 29 February.
        Assert.Equal(new DateTime(2024, 2, 29).ToOADate(), FORMULA.EOMONTH("2024-01-10", 1));
        // 31 January plus one month has no 31st, so the result is the last day of February.
        Assert.Equal(new DateTime(2024, 2, 29), FORMULA.EDATE(new DateTime(2024, 1, 31), 1));
        Assert.Equal(6, FORMULA.WEEKDAY(new DateTime(2024, 3, 15)));    // Friday, Sunday = 1
        Assert.Equal(5, FORMULA.WEEKDAY(new DateTime(2024, 3, 15), 2)); // Monday = 1
        // 1 January 2024 is a Monday. With weeks starting on Sunday, Sunday 7 January begins week
        // 2.
        Assert.Equal(2, FORMULA.WEEKNUM("2024-01-07"));
        Assert.Equal(2024, FORMULA.YEAR((object)"2024-03-15"));
        Assert.Equal(new TimeSpan(1, 2, 3), FORMULA.TIME(1, 2, 3));
        // ADDTIME adds two hours: 1 day 1 hour becomes 1 day 3 hours.
        Assert.Equal(new TimeSpan(1, 3, 0, 0), FORMULA.ADDTIME(new TimeSpan(1, 1, 0, 0), 2));
    }

    [Fact]
    public void Days360UsMethodMovesEndOfMonthOnlyBeforeThe30th()
    {
        // Start before the 30th: 31 March becomes 1 April, 2*30 + 16 = 76.
        Assert.Equal(76.0, FORMULA.DAYS360(new DateTime(2024, 1, 15), new DateTime(2024, 3, 31)));
        // Start on the 31st: both ends become the 30th, 2*30 = 60.
        Assert.Equal(60.0, FORMULA.DAYS360(new DateTime(2024, 1, 31), new DateTime(2024, 3, 31)));
        // European method: 31 March becomes 30 March, 60 + 15 = 75.
        Assert.Equal(75.0, FORMULA.DAYS360(new DateTime(2024, 1, 15), new DateTime(2024, 3, 31), true));
        // Start on the last day of February: it counts as the 30th, and 31 March as 30 March.
        Assert.Equal(30.0, FORMULA.DAYS360(new DateTime(2023, 2, 28), new DateTime(2023, 3, 31)));
    }

    [Fact]
    public void DescriptiveStatisticsFamily()
    {
        // The text "4" counts as 4 and null is skipped: (2 + 4 + 6) / 3 = 4.
        Assert.Equal(4.0, FORMULA.AVERAGE(2.0, "4", null, 6.0));
        // Sorted, the values are 1, 2, 3, 10, and with an even count the median is the mean of the
        // middle two, (2 + 3) / 2.
        Assert.Equal(2.5, FORMULA.MEDIAN(3.0, 1.0, 2.0, 10.0));
        Assert.Equal(9.0, FORMULA.MAX(3.0, 9.0, 1.0));
        Assert.Equal(6.5, FORMULA.SUM(1.0, 2.0, 3.5));
        // VAR is the sample variance: mean 3, squared deviations 1 + 1, divided by 2 - 1, giving
        // 2. STDEV is its square root.
        Assert.Equal(2.0, FORMULA.VAR(2.0, 4.0), 9);
        Assert.Equal(Math.Sqrt(2), FORMULA.STDEV(2.0, 4.0), 9);
        // Only 5 and 10 lie between the bounds 2 and 10, so 10 is included and the sum is 15.
        Assert.Equal(15.0, FORMULA.SUMIF(new double[] { 1, 5, 10 }, 2, 10));
        // The first quartile of 1 to 5 is 2, and a single value is its own quartile.
        Assert.Equal(2.0, FORMULA.QUARTILE(new double[] { 5, 1, 4, 2, 3 }, 1));
        Assert.Equal(7.0, FORMULA.QUARTILE(new double[] { 7 }, 1));
        // COUNT leaves text out; COUNTA counts it, in an argument list as in an array.
        Assert.Equal(2, FORMULA.COUNT(1.0, "a", 2.0));
        Assert.Equal(2, FORMULA.COUNT(new object[] { 1.0, "a", 2.0 }));
        // The empty string is not counted, so only 1.0 and "a" make 2.
        Assert.Equal(2, FORMULA.COUNTA(1.0, "a", ""));
        Assert.Equal(2, FORMULA.COUNTA(new object[] { "a", 1.0 }));
        Assert.Equal(2.5, FORMULA.ObjToNDouble("2.5"));
        // Both null and "" count as blank.
        Assert.Equal(2, FORMULA.COUNTBLANK("a", null, "", 1.0));
        Assert.Equal(1.0, FORMULA.COUNTIF(new object[] { 1.0, 10.0, 15.0 }, 1.0));
        // A whole array passed as one object argument is averaged with null and "" skipped: (2 +
        // 6) / 2.
        Assert.Equal(4.0, FORMULA.AVERAGE((object)new object[] { 2.0, null, "", 6.0 }));
        var culture = Thread.CurrentThread.CurrentCulture;
        // de-DE uses a comma as the decimal mark. Doubles passed as objects must still be read as
        // 1.5 and 2.5, so that VARP, the population variance, is 0.5² = 0.25.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(2.0, FORMULA.MEDIAN((object)1.5, 2.5));
            Assert.Equal(0.25, (double)FORMULA.VARP((object)1.5, 2.5), 9);
            Assert.Equal(2.0, FORMULA.AVERAGEA(1.5, 2.5));
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void AvedevIsTheMeanAbsoluteDeviationOfTheNumbers()
    {
        Assert.Equal(2.0, (double)FORMULA.AVEDEV(1.0, 2.0, 6.0), 9);   // mean 3: (2 + 1 + 3) / 3
        Assert.Equal(2.0, (double)FORMULA.AVEDEV("4", 1.0, 7.0), 9);   // mean 4: (0 + 3 + 3) / 3
        Assert.Equal(1.0, (double)FORMULA.AVEDEV(2.0, null, 4.0), 9);  // null skipped
    }

    [Fact]
    public void ModeCountsEveryRunAndGivesNaWithoutRepeats()
    {
        // 2 occurs three times against twice for 1. The text "5" counts as the number 5, so it
        // matches 5.0.
        Assert.Equal(2.0, FORMULA.MODE(1.0, 1.0, 2.0, 2.0, 2.0));
        Assert.Equal(3.0, FORMULA.MODE(3.0, 1.0, 3.0));
        Assert.Equal(1.0, FORMULA.MODE(2.0, 1.0, 1.0, 2.0));   // equal counts: the smallest
        Assert.Equal("#N/A", FORMULA.MODE(1.0, 2.0));
        Assert.Equal(5.0, FORMULA.MODE("5", 5.0, "7"));
    }

    [Fact]
    public void SumaSumsAndSterrormeanKeepsDoublePrecision()
    {
        // "2" counts as 2 and "true" as 1, so with 4 the sum is 7.
        Assert.Equal(7.0, FORMULA.SUMA("2", "true", 4.0));
        // mean 100000002, squared deviations 1 + 1, sd √2, standard error √2/√2 = 1
        Assert.Equal(1.0, FORMULA.STERRORMEAN(100000001.0, 100000003.0), 9);
        Assert.Equal(1.0, (double)FORMULA.STERRORMEAN("100000001", "100000003"), 9);
    }

    [Fact]
    public void ElementWiseMathsFamily()
    {
        // A null element stays null in place while the others are made positive.
        Assert.Equal(new double?[] { 1.5, null, 2 }, FORMULA.ABS((SERIS)new double?[] { -1.5, null, 2 }).Data);
        // 2.5 rounds to 3, away from zero, not to the even 2.
        Assert.Equal(3.0, FORMULA.ROUND(2.5, 0));
        // TRUNC drops the fraction toward zero, EVEN rounds 2.5 up to 4, and FLOOR and CEILING go
        // to 6 and 8, the multiples of 2 around 7.3.
        Assert.Equal(-2.0, FORMULA.TRUNC(-2.7));
        Assert.Equal(4.0, FORMULA.EVEN(2.5));
        Assert.Equal(6.0, FORMULA.FLOOR(7.3, 2.0));
        Assert.Equal(8.0, FORMULA.CEILING(7.3, 2.0));
        Assert.Null(FORMULA.CEILING((double?)null));
        // An empty series gives a result whose Data is null.
        Assert.Null(FORMULA.COS((object)new SERIS()).Data);
    }

    [Fact]
    public void RoundingFamilyKeepsExactDigitsAndRoundsToTens()
    {
        // 0.29 * 100 and 0.07 * 100 are not whole numbers in binary.
        Assert.Equal(0.29, FORMULA.ROUNDDOWN(0.29, 2));
        Assert.Equal(0.07, FORMULA.ROUNDUP(0.07, 2));
        // A negative digit count rounds to tens or hundreds, so 1234 becomes 1230 and 1250 becomes
        // 1300.
        Assert.Equal(1230.0, FORMULA.ROUND(1234.0, -1));
        Assert.Equal(new double?[] { 1300 }, FORMULA.ROUND(new object[] { 1250.0 }, -2).Data);
    }

    [Fact]
    public void CeilingRoundsUpToTheMultipleAndKeepsExactMultiples()
    {
        // An exact multiple stays as it is, and -7.3 rounds up toward zero to -6.
        Assert.Equal(2.5, FORMULA.CEILING(2.5, 0.5));
        Assert.Equal(-6.0, FORMULA.CEILING(-7.3, 2.0));
        Assert.Equal(2.5, FORMULA.CEILING((object)2.5, (object)0.5));
        Assert.Equal(-6.0, FORMULA.CEILING((object)-7.3, (object)2.0));
    }

    [Fact]
    public void OddKeepsOddWholeNumbers()
    {
        // Odd whole numbers stay as they are. Other values go away from zero to the next odd
        // number: 3.2 becomes 5, 2.5 becomes 3 and -2 becomes -3.
        Assert.Equal(3.0, FORMULA.ODD(3.0));
        Assert.Equal(1.0, FORMULA.ODD(1.0));
        Assert.Equal(5.0, FORMULA.ODD(3.2));
        Assert.Equal(3.0, FORMULA.ODD(2.5));
        Assert.Equal(-3.0, FORMULA.ODD(-2.0));
    }

    [Fact]
    public void Atan2TakesXThenYInEveryForm()
    {
        // The first argument is x: (1, 0) lies on the x axis at angle 0, and (0, 1) lies at π/2.
        Assert.Equal(0.0, FORMULA.ATAN2(1.0, 0.0), 9);
        Assert.Equal(0.0, (double)FORMULA.ATAN2((object)1.0, (object)0.0), 9);
        Assert.Equal(Math.PI / 2, (double)FORMULA.ATAN2((object)0.0, (object)1.0), 9);
        // Series and arrays: each element is an x, the shared last value the y, as in the scalar form.
        Assert.Equal(new double?[] { FORMULA.ATAN2(1.0, 2.0), FORMULA.ATAN2(0.0, 2.0) }, FORMULA.ATAN2((SERIS)new double?[] { 1, 0 }, (double?)2.0).Data);
        // In a three-element array, the first two elements are x values and the last one, 1, is
        // the shared y. Int arrays give the same result.
        Assert.Equal(new double?[] { FORMULA.ATAN2(1.0, 1.0), FORMULA.ATAN2(0.0, 1.0) }, (double?[])FORMULA.ATAN2(new object[] { new double[] { 1, 0, 1 } }));
        Assert.Equal(new double?[] { FORMULA.ATAN2(1.0, 1.0), FORMULA.ATAN2(0.0, 1.0) }, (double?[])FORMULA.ATAN2(new object[] { new int[] { 1, 0, 1 } }));
        // Three object arguments give an object[] holding one angle for each x.
        Assert.Equal(new object[] { FORMULA.ATAN2(1.0, 1.0), FORMULA.ATAN2(0.0, 1.0) }, (object[])FORMULA.ATAN2((object)1.0, (object)0.0, (object)1.0));
    }

    [Fact]
    public void IntegerMathsFamily()
    {
        Assert.Equal(10.0, FORMULA.COMBIN(5, 2));
        Assert.Equal(1260.0, FORMULA.MULTINOMIAL(2, 3, 4));       // 9!/(2!3!4!)
        Assert.Equal(24.0, FORMULA.PRODUCT(2.0, 3.0, 4.0));
        // 7.9 / 2.5 = 3.16, and only the whole part 3 is kept.
        Assert.Equal(3.0, FORMULA.QUOTIENT(7.9, 2.5));
        Assert.Equal(26.0, FORMULA.SERIESSUM(2, 1, 2, 1.0, 3.0));  // 1*2 + 3*2^3
        // 3² + 2² - (1² + 2²) = 8, and 1² + 2² + 3² + 0² = 14.
        Assert.Equal(8.0, FORMULA.SUMX2MY2(new double[] { 3, 2 }, new double[] { 1, 2 }));
        Assert.Equal(14.0, FORMULA.SUMX2PY2(new double[] { 1, 2 }, new double[] { 3, 0 }));
        Assert.Equal(6.0, FORMULA.GCD(12, 18));
        // The LCM of 4 and 6 is 12, and the LCM of 12 and 10 is 60.
        Assert.Equal(60.0, FORMULA.LCM(4, 6, 10));
    }

    [Fact]
    public void CombinBeyondInt32Factorials()
    {
        // 13! is 6,227,020,800, more than Int32 can hold, so COMBIN must still give 13 * 12 / 2 =
        // 78.
        Assert.Equal(78.0, FORMULA.COMBIN(13, 2));
        Assert.Equal(184756.0, FORMULA.COMBIN(20, 10));
    }

    [Fact]
    public void GcdAndLcmTakeEveryArgumentShape()
    {
        // The double forms return a SERIS with a single element. For the array, gcd(12, 18, 8) =
        // 2.
        Assert.Equal(new double?[] { 6 }, FORMULA.GCD(12.0, 18.0).Data);
        Assert.Equal(new double?[] { 2 }, FORMULA.GCD((object)new double[] { 12, 18, 8 }).Data);
        Assert.Equal(new double?[] { 6 }, FORMULA.GCD((object)new double?[] { 12, 18 }).Data);
        Assert.Equal(new double?[] { 12 }, FORMULA.LCM(4.0, 6.0).Data);
        Assert.Equal(new double?[] { 12 }, FORMULA.LCM((object)new double[] { 4, 6 }).Data);
        Assert.Equal(new double?[] { 12 }, FORMULA.LCM((object)new double?[] { 4, 6 }).Data);
        Assert.Equal(new double?[] { 60 }, FORMULA.LCM((SERIS)new double?[] { 4, 6, 10 }).Data);
    }

    [Fact]
    public void RandomNumbersAndRanges()
    {
        double?[] series = (FORMULA.RAND(5) + 1.0).Data;   // the operator sees all five values
        Assert.Equal(5, series.Length);
        Assert.All(series, v => Assert.InRange(v.Value, 1, 100));
        // With bounds 2 and 3, each of the four values is 2, so adding 1 gives 3.
        Assert.Equal(new double?[] { 3, 3, 3, 3 }, (FORMULA.RAND(4, 2, 3) + 1.0).Data);
        var seen = new HashSet<double>();
        // Up to 500 draws are made until both 1 and 2 appear, which shows the upper bound can be
        // returned.
        for (int i = 0; i < 500 && seen.Count < 2; i++)
        {
            seen.Add(FORMULA.RANDBETWEEN(1.0, 2.0));
            Thread.Sleep(1);
        }
        Assert.Equal(new HashSet<double> { 1, 2 }, seen);
        // RANGE counts down from 5 to 2 and includes both ends.
        Assert.Equal(new double[] { 5, 4, 3, 2 }, FORMULA.RANGE(5.0, 2.0));
    }

    [Fact]
    public void TextFamily()
    {
        Assert.Equal("A", FORMULA.CHAR(65));
        // The number 42 is read as text, and the code of its first character, '4', is 52.
        Assert.Equal(52, FORMULA.CODE((object)42));
        Assert.Equal("ab1", FORMULA.CONCATENATE("a", "b", 1));
        Assert.Equal("abc", FORMULA.LEFT("abcdef", 3));
        Assert.Equal("ef", FORMULA.RIGHT("abcdef", 2));
        // Asking for more characters than the text has returns the whole text.
        Assert.Equal("ab", FORMULA.RIGHT("ab", 5));
        // Only the first letter of the whole text becomes upper case; every other letter becomes
        // lower case.
        Assert.Equal("Hello world", FORMULA.PROPER("hELLO wORLD"));
        Assert.Equal("a b", FORMULA.TRIM("  a b "));
        Assert.Equal(1.5, FORMULA.VALUE("1.5"));
        // Positions count from 1, so the first "c" is at 3.
        Assert.Equal(3, FORMULA.FIND("c", "abcb"));
    }

    [Fact]
    public void MidFixedSubstituteAndSearch()
    {
        // MID starts at position 1-based 4. A length past the end is cut short, so "ef" is
        // returned.
        Assert.Equal("de", FORMULA.MID("abcdef", 4, 2));
        Assert.Equal("ef", FORMULA.MID("abcdef", 5, 4));
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // With true the number has no thousands separator, and with false it has one. Both
            // round to the given digits: 1234.567 becomes 1,234.57.
            Assert.Equal("1234.50", FORMULA.FIXED(1234.5, 2, true));
            Assert.Equal("1,234.57", FORMULA.FIXED(1234.567, 2, false));
            Assert.Equal("2.000", FORMULA.FIXED((object)2, 3, true));
            Assert.Equal("1,234.57", FORMULA.FIXED((object)1234.567, 2, false));
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
        // Instance 0 replaces nothing, and instance 2 replaces only the second "-".
        Assert.Equal("a-b-c", FORMULA.SUBSTITUTE("a-b-c", "-", "+", 0));
        Assert.Equal("a-b-c", FORMULA.SUBSTITUTE((object)"a-b-c", "-", "+", 0));
        Assert.Equal("a-b+c", FORMULA.SUBSTITUTE("a-b-c", "-", "+", 2));
        // SEARCH ignores case. Starting at position 3, "C" matches the "c" at 3, and without a
        // start it begins at 1.
        Assert.Equal(3, FORMULA.SEARCH("C", "abcb", 3));
        Assert.Equal(3, FORMULA.SEARCH((object)"C", (object)"abcb", 3));
        Assert.Equal(1, FORMULA.SEARCH("A", "abc"));
    }

    [Fact]
    public void LogicFamily()
    {
        // AND is false as soon as one argument is false, and OR is true as soon as one is true.
        Assert.Equal(false, FORMULA.AND(true, false));
        Assert.Equal(true, FORMULA.AND(true, true, true));
        Assert.Equal(true, FORMULA.OR(false, true));
        Assert.Equal(false, FORMULA.NOT(true));
        Assert.Equal("yes", FORMULA.IF((bool)FORMULA.TRUE(), "yes", "no"));
        Assert.Equal("no", FORMULA.IF((bool)FORMULA.FALSE(), "yes", "no"));
    }
}
