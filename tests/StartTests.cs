/*
 * Tests the start screen: the shelf after the start, how arrows, filters and list letters move the
 * selection and heading, history saved on launch and read on the next boot, popup answers, and
 * which settings survive a run that ended early.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// GameObject.Find returns null when the heading is missing, so a missing heading throws here.
    /// </summary>
    static string Heading { get { return GameObject.Find("OverlayCanvas/MenuHeading").GetComponent<UnityEngine.UI.Text>().text; } }

    [Fact]
    public void LogosLeadToTheArcadeShelfWhereArrowsMoveTheHeading()
    {
        TestHost.Boot();
        TestHost.Type("wait 10");
        Assert.Equal(GameControl.SCENE_Start, Application.loadedLevel);
        Assert.Equal("Asteroids (Arcade)", Heading);
        Assert.Contains("> Asteroids (Arcade)", TestHost.Screen);
        TestHost.Type("RightArrow");
        Assert.Equal("Asteroids Deluxe", Heading);
        Assert.Equal(GameInfo.GAMEID_ASTEROIDSDELUXE, GameControl.selectedGameId);
        // The cabinet selection and the game control hold the same selected id.
        Assert.Equal(CabinetSelect.selectedGameId, GameControl.selectedGameId);
    }

    [Fact]
    public void FilterButtonsSwitchShelvesAndLeaveOutTheExpansion()
    {
        // Ownership is cleared before boot, so the shelves leave out the expansion's games and the
        // 5200 shelf has no entries.
        TestHost.SetExpansionOwned(false);
        TestHost.Boot();
        TestHost.Type("wait 10", "UpArrow", "RightArrow");
        Assert.Contains("* 2600", TestHost.Screen);
        Assert.Contains("Yars' Revenge", TestHost.Screen);
        Assert.DoesNotContain(GameInfo.GetQualifiedGameName(100), TestHost.Screen);
        TestHost.Type("RightArrow");
        Assert.Contains("* 5200", TestHost.Screen);
        Assert.Empty(GameControl.control.gameData.currentListMenuEntries);
    }

    [Fact]
    public void ListModeListsTheShelfAndALetterJumpsToAGame()
    {
        TestHost.Boot();
        TestHost.Type("wait 10", "Tab");
        Assert.True(CabinetSelect.isListMode);
        // In list mode a letter jumps to a game starting with it, and DownArrow moves one entry
        // on.
        TestHost.Type("M");
        Assert.Equal("Major Havoc", Heading);
        TestHost.Type("DownArrow");
        Assert.Equal("Millipede (Arcade)", Heading);
    }

    [Fact]
    public void LaunchingAGameSavesItsHistoryAndTheNextStartListsItFirst()
    {
        string data = TestHost.Boot();
        TestHost.Type("wait 10", "RightArrow", "RightArrow", "Return", "wait 1");
        Assert.Equal(GameControl.SCENE_Game, Application.loadedLevel);
        // The history file begins with the launched game's id and a colon.
        Assert.StartsWith(GameInfo.GAMEID_BLACKWIDOW + ":", File.ReadAllText(Path.Combine(data, "history")));

        TestHost.Boot(data);
        TestHost.Type("wait 10");
        Assert.Equal("Black Widow", Heading);
        // On the next boot the recent list begins with that game, and the shelf opens on it.
        Assert.Equal(GameInfo.GAMEID_BLACKWIDOW, GameControl.control.gameData.recentlyPlayedEntries[0].gameId);
    }

    [Fact]
    public void APopupAnswersWithTheButtonChosen()
    {
        TestHost.Boot();
        TestHost.Type("wait 10");
        // Starts at Abort, so only the callback can make it Yes.
        PopupDialog.PopupResult answer = PopupDialog.PopupResult.Abort;
        // The buttons are given as text keys. NO is focused first, and RightArrow moves to YES.
        Util.Popup(result => answer = result, "Really?", "YES_caps", "NO_caps");
        TestHost.Type("wait 1");
        Assert.Contains("Really?", TestHost.Screen);
        Assert.Contains("> NO", TestHost.Screen);
        TestHost.Type("RightArrow");
        Assert.Contains("> YES", TestHost.Screen);
        TestHost.Type("Return", "wait 1");
        Assert.Equal(PopupDialog.PopupResult.Yes, answer);
        Assert.DoesNotContain("Really?", TestHost.Screen);
    }

    [Fact]
    public void SettingsSurviveARestartUnlessTheLastRunEndedEarly()
    {
        string data = TestHost.Boot();
        TestHost.Type("wait 10");
        // Sets a menu option and a display option, then saves both.
        GameControl.control.SetGameOption(GameControl.OptionId.MenuMusicVolume, 0.25f);
        GameControl.control.SetGameOption(GameControl.OptionId.DisplayWidth, 1280);
        GameControl.control.SaveSettings();

        // Five seconds have passed since the start: the crash marker says the run went well.
        TestHost.Boot(data);
        Assert.Equal(0.25f, GameControl.control.gameData.gameOptions.menuMusicVolume);
        Assert.Equal(1280, GameControl.control.gameData.gameOptions.displayWidth);

        // This run ends at once: the next start keeps the menu volume but not the display mode.
        TestHost.Boot(data);
        // The marker written at boot is still there from the run booted just before, which never
        // got past its start. So this start drops the display width to 0 and keeps the volume.
        Assert.Equal("gas", File.ReadAllText(Path.Combine(data, "coalmine")));
        Assert.Equal(0.25f, GameControl.control.gameData.gameOptions.menuMusicVolume);
        Assert.Equal(0, GameControl.control.gameData.gameOptions.displayWidth);
    }

    [Fact]
    public void AnUnreadableHistoryEntryReadsAsTheFirstGame()
    {
        string data = TestHost.NewFolder();
        // Three history entries, the middle one unreadable.
        File.WriteAllText(Path.Combine(data, "history"), "16:x:2");
        TestHost.Boot(data);
        ListMenu.ListMenuEntry[] recent = GameControl.control.gameData.recentlyPlayedEntries;
        // The unreadable entry becomes id 0 in place, and the order and count are kept.
        Assert.Equal(new[] { 16, 0, 2 }, System.Array.ConvertAll(recent, e => e.gameId));
    }
}
