/*
 * Checks CURRENCY lookups: "USD" gives "$" and a nonzero code, lowercase "usd" comes back
 * unchanged, and unknown "XXX" gives code 0.
 */
using NORRARIO;
using Xunit;

public class CurrencyTests
{
    [Fact]
    public void SymbolAndCodeLookups()
    {
        var c = new CURRENCY();
        Assert.Equal("$", c.symbole("USD"));
        Assert.Equal("usd", c.symbole("usd"));
        Assert.NotEqual(0, c.code("USD"));
        Assert.Equal(0, c.code("XXX"));
    }
}
