/*
 * Tests the controls menu and the saved button mappings end to end. Each test boots the program
 * through TestHost in its own data folder, waits out the logos, then types key commands and checks
 * either the screen text or the mappings ButtonMappingManager holds. Restarts are simulated by
 * booting again on the returned folder, so the saved playercontrols.dat is read back. Some tests
 * write that file themselves with BinaryFormatter to check how loading treats old, new or
 * cut-short data.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// Short names for the button types that Find filters on; Control is its default.
    /// </summary>
    const ButtonInfo.EmulatorButtonType Control = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL;
    const ButtonInfo.EmulatorButtonType ConsoleSwitch = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE;
    // From the cabinets: Options, Controls (the game picked before opens).
    const string ToControls = "DownArrow,Return,Return", Shelf5200 = "UpArrow,RightArrow,RightArrow,DownArrow";


    /// <summary>The screen after the keys (comma-separated), without the focus marks.</summary>
    static string Type(string keys)
    {
        TestHost.Type(keys);
        // Only the "> " focus marks are stripped; the "* " marks of the selected tab stay, so
        // assertions can check which tab is chosen.
        return TestHost.Screen.Replace("> ", "");
    }

    /// <summary>Boots (on the same data when given) and waits out the logos.</summary>
    static string Boot(string data = null)
    {
        // Passing the folder of an earlier boot restarts on the same saved data; a null gets a
        // fresh folder from TestHost.
        data = TestHost.Boot(data);
        // The wait lets the logos end, so the typed keys reach the cabinet-select menu.
        TestHost.Type("wait 10");
        return data;
    }

    static GameSpecificButtonMapping Find(GameSpecificButtonMapping[] mappings, int id, ButtonInfo.EmulatorButtonType type = Control)
    {
        // Matches on both the emulator button ID and its type, because one ID can appear under
        // several types (Find(..., 4) and Find(..., 4, ConsoleSwitch) differ in the tests).
        return Array.Find(mappings, m => m.emulatorButtonID == id && m.emulatorButtonType == type);
    }

    static GameButtonMapping Mapping(int player, int gameId)
    {
        // The game ID indexes the array directly; the tests use 0 for Asteroids and 15 for Sprint
        // 2.
        return ButtonMappingManager.GetPlayerButtonMappings(player).gameButtonMapping[gameId];
    }

    /// <summary>Player 1's emulator controls of Asteroids while the key is held.</summary>
    static int Held(KeyCode key)
    {
        // Selects Asteroids so GetEmulatorControls reads player 1's Asteroids mapping.
        ButtonMappingManager.SetGameID(0);
        EngineHost.HoldKey(key, true);
        // The key stays held across a short wait so it is down while the program's input is read.
        TestHost.Type("wait 0.05");
        EngineHost.HoldKey(key, false);
        int dx = 0, dy = 0;
        float cx = 0, cy = 0;
        // The result is a button bit mask; FIRE is bit 32, so callers test Held(key) & 32.
        return ButtonMappingManager.GetEmulatorControls(0, ref dx, ref dy, ref cx, ref cy);
    }

    static void WriteControls(string data, PlayerGameButtonMapping[] mappings, int length = -1)
    {
        MemoryStream stream = new MemoryStream();
#pragma warning disable SYSLIB0011
        new BinaryFormatter().Serialize(stream, mappings);
#pragma warning restore SYSLIB0011
        // A negative length writes every byte; a non-negative one keeps only that many leading
        // bytes.
        File.WriteAllBytes(Path.Combine(data, "playercontrols.dat"), stream.ToArray()[..(length < 0 ? (int)stream.Length : length)]);
    }

    /// <summary>The profiles as loaded, with player 1's Asteroids FIRE moved to Z.</summary>
    static PlayerGameButtonMapping[] FireOnZ()
    {
        // The four player profiles are read back from ButtonMappingManager as loaded, so the file
        // written from them looks like one the program saved.
        PlayerGameButtonMapping[] mappings = new PlayerGameButtonMapping[4];
        for (int i = 0; i < 4; i++)
            mappings[i] = ButtonMappingManager.GetPlayerButtonMappings(i);
        // Emulator button 32 of game 0 is Asteroids' FIRE in player 1's keyboard mappings.
        GameSpecificButtonMapping fire = Find(mappings[0].gameButtonMapping[0].keyboardButtonMappings, 32);
        fire.playerRemappedControls = true;
        fire.playerRemappedKeyID = KeyCode.Z;
        return mappings;
    }

    [Fact]
    public void ControlsPrintForKeyboardAndGamepadAndPlayer2GetsTheAlternateLayout()
    {
        // The 5200 shelf needs the expansion owned; WithExpansion sets it and clears it even if an
        // assertion fails.
        TestHost.WithExpansion(() =>
        {
            Boot();
            // Switching to the 5200 filter first makes Controls open for a 5200 game, whose list
            // includes the console START entry.
            Assert.Contains("* Keyboard\nMOVE\nUP\nDOWN\nLEFT\nRIGHT\nFIRE\nFIRE\nSpace\nSTART\nSTART\n1\n", Type(Shelf5200 + "," + ToControls));
            string gamepad = Type("LeftArrow");
            Assert.Contains("* P1\nP2\n* Gamepad\nKeyboard\nFIRE\nFIRE\nPress Key\nPress Key\nbounce on/off", gamepad);
            // The gamepad tab shows "Press Key" in place of key names, so Space must not appear.
            Assert.DoesNotContain("\nSpace\n", gamepad);
            Assert.Contains("* P2\n* Gamepad\nKeyboard\nFIRE\nFIRE\nSENSITIVITY\n5\nDefaults", Type("Tab"));
        });
    }

    [Fact]
    public void AReboundKeyShowsSurvivesARestartAndDrivesTheGame()
    {
        string data = Boot();
        string log = Path.Combine(data, "emulator.log");
        // The emulator writes the buttons it gets to this log, which the last assertions read.
        TestHost.setenv("FOCAL_EMULATOR_LOG", log, 1);
        // Six DownArrows reach the FIRE row; Return waits for a key, so the key column shows
        // blank.
        Assert.Contains("FIRE\nFIRE\n \n", Type(ToControls + ",DownArrow,DownArrow,DownArrow,DownArrow,DownArrow,DownArrow,Return"));
        Assert.Contains("FIRE\nFIRE\nZ\n", Type("Z"));
        Type("Escape");
        Boot(data);
        Assert.Contains("FIRE\nFIRE\nZ\n", Type(ToControls));
        Type("Escape,Escape,UpArrow,Return,wait 1,Space");
        // 0x20 is the FIRE bit; it must not appear before Z is pressed.
        Assert.DoesNotContain("player 0 buttons=0x20", File.ReadAllText(log));
        Type("Z");
        Assert.Contains("player 0 buttons=0x20", File.ReadAllText(log));
    }

    [Fact]
    public void DefaultBringsTheOriginalKeysBack()
    {
        Boot();
        string bound = Type(ToControls + ",DownArrow,DownArrow,DownArrow,DownArrow,DownArrow,Return,Alpha1");
        Assert.Contains("1P START\n1P START\n2P START\n2P START\n2\n", bound);
        Assert.Contains("ROTATE RIGHT\nROTATE RIGHT\n1\nFIRE", bound);
        string defaults = Type("X");
        Assert.Contains("1P START\n1P START\n1\n2P START", defaults);
        Assert.Contains("ROTATE RIGHT\nROTATE RIGHT\nFIRE", defaults);
        // Leaving and reopening the menu shows the default kept.
        Assert.Contains("1P START\n1P START\n1\n2P START", Type("Escape,Return"));
        // On the gamepad tab each entry gets its own device back: Sprint 2's GAS its trigger, a gear none.
        Assert.Contains("CONTROLS: Sprint 2", Type("Escape,Escape,UpArrow,S,S," + ToControls + ",LeftArrow,X"));
        GameSpecificButtonMapping[] sprint = Mapping(0, 15).gamepadButtonMappings;
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.RightTrigger, Find(sprint, 32).gamepadAnalogInputType);
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.InvalidDevice, Find(sprint, 1).gamepadAnalogInputType);
    }

    [Fact]
    public void ATakenKeyIsSwappedWithTheInputAndThePlayerThatHadIt()
    {
        Boot();
        // LeftArrow picks the shelf before Controls opens; Alpha1 is then bound to player 1's
        // CATCH.
        string player1 = Type("LeftArrow," + ToControls + ",DownArrow,DownArrow,DownArrow,DownArrow,Return,Alpha1");
        Assert.Contains("1P START\n1P START\nSpace\n", player1);
        Assert.Contains("CATCH\nCATCH\n1\n", player1);
        string player2 = Type("Tab");
        Assert.Contains("* P2", player2);
        Assert.Contains("1P START\n1P START\nSpace\n", player2);
        // Player 2 had Alpha1 on CATCH, so it gets F in its place.
        Assert.Contains("CATCH\nCATCH\nF\n", player2);
    }

    [Fact]
    public void DefaultMappingsFollowTheInputType()
    {
        Boot();
        GameSpecificButtonMapping[] sprint = Mapping(0, 15).gamepadButtonMappings;
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.RightTrigger, Find(sprint, 32).gamepadAnalogInputType);
        // The entry with ID -1 holds the analog movement device.
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.LeftThumbStick, Find(sprint, -1).gamepadAnalogInputType);
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.InvalidDevice, Find(sprint, 1).gamepadAnalogInputType);
        Assert.Equal(KeyCode.LeftArrow, Find(Mapping(0, 17).keyboardButtonMappings, 4).defaultKeyboardKeyID);
        Assert.Equal(KeyCode.A, Find(Mapping(1, 17).keyboardButtonMappings, 4).defaultKeyboardKeyID);
        Assert.Equal(KeyCode.Alpha1, Find(Mapping(1, 17).keyboardButtonMappings, 4, ConsoleSwitch).defaultKeyboardKeyID);
        ButtonInfo.EmulatorButtonType mouse = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT;
        Assert.Equal(MouseFunctionality.MousePositionRelative, Find(Mapping(0, 3).mouseButtonMappings, -1, mouse).mouseFunctionality);
        Assert.Equal(MouseFunctionality.MouseAsTrakBall, Find(Mapping(0, 17).mouseButtonMappings, -1, mouse).mouseFunctionality);
        Assert.True(Find(Mapping(0, 17).mouseButtonMappings, -1, mouse).useMouseInputForAnalogInput);
        Assert.False(Find(Mapping(1, 17).mouseButtonMappings, -1, mouse).useMouseInputForAnalogInput);
        Assert.Equal(AnalogMovementFunctionality.LANLEVEX_5200_DPAD_JOYSTICK,
            Find(Mapping(0, 144).gamepadButtonMappings, -3, ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING).analogMovementType);
    }

    [Fact]
    public void AnOlderFileKeepsThePlayersKeysAndANewerOneGivesTheDefaults()
    {
        string data = TestHost.Boot();
        TestHost.Type("wait 0.1");
        PlayerGameButtonMapping[] saved = FireOnZ();
        // Revision 1.0 is read as older, so the remap stays; 9.0 is newer, so loading falls back
        // to defaults.
        foreach (float revision in new float[] { 1.0f, 9.0f })
        {
            saved[0].revision = revision;
            WriteControls(data, saved);
            TestHost.Boot(data);
            TestHost.Type("wait 0.1");
            // Only the older revision keeps FIRE's remap flag.
            Assert.Equal(revision == 1.0f, Find(Mapping(0, 0).keyboardButtonMappings, 32).playerRemappedControls);
        }
    }

    [Fact]
    public void AnUnreadableFileGivesTheDefaults()
    {
        string data = TestHost.Boot();
        TestHost.Type("wait 0.1");
        WriteControls(data, FireOnZ(), 100000);
        TestHost.Boot(data);
        TestHost.Type("wait 0.1");
        GameSpecificButtonMapping fire = Find(Mapping(0, 0).keyboardButtonMappings, 32);
        Assert.False(fire.playerRemappedControls);
        // With defaults back, Space drives FIRE again.
        Assert.Equal(32, Held(KeyCode.Space) & 32);
    }
}
