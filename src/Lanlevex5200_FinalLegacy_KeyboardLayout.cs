/// <summary>
/// Declares the Lanlevex5200 Final Legacy controls: a joystick source, then fire, start, pause and
/// two keypad keys, all tagged "5200KeypadButton".
/// </summary>
public class Lanlevex5200_FinalLegacy_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_FinalLegacy_KeyboardLayout()
    {
        // Pause is the only entry with value 16384 (bit 14) and its own pause icon. "game select"
        // uses 524288 here, while Asteroids and Centipede give it 2097152, so a label does not fix
        // its value across layouts. The size 6 includes the joystick.
        inputSources = new InputSource[6]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(16384, "pause", "5200_Pause_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "game select", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "return", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
