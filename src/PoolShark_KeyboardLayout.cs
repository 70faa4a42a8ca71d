/// <summary>
/// Sets the Pool Shark keyboard layout: two console starts and a keyboard-driven analog joystick
/// shown with a pool cue icon. As in Maze Invaders, the joystick gets null as its first argument.
/// </summary>
public class PoolShark_KeyboardLayout : UI_GameControlsLayout
{
    public PoolShark_KeyboardLayout()
    {
        inputSources = new InputSource[3]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToAnalogJoystickInputSource(null, "icon_pool_cue") //analog joystick
        };
    }
}
