// Network play: the test's program is one player, a second start (Player.dll, typed input) on the
// same online folder the other; the stand-in holds one session per process.
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Keys that take a freshly booted program to the list of hosted games. The wait lets the start
    /// finish before the arrows reach the shelf. The host and the peer both use it.
    /// </summary>
    static readonly string[] openMultiplayer = { "wait 10", "DownArrow", "RightArrow", "Return" };
    /// <summary>
    /// Keys from the multiplayer screen that host the selected cabinet's game. The two Escapes back
    /// out of the menus while hosting goes on, as the first test's Hosting check shows.
    /// </summary>
    static readonly string[] hostAsteroids = { "Tab", "Return", "Return", "Return", "Escape", "Escape" };

    /// <summary>A second start named Bob; Type returns its screen after the last command.</summary>
    sealed class Peer : IDisposable
    {
        readonly Process process;

        public Peer(string data)
        {
            // The peer gets a data folder of its own, so its settings and history never mix with
            // the test's. The online folder set below is the test's own, and that shared folder is
            // how the two programs see each other's sessions.
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "Player.dll --data " + TestHost.NewFolder());
            info.WorkingDirectory = AppContext.BaseDirectory;
            // The peer's error output is drained by BeginErrorReadLine below, so it can't block on
            // a full pipe; Type reads standard output.
            info.RedirectStandardInput = info.RedirectStandardOutput = info.RedirectStandardError = true;
            info.Environment["FOCAL_ONLINE_DIR"] = Path.Combine(data, "online");
            info.Environment["FOCAL_PLAYER_NAME"] = "Bob";
            process = Process.Start(info);
            process.BeginErrorReadLine();
        }

        /// <summary>
        /// Returns only the lines printed after the last command's "$ " echo and before the
        /// marker's echo. Each echo clears the collected text, so for commands A and B the output
        /// "$ A, a1, $ B, b1, b2, $ wait 0" gives "b1\nb2\n". If the peer exits early, ReadLine
        /// returns null and the text so far is returned.
        /// </summary>
        public string Type(params string[] commands)
        {
            foreach (string command in commands)
                process.StandardInput.WriteLine(command);
            // Its echo is the end signal for the read loop, so every call blocks until the peer
            // has handled all the commands.
            process.StandardInput.WriteLine("wait 0");
            string screen = "", line;
            while ((line = process.StandardOutput.ReadLine()) != null && line != "$ wait 0")
                screen = line.StartsWith("$ ") ? "" : screen + line + "\n";
            return screen;
        }

        public void Dispose()
        {
            // Closing input ends the peer's command stream, and WaitForExit blocks until it quits.
            // The host sees that exit as the player leaving the game.
            process.StandardInput.Close();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The full path is host, join, accept, play and leave. Disposing the peer at the end of the
    /// using block is what produces the host's leave message.
    /// </summary>
    [Fact]
    public void HostedGameIsJoinedAcceptedAndLeft()
    {
        string data = TestHost.Boot();
        using (Peer bob = new Peer(data))
        {
            TestHost.Type(openMultiplayer);
            TestHost.Type(hostAsteroids);
            Assert.Equal(Matchmaking.State.Hosting, Matchmaking.GetState());
            Assert.Contains("Hosting", TestHost.Screen);
            // The peer's list shows the host's player name with the hosted game under it, already
            // highlighted.
            Assert.Contains(Matchmaking.GetMyName() + "\n> Asteroids (Arcade)", bob.Type(openMultiplayer));
            bob.Type("Return");
            // The host needs a wait before the peer's request shows up.
            TestHost.Type("wait 1");
            Assert.Equal(Matchmaking.State.JoinRequest, Matchmaking.GetState());
            Assert.Contains("Bob has joined you for a game of Asteroids (Arcade).", TestHost.Screen);
            TestHost.Type("LeftArrow", "Return");
            // Accepting moves the host into the game scene with network play on. The peer reaches
            // the game's start prompt too.
            Assert.Equal(Matchmaking.State.Gaming, Matchmaking.GetState());
            Assert.Equal(GameControl.SCENE_Game, Application.loadedLevel);
            Assert.True(GameControl.networkPlay);
            Assert.Contains("1P Start", bob.Type("wait 1"));
        }
        // By this point the peer has been disposed. The wait gives the host time to notice the
        // departure.
        TestHost.Type("wait 1");
        Assert.Contains("Bob has left the game.", TestHost.Screen);
        TestHost.Type("Return", "wait 1");
        // Dismissing the leave message leaves the state at Failed, not only after a refused join,
        // and returns to the start scene.
        Assert.Equal(Matchmaking.State.Failed, Matchmaking.GetState());
        Assert.Equal(GameControl.SCENE_Start, Application.loadedLevel);
    }

    [Fact]
    public void ConsoleGameOptionsFollowTheHostAndItsQuitThroughThePauseMenuIsSeen()
    {
        using (Peer bob = new Peer(TestHost.Boot()))
        {
            bob.Type(openMultiplayer);
            // Like hostAsteroids, but two UpArrows after Tab pick a game whose options include
            // Game and Players. The peer hosts it.
            bob.Type("Tab", "UpArrow", "UpArrow", "Return", "Return", "Return", "Escape", "Escape");
            TestHost.Type(openMultiplayer);
            TestHost.Type("Return");
            bob.Type("wait 1", "LeftArrow", "Return");
            TestHost.Type("wait 1");
            Assert.Contains("Waiting for host to start game.", TestHost.Screen);
            // The host changes options on its own screen. The joiner, which typed only waits, then
            // shows the same values, so the options follow the host.
            bob.Type("wait 1", "RightArrow", "RightArrow");
            TestHost.Type("wait 1");
            Assert.Contains("Air-Sea Battle\n> Game\n3\nPlayers\n2\n", TestHost.Screen);
            bob.Type("Return");
            TestHost.Type("wait 1");
            Assert.True(GameSelectMenu.gameStarted);
            Assert.DoesNotContain("Players", TestHost.Screen);
            // Once the game starts, neither screen shows the Players option.
            Assert.DoesNotContain("Players", bob.Type("wait 1"));
            Assert.Contains("> Resume\nMAIN MENU", bob.Type("Escape"));
            // In the peer's pause menu, DownArrow and Return choose the main menu, which quits the
            // network game.
            bob.Type("DownArrow", "Return", "wait 1");
            TestHost.Type("wait 1");
            Assert.Contains("Bob has left the game.", TestHost.Screen);
            TestHost.Type("Return", "wait 1");
            Assert.Equal(GameControl.SCENE_Start, Application.loadedLevel);
        }
    }

    [Fact]
    public void HostIconsPopupHidesOrStopsHosting()
    {
        TestHost.Boot();
        TestHost.Type(openMultiplayer);
        TestHost.Type(hostAsteroids);
        // Clicking the hosting indicator opens a popup with HIDE focused.
        TestHost.Type("click Hosting");
        Assert.Contains("Waiting for someone to play Asteroids (Arcade).\nSTOP HOSTING\n> HIDE", TestHost.Screen);
        TestHost.Type("click HIDE");
        Assert.DoesNotContain("STOP HOSTING", TestHost.Screen);
        // HIDE only closes the popup; hosting goes on.
        Assert.Equal(Matchmaking.State.Hosting, Matchmaking.GetState());
        // One string holds two commands, which TestHost.Type splits at the comma.
        TestHost.Type("click Hosting,click STOP HOSTING");
        Assert.False(GameControl.control.IsHosting());
        Assert.DoesNotContain("Hosting", TestHost.Screen);
    }

    [Fact]
    public void DeclinedJoinFailsAndCancelledJoinIsNoFailure()
    {
        using (Peer bob = new Peer(TestHost.Boot()))
        {
            bob.Type(openMultiplayer);
            bob.Type(hostAsteroids);
            TestHost.Type(openMultiplayer);
            TestHost.Type("Return");
            // Here the test's program joins the peer's hosted game.
            Assert.Equal(Matchmaking.State.Joining, Matchmaking.GetState());
            Assert.Contains("has joined you", bob.Type("wait 1"));
            // Return on the host's join prompt takes its focused button, which the joiner sees as
            // a refusal: Failed plus a message.
            bob.Type("Return");
            TestHost.Type("wait 1");
            Assert.Equal(Matchmaking.State.Failed, Matchmaking.GetState());
            Assert.Contains("Could not join game.", TestHost.Screen);

            bob.Type("Return");
            bob.Type(hostAsteroids);
            // Return dismisses the failure message, F5 refreshes the list and Return joins again.
            TestHost.Type("Return", "F5", "Return");
            Assert.Contains("has joined you", bob.Type("wait 1"));
            // This Return cancels the join from the joiner's side. The state also reads Failed,
            // but no failure message is shown and the host drops the request.
            TestHost.Type("Return", "wait 1");
            Assert.Equal(Matchmaking.State.Failed, Matchmaking.GetState());
            Assert.DoesNotContain("Could not join game.", TestHost.Screen);
            string hostScreen = bob.Type("wait 1");
            Assert.DoesNotContain("has joined you", hostScreen);
            Assert.Contains("Hosting", hostScreen);
        }
    }

    [Fact]
    public void InvitationForFourPlayersAsksForAGuestOnceAndJoins()
    {
        using (Peer bob = new Peer(TestHost.Boot()))
        {
            // The test's program picks a game by its letter, opens multiplayer and hosts it with
            // one DownArrow in the setup. Afterwards its guest count reads 1.
            TestHost.Type("wait 10", "W", "DownArrow", "RightArrow", "Return", "Tab", "Return", "DownArrow", "Return", "Return");
            Assert.Equal(1, Matchmaking.GetGuest());
            // The peer typed only waits, yet it is asked about a local guest. One Return answers
            // and joins.
            Assert.Contains("Will you be playing with a local guest", bob.Type("wait 10"));
            bob.Type("Return");
            TestHost.Type("wait 1");
            Assert.Contains("Bob has joined you for a game of Warlords (Arcade).", TestHost.Screen);
            TestHost.Type("Return");
        }
    }

    [Fact]
    public void OnlyOwnedGamesAreOfferedAndListed()
    {
        using (Peer bob = new Peer(TestHost.Boot()))
        {
            TestHost.Type(openMultiplayer);
            // Tab lists the games that can be hosted; the shelf's other game is left out.
            TestHost.Type("Tab");
            Assert.Contains("Air-Sea Battle", TestHost.Screen);
            Assert.DoesNotContain("Air Raiders", TestHost.Screen);
            // Hosting by game id straight from code: id 120 gives the peer an empty list, while
            // after id 12 the host's game is listed.
            Matchmaking.Host(120);
            Assert.Contains("No hosted games found", bob.Type(openMultiplayer));
            Matchmaking.Host(12);
            Assert.Contains(Matchmaking.GetMyName() + "\n> Pong", bob.Type("F5", "wait 1"));
        }
    }
}
