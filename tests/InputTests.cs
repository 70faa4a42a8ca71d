/*
 * Checks that key codes get short display names, with keypad keys marked as such.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
    [Fact]
    public void KeyNamesAreShortAndKeypadKeysAreTold()
    {
        Assert.Equal("Num 4", KeyNamer.Translate(KeyCode.Keypad4));
        Assert.Equal("Esc", KeyNamer.Translate(KeyCode.Escape));
        Assert.Equal("Tab", KeyNamer.Translate(KeyCode.Tab));
    }
}
