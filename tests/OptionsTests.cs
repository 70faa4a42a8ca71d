/*
 * Drives the options screens with typed keys and mouse clicks, and checks both the screen text and
 * what was stored. Most tests change values, boot again on the same data folder and check that the
 * values come back. Options waits out the start, steps down to the Options entry under the cabinet
 * and opens it; some tests first move the shelf to another filter or game, so the options belong
 * to that game. SettingsFile reads the comma-separated settings line from disk, so field positions
 * can be checked directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OptionsTests
{
    // From the cabinets of the last filter: Options, then the given keys.
    static void Options(params string[] keys)
    {
        TestHost.Type("wait 10", "DownArrow", "Return");
        TestHost.Type(keys);
    }

    static string[] SettingsFile(string data)
    {
        // Callers index fields by position: field 3 holds the menu effects volume, and field 17
        // plus a game id holds that game's settings string.
        return File.ReadAllText(data + "/settings107").Split(',');
    }

    [Fact]
    public void OptionsOpenForTheGameAndBackReturnsToTheCabinets()
    {
        TestHost.Boot();
        Options();
        Assert.Contains("OPTIONS: Asteroids\n", TestHost.Screen);
        Assert.Contains("> CONTROLS\nSettings\nDisplay\nAudio\nBACK", TestHost.Screen);
        TestHost.Type("Escape");
        Assert.DoesNotContain("CONTROLS", TestHost.Screen);
        Assert.Contains("> Options", TestHost.Screen);
    }

    [Fact]
    public void AudioVolumesStepMusicFollowsAndTheyAreKept()
    {
        string data = TestHost.Boot();
        // The third DownArrow reaches Audio. LeftArrow lowers Game Volume, then two DownArrows
        // reach Menu Music and RightArrow raises it.
        Options("DownArrow", "DownArrow", "DownArrow", "Return", "LeftArrow", "DownArrow", "DownArrow", "RightArrow");
        Assert.Contains("Game Volume\n######---\nMenu Effects\n#######--\n> Menu Music\n######---", TestHost.Screen);
        // The music source follows the option at once: a bar of six cells reads as a volume of
        // 0.6, so each cell is 0.1.
        Assert.Equal(0.6f, GameControl.control.audioManager.musicSource.volume, 3);
        TestHost.Type("Escape");
        // Booting again on the same folder shows the same bars, so the volumes were saved.
        TestHost.Boot(data);
        Options("DownArrow", "DownArrow", "DownArrow", "Return");
        Assert.Contains("Game Volume\n######---\nMenu Effects\n#######--\nMenu Music\n######---", TestHost.Screen);
    }

    // The Defaults buttons take the mouse only: Audio's, Display's and the 2600 options'.
    [Fact]
    public void DefaultsButtonsRestoreTheMenusDefaults()
    {
        TestHost.Boot();
        // Defaults can only be pressed by a click. After it, all three bars read five cells.
        Options("DownArrow,DownArrow,DownArrow,Return,RightArrow,click Defaults");
        Assert.Contains("Game Volume\n#####----\nMenu Effects\n#####----\nMenu Music\n#####----", TestHost.Screen);
        // Escape goes back to the options list on Audio. UpArrow reaches Display, where a change
        // to Scanlines is undone by Defaults.
        TestHost.Type("Escape,UpArrow,Return,DownArrow,RightArrow,click Defaults");
        Assert.Contains("Scanlines\n> On", TestHost.Screen);
        // Two Escapes return to the shelf and the arrows switch the filter. The route then opens a
        // 2600 game's options, changes one and presses Defaults.
        TestHost.Type("Escape,Escape,UpArrow,UpArrow,RightArrow,DownArrow,DownArrow,Return,DownArrow,Return,RightArrow,click Defaults");
        Assert.Contains("> Game Selection\n> Menu", TestHost.Screen);
    }

    [Fact]
    public void VolumeStepsStopAtTheEndsAndZeroHidesTheBar()
    {
        string data = TestHost.Boot();
        // Menu Effects starts at seven cells (0.7). Three RightArrows give 0.8, then 0.9, and the
        // third press changes nothing: the top is 0.9.
        Options("DownArrow", "DownArrow", "DownArrow", "Return", "DownArrow", "RightArrow", "RightArrow", "RightArrow");
        Assert.Contains("> Menu Effects\n#########", TestHost.Screen);
        // The file is written on each step, without leaving the menu.
        Assert.Equal(0.9f, float.Parse(SettingsFile(data)[3]), 3);
        // Ten presses are more than enough to reach zero; the extra presses change nothing.
        for (int i = 0; i < 10; i++)
            TestHost.Type("LeftArrow");
        // At zero the bar line is gone, so the next label follows at once.
        Assert.Contains("> Menu Effects\nMenu Music", TestHost.Screen);
        Assert.Equal(0f, float.Parse(SettingsFile(data)[3]));
    }

    [Fact]
    public void DisplayChangesAreKept()
    {
        string data = TestHost.Boot();
        Options("DownArrow", "DownArrow", "Return", "RightArrow", "DownArrow", "DownArrow", "LeftArrow", "DownArrow", "DownArrow", "LeftArrow", "Escape", "wait 6");
        TestHost.Boot(data);
        Options("DownArrow", "DownArrow", "Return");
        Assert.Contains("> Off\nScanlines\nOn\nVector Game Display\nHigh Contrast\nFull Screen\nOn\nResolution\n1600 x 900 @ 60Hz", TestHost.Screen);
        // Boot asks for 1920 x 1080, so a width of 1600 shows the saved resolution is applied at
        // start.
        Assert.Equal(1600, Screen.width);
    }

    [Fact]
    public void ArcadeSettingsCycleWarnResetScoresAndAreKept()
    {
        string data = TestHost.Boot();
        // Creates game 1's high-score file, so the test can see the reset delete it.
        string scores = data + "/" + FOCAL_Lanlevex.GetHighScoreFileName(1);
        File.WriteAllText(scores, "");
        TestHost.Type("wait 10", "RightArrow");
        Options("DownArrow", "Return", "RightArrow");
        // Changing Starting Lives brings up a warning about default settings.
        Assert.Contains("Starting Lives\n> 4", TestHost.Screen);
        Assert.Contains("default settings", TestHost.Screen);
        // X puts the value back to 3.
        TestHost.Type("X");
        Assert.Contains("Starting Lives\n> 3", TestHost.Screen);
        // The warning goes away on its own after a wait.
        TestHost.Type("wait 3");
        Assert.DoesNotContain("default settings", TestHost.Screen);
        // Lives are changed again, then Tab, LeftArrow and Return confirm the reset, which deletes
        // the score file.
        TestHost.Type("RightArrow", "Tab", "LeftArrow", "Return");
        Assert.False(File.Exists(scores));
        TestHost.Type("Escape");
        TestHost.Boot(data);
        Options("DownArrow", "Return");
        // The second change was kept across the boot.
        Assert.Contains("Starting Lives\n> 4", TestHost.Screen);
    }

    [Fact]
    public void Lanlevex2600OptionsAreKept()
    {
        string data = TestHost.Boot();
        // UpArrow then RightArrow switch the shelf to the 2600 filter, as in the start tests.
        TestHost.Type("wait 10", "UpArrow", "RightArrow", "DownArrow");
        Options("DownArrow", "Return", "RightArrow", "DownArrow", "RightArrow", "Escape");
        TestHost.Boot(data);
        Options("DownArrow", "Return");
        Assert.Contains("LANLEVEX 2600 OPTIONS:", TestHost.Screen);
        Assert.Contains("> Game Selection\n> Classic\nFlicker\nFiltered", TestHost.Screen);
    }

    [Fact]
    public void Lanlevex5200OptionsAreKept()
    {
        // The 5200 shelf is empty unless the expansion is owned. WithExpansion sets it back to
        // unowned even if an assert throws.
        TestHost.WithExpansion(() =>
        {
            string data = TestHost.Boot();
            TestHost.Type("wait 10", "UpArrow", "RightArrow", "RightArrow", "DownArrow");
            Options("DownArrow", "Return", "RightArrow", "DownArrow", "LeftArrow", "DownArrow", "RightArrow", "Escape");
            TestHost.Boot(data);
            Options("DownArrow", "Return");
            Assert.Contains("> Skip Title Screen\n> No\nHide Keypad\nAfter 2 Seconds\nKeypad Labels\nNumbers", TestHost.Screen);
        });
    }

    [Fact]
    public void SettingsStringsAreReadBackByPositionAndExpansionGamesFromTheirOwnFile()
    {
        string data = TestHost.Boot();
        // Sets letter-keyed values inside the settings strings of game 9 and game 133.
        GameControl.control.SetGameSetting(9, 'B', 3);
        GameControl.control.SetGameSetting(133, 'L', 2);
        GameControl.control.SaveSettings();
        // Game 9's string sits at field 17 + 9 of the file, with B now 3.
        Assert.Equal("L1B3S0H0R2C0T0", SettingsFile(data)[17 + 9]);
        TestHost.Boot(data);
        Assert.Equal("L1B3S0H0R2C0T0", GameControl.control.GetGameSettingsString(9));
        // Game 2 was never set, so its string reads back as written by default.
        Assert.Equal("L0B1D1R1", GameControl.control.GetGameSettingsString(2));
        // Game 133's change comes back after the boot, though it was not checked in settings107.
        Assert.Equal("L2B1T0", GameControl.control.GetGameSettingsString(133));
    }

    [Fact]
    public void OnlySettingsThatAffectPlayBarHighScores()
    {
        TestHost.Boot();
        GameControl gc = GameControl.control;
        // Changing T keeps scores postable, but changing L does not. The control and the settings
        // menu agree, and game 99 can't post.
        gc.SetGameSetting(1, 'T', 2);
        Assert.True(gc.CanPostHighScores(1));
        Assert.True(SettingsMenu.DoCurrentSettingsQualifyForLeaderboards(1));
        gc.SetGameSetting(1, 'L', 2);
        Assert.False(gc.CanPostHighScores(1));
        Assert.False(SettingsMenu.DoCurrentSettingsQualifyForLeaderboards(1));
        Assert.False(gc.CanPostHighScores(99));
    }
}
