// Playing a game: the game scene, its option menu, the 2600 console panel, the pause menu, the bezel
// and the 5200 keypad. The emulator stand-in logs what it receives to a file of the test's own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{

    /// <summary>
    /// Key prefixes that the tests follow with more arrows and Return to open a 2600 or a 5200
    /// game; the 5200 prefix has one more RightArrow.
    /// </summary>
    const string Shelf2600 = "UpArrow,RightArrow,DownArrow", Shelf5200 = "UpArrow,RightArrow,RightArrow,DownArrow";
    /// <summary>
    /// Escape opens the pause menu, DownArrow and Return pick the button below the first, and the
    /// wait lets the next screen come up; after Air-Sea Battle a test sees the list again with that
    /// game selected.
    /// </summary>
    const string Quit = "Escape,DownArrow,Return,wait 1";

    /// <summary>
    /// Set by Boot, so each test has to call Boot before Logged reads the file.
    /// </summary>
    static string log;

    static void Boot()
    {
        log = Path.Combine(TestHost.Boot(), "emulator.log");
        TestHost.setenv("FOCAL_EMULATOR_LOG", log, 1);
        TestHost.Type("wait 10");
    }


    // The parts are found in the log in this order.
    static void Logged(params string[] parts)
    {
        string text = File.ReadAllText(log);
        int at = 0;
        foreach (string part in parts)
        {
            // Each search starts at the index where the previous part was found, not after it, so
            // two equal parts in a row can match the same occurrence; tests that need a count
            // split the log instead. Example: in "pause resume", the parts "pause" and "resume"
            // are found at 0 and then 6, but "resume" followed by "pause" fails because no "pause"
            // comes after 6.
            at = text.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(at >= 0, part);
        }
    }


    // Launches a game from the cabinet-select screen by the keys that reach it, as a player does.
    static void Launch(string keys)
    {
        TestHost.Type(keys + ",Return,wait 1");
    }

    [Fact]
    public void ArcadeGameIsStartedPlayedPausedResumedAndQuit()
    {
        Boot();
        TestHost.Type("Return,wait 1,Escape");
        Assert.Contains("2P START", TestHost.Screen);
        TestHost.Type("Return,Space,Escape,Return,Escape,DownArrow,Return,Escape");
        Assert.Contains("> 1P START\n2P START\nMAIN MENU", TestHost.Screen);
        TestHost.Type("DownArrow,DownArrow,Return,wait 1");
        Assert.Contains("> Asteroids (Arcade)", TestHost.Screen);
        Logged("load game=0 ", "pause", "console=0x4", "start players=1", "console=0x0", "player 0 buttons=0x20",
            "pause", "resume", "pause", "reset", "resume", "pause");
    }

    [Fact]
    public void OptionMenuSetsUpA2600GameAndStartsIt()
    {
        Boot();
        TestHost.Type(Shelf2600 + ",RightArrow,RightArrow,Return,wait 2,Escape,wait 1");
        Assert.Contains("Recently Played", TestHost.Screen);
        TestHost.Type("Return,wait 2,RightArrow");
        string screen = TestHost.Screen;
        Assert.Contains("Air-Sea Battle", screen);
        Assert.Contains("> Game\n2\nPlayers\n1\nLeft Difficulty\nB", screen);
        TestHost.Type("Return");
        Assert.DoesNotContain("Left Difficulty", TestHost.Screen);
        TestHost.Type("Space," + Quit);
        Assert.Contains("> Air-Sea Battle", TestHost.Screen);
        Logged("load game=19 ", "load game=19 ", "menu Game setting=0x1", "console=0x2", "start players=1",
            "player 0 buttons=0x20", "pause", "resume");
    }

    [Fact]
    public void ConsolePanelShowsTheCartridgeAndItsSwitchesReachTheEmulator()
    {
        Boot();
        // Set on the shared game data before the launch; after Game Select, the panel shows Game 2
        // and the log has variation 2.
        GameControl.control.gameData.gameOptions.gameSelection = 1;
        TestHost.Type(Shelf2600 + ",RightArrow,RightArrow,Return,wait 1");
        Assert.Contains("> TV Type\n* Left Difficulty\n* Right Difficulty\nGame Select\nGame Reset\nAir-Sea Battle\nTV Type: Color", TestHost.Screen);
        TestHost.Type("Return,RightArrow,Return");
        Assert.Contains("* TV Type\n> Left Difficulty\n* Right Difficulty", TestHost.Screen);
        Assert.EndsWith("Left Difficulty: A", TestHost.Screen);
        TestHost.Type("RightArrow,RightArrow,Return");
        Assert.EndsWith("Game 2", TestHost.Screen);
        TestHost.Type("RightArrow,Return");
        Logged("console=0x40", "console=0x0", "console=0x10", "console=0x0", "console=0x1", "variation 2", "console=0x2", "start players=1");
    }

    [Fact]
    public void A5200GameIsPlayedWithItsKeypad()
    {
        // The whole test runs inside WithExpansion, where the table tests show every 5200 game
        // owned.
        TestHost.WithExpansion(() =>
        {
            Boot();
            TestHost.Type(Shelf5200 + ",RightArrow,RightArrow,Return,wait 1");
            Assert.Contains("P1\nSTART\n", TestHost.Screen);
            Assert.Contains("L\nNum 1", TestHost.Screen);
            TestHost.Type("Alpha1,Keypad1,wait 6");
            Assert.DoesNotContain("P1", TestHost.Screen);
            TestHost.Type("Escape");
            Assert.Contains("> Resume", TestHost.Screen);
            TestHost.Type("Escape,Escape,DownArrow,Return,wait 1");
            Assert.Contains("> Countermeasure", TestHost.Screen);
            Logged("load game=136 ", "player 0 buttons=0x400", "start players=1", "player 0 buttons=0x0", "player 0 buttons=0x80",
                "player 0 buttons=0x0", "pause", "resume");
            // Splitting on a string gives one more piece than it has occurrences, so 2 means
            // buttons=0x80 was logged exactly once: "a X b" split on "X" gives two pieces.
            Assert.Equal(2, File.ReadAllText(log).Split("player 0 buttons=0x80").Length);
        });
    }

    [Fact]
    public void ConsoleBitsAreHeldUntilBothCountdownsRunOutAndMappedKeysClickOnce()
    {
        Boot();
        TestHost.Type("Return,wait 1");
        FOCAL_Lanlevex.console = 8;
        FOCAL_Lanlevex.consoleReleaseCountdown = 3;
        FOCAL_Lanlevex.lanlevex2600ConsoleChangeCountdown = 10;
        // The change countdown is 10 frames and the release countdown 3: after Run(9 / 60f) the
        // bit is still 8, and one more Frame clears it, so the bit waits for the longer countdown.
        EngineHost.Run(9 / 60f);
        Assert.Equal(8, FOCAL_Lanlevex.console);
        EngineHost.Frame();
        Assert.Equal(0, FOCAL_Lanlevex.console);
        EngineHost.Frame();
        // GetConsoleButtonsClick(4) is true on the first frame the key is held and false on the
        // next, even though the key is still down, so a held key clicks only once.
        EngineHost.HoldKey(KeyCode.Alpha1, true);
        EngineHost.Frame();
        Assert.True(FOCAL_Lanlevex.GetConsoleButtonsClick(4));
        EngineHost.Frame();
        Assert.False(FOCAL_Lanlevex.GetConsoleButtonsClick(4));
        EngineHost.HoldKey(KeyCode.Alpha1, false);
        TestHost.Type("wait 1");
        Logged("console=0x8", "start players=2", "console=0x0", "console=0x4", "console=0x0");
        // A single occurrence: the bit set by hand was sent once, not again on every frame it was
        // held.
        Assert.Equal(2, File.ReadAllText(log).Split("console=0x8").Length);
    }

    [Fact]
    public void PauseMenuPanelFollowsTheGame()
    {
        // Up from the pause menu's first button wraps to MAIN MENU, back to the shelf.
        const string Back = "UpArrow,Return,wait 1";
        TestHost.WithExpansion(() =>
        {
            Boot();
            // Launch types its keys and then Return; each launch checks a different pause menu
            // layout and goes Back to the list before the next one.
            Launch("R");
            TestHost.Type("Escape");
            Assert.Contains("> 1P START\nMAIN MENU", TestHost.Screen);
            TestHost.Type(Back);
            Launch("F");
            TestHost.Type("Escape");
            Assert.Contains("> 1P START FRONT\n1P START BACK\n2P START\nMAIN MENU", TestHost.Screen);
            TestHost.Type(Back);
            Launch("A");
            TestHost.Type("Escape,Return,Escape");
            Assert.Contains("> Resume\nReset\nMAIN MENU", TestHost.Screen);
            TestHost.Type(Back);
            Launch(Shelf2600 + ",A");
            TestHost.Type("Return,Escape");
            Assert.EndsWith("> RESPAWN\nResume\nReset\nMAIN MENU", TestHost.Screen);
            TestHost.Type(Back);
            Launch("RightArrow,RightArrow,RightArrow");
            TestHost.Type("Return,Escape");
            Assert.EndsWith("> Resume\nMAIN MENU", TestHost.Screen);
            TestHost.Type(Back);
            Launch("B");
            TestHost.Type("Return,Escape");
            Assert.EndsWith("> SETUP BOARD\nResume\nReset\nMAIN MENU", TestHost.Screen);
        });
    }

    [Fact]
    public void KeypadFollowsItsGamesLogic()
    {
        Assert.Null(Lanlevex5200KeyPadUI.GetKeyPadLogic(133));
        Assert.Null(Lanlevex5200KeyPadUI.GetKeyPadLogic(150));
        Assert.True(Lanlevex5200KeyPadUI.DpadFunctionalityInGameJoystick(134));
        Assert.False(Lanlevex5200KeyPadUI.DpadFunctionalityInGameJoystick(140));
        Assert.False(Lanlevex5200KeyPadUI.DpadFunctionalityInGameJoystick(150));

        // Asteroids cannot call its keypad in play; Countermeasure can, and its keypad comes back by
        // itself when the game shows its settings screen again.
        TestHost.WithExpansion(() =>
        {
            Boot();
            Launch(Shelf5200);
            TestHost.Type("Alpha1,wait 6,Mouse0");
            Assert.DoesNotContain("P1", TestHost.Screen);
            TestHost.Type("Escape,UpArrow,Return,wait 1");
            Launch("RightArrow,RightArrow");
            TestHost.Type("Alpha1,wait 6,Mouse0");
            Assert.Contains("P1", TestHost.Screen);
            // A click on one of its keys keeps it up.
            TestHost.Type("click L");
            Assert.Contains("P1", TestHost.Screen);
            TestHost.Type("wait 6");
            Assert.DoesNotContain("P1", TestHost.Screen);
            // A direct reset, with no key typed, brings the hidden keypad back.
            FOCAL_Lanlevex.FOCAL_LanlevexResetGame();
            TestHost.Type("wait 1");
            Assert.Contains("P1", TestHost.Screen);
        });
    }
}
