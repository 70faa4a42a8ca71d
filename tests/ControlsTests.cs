using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class ControlsTests
{
    const ButtonInfo.EmulatorButtonType Control = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL;
    const ButtonInfo.EmulatorButtonType ConsoleSwitch = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE;
    static readonly string[] toFire = { "DownArrow", "DownArrow", "DownArrow", "DownArrow", "DownArrow", "DownArrow" };

    /// <summary>
    /// Opens the controls menu of a game as MainOptionsMenu does (the cabinet select idles behind
    /// it), types the keys and returns the screen.
    /// </summary>
    static string Open(int gameId, params string[] keys)
    {
        GameControl.GameData gd = GameControl.control.gameData;
        gd.cabinetSelect.enabled = false;
        GameObject menu = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Prefabs/Menus/ControlsMenu"));
        menu.transform.SetParent(gd.overlayCanvas.transform, false);
        ControlsMenu.SetGame(gameId);
        TestHost.Type("wait 1");
        return Type(keys);
    }

    /// <summary>The screen after the keys, without the focus marks.</summary>
    static string Type(params string[] keys)
    {
        TestHost.Type(keys);
        return TestHost.Screen.Replace("> ", "");
    }

    static string Boot(string data = null)
    {
        data = TestHost.Boot(data);
        TestHost.Type("wait 10");
        return data;
    }

    static GameSpecificButtonMapping Find(GameSpecificButtonMapping[] mappings, int id, ButtonInfo.EmulatorButtonType type = Control)
    {
        return Array.Find(mappings, m => m.emulatorButtonID == id && m.emulatorButtonType == type);
    }

    static GameButtonMapping Mapping(int player, int gameId)
    {
        return ButtonMappingManager.GetPlayerButtonMappings(player).gameButtonMapping[gameId];
    }

    /// <summary>Player 1's emulator controls of the game while the key is held.</summary>
    static int Held(int gameId, KeyCode key)
    {
        ButtonMappingManager.SetGameID(gameId);
        EngineHost.HoldKey(key, true);
        TestHost.Type("wait 0.05");
        EngineHost.HoldKey(key, false);
        int dx = 0, dy = 0;
        float cx = 0, cy = 0;
        return ButtonMappingManager.GetEmulatorControls(0, ref dx, ref dy, ref cx, ref cy);
    }

    static void WriteControls(string data, PlayerGameButtonMapping[] mappings, int length = -1)
    {
        MemoryStream stream = new MemoryStream();
#pragma warning disable SYSLIB0011
        new BinaryFormatter().Serialize(stream, mappings);
#pragma warning restore SYSLIB0011
        File.WriteAllBytes(Path.Combine(data, "playercontrols.dat"), stream.ToArray()[..(length < 0 ? (int)stream.Length : length)]);
    }

    /// <summary>The profiles as loaded, with player 1's Asteroids FIRE moved to Z.</summary>
    static PlayerGameButtonMapping[] FireOnZ()
    {
        PlayerGameButtonMapping[] mappings = new PlayerGameButtonMapping[4];
        for (int i = 0; i < 4; i++)
            mappings[i] = ButtonMappingManager.GetPlayerButtonMappings(i);
        GameSpecificButtonMapping fire = Find(mappings[0].gameButtonMapping[0].keyboardButtonMappings, 32);
        fire.playerRemappedControls = true;
        fire.playerRemappedKeyID = KeyCode.Z;
        return mappings;
    }

    [Fact]
    public void ControlsPrintForKeyboardAndGamepadAndPlayer2GetsTheAlternateLayout()
    {
        Boot();
        Assert.Contains("* Keyboard\nMOVE\nUP\nDOWN\nLEFT\nRIGHT\nFIRE\nFIRE\nSpace\nSTART\nSTART\n1\n", Open(134));
        string gamepad = Type("LeftArrow");
        Assert.Contains("* P1\nP2\n* Gamepad\nKeyboard\nFIRE\nFIRE\nPress Key\nPress Key\nbounce on/off", gamepad);
        Assert.DoesNotContain("\nSpace\n", gamepad);
        Assert.Contains("* P2\n* Gamepad\nKeyboard\nFIRE\nFIRE\nSENSITIVITY\n5\nDefaults", Type("Tab"));
    }

    [Fact]
    public void AReboundKeyShowsSurvivesARestartAndDrivesTheEmulator()
    {
        string data = Boot();
        Open(0, toFire);
        Assert.Contains("FIRE\nFIRE\n \n", Type("Return"));
        Assert.Contains("FIRE\nFIRE\nZ\n", Type("Z"));
        Type("LeftArrow"); // switching the device stores the controls, as Back does
        TestHost.Boot(data);
        Assert.Equal(32, Held(0, KeyCode.Z) & 32);
        Assert.Equal(0, Held(0, KeyCode.Space) & 32);
        TestHost.Type("wait 10");
        Assert.Contains("FIRE\nFIRE\nZ\n", Open(0));
    }

    [Fact]
    public void DefaultBringsTheOriginalKeysBack()
    {
        Boot();
        Open(0, "DownArrow", "DownArrow", "DownArrow", "DownArrow", "DownArrow", "Return");
        string bound = Type("Alpha1");
        Assert.Contains("1P START\n1P START\n2P START\n2P START\n2\n", bound);
        Assert.Contains("ROTATE RIGHT\nROTATE RIGHT\n1\nFIRE", bound);
        string defaults = Type("X");
        Assert.Contains("1P START\n1P START\n1\n2P START", defaults);
        Assert.Contains("ROTATE RIGHT\nROTATE RIGHT\nFIRE", defaults);
        Assert.Contains("1P START\n1P START\n1\n2P START", Type("LeftArrow", "RightArrow"));
        Assert.False(Find(Mapping(0, 0).keyboardButtonMappings, 8).playerRemappedControls);
    }

    [Fact]
    public void ATakenKeyIsSwappedWithTheInputAndThePlayerThatHadIt()
    {
        Boot();
        Open(17, "DownArrow", "DownArrow", "DownArrow", "DownArrow", "Return");
        string player1 = Type("Alpha1");
        Assert.Contains("1P START\n1P START\nSpace\n", player1);
        Assert.Contains("CATCH\nCATCH\n1\n", player1);
        string player2 = Type("Tab");
        Assert.Contains("* P2", player2);
        Assert.Contains("1P START\n1P START\nSpace\n", player2);
        Assert.Contains("CATCH\nCATCH\nF\n", player2);
    }

    [Fact]
    public void DefaultMappingsFollowTheInputType()
    {
        Boot();
        GameSpecificButtonMapping[] sprint = Mapping(0, 15).gamepadButtonMappings;
        Assert.Equal(Controls.GamepadAnalogMultiAxisInput.RightTrigger, Find(sprint, 32).gamepadAnalogInputType);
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
        foreach (float revision in new float[] { 1.0f, 9.0f })
        {
            saved[0].revision = revision;
            WriteControls(data, saved);
            TestHost.Boot(data);
            TestHost.Type("wait 0.1");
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
        Assert.Equal(32, Held(0, KeyCode.Space) & 32);
    }
}
