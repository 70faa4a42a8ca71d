/*
 * Checks the text lookup: keys match ignoring case, arguments fill in, numbers get separators,
 * unknown text passes unchanged, and no argument returns the language.
 */
using Xunit;

public class PluginTests
{
    [Fact]
    public void StringsAreLookedUpIgnoringCaseAndUnknownTextPassesThrough()
    {
        Assert.Equal("OK", FOCAL_Lanlevex.Loc("OK_CAPS"));
        Assert.Equal("Bob has left the game.", FOCAL_Lanlevex.Loc("has left the game.", "Bob"));
        Assert.Equal("Already localised", FOCAL_Lanlevex.Loc("Already localised"));
        Assert.Equal("12,345", FOCAL_Lanlevex.Loc("12345"));
        Assert.Equal("en", FOCAL_Lanlevex.Loc());
    }
}
