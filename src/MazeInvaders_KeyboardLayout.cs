/// <summary>
/// Builds the Maze Invaders keyboard layout: console starts with values 4 and 8, and an analog
/// joystick source driven from the keyboard. FIRE and REVERSE buttons follow.
/// </summary>
public class MazeInvaders_KeyboardLayout : UI_GameControlsLayout
{
    public MazeInvaders_KeyboardLayout()
    {
        // The joystick source gets null as its first argument and its icon second. FIRE and
        // REVERSE take the values 32 and 64.
        inputSources = new InputSource[5]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToAnalogJoystickInputSource(null, "icon_maze_stick"), //analog joystick
            new DigitalButtonInputSource(32, "FIRE", "icon_black_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "REVERSE", "icon_blue_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
