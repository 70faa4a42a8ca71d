/*
 * Checks the game table: qualified names, the number of games in each system's category, the
 * subset that DLC.ConstructPurchasedGamesList keeps, and that mouse and keyboard buttons with the
 * same label agree. Game 134 and the full 5200 list count as owned only inside
 * TestHost.WithExpansion.
 */
using Xunit;

public class GameTableTests
{
    [Fact]
    public void NamesCarryASystemTagOnlyWhenSeveralSystemsShareThem()
    {
        Assert.Equal("Asteroids (Arcade)", GameInfo.GetQualifiedGameName(GameInfo.GAMEID_ASTEROIDS));
        Assert.Equal("Asteroids Deluxe", GameInfo.GetQualifiedGameName(GameInfo.GAMEID_ASTEROIDSDELUXE));
    }

    [Fact]
    public void EachSystemHasItsGamesAndTheExpansionStaysOutWhileUnpaid()
    {
        int[] categories = { GameInfo.CAT_Arcade, GameInfo.CAT_VCS, GameInfo.CAT_5200 };
        // owned has just two counts, so that loop checks only the arcade and VCS categories; the
        // 5200 count is checked inside WithExpansion, where all 16 games are kept.
        int[] all = { 32, 102, 16 }, owned = { 18, 82 };
        for (int i = 0; i < categories.Length; i++)
            Assert.Equal(all[i], GameInfo.GetGamesByCategory(categories[i]).Length);
        for (int i = 0; i < owned.Length; i++)
            Assert.Equal(owned[i], DLC.ConstructPurchasedGamesList(GameInfo.GetGamesByCategory(categories[i]), categories[i]).Length);
        Assert.False(DLC.HasPurchasedDLC(134));
        Assert.True(DLC.HasPurchasedDLC(GameInfo.GAMEID_WARLORDS));
        TestHost.WithExpansion(() =>
        {
            Assert.True(DLC.HasPurchasedDLC(134));
            Assert.Equal(16, DLC.ConstructPurchasedGamesList(GameInfo.GetGamesByCategory(GameInfo.CAT_5200), GameInfo.CAT_5200).Length);
        });
    }

    [Fact]
    public void AButtonOnTheMouseTabDrivesWhatItDrivesOnTheKeyboard()
    {
        foreach (GameInfo.Game game in GameInfo.games)
        {
            if (game.mouseButtonLayout == null)
                continue;
            // A game with no mouse layout is skipped. Otherwise, each keyboard button whose label
            // matches a mouse button with a non-negative emulatorButtonID must send the same ID
            // and type; a mouse button with a negative ID is not checked.
            foreach (InputSource mouse in game.mouseButtonLayout.inputSources)
                foreach (ButtonSource m in mouse.buttonSources)
                    foreach (InputSource key in game.keyboardButtonLayout.inputSources)
                        foreach (ButtonSource k in key.buttonSources)
                            if (k.buttonTextString == m.buttonTextString && m.emulatorButtonID >= 0)
                                Assert.True(k.emulatorButtonID == m.emulatorButtonID && k.emulatorButtonType == m.emulatorButtonType, game.itemName + ": " + m.buttonTextString);
        }
    }
}
