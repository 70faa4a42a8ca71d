/*
 * Tests the leaderboard, gallery and credits screens with typed keys and the screen text. Boot
 * writes a tab-separated leaderboard file into the online folder; Ranks builds rows in rank order;
 * Shown checks that exactly a range of rank rows appears, and neither neighbour. The credits tests
 * also inspect the scroll pane's rows by style name and position.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests
{

    /// <summary>
    /// From the shelf, these keys go down to the row of menu entries and open the second one to the
    /// right. The final wait lets the board load.
    /// </summary>
    static readonly string[] leaderboards = { "wait 10", "DownArrow", "RightArrow", "RightArrow", "Return", "wait 1" };

    // Boots with leaderboards.txt holding the lines "board\tplayer\tscore\tfriend"; this player is "Me".
    static void Boot(params string[] lines)
    {
        string online = Path.Combine(TestHost.Boot(), "online");
        Directory.CreateDirectory(online);
        File.WriteAllLines(Path.Combine(online, "leaderboards.txt"), lines);
        // The player's name is set only after boot, before any board is opened.
        TestHost.setenv("FOCAL_PLAYER_NAME", "Me", 1);
    }

    // Players P1..Pn with scores in rank order; "Me" takes rank me; friend sets every friend flag.
    static string[] Ranks(int n, int me, int friend)
    {
        // Scores fall as rank rises: P1 has 999 and P30 has 970, so the file order is the rank
        // order. A me of 0 gives the player no row.
        return Enumerable.Range(1, n).Select(r => "Asteroids\t" + (r == me ? "Me" : "P" + r) + "\t" + (1000 - r) + "\t" + friend).ToArray();
    }

    static void Shown(int first, int last)
    {
        // Ranks one past each end are checked too, so a window that is too wide fails as well as
        // one too narrow. The player's row doesn't match the P pattern and is never counted.
        for (int r = first - 1; r <= last + 1; r++)
            Assert.Equal(r >= first && r <= last, TestHost.Screen.Contains("\n" + r + "\nP" + r + "\n"));
    }

    [Fact]
    public void LeaderboardShowsTheFilesEntriesAsFriendsAndWorldAndBackReturns()
    {
        // The Friends view ranks only rows flagged 1 plus the player's own, in score order. Rows
        // of other boards are left out, and World adds the unflagged rows.
        Boot("Asteroids\tAlice\t5000\t1", "Asteroids\tBob\t3000\t0", "Asteroids\tMe\t4000\t0", "Asteroids\tCarol\t2000\t1", "Centipede\tDan\t9000\t1");
        TestHost.Type(leaderboards);
        Assert.Contains("LEADERBOARDS: Asteroids\n", TestHost.Screen);
        Assert.Contains("* Friends\n#\nuser\nHIGH SCORE\n1\nAlice\n5,000\n2\nMe\n4,000\n3\nCarol\n2,000", TestHost.Screen);
        TestHost.Type("Tab");
        Assert.Contains("* World", TestHost.Screen);
        // World ranks are global, and scores show thousands separators.
        Assert.Contains("2\nMe\n4,000\n3\nBob\n3,000\n4\nCarol\n2,000", TestHost.Screen);
        TestHost.Type("Escape");
        Assert.DoesNotContain("HIGH SCORE", TestHost.Screen);
        Assert.Contains("> Leaderboards", TestHost.Screen);
    }

    [Fact]
    public void LeaderboardsReopenOnTheBoardLastViewedForEachGame()
    {
        Boot();
        const string Open = "DownArrow,RightArrow,RightArrow,Return,wait 1";
        // Letters jump to games. The first game's board is moved on with RightArrow, then a second
        // game's board opens on its first board. Going back to the first game reopens on the board
        // it was moved to.
        TestHost.Type("wait 10,S," + Open + ",RightArrow,Escape,UpArrow,A," + Open);
        Assert.Contains("LEADERBOARDS: Asteroids\n", TestHost.Screen);
        TestHost.Type("Escape,UpArrow,S," + Open);
        Assert.Contains("LEADERBOARDS: Space Duel One Player\n", TestHost.Screen);
    }

    [Fact]
    public void EmptyBoardSaysSoInBothViews()
    {
        Boot("Asteroids\tMe\t4000\t0");
        // This game's board has no rows; the player's only row belongs to another board.
        TestHost.Type("wait 10", "RightArrow", "DownArrow", "RightArrow", "RightArrow", "Return", "wait 1");
        Assert.Contains("LEADERBOARDS: Asteroids Deluxe\n", TestHost.Screen);
        Assert.Contains("There are no scores on this leaderboard yet.", TestHost.Screen);
        TestHost.Type("Tab");
        Assert.Contains("* World", TestHost.Screen);
        Assert.Contains("There are no scores on this leaderboard yet.", TestHost.Screen);
    }

    [Fact]
    public void WorldViewShowsTheWindowAroundThePlayerAndPagesByWindows()
    {
        // With 30 players and the player at rank 20, World shows ranks 15 to 23: five above, the
        // player and three below.
        Boot(Ranks(30, 20, 0));
        TestHost.Type(leaderboards);
        TestHost.Type("Tab");
        Shown(15, 19);
        Assert.Contains("\n20\nMe\n", TestHost.Screen);
        Shown(21, 23);
        // DownArrow pages to the next window, ranks 24 to 30.
        TestHost.Type("DownArrow");
        Shown(24, 30);
        // Three UpArrows reach the top window, ranks 1 to 9, and one more stays there.
        TestHost.Type("UpArrow", "UpArrow", "UpArrow");
        Shown(1, 9);
        TestHost.Type("UpArrow");
        Shown(1, 9);
    }

    [Fact]
    public void FriendsPageWithinTheirListAndWorldWithoutThePlayerStartsAtTheTop()
    {
        // Twelve friends and no player row: Friends pages 1 to 9 and then 10 to 12. World without
        // the player starts at rank 1.
        Boot(Ranks(12, 0, 1));
        TestHost.Type(leaderboards);
        Shown(1, 9);
        TestHost.Type("DownArrow");
        Shown(10, 12);
        TestHost.Type("UpArrow", "Tab");
        Assert.Contains("* World", TestHost.Screen);
        Shown(1, 9);
    }

    [Fact]
    public void GalleryShowsTheDecodedImageSizeZoomsPagesAndBackReturns()
    {
        TestHost.Boot();
        TestHost.Type("wait 10", "DownArrow", "RightArrow", "RightArrow", "RightArrow", "Return", "wait 1");
        // The first image is 40x30. Equals zooms it, and the scale rises from 26.67 to 29.33, a
        // factor of 1.1.
        Assert.Contains("[image 40x30 scale 26.67]", TestHost.Screen);
        TestHost.Type("Equals");
        Assert.Contains("[image 40x30 scale 29.33]", TestHost.Screen);
        // RightArrow shows the next image, 512x512 at scale 1.56. After two LeftArrows a 512x512
        // image is still shown.
        TestHost.Type("RightArrow");
        Assert.Contains("[image 512x512 scale 1.56]", TestHost.Screen);
        TestHost.Type("LeftArrow", "LeftArrow");
        Assert.Contains("[image 512x512", TestHost.Screen);
        TestHost.Type("Escape");
        Assert.DoesNotContain("[image", TestHost.Screen);
        Assert.Contains("> Gallery", TestHost.Screen);
    }

    /// <summary>
    /// Like the leaderboards route, but the fourth entry to the right.
    /// </summary>
    static readonly string[] credits = { "wait 10", "DownArrow", "RightArrow", "RightArrow", "RightArrow", "RightArrow", "Return" };

    [Fact]
    public void CreditsScrollByAndTheEndOrBackReturns()
    {
        TestHost.Boot();
        TestHost.Type(credits);
        // The title block shows after 1.5 and has scrolled off after 4 more, when the thanks show.
        // After another 4 the credits have ended by themselves and the menu is back on Credits.
        TestHost.Type("wait 1.5");
        Assert.Contains("The Collection", TestHost.Screen);
        Assert.DoesNotContain("Special thanks", TestHost.Screen);
        TestHost.Type("wait 4");
        Assert.DoesNotContain("The Collection", TestHost.Screen);
        Assert.Contains("Special thanks", TestHost.Screen);
        TestHost.Type("wait 4");
        Assert.DoesNotContain("Special thanks", TestHost.Screen);
        Assert.Contains("> Credits", TestHost.Screen);
        // Reopening and pressing Escape before the end returns to the menu too.
        TestHost.Type("Return", "wait 2", "Escape");
        Assert.DoesNotContain("BACK", TestHost.Screen);
        Assert.Contains("> Credits", TestHost.Screen);
    }

    [Fact]
    public void CreditsLinesTakeTheirStylesRowAndBlankLinesAGap()
    {
        TestHost.Boot();
        TestHost.Type(credits);
        // Rows are the scroll pane's children, named after their style templates with (Clone)
        // stripped.
        Transform[] rows = GameObject.Find("CreditsMenu").transform.Find("Frame_ignore/Menu Frame/ScrollPane").Cast<Transform>().ToArray();
        Assert.Equal("TitleText VersionText HeaderText NormalText HeaderText NormalText NormalText BoldText NormalText",
            string.Join(" ", rows.Select(r => r.name.Replace("(Clone)", ""))));
        // A multi-line entry stays in one row, joined by the platform's newline.
        Assert.Equal("Artwork and sound" + System.Environment.NewLine + "The art team", rows[6].GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Everyone who played, tested and helped", rows[8].GetComponent<UnityEngine.UI.Text>().text);
        // The gap between the title and version rows is the plain row step. The step after the
        // version row is 50 more, the gap for a blank line.
        float row = rows[0].localPosition.y - rows[1].localPosition.y;
        Assert.Equal(row + 50f, rows[1].localPosition.y - rows[2].localPosition.y, 3);
    }
}
